/*
 * States of the application that menu items are switched on or off against. Most pair a state with
 * its No_ or Not_ counterpart, while AllStates (0) and None (14) stand apart.
 */
namespace com.elmeren.gui.menus
{
	public enum AppState
	{
        AllStates = 0,
		No_Doc_Selected_Grid1 = 1,
		No_Doc_Selected_Grid2 = 2,
		Doc_Selected_Grid1 = 3,
		Doc_Selected_Grid2 = 4,
		Multiple_Doc_Selected_Grid1 = 5,
		Multiple_Doc_Selected_Grid2 = 6,
		PasteRowAvailable = 7,
		No_PasteRowAvailable = 8,
		No_PasteCommentAvailable = 9,
		PasteCommentAvailable = 10,
		Image_Available = 11,
		No_Image_Available = 12,
        Special_Image_Event = 13,
        None = 14,
        Tax_Reports_Available = 15,
        No_Tax_Reports_Available = 16,
        Ok_To_Scan = 17,
        Not_Ok_To_Scan = 18

	}
}
