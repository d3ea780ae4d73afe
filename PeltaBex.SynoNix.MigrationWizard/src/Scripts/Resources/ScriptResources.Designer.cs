using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace PeltaBex.SynoNix.MigrationWizard.Scripts.Resources
{
    /// <summary>
    /// A strongly-typed resource class for looking up the database scripts.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class ScriptResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ScriptResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("PeltaBex.SynoNix.MigrationWizard.Scripts.Resources.ScriptResources", typeof(ScriptResources).Assembly);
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

        internal static string Create_Triggers
        {
            get { return ResourceManager.GetString("Create_Triggers", resourceCulture); }
        }

        internal static string Drop_Triggers
        {
            get { return ResourceManager.GetString("Drop_Triggers", resourceCulture); }
        }

        internal static string GoldVersionSync
        {
            get { return ResourceManager.GetString("GoldVersionSync", resourceCulture); }
        }

        internal static string Jasmyn_2_1_3_Upgrade
        {
            get { return ResourceManager.GetString("Jasmyn_2_1_3_Upgrade", resourceCulture); }
        }

        internal static string Mysty_3_0_3_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_3_0_3_Upgrade", resourceCulture); }
        }

        internal static string Mysty_3_0_4_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_3_0_4_Upgrade", resourceCulture); }
        }

        internal static string Mysty_3_1_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_3_1_Upgrade", resourceCulture); }
        }

        internal static string Mysty_4_0_8_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_4_0_8_Upgrade", resourceCulture); }
        }

        internal static string Mysty_4_0_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_4_0_Upgrade", resourceCulture); }
        }

        internal static string Mysty_4_1_1_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_4_1_1_Upgrade", resourceCulture); }
        }

        internal static string Mysty_4_5_1_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_4_5_1_Upgrade", resourceCulture); }
        }

        internal static string Mysty_4_5_2_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_4_5_2_Upgrade", resourceCulture); }
        }

        internal static string Mysty_4_6_1_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_4_6_1_Upgrade", resourceCulture); }
        }

        internal static string Mysty_4_7_1_Upgrade
        {
            get { return ResourceManager.GetString("Mysty_4_7_1_Upgrade", resourceCulture); }
        }

        internal static string synonix_4_7
        {
            get { return ResourceManager.GetString("synonix_4_7", resourceCulture); }
        }

        internal static string NRQueueDB_script
        {
            get { return ResourceManager.GetString("NRQueueDB_script", resourceCulture); }
        }

        internal static string Trynyty_2_5_5_Upgrade
        {
            get { return ResourceManager.GetString("Trynyty_2_5_5_Upgrade", resourceCulture); }
        }

        internal static string Trynyty_2_7_1_Upgrade
        {
            get { return ResourceManager.GetString("Trynyty_2_7_1_Upgrade", resourceCulture); }
        }

        internal static string Trynyty_2_7_5_Upgrade
        {
            get { return ResourceManager.GetString("Trynyty_2_7_5_Upgrade", resourceCulture); }
        }

        internal static string Trynyty_2_8_0_Upgrade
        {
            get { return ResourceManager.GetString("Trynyty_2_8_0_Upgrade", resourceCulture); }
        }

        internal static string Trynyty_2_8_1_Upgrade
        {
            get { return ResourceManager.GetString("Trynyty_2_8_1_Upgrade", resourceCulture); }
        }

        internal static string Trynyty_Upgrade
        {
            get { return ResourceManager.GetString("Trynyty_Upgrade", resourceCulture); }
        }
    }
}
