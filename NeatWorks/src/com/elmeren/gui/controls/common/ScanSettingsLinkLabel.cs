using System.Windows.Forms;

namespace com.elmeren.gui.controls.common {
    internal class ScanSettingsLinkLabel : LinkLabel {
		/// <summary>
		/// Funtion called when a mnemonic is pressed.
		/// </summary>
		/// <param name="charCode">character that was pressed.</param>
		/// <returns>true if character was handled.</returns>
		protected override bool ProcessMnemonic(char charCode)
		{

			//check fo mnemonic
			if(this.CanSelect && Control.IsMnemonic(charCode, this.Text))
			{
				// LinkClicked is raised with null event args, so LinkClicked handlers must accept
				// a null e.
				OnLinkClicked((LinkLabelLinkClickedEventArgs) null);
				return (true);
			}
			return false;
		}
				
	}
}
