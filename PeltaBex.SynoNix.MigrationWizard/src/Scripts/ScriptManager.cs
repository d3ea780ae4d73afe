/*
 * Maps each Script value to the text of one embedded script resource with a single switch. Each
 * branch reads a generated ScriptResources property. That property loads the string from the
 * assembly's resource manager using the culture set on ScriptResources.Culture, so a culture set
 * there changes which localized text is returned here. No state is kept between calls.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Scripts
{
    /// <summary>
    /// Static holder that maps each Script value to the text of its embedded resource.
    /// </summary>
    public class ScriptManager
    {
        /// <summary>
        /// Returns the actual script as a string based on which script is being requested
        /// </summary>
        /// <param name="eScript">The evenutal script to obtain</param>
        /// <returns>The script string value</returns>
        public static string GetScript(Script eScript)
        {
            // Starting from an empty string means any Script value with no case below is returned
            // as an empty string instead of throwing.
            string scriptString = "";
            // Enum names and resource names follow different patterns. A version's digits are
            // packed in the enum, as in Mysty_451, but separated by underscores in the resource,
            // as in Mysty_4_5_1_Upgrade. Renaming either side requires updating the matching case
            // here.
            switch (eScript)
            {
                case Script.Create_Triggers:
                    scriptString = Resources.ScriptResources.Create_Triggers;
                    break;
                case Script.Drop_Triggers:
                    scriptString = Resources.ScriptResources.Drop_Triggers;
                    break;
                // Here the enum and resource names differ in spelling, Gold_Version_Sync against
                // GoldVersionSync, so the mapping cannot be derived from the name.
                case Script.Gold_Version_Sync:
                    scriptString = Resources.ScriptResources.GoldVersionSync;
                    break;
                case Script.Jasmyn_213:
                    scriptString = Resources.ScriptResources.Jasmyn_2_1_3_Upgrade;
                    break;
                // The unversioned Trynyty value maps to Trynyty_Upgrade, which has no version
                // digits.
                case Script.Trynyty:
                    scriptString = Resources.ScriptResources.Trynyty_Upgrade;
                    break;
                case Script.Trynyty_255:
                    scriptString = Resources.ScriptResources.Trynyty_2_5_5_Upgrade;
                    break;
                case Script.Trynyty_271:
                    scriptString = Resources.ScriptResources.Trynyty_2_7_1_Upgrade;
                    break;
                case Script.Trynyty_275:
                    scriptString = Resources.ScriptResources.Trynyty_2_7_5_Upgrade;
                    break;
                case Script.Trynyty_280:
                    scriptString = Resources.ScriptResources.Trynyty_2_8_0_Upgrade;
                    break;
                case Script.Trynyty_281:
                    scriptString = Resources.ScriptResources.Trynyty_2_8_1_Upgrade;
                    break;
                case Script.Mysty_303:
                    scriptString = Resources.ScriptResources.Mysty_3_0_3_Upgrade;
                    break;
                case Script.Mysty_304:
                    scriptString = Resources.ScriptResources.Mysty_3_0_4_Upgrade;
                    break;
                case Script.Mysty_31:
                    scriptString = Resources.ScriptResources.Mysty_3_1_Upgrade;
                    break;
                // Two-digit values expand the same way, so Mysty_40 becomes Mysty_4_0_Upgrade.
                case Script.Mysty_40:
                    scriptString =  Resources.ScriptResources.Mysty_4_0_Upgrade;   
                    break;
                case Script.Mysty_408:
                    scriptString = Resources.ScriptResources.Mysty_4_0_8_Upgrade;
                    break;
                case Script.Mysty_411:
                    scriptString = Resources.ScriptResources.Mysty_4_1_1_Upgrade;
                    break;
                case Script.Mysty_451:
                    scriptString = Resources.ScriptResources.Mysty_4_5_1_Upgrade;
                    break;
                case Script.Mysty_452:
                    scriptString = Resources.ScriptResources.Mysty_4_5_2_Upgrade;
                    break;
                case Script.Mysty_461:
                    scriptString = Resources.ScriptResources.Mysty_4_6_1_Upgrade;
                    break;
                case Script.Mysty_471:
                    scriptString = Resources.ScriptResources.Mysty_4_7_1_Upgrade;
                    break;
                // NRQueue_Creation maps to NRQueueDB_script, which does not use the Upgrade
                // suffix.
                case Script.NRQueue_Creation:
                    scriptString = Resources.ScriptResources.NRQueueDB_script;
                    break;
            }

            // ResourceManager.GetString returns null when a key is missing from the embedded
            // resources, so a handled case can still yield null rather than text.
            return scriptString;
        }

    }
}
