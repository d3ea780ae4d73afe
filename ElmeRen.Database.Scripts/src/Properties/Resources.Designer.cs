namespace ElmeRen.Database.Scripts.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        // Properties
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static string Create_Triggers {
            get { return ResourceManager.GetString("Create_Triggers", resourceCulture); }
        }
        internal static string Drop_Triggers {
            get { return ResourceManager.GetString("Drop_Triggers", resourceCulture); }
        }
        internal static string GoldVersionSync {
            get { return ResourceManager.GetString("GoldVersionSync", resourceCulture); }
        }
        internal static string Jasmyn_2_1_3_Upgrade {
            get { return ResourceManager.GetString("Jasmyn_2_1_3_Upgrade", resourceCulture); }
        }
        internal static string Mysty_3_0_3_Upgrade {
            get { return ResourceManager.GetString("Mysty_3_0_3_Upgrade", resourceCulture); }
        }
        internal static string Mysty_3_0_4_Upgrade {
            get { return ResourceManager.GetString("Mysty_3_0_4_Upgrade", resourceCulture); }
        }
        internal static string Mysty_3_1_Upgrade {
            get { return ResourceManager.GetString("Mysty_3_1_Upgrade", resourceCulture); }
        }
        internal static string Mysty_4_0_8_Upgrade {
            get { return ResourceManager.GetString("Mysty_4_0_8_Upgrade", resourceCulture); }
        }
        internal static string Mysty_4_0_Upgrade {
            get { return ResourceManager.GetString("Mysty_4_0_Upgrade", resourceCulture); }
        }
        internal static string Mysty_4_1_1_Upgrade {
            get { return ResourceManager.GetString("Mysty_4_1_1_Upgrade", resourceCulture); }
        }
        internal static string Mysty_4_5_1_Upgrade {
            get { return ResourceManager.GetString("Mysty_4_5_1_Upgrade", resourceCulture); }
        }
        internal static string Mysty_4_5_2_Upgrade {
            get { return ResourceManager.GetString("Mysty_4_5_2_Upgrade", resourceCulture); }
        }
        internal static string Mysty_4_6_1_Upgrade {
            get { return ResourceManager.GetString("Mysty_4_6_1_Upgrade", resourceCulture); }
        }
        internal static string Mysty_4_7_1_Upgrade {
            get { return ResourceManager.GetString("Mysty_4_7_1_Upgrade", resourceCulture); }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElmeRen.Database.Scripts.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        internal static string Trynyty_2_5_5_Upgrade {
            get { return ResourceManager.GetString("Trynyty_2_5_5_Upgrade", resourceCulture); }
        }
        internal static string Trynyty_2_7_1_Upgrade {
            get { return ResourceManager.GetString("Trynyty_2_7_1_Upgrade", resourceCulture); }
        }
        internal static string Trynyty_2_7_5_Upgrade {
            get { return ResourceManager.GetString("Trynyty_2_7_5_Upgrade", resourceCulture); }
        }
        internal static string Trynyty_2_8_0_Upgrade {
            get { return ResourceManager.GetString("Trynyty_2_8_0_Upgrade", resourceCulture); }
        }
        internal static string Trynyty_2_8_1_Upgrade {
            get { return ResourceManager.GetString("Trynyty_2_8_1_Upgrade", resourceCulture); }
        }
        internal static string Trynyty_Upgrade {
            get { return ResourceManager.GetString("Trynyty_Upgrade", resourceCulture); }
        }
    }
}
