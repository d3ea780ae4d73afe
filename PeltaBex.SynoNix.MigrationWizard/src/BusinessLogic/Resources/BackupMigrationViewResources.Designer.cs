using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Resources
{
    /// <summary>
    /// A strongly-typed resource class for looking up the migration view's status texts.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class BackupMigrationViewResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal BackupMigrationViewResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Resources.BackupMigrationViewResources", typeof(BackupMigrationViewResources).Assembly);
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

        internal static string ReadyToRestore
        {
            get { return ResourceManager.GetString("ReadyToRestore", resourceCulture); }
        }

        internal static string RestoreFailed
        {
            get { return ResourceManager.GetString("RestoreFailed", resourceCulture); }
        }
    }
}
