/*
 * Names each script text that ccScriptManager.GetScript can return; every member maps to exactly
 * one string property of the assembly's Resources class.
 */
namespace ElmeRen.Database.Scripts {
    public enum Script {
        Create_Triggers,
        Drop_Triggers,
        Gold_Version_Sync,
        Jasmyn_213,
        Trynyty,
        Trynyty_255,
        Trynyty_271,
        Trynyty_275,
        Trynyty_280,
        Trynyty_281,
        Mysty_303,
        Mysty_304,
        Mysty_31,
        Mysty_40,
        Mysty_408,
        Mysty_411,
        Mysty_451,
        Mysty_452,
        Mysty_461,
        Mysty_471
    }
}
