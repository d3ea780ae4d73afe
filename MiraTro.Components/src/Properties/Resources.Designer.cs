//------------------------------------------------------------------------------
// Strongly-typed access to Properties/Resources.resx (placeholder images and the
// scanner message used by the library's forms and controls).
//------------------------------------------------------------------------------

namespace MiraTro.Components.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MiraTro.Components.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Bitmap DefaultImageViewerGraphic {
            get {
                object obj = ResourceManager.GetObject("DefaultImageViewerGraphic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap InboxFolderOrange {
            get {
                object obj = ResourceManager.GetObject("InboxFolderOrange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Preview_not_available {
            get {
                object obj = ResourceManager.GetObject("Preview_not_available", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ThumnailLoading {
            get {
                object obj = ResourceManager.GetObject("ThumnailLoading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ImageError {
            get {
                object obj = ResourceManager.GetObject("ImageError", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap error {
            get {
                object obj = ResourceManager.GetObject("error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap pageBackImage {
            get {
                object obj = ResourceManager.GetObject("pageBackImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap pageForwardImage {
            get {
                object obj = ResourceManager.GetObject("pageForwardImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon ProductIcon {
            get {
                object obj = ResourceManager.GetObject("ProductIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ProductIconReversed {
            get {
                object obj = ResourceManager.GetObject("ProductIconReversed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static string NEATWORKS_SINGLE_LAUNCH_MUTEX_NAME {
            get {
                return ResourceManager.GetString("NEATWORKS_SINGLE_LAUNCH_MUTEX_NAME", resourceCulture);
            }
        }

        public static string BACKUPRESTOREUTILITY_SINGLE_LAUNCH_MUTEX_NAME {
            get {
                return ResourceManager.GetString("BACKUPRESTOREUTILITY_SINGLE_LAUNCH_MUTEX_NAME", resourceCulture);
            }
        }

        public static string ScannerNotDetectedMessage {
            get {
                return ResourceManager.GetString("ScannerNotDetectedMessage", resourceCulture);
            }
        }
    }
}
