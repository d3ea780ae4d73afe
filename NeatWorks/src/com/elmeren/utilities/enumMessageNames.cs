namespace com.elmeren.utilities
{
    /// <summary>
    /// A list of static identifiers for the messages shown to the user.
    /// </summary>
    public enum enumMessageNames
    {
        /// <summary>
        /// Messages are looked up by member name, so renaming a member breaks its lookup.
        /// </summary>
        UsageError_CheapBastard,
        UsageError_SelectSomething,
        UsageError_DeSelectSomething,
        UsageError_EnterText,
        UsageError_EnterOtherLookupText,
        UsageError_BlankCustomFieldName,
        UsageError_ItemAlreadyExists,
        MinRequirements_NotMetScreenResolution,
        MinRequirements_NotMetDPI,
        IOError_CannotWriteToFile,
        IOError_CannotReadFile,
        IOError_ExcelError,
        NotifyUser_AlreadyRegistered, 
    }
}
