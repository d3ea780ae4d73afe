/*
 * Maps each menu command to its icon's position in the menu icon image list. The values follow
 * that list's order rather than declaration order, so a new icon must use its actual index in the
 * list.
 */
namespace com.elmeren.gui.forms
{
    /// <summary>
    /// The index in the menu icon image list of each specific icon.
    /// </summary>
    public enum enumMenuIconIndex
    {
        New = 69,
        Find = 63,
        Save = 62,
        Email = 66,
        Import = 74,
        Export = 75,
        Print = 9,
        Cut = 58,
        Copy = 76,
        Paste = 59,
        Delete = 60,
        Clear = 33,
        Split = 61,

        //ocr
        Zoom_Out = 55,
        Zoom_In = 54,
        Delete_Image = 53,
        Rotate_Right = 57,
        Rotate_Left = 56,
        Previous_Multipage_Image = 51,
        Next_Multipage_Image = 52,
        Save_Image = 77,
        Save_All_Images = 78,
        
        //bcm stuff:
        BizCard_New = 46,
        BizCard_Email = 48,
        BizCard_Import = 50,
        BizCard_Export = 49,
        BizCard_Print = 7,
        BizCard_Delete = 47,
        BizCard_Clear = 10,
        /// <summary>
        /// Shares 51 with Previous_Multipage_Image, so both select the same image-list entry and
        /// one switch cannot have a case for each.
        /// </summary>
        BizCard_Find = 51,
        BizCard_Personalize = 22,
        BizCard_RB = 23,
        BizCard_Sync = 52
    }
}
