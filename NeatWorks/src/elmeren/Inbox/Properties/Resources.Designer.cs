namespace ElmeRen.Inbox.Properties
{
    /// <summary>
    /// The strings and images of the inbox: its SQL statements and the pictures of its bins,
    /// folders and inspector toolbars (blank placeholders).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ElmeRen.Inbox.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap CommentIndicator
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CommentIndicator", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap InboxHeaderGray
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InboxHeaderGray", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap InboxHeaderOrange
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InboxHeaderOrange", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap MaximizeIconTransparent
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("MaximizeIconTransparent", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap MinimizeIconTransparent
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("MinimizeIconTransparent", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap NextIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("NextIcon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap OrangePencilSmall
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("OrangePencilSmall", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap PreviousIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PreviousIcon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap SelectedFolder
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SelectedFolder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap SmallFolder
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SmallFolder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap UnselectedActiveFolder
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("UnselectedActiveFolder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap UnselectedFolder
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("UnselectedFolder", resourceCulture))); }
        }

        internal static string SQL_InboxItemLoad
        {
            get { return ResourceManager.GetString("SQL_InboxItemLoad", resourceCulture); }
        }

        internal static string SQL_InboxItemInsert
        {
            get { return ResourceManager.GetString("SQL_InboxItemInsert", resourceCulture); }
        }

        internal static string SQL_InboxItemUpdate
        {
            get { return ResourceManager.GetString("SQL_InboxItemUpdate", resourceCulture); }
        }

        internal static string SQL_InboxItemDelete
        {
            get { return ResourceManager.GetString("SQL_InboxItemDelete", resourceCulture); }
        }
    }
}
