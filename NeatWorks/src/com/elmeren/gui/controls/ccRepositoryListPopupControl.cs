/*
 * A DevExpress repository popup-container item whose popup is a list editor built from an optional
 * grid descriptor. Each time an editor using it is entered, the list editor is reinitialised with
 * that editor's current value, and any failure is logged rather than thrown.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using com.elmeren.gui.forms;
using com.elmeren.gui.controls;

using MiraTro.Components;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls
{
	internal class ccRepositoryListPopupControl : RepositoryItemPopupContainerEdit
	{
		const string sCLASS_NAME = "ccListPopupControl";
		#region Constructors...

		/// <summary>
		/// Passes a null descriptor through to the popup list editor.
		/// </summary>
		public ccRepositoryListPopupControl() : this(null) {}

		/// <param name="oDescriptor"></param>
		public ccRepositoryListPopupControl(ccGridDescriptor oDescriptor)
		{
			Name = "popupContainerEdit1";
			PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Style3D;
			PopupControl = new ccGenericListPopupEditor(oDescriptor);
			PopupSizeable = false;
			TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			Enter += new System.EventHandler(EnterComponent);
		}

		#endregion Constructors...

		public void EnterComponent(object sender, System.EventArgs e)
		{
			const string sMETHOD_NAME = "EnterComponent(object, EventArgs)";
			
			// If either `as` cast yields null, the resulting exception is caught and logged below.
			try
			{
				(PopupControl as ccGenericListPopupEditor).ReInitialize((sender as DevExpress.XtraEditors.PopupContainerEdit).EditValue);
			}
			catch(Exception exp)
			{
				ccErrorLogger.logError(sCLASS_NAME, 
					sMETHOD_NAME, 
					exp, 
					"There was an error setting up the combo box on enter.",
					false,
					false);
			}
		}

	}
}
