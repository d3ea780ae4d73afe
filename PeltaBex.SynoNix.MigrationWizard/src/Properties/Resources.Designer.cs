using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace PeltaBex.SynoNix.MigrationWizard.Properties
{
    /// <summary>
    /// A strongly-typed resource class for looking up the wizard's icon and messages.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("PeltaBex.SynoNix.MigrationWizard.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Initializing
        {
            get { return ResourceManager.GetString("Initializing", resourceCulture); }
        }

        internal static string MigrationWizardComplete
        {
            get { return ResourceManager.GetString("MigrationWizardComplete", resourceCulture); }
        }

        internal static Icon NeatAppIcon_wShadow
        {
            get { return (Icon)ResourceManager.GetObject("NeatAppIcon_wShadow", resourceCulture); }
        }

        internal static string NoValidVersionInBackup
        {
            get { return ResourceManager.GetString("NoValidVersionInBackup", resourceCulture); }
        }
    }
}
