/*
 * Returns stored script text for a Script value: GetScript switches on the enum and reads the
 * matching strongly typed property of Resources, which fetches that named string from the
 * assembly's lazily created ResourceManager using the Resources.Culture setting.
 */
namespace ElmeRen.Database.Scripts {
    using ElmeRen.Database.Scripts.Properties;

    public class ccScriptManager {
        // Methods
        public static void Main(string[] args) {
        }

        /// <summary>
        /// Member names and resource names differ in form, e.g. Script.Mysty_408 reads
        /// Resources.Mysty_4_0_8_Upgrade and Gold_Version_Sync reads GoldVersionSync, so a new enum
        /// member needs its own case here.
        /// </summary>
        public static string GetScript(Script eScript) {
            switch (eScript) {
                case Script.Create_Triggers: return Resources.Create_Triggers;
                case Script.Drop_Triggers: return Resources.Drop_Triggers;
                case Script.Gold_Version_Sync: return Resources.GoldVersionSync;
                case Script.Jasmyn_213: return Resources.Jasmyn_2_1_3_Upgrade;
                case Script.Trynyty: return Resources.Trynyty_Upgrade;
                case Script.Trynyty_255: return Resources.Trynyty_2_5_5_Upgrade;
                case Script.Trynyty_271: return Resources.Trynyty_2_7_1_Upgrade;
                case Script.Trynyty_275: return Resources.Trynyty_2_7_5_Upgrade;
                case Script.Trynyty_280: return Resources.Trynyty_2_8_0_Upgrade;
                case Script.Trynyty_281: return Resources.Trynyty_2_8_1_Upgrade;
                case Script.Mysty_303: return Resources.Mysty_3_0_3_Upgrade;
                case Script.Mysty_304: return Resources.Mysty_3_0_4_Upgrade;
                case Script.Mysty_31: return Resources.Mysty_3_1_Upgrade;
                case Script.Mysty_40: return Resources.Mysty_4_0_Upgrade;
                case Script.Mysty_408: return Resources.Mysty_4_0_8_Upgrade;
                case Script.Mysty_411: return Resources.Mysty_4_1_1_Upgrade;
                case Script.Mysty_451: return Resources.Mysty_4_5_1_Upgrade;
                case Script.Mysty_452: return Resources.Mysty_4_5_2_Upgrade;
                case Script.Mysty_461: return Resources.Mysty_4_6_1_Upgrade;
                case Script.Mysty_471: return Resources.Mysty_4_7_1_Upgrade;
                // Reached only for a value outside the named members, such as (Script)20, so
                // callers get an empty string instead of an exception.
                default: return "";
            }
        }
    }
}
