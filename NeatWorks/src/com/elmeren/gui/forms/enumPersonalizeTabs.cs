namespace com.elmeren.gui.forms
{
    /// <summary>
    /// used to say which tab to display in the ManagerScreenPersonalizeUser
    /// </summary>
    public enum enumPersonalizeTabs
    {
        /// <summary>
        /// Picks the tab to open first.
        /// </summary>
        UserProfiles,
        UserRules,
        UserLists,         
        UserFields,
        ScanSettings,
        UserExportMappings,
        ScheduleDatabaseBackups,
        FolderSelection,
    }
}
