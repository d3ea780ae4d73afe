/*
 * Lists the non-system column names that appear in the active manager screen's container and
 * document grids, and lets the user choose a default or custom name for each. initialize must run
 * first: it starts a descriptor-name transaction, builds oDescriptorNameList sorted by visible
 * name, and fills lbcColumns in that same order, so list-box row i is oDescriptorNameList[i].
 * Selecting a row loads its names into the editors. Editing the custom text or toggling the radio
 * buttons calls UpdateDescriptorName, which changes the matching descriptor, marks the control
 * dirty, re-sorts and refills the list. Save persists the changes and closes the MDI window, while
 * cancel ends the transaction without committing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using MiraTro.Components.Logging;

using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.utilities.interfaces;
using com.elmeren.gui.forms;
using com.elmeren.state;

namespace com.elmeren.gui.controls {
	
	/// <summary>
	/// Lets the user rename the columns or fields shown in the grids
	/// </summary>
	internal class ccFieldManager : UserControl, INotifyDirtyStateChanged{
		private const string sCLASS_NAME = "ccFieldManager";

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblStep2;
		private DevExpress.XtraEditors.TextEdit teDefault;
		private DevExpress.XtraEditors.TextEdit teCustom;
		private System.Windows.Forms.RadioButton rbDefault;
		private System.Windows.Forms.RadioButton rbCustom;
		private System.Windows.Forms.Label lblStep1;
		private DevExpress.XtraEditors.ListBoxControl lbcColumns;

		/// <summary>
		/// initialize resets this field directly, so that reset raises no DirtyStateChanged.
		/// </summary>
		private bool _isDirty = false;
		private ArrayList oDescriptorNameList = new ArrayList();

		public event DirtyStateChangedHandler DirtyStateChanged;
		public bool IsDirty {
			get { return this._isDirty; }
			set { 
				_isDirty = value;
				// The event fires only when the value becomes true. Setting false is silent.
				if (_isDirty && DirtyStateChanged != null) {
					DirtyStateChanged(this, new DirtyStateChangedEventArgs(_isDirty));
				}
			}
		}

		public ccFieldManager() {
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.lblStep2 = new System.Windows.Forms.Label();
			this.teDefault = new DevExpress.XtraEditors.TextEdit();
			this.teCustom = new DevExpress.XtraEditors.TextEdit();
			this.rbDefault = new System.Windows.Forms.RadioButton();
			this.rbCustom = new System.Windows.Forms.RadioButton();
			this.lblStep1 = new System.Windows.Forms.Label();
			this.lbcColumns = new DevExpress.XtraEditors.ListBoxControl();
			this.teDefault.Properties.BeginInit();
			this.teCustom.Properties.BeginInit();
			this.lbcColumns.BeginInit();
			this.SuspendLayout();
			// 
			// lblStep2
			// 
			this.lblStep2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblStep2.AutoSize = true;
			this.lblStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStep2.Location = new System.Drawing.Point(30, 322);
			this.lblStep2.Name = "lblStep2";
			this.lblStep2.Size = new System.Drawing.Size(293, 17);
			this.lblStep2.TabIndex = 11;
			this.lblStep2.Text = "Step 2: Edit The Column Or Field Name";
			// 
			// teDefault
			// 
			this.teDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.teDefault.EditValue = "";
			this.teDefault.Location = new System.Drawing.Point(249, 349);
			this.teDefault.Name = "teDefault";
			this.teDefault.Properties.Enabled = false;
			this.teDefault.Properties.ReadOnly = true;
			this.teDefault.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.teDefault.Size = new System.Drawing.Size(254, 23);
			this.teDefault.TabIndex = 9;
			// 
			// teCustom
			// 
			this.teCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.teCustom.EditValue = "";
			this.teCustom.Location = new System.Drawing.Point(249, 377);
			this.teCustom.Name = "teCustom";
			this.teCustom.Properties.MaxLength = 25;
			this.teCustom.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.teCustom.Size = new System.Drawing.Size(254, 23);
			this.teCustom.TabIndex = 8;
			this.teCustom.EditValueChanged += new System.EventHandler(this.teCustom_EditValueChanged);
			this.teCustom.Validating += new System.ComponentModel.CancelEventHandler(this.teCustom_Validating);
			// 
			// rbDefault
			// 
			this.rbDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rbDefault.AutoSize = true;
			this.rbDefault.Location = new System.Drawing.Point(94, 348);
			this.rbDefault.Name = "rbDefault";
			this.rbDefault.Size = new System.Drawing.Size(148, 21);
			this.rbDefault.TabIndex = 7;
			this.rbDefault.Text = "Use Default Name:";
			this.rbDefault.CheckedChanged += new System.EventHandler(this.rbX_CheckedChanged);
			// 
			// rbCustom
			// 
			this.rbCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rbCustom.AutoSize = true;
			this.rbCustom.Location = new System.Drawing.Point(94, 376);
			this.rbCustom.Name = "rbCustom";
			this.rbCustom.Size = new System.Drawing.Size(150, 21);
			this.rbCustom.TabIndex = 6;
			this.rbCustom.Text = "Use Custom Name:";
			this.rbCustom.CheckedChanged += new System.EventHandler(this.rbX_CheckedChanged);
			// 
			// lblStep1
			// 
			this.lblStep1.AutoSize = true;
			this.lblStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStep1.Location = new System.Drawing.Point(30, 22);
			this.lblStep1.Name = "lblStep1";
			this.lblStep1.Size = new System.Drawing.Size(292, 17);
			this.lblStep1.TabIndex = 14;
			this.lblStep1.Text = "Step 1: Select A Column Or Field Name";
			// 
			// lbcColumns
			// 
			this.lbcColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbcColumns.ItemHeight = 19;
			this.lbcColumns.Location = new System.Drawing.Point(33, 46);
			this.lbcColumns.Name = "lbcColumns";
			this.lbcColumns.Size = new System.Drawing.Size(490, 240);
			this.lbcColumns.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", ((DevExpress.Utils.StyleOptions)((((((((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor)
				| DevExpress.Utils.StyleOptions.UseDrawEndEllipsis)
				| DevExpress.Utils.StyleOptions.UseDrawFocusRect)
				| DevExpress.Utils.StyleOptions.UseFont)
				| DevExpress.Utils.StyleOptions.UseForeColor)
				| DevExpress.Utils.StyleOptions.UseHorzAlignment)
				| DevExpress.Utils.StyleOptions.UseImage)
				| DevExpress.Utils.StyleOptions.UseWordWrap)
				| DevExpress.Utils.StyleOptions.UseVertAlignment))), true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.lbcColumns.TabIndex = 13;
			this.lbcColumns.SelectedIndexChanged += new System.EventHandler(this.lbcColumns_SelectedIndexChanged);
			// 
			// ccFieldManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.lblStep1);
			this.Controls.Add(this.lbcColumns);
			this.Controls.Add(this.lblStep2);
			this.Controls.Add(this.teDefault);
			this.Controls.Add(this.teCustom);
			this.Controls.Add(this.rbDefault);
			this.Controls.Add(this.rbCustom);
			this.Name = "ccFieldManager";
			this.Size = new System.Drawing.Size(556, 416);
			this.teDefault.Properties.EndInit();
			this.teCustom.Properties.EndInit();
			this.lbcColumns.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Public Methods
		public void initialize() {
			IManagerScreen oNEATForm = ccObjectManager.getActiveForm() as IManagerScreen;
			// The control is disabled and no transaction is started, so later calls have no list
			// to work on.
			if (oNEATForm == null) {
				this.Enabled = false;
				return;
			}

			//select all descriptors in current screen
			ccObjectManager.getDescriptorNameManager().StartTransactionManagement();

			// Collects the name IDs of non-system grid descriptors that have a name ID, from both
			// grids. An ID present in both grids is added twice, which is harmless because it is
			// only used with Contains.
			ArrayList oGridNameFieldList = new ArrayList();
			ArrayList container = new ArrayList(oNEATForm.GridManager.ContainerGridView.GridDescriptorManager.GridDescriptors.Values);
			int count = container.Count;
			for (int i=0; i < count; i++) {
				ccGridDescriptor oGridDescriptor = container[i] as ccGridDescriptor;
				if (oGridDescriptor.DescriptorNameID != null && !oGridDescriptor.IsSystem) {
					oGridNameFieldList.Add(oGridDescriptor.DescriptorNameID);
				}
			}
			container = new ArrayList(oNEATForm.GridManager.DocumentGridView.GridDescriptorManager.GridDescriptors.Values);
			count = container.Count;
			for (int i=0; i < count; i++) {
				ccGridDescriptor oGridDescriptor = container[i] as ccGridDescriptor;
				if (oGridDescriptor.DescriptorNameID != null && !oGridDescriptor.IsSystem) {
					oGridNameFieldList.Add(oGridDescriptor.DescriptorNameID);
				}
			}
			container = null;

			//only show the columns that are in the document grid and container grid
			oDescriptorNameList = new ArrayList();
			// The iteration follows this sorted list, so each descriptor name is added at most
			// once and in visible-name order, whatever its grid membership.
			ArrayList oList = ccObjectManager.getDescriptorNameManager().getDescriptorNameList(new ccDescriptorName.ccDescriptorNameSorter(ccDescriptorName.enumSortTypes.BY_VISIBLENAME, true),false);
			count = oList.Count;
			for (int i=0; i < count; i++) {
				ccDescriptorName oDescriptorName = oList[i] as ccDescriptorName;
				if (oGridNameFieldList.Contains(oDescriptorName.ID)) {
					oDescriptorNameList.Add(oDescriptorName);
				}
			}
			fillColumnList(null);
			_isDirty = false;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Rewrites existing rows in place and appends rows only when the list grew. It then
		/// selects the row whose ID matches oID, or row 0 when oID is null or not found. For
		/// example, with names [A, B, C] and oID equal to C's ID, index becomes 2.
		/// </summary>
		private void fillColumnList(ccID oID) {
			int index = 0;
			for (int i=0; i < oDescriptorNameList.Count; i++)  {
				ccDescriptorName oDescriptorName = oDescriptorNameList[i] as ccDescriptorName;
				//fill columns
				if(this.lbcColumns.Items.Count >= (i+1))
				{
					lbcColumns.Items[i] = oDescriptorName.DisplayName;
				} else {
					lbcColumns.Items.Add(oDescriptorName.DisplayName);
				}

				if (oID != null && index == 0 && oDescriptorName.ID.ToString().Equals(oID.ToString())) {
					index = i;
				}
			}
			//set the index back to the current column
			lbcColumns.SelectedIndex = index;
		}

		/// <summary>
		/// Identifies the edited column by matching teDefault's text against each DefaultName. It
		/// writes only when the radio choice or the trimmed custom text differs from what is
		/// stored, so reloading a row's own values changes nothing.
		/// </summary>
		private void UpdateDescriptorName() { 
			const string METHOD_NAME = "UpdateDescriptorName()";
			try {
				for (int i=0; i < oDescriptorNameList.Count; i++) {
					ccDescriptorName oDescriptorName = oDescriptorNameList[i] as ccDescriptorName;

					//find name to update
					if (teDefault.Text.Equals(oDescriptorName.DefaultName)) {
						//make changes only if different
						bool bUseDefault = rbDefault.Checked;
						string sCustomName = teCustom.Text.Trim();
						if (!bUseDefault.Equals(oDescriptorName.UseDefault) || !sCustomName.Equals(oDescriptorName.CustomName)) {			
							//set dirty state for control
							this.IsDirty = true;
							oDescriptorName.UseDefault = bUseDefault;
							oDescriptorName.CustomName = sCustomName;

							//mark descriptor name dirty and send event to dirty state manager
							oDescriptorName.DirtyEvents.SendDirtyEventIfClean(this);
							
							//update behind the scenes
							oDescriptorNameList[i] = oDescriptorName;
							// A new custom name can change the visible name's sort position.
							// Re-sorting keeps the list aligned with the list-box rows, and
							// fillColumnList then re-selects the entry by ID. The break is needed
							// because indexes are no longer valid after the sort.
							oDescriptorNameList.Sort(new ccDescriptorName.ccDescriptorNameSorter(ccDescriptorName.enumSortTypes.BY_VISIBLENAME, true));
							fillColumnList(oDescriptorName.ID);
							break;
						}
					}
				}
			} catch (Exception e) {
				ccErrorLogger.logError(sCLASS_NAME,METHOD_NAME, e,"There was an error updating column name in memory.", true, false);
			}
		}       

		#endregion

		#region Save and Cancel
		/// <summary>
		/// Saves the column name changes and closes the application so that they take effect.
		/// </summary>
		/// <returns>True, if the control was dirty and the changes were saved, otherwise false.</returns>
		public bool Save() {
			// When nothing is dirty, nothing is saved and the application stays open.
			bool bSuccess = false;
			if (_isDirty) {
				ccObjectManager.getDescriptorNameManager().save();
				System.Windows.Forms.MessageBox.Show("The application needs to be restarted for any changes to completely take effect. " + System.Windows.Forms.Application.ProductName + " will now automatically close. Please restart the application to continue.", System.Windows.Forms.Application.ProductName +  " Must Restart" );

				bSuccess = true;
				ccObjectManager.getMDI().Close();
				
			}
			return bSuccess;
		}

		/// <summary>
		/// Cancels changes to the control. If the user is prompted and decides not to cancel, 
		/// the method exits gracefully.
		/// </summary>
		/// <param name="bPromptUser">True to prompt the user if changes are made to the control's 
		/// state that will be lost after a cancel, otherwise false.</param>
		public void cancel(bool bPromptUser) {
			const string METHOD_NAME = "cancel(bool)";
			try {
				bool bPerformCancel = true;
				// A clean control, or bPromptUser false, cancels without asking. Answering No
				// keeps both the edits and the open transaction.
				if (_isDirty) {
					if (bPromptUser) {
						DialogResult oType = System.Windows.Forms.MessageBox.Show(this,"Cancel and lose changes?","Cancel Changes?",System.Windows.Forms.MessageBoxButtons.YesNo);
						if (oType.Equals(DialogResult.No)) {
							bPerformCancel = false;
						}
					}
				}
				if (bPerformCancel) {
					ccObjectManager.getDescriptorNameManager().EndTransactionManagement(false);
				}
			} catch (Exception e) {
				ccErrorLogger.logError(sCLASS_NAME, METHOD_NAME, e, "There was an error cancelling changes.", false,false); 
			}
		}

		/// <summary>
		/// Only applies while the custom option is selected. A blank name reverts to the default.
		/// Otherwise the list-box names are compared trimmed and case-insensitively: one match
		/// passes and a second fails. For example, rows "Total" and "total" with the custom name
		/// "TOTAL" give iMatchCount 2 and revert.
		/// </summary>
		public bool ValidateCustomFieldName() {
			if (rbCustom.Checked) {
				string sCustomName = teCustom.EditValue.ToString().Trim();
				if (sCustomName.Equals("")) {
					System.Windows.Forms.MessageBox.Show("The custom name for the field may not be blank.  The field name will be reverted to the default name.","Invalid Field Name" );
					rbDefault.Checked = true;
					return false;
				}
				ArrayList oCopy = new ArrayList(lbcColumns.Items);
				int iMatchCount = 0;
				for (int i=0; i <oCopy.Count; i++) {
					string sName = oCopy[i] as string;
					if (sName.Trim().ToUpper().Equals(sCustomName.ToUpper())) {
						iMatchCount++;
						if (iMatchCount > 1) {
							System.Windows.Forms.MessageBox.Show("The custom name entered for the field is already being used by another field.  The field name has been reverted to the default name.","Invalid Field Name" );
							teCustom.EditValue = "";
							rbDefault.Checked = true;
							return false;
						}
					}
				}
			}
			return true;
		}

		#endregion

		#region Events
		private void lbcColumns_SelectedIndexChanged(object sender, System.EventArgs e) {
			const string METHOD_NAME = "lbcColumns_SelectedIndexChanged(object, EventArgs)";
			try {
				// Relies on row i matching oDescriptorNameList[i]. An index of -1 throws and is
				// only logged.
				ccDescriptorName oDescriptorName = oDescriptorNameList[lbcColumns.SelectedIndex] as ccDescriptorName;
				// Detaching the handler keeps the load of stored text from calling
				// UpdateDescriptorName.
				teCustom.EditValueChanged -= new System.EventHandler(this.teCustom_EditValueChanged);

				teCustom.Text = oDescriptorName.CustomName;
				teCustom.EditValueChanged += new System.EventHandler(this.teCustom_EditValueChanged);
				// teDefault is set before the radio buttons so the UpdateDescriptorName calls
				// raised by their CheckedChanged find this row's descriptor, and those calls see
				// unchanged values.
				teDefault.Text = oDescriptorName.DefaultName;
				if (oDescriptorName.UseDefault) {
					rbDefault.Checked = true;
				} else {
					rbCustom.Checked = true;
				}
				//enable text box
				if (rbCustom.Checked) {
					teCustom.Enabled = true;
				}
			} catch (Exception er) {
				ccErrorLogger.logError(sCLASS_NAME,METHOD_NAME, er, "There was an error when the selected column changed.", false, false);
			}
		}

		private void teCustom_EditValueChanged(object sender, System.EventArgs e) {
			const string METHOD_NAME = "teCustom_EditValueChanged()";
			try {
				UpdateDescriptorName();
			} catch (Exception er) {
				ccErrorLogger.logError(sCLASS_NAME, METHOD_NAME, er);
			}
		}

		private void rbX_CheckedChanged(object sender, System.EventArgs e) { 
			const string METHOD_NAME = "rbX_CheckedChanged()";
			try {
				if (rbCustom.Checked) {
					teCustom.Enabled = true;
					// Copying the default name into an empty box raises EditValueChanged, which
					// performs the update. Otherwise the update is called explicitly.
					if (teCustom.Text.Trim().Equals("")) {
						teCustom.Text = teDefault.Text;
					} else {
						//Make sure that the name changes, when switching between the two options
						UpdateDescriptorName();                        
					}
				} else {
					teCustom.Enabled = false;
					UpdateDescriptorName();                        
				}
			} catch (Exception er) {
				ccErrorLogger.logError(sCLASS_NAME, METHOD_NAME, er);
			}
		}

		private void teCustom_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// The result is ignored and e.Cancel is never set, so focus can always leave the box.
			// Reverting is done through the radio button inside the method.
			ValidateCustomFieldName();
		}

		#endregion		
	}
}
