/*
 * Lazily builds one ResourceManager over this assembly's embedded ToolBarIcons resources and hands
 * out toolbar bitmaps through typed properties. Each property routes its own name as the key
 * through a single lookup helper.
 */
namespace com.elmeren.gui.forms
{
    /// <summary>
    /// The toolbar button images shared by the manager screens, the Inbox and the keyword search
    /// button, read from ToolBarIcons.resx.
    /// </summary>
    internal class ToolBarIcons
    {
        /// <summary>
        /// Null until ResourceManager is first read, then reused by every icon lookup.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the embedded resource's namespace-qualified name,
                    // or lookups throw MissingManifestResourceException.
                    resourceMan = new System.Resources.ResourceManager("com.elmeren.gui.forms.ToolBarIcons", typeof(ToolBarIcons).Assembly);
                }
                return resourceMan;
            }
        }

        private static System.Drawing.Bitmap GetIcon(string sName)
        {
            // GetObject returns null for a key that is not present, so a misspelled key gives a
            // null image, not an exception. The cast throws if the entry is not a Bitmap.
            return (System.Drawing.Bitmap)ResourceManager.GetObject(sName);
        }

        /// <summary>
        /// Each property repeats the lookup on every read. The key must match the resx entry name
        /// exactly.
        /// </summary>
        internal static System.Drawing.Bitmap CloseAllReportsButtonIcon { get { return GetIcon("CloseAllReportsButtonIcon"); } }
        internal static System.Drawing.Bitmap DeleteButtonIcon { get { return GetIcon("DeleteButtonIcon"); } }
        internal static System.Drawing.Bitmap EmailButtonIcon { get { return GetIcon("EmailButtonIcon"); } }
        internal static System.Drawing.Bitmap ExportButtonIcon { get { return GetIcon("ExportButtonIcon"); } }
        internal static System.Drawing.Bitmap HelpButtonIcon { get { return GetIcon("HelpButtonIcon"); } }
        internal static System.Drawing.Bitmap ImportButtonIcon { get { return GetIcon("ImportButtonIcon"); } }
        internal static System.Drawing.Bitmap NewButtonIcon { get { return GetIcon("NewButtonIcon"); } }
        internal static System.Drawing.Bitmap PersonalizeButtonIcon { get { return GetIcon("PersonalizeButtonIcon"); } }
        internal static System.Drawing.Bitmap PrintButtonIcon { get { return GetIcon("PrintButtonIcon"); } }
        internal static System.Drawing.Bitmap SearchButtonIcon { get { return GetIcon("SearchButtonIcon"); } }
        internal static System.Drawing.Bitmap SyncButtonIcon { get { return GetIcon("SyncButtonIcon"); } }
    }
}
