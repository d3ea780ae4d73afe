#region Using directives
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.database.sql;


#endregion
namespace com.elmeren.gui.controls.findcontrol
{
	/// <summary>
	/// Summary description for ccGenericSearchCriteriaControl.
	/// </summary>
	internal class ccGenericCriteriaGenerator : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Paired with iMode and oOldCriteria as the state that ResetControls in subclasses
		/// rebuilds the editor from.
		/// </summary>
		private com.elmeren.gui.forms.ccGridDescriptor oGridDescriptor;
		private enum_ccGenericCriteriaGenerator_Modes iMode;
		private com.elmeren.database.sql.ccSearchConditionCriteria oOldCriteria;
	
		[System.NonSerializedAttribute()]		//has to be set in all derived classes for deserialization
		private com.elmeren.utilities.events.acDirtyEvents oDirtyEvents = new com.elmeren.utilities.events.ccDirtyEvents();
		
		public virtual enum_ccGenericCriteriaGenerator_Modes Mode
		{
			get
			{
				return iMode;
			}

			set 
			{
				iMode = value;
			}
		}

		public virtual com.elmeren.gui.forms.ccGridDescriptor GridDescriptor
		{
			get 
			{
				return oGridDescriptor;
			}

			set
			{
				oGridDescriptor = value;

				// A "UserId" descriptor gets the sorted user list with the system user taken out.
				// Any other descriptor, including null, clears the override.
				if ( oGridDescriptor != null && oGridDescriptor.FieldName.Equals("UserId") )
				{
					ArrayList oArrayList = com.elmeren.state.ccObjectManager.getListManager().getList("UserId").GetSortedItemList(true, null);

					for ( int i = 0; i < oArrayList.Count; i++)
					{
						if ( (((com.elmeren.utilities.ccListItem)oArrayList[i]).ID).Equals(com.elmeren.state.ccObjectManager.getSystemUserID()) )
						{
							oArrayList.RemoveAt(i);
							// RemoveAt shifts the next item into slot i, so stepping back checks
							// it too and every matching entry is removed.
							i--;
						}
					}
					ListOverride = oArrayList;
				}
				else
				{
					ListOverride = null;
				}

				// Runs after ListOverride so the controls are rebuilt from the new list.
				ResetControls();
			}
		}

		public virtual ArrayList ListOverride
		{
			// Does nothing here; subclasses that show a list override it.
			set 
			{
				//set in sub classes
			}
		}

		public com.elmeren.database.sql.ccSearchConditionCriteria OldCriteria
		{
			get 
			{
				return oOldCriteria;
			}

			set 
			{
				oOldCriteria = value;
				// Every assignment reloads the controls from the criteria, including the one
				// GenerateCriteria makes.
				ResetControls();
			}
		}

		public virtual com.elmeren.utilities.events.acDirtyEvents DirtyEvents
		{
			get
			{
				return oDirtyEvents; 
			}
		}

		public ccGenericCriteriaGenerator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ccGenericSearchCriteriaControl
			// 
			this.Name = "ccGenericSearchCriteriaControl";
			this.Size = new System.Drawing.Size(104, 64);

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public virtual void ResetControls()
		{
			//empty implementation
		}

		/// <summary>
		/// Returns null here. ccTextCriteriaGenerator also returns null when text is missing, so
		/// callers must check.
		/// </summary>
		public virtual ccSearchConditionCriteria GenerateCriteria()
		{
			return null;
		}
	}

}
