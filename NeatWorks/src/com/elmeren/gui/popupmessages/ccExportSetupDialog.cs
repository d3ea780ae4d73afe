/*
 * Modal dialog that gathers export settings before an export runs. Setting ExportType shows only
 * the setup control for that format, retitles and resizes the group box, and then resizes the form
 * around it; the Quicken control is built at that moment rather than in the designer. Clicking
 * Continue validates the visible control's input and packs it into ExportSetupData. On invalid
 * input it clears _bCloseDialog, so the Closing handler cancels the close that the OK button would
 * otherwise cause. Callers read ExportSetupData or SelectedQuickenAccountID after the dialog
 * returns.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using com.elmeren.documents;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.export;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.state;
using com.elmeren.utilities.interfaces;
using com.elmeren.database.utilities;

using MiraTro.Components.Logging;
using MiraTro.Components.Forms;
using MiraTro.Components.Branding;
using MiraTro.Components.Help;
using MiraTro.Components.Controls.Buttons;

namespace com.elmeren.gui.popupmessages
{
    [DesignerCategoryAttribute("Form")]
    internal class ccExportSetupDialog : BaseNeatForm
	{
		#region CLASSNAME Constant
		private const string sCLASSNAME = "ccExportSetupDialog";
		#endregion 

		#region Designer Fields
		private IContainer components;
		private GroupBox groupBox2;
		private Panel pnlInfoIcon;
		private ToolTip tTip;
		private StandardButton continueButton;
		private StandardButton cancelButton;
		private ccExcelMapSelectionControl _oExcelMapSelectionControl;
		private ccIIFExportSetupControl _oIIFExportSetupControl;
		private ccOFXExportSetupControl _oOFXExportSetupControl;
		private ccQuickenAccountsControl _oQuickenAccountsControl;
		private ccSelectionSummary _oSelectionSummary;
		#endregion

		#region Private Fields
		/// <summary>
		/// Holds the values collected by continueButton_Click. It starts as one null slot and keeps
		/// that for QIF and for types without a case, because those paths never replace it.
		/// </summary>
		private object[] _aoExportSetupData = new object[1];
		/// <summary>
		/// Cleared by a failed validation in continueButton_Click and consumed by the Closing
		/// handler, which resets it to true so that a later close, such as Cancel, is not blocked.
		/// </summary>
		private bool _bCloseDialog = true;
		/// <summary>
		/// UNKNOWN until ExportType is set, either directly or through the overloaded constructor.
		/// </summary>
		private com.elmeren.utilities.export.enumExportOutputType _eExportType = enumExportOutputType.UNKNOWN;
		private List<acDocument> _lstDocuments = new List<acDocument>();
		#endregion

		#region Constructors
		#region ccExportSetupDialog Constructor
		/// <summary>
		/// Constuctor
		/// </summary>
		public ccExportSetupDialog() : base()
		{
			InitializeComponent();
			// Set the type of selection summary control we are using.
			IManagerScreen oActiveForm = ccObjectManager.getActiveForm() as IManagerScreen;
			// If the active form is not an IManagerScreen, or is a manager screen not listed here,
			// the summary control keeps its default container type.
			if(oActiveForm != null)
			{
                if (oActiveForm is com.elmeren.gui.forms.ccExpenseReportManagerScreen)
				{
					_oSelectionSummary.ContainerObjectType = enumObjectTypes.ExpenseReport;
				}
                else if (oActiveForm is com.elmeren.gui.forms.ccContactManagerScreen)
				{
					_oSelectionSummary.ContainerObjectType = enumObjectTypes.Contact;
				}
                else if (oActiveForm is com.elmeren.gui.forms.ccDigitalDocManagerScreen)
				{
					_oSelectionSummary.ContainerObjectType = enumObjectTypes.DigitalDocContainer;
				}
			}
		}
		#endregion

		#region ccExportSetupDialog Overloaded Constructor
		/// <summary>
		/// Sets ExportType before SelectedDocuments, so the layout for the format is built first
		/// and the list is then handed to the summary control.
		/// </summary>
		public ccExportSetupDialog(enumExportOutputType exportType, List<acDocument> selectedDocuments) : this()
		{
            ExportType = exportType;
            SelectedDocuments = selectedDocuments;
		}
		#endregion
		#endregion

		#region Dispose Method
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pnlInfoIcon = new System.Windows.Forms.Panel();
			this.tTip = new System.Windows.Forms.ToolTip(this.components);
			this.continueButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.cancelButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this._oSelectionSummary = new com.elmeren.gui.controls.ccSelectionSummary();
			this._oOFXExportSetupControl = new com.elmeren.gui.controls.export.ccOFXExportSetupControl();
			this._oIIFExportSetupControl = new com.elmeren.gui.controls.export.ccIIFExportSetupControl();
			this._oExcelMapSelectionControl = new com.elmeren.gui.controls.export.ccExcelMapSelectionControl();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.AutoSize = true;
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this._oOFXExportSetupControl);
			this.groupBox2.Controls.Add(this._oIIFExportSetupControl);
			this.groupBox2.Controls.Add(this._oExcelMapSelectionControl);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(14, 79);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox2.Size = new System.Drawing.Size(358, 308);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Export Configuration";
			// 
			// pnlInfoIcon
			// 
			this.pnlInfoIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
			this.pnlInfoIcon.BackgroundImage = Properties.Resources.HelpIcon;
			this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
			this.pnlInfoIcon.Location = new System.Drawing.Point(14, 391);
			this.pnlInfoIcon.Margin = new System.Windows.Forms.Padding(2);
			this.pnlInfoIcon.Name = "pnlInfoIcon";
			this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
			this.pnlInfoIcon.TabIndex = 43;
			this.tTip.SetToolTip(this.pnlInfoIcon, "Click for help");
			this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
			// 
			// continueButton
			// 
			this.continueButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.continueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.continueButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.continueButton.Location = new System.Drawing.Point(207, 389);
			this.continueButton.Name = "continueButton";
			this.continueButton.Size = new System.Drawing.Size(77, 24);
			this.continueButton.TabIndex = 56;
			this.continueButton.Text = "&Continue";
			this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(292, 389);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(76, 24);
			this.cancelButton.TabIndex = 57;
			this.cancelButton.Text = "C&ancel";
			// 
			// _oSelectionSummary
			// 
			this._oSelectionSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._oSelectionSummary.AutoSize = true;
			this._oSelectionSummary.BackColor = System.Drawing.Color.Transparent;
			this._oSelectionSummary.Location = new System.Drawing.Point(0, 0);
			this._oSelectionSummary.Margin = new System.Windows.Forms.Padding(2);
			this._oSelectionSummary.Name = "_oSelectionSummary";
			this._oSelectionSummary.Padding = new System.Windows.Forms.Padding(14, 10, 14, 10);
			this._oSelectionSummary.Size = new System.Drawing.Size(384, 52);
			this._oSelectionSummary.TabIndex = 55;
			// 
			// _oOFXExportSetupControl
			// 
			this._oOFXExportSetupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._oOFXExportSetupControl.AutoSize = true;
			this._oOFXExportSetupControl.BackColor = System.Drawing.Color.Transparent;
			this._oOFXExportSetupControl.Location = new System.Drawing.Point(10, 20);
			this._oOFXExportSetupControl.Margin = new System.Windows.Forms.Padding(2);
			this._oOFXExportSetupControl.Name = "_oOFXExportSetupControl";
			this._oOFXExportSetupControl.Size = new System.Drawing.Size(344, 79);
			this._oOFXExportSetupControl.TabIndex = 2;
			// 
			// _oIIFExportSetupControl
			// 
			this._oIIFExportSetupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._oIIFExportSetupControl.AutoSize = true;
			this._oIIFExportSetupControl.BackColor = System.Drawing.Color.Transparent;
			this._oIIFExportSetupControl.Location = new System.Drawing.Point(10, 20);
			this._oIIFExportSetupControl.Margin = new System.Windows.Forms.Padding(2);
			this._oIIFExportSetupControl.Name = "_oIIFExportSetupControl";
			this._oIIFExportSetupControl.Size = new System.Drawing.Size(346, 271);
			this._oIIFExportSetupControl.TabIndex = 1;
			// 
			// _oExcelMapSelectionControl
			// 
			this._oExcelMapSelectionControl.AutoSize = true;
			this._oExcelMapSelectionControl.BackColor = System.Drawing.Color.Transparent;
			this._oExcelMapSelectionControl.Location = new System.Drawing.Point(10, 20);
			this._oExcelMapSelectionControl.Margin = new System.Windows.Forms.Padding(2);
			this._oExcelMapSelectionControl.Name = "_oExcelMapSelectionControl";
			this._oExcelMapSelectionControl.SelectedExcelMap = null;
			this._oExcelMapSelectionControl.Size = new System.Drawing.Size(328, 76);
			this._oExcelMapSelectionControl.TabIndex = 0;
			// 
			// ccExportSetupDialog
			// 
			this.AcceptButton = this.continueButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(384, 429);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.continueButton);
			this.Controls.Add(this._oSelectionSummary);
			this.Controls.Add(this.pnlInfoIcon);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccExportSetupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Setup";
			this.Activated += new System.EventHandler(this.ccExportSetupDialog_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ccExportSetupDialog_Closing);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Properties

		#region SelectedDocuments Property
		/// <summary>
		/// The setter hands the same list reference to the summary control, so the dialog and the
		/// control share one list; no copy is made.
		/// </summary>
		public List<acDocument> SelectedDocuments
		{
			set
			{
				_lstDocuments = value;
				_oSelectionSummary.SelectedDocuments = _lstDocuments;
			}
			get
			{
				return _lstDocuments;
			}
		}
		#endregion

		#region ExportType Property
		public com.elmeren.utilities.export.enumExportOutputType ExportType
		{
			get
			{
				return _eExportType;
			}
			set
			{
				// Every format control is first hidden and disabled, so only the one chosen below
				// ends up shown; an export type without a case, and QIF, leave all three hidden.
				_eExportType = value;
				_oExcelMapSelectionControl.Enabled = false;
				_oExcelMapSelectionControl.Visible = false;
				_oIIFExportSetupControl.Enabled = false;
				_oIIFExportSetupControl.Visible = false;
				_oOFXExportSetupControl.Enabled = false;
				_oOFXExportSetupControl.Visible = false;

				groupBox2.Visible = true;

				switch (value)
				{
					// Excel
					case enumExportOutputType.XLS:
					{
						// Set the visibility of controls.
						_oExcelMapSelectionControl.Enabled = true;
						_oExcelMapSelectionControl.Visible = true;

						// Group box width minus 20 matches the 10-pixel left offset each control
						// has, plus a 10-pixel right margin.
						_oExcelMapSelectionControl.Width = groupBox2.Width - 20;

						groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
						groupBox2.Text = "Excel Map To Use";
						// The group box is sized to end 15 pixels below the control; with the
						// designer sizes this gives 20 + 76 + 15 = 111 for Excel.
						groupBox2.Height = _oExcelMapSelectionControl.Top + _oExcelMapSelectionControl.Height + 15;
						break;
					}
					// Quicken
					case enumExportOutputType.QIF:
					{
						groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
						groupBox2.Text = "Quicken Account";

						Label lblInstructions = new Label();
						lblInstructions.AutoSize = true;
						lblInstructions.Text = "Choose your Quicken account from the list below. " +
							"To import your accounts from Quicken, click the Manage Quicken Accounts button.";
						// With AutoSize on and a MaximumSize width of group box width minus 20,
						// the label wraps and grows downwards instead of running past the group
						// box.
						lblInstructions.MaximumSize = new Size(groupBox2.Width - 20, 0);

						groupBox2.Controls.Add(lblInstructions);
						lblInstructions.Location = new Point(10, 25);

						// The Quicken control is created here rather than in InitializeComponent,
						// so it exists only once ExportType has been set to QIF; until then
						// _oQuickenAccountsControl is null.
						_oQuickenAccountsControl = new ccQuickenAccountsControl();
						groupBox2.Controls.Add(_oQuickenAccountsControl);
						// The label's Top and Height, set above, decide where the accounts list
						// starts: 5 pixels below the label's bottom.
						_oQuickenAccountsControl.Location = new Point(10, lblInstructions.Top + lblInstructions.Height + 5);
						_oQuickenAccountsControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						_oQuickenAccountsControl.Width = groupBox2.Width - 20;
						groupBox2.Height = _oQuickenAccountsControl.Top + _oQuickenAccountsControl.Height + 15;
						break;
					}
					// QuickBooks IIF
					case enumExportOutputType.IIF:
					{
						// Set the visibility of controls.
						_oIIFExportSetupControl.Enabled = true;
						// initialize() runs each time IIF is chosen, before the control is made
						// visible.
						_oIIFExportSetupControl.initialize();
						_oIIFExportSetupControl.Visible = true;

						_oIIFExportSetupControl.Width = groupBox2.Width - 20;

						groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
						groupBox2.Text = "QuickBooks Information";
						groupBox2.Height = _oIIFExportSetupControl.Top + _oIIFExportSetupControl.Height + 15;
						break;
					}
					// OFX
					case enumExportOutputType.OFX:
					{
						// Set the visibility of controls.
						_oOFXExportSetupControl.Enabled = true;
						_oOFXExportSetupControl.initialize();
						_oOFXExportSetupControl.Visible = true;

						_oOFXExportSetupControl.Width = groupBox2.Width - 20;

						groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
						groupBox2.Text = "OFX Settings";
						groupBox2.Height = _oOFXExportSetupControl.Top + _oOFXExportSetupControl.Height + 15;
						break;
					}
				}

				// Height - cancelButton.Top is the distance from the buttons' top to the form's
				// bottom edge. It is kept unchanged, so the bottom-anchored buttons end up 15
				// pixels below the group box. For example, with Top 79, a group box height of 111
				// and a gap of 71, the form becomes 79 + 111 + 71 + 15 = 276 high.
				Height = groupBox2.Top + groupBox2.Height + (Height - cancelButton.Top) + 15;
			}
		}
		#endregion

		#region ExportSetupData Property
		/// <summary>
		/// Contents depend on ExportType. XLS gives one ccExcelMap. IIF gives the debit name,
		/// credit name and user-name flag. OFX gives the account type, currency and account number.
		/// </summary>
		public object[] ExportSetupData
		{
			get
			{
				return _aoExportSetupData;
			}
		}
		#endregion

		#region SelectedQuickenAccountID Property
		/// <summary>
		/// Reads straight from the Quicken control, which exists only after ExportType was set to
		/// QIF.
		/// </summary>
		public int SelectedQuickenAccountID
		{
			get
			{
				return _oQuickenAccountsControl.SelectedQuickenAccountId;
			}
		}
		#endregion

		#endregion
		#region Methods

		#region ccExportSetupDialog_Activated Method
		private void ccExportSetupDialog_Activated(object sender, EventArgs e)
		{
			string sMETHODNAME = "ccExportSetupDialog_Activated()";

			try
			{
                // The Excel map list is reloaded on every activation, so maps created or changed
                // elsewhere while this dialog was inactive show up when it regains focus.
                if(this.ExportType.Equals(enumExportOutputType.XLS))
                {
				    _oExcelMapSelectionControl.refreshExcelMapList();
                }
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHODNAME, ex);
			}
		}
		#endregion

		#region continueButton_Click Method
		/// <summary>
		/// Handle button click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void continueButton_Click(object sender, EventArgs e)
		{
			string sMETHODNAME = "continueButton_Click()";

			try
			{
				// Runs before the close that the Continue button's OK result triggers. Each case
				// that finds bad input shows a message and clears _bCloseDialog, so the dialog
				// stays open.
				switch(ExportType)
				{
					// Excel Map Input
					case enumExportOutputType.XLS:
					{
                        if (_oExcelMapSelectionControl.SelectedExcelMap != null)
						{
							ccExcelMap selectedMap = _oExcelMapSelectionControl.SelectedExcelMap;

                            // Under certain circumstances the template file path is wrong.  Attempt to update the path with the current path.
                            if (selectedMap.TemplateName.Equals(@"C:\Program Files\MiraTro Professional\exec\bin\templates\Sample Excel Template.xlt"))
                            {
                                selectedMap.TemplateName = selectedMap.TemplateName.Replace(@"C:\Program Files\MiraTro Professional\exec\bin\templates\", "");
                                selectedMap.TemplateName = System.IO.Path.Combine(ccNameFactory.TEMPLATES_FOLDER, selectedMap.TemplateName);
                            }

							// templateInfo stays null for an empty template name, which the check
							// below treats the same as a file that does not exist.
							FileInfo templateInfo = null;

							if(!selectedMap.TemplateName.Equals(""))
							{
								templateInfo = new FileInfo(selectedMap.TemplateName);
							}

							if(templateInfo == null || !templateInfo.Exists)
							{
								MessageBox.Show("An Excel template file has not been associated with the selected Excel Map. If you have a " +
									"template file created, click OK on this form and then select it from within the Open dialog window." +
									Environment.NewLine + " " + Environment.NewLine +
									"If you do not have a template file, you can quickly create one." + Environment.NewLine + " " + Environment.NewLine +
									"For MS Office 2003 users" + Environment.NewLine +
									"1. Review the next three steps, when ready click OK." + Environment.NewLine +
									"2. From within the Open window that appears, change the 'Files of type' dropdown to show .xls files." + Environment.NewLine +
									"3. Right click inside the Open window and select New -> Microsoft Excel Worksheet." + Environment.NewLine +
									"4. Rename the file if you wish before selecting it to continue with the export." + Environment.NewLine + " " + Environment.NewLine +
									"For MS Office 2007 users" + Environment.NewLine +
									"1. Leave this window open." + Environment.NewLine +
									"2. Launch MS Excel.  Click the MS Office Button and select the New menu item." + Environment.NewLine +
									"3. Click the MS Office Button, select Save As and choose ‘Excel 97-2003 Workbook’." + Environment.NewLine +
									"4. Return to this window and review remaining steps below. When ready click OK (in this window)." + Environment.NewLine +
									"5. From within the Open window that appears, change the 'Files of type' dropdown to show .xls files." + Environment.NewLine +
									"6. Select the file from step #3 to continue with the export.",
									"Template File Not Found");

								// The user picks a replacement template, starting on the desktop
								// with the .xlt filter selected.
								OpenFileDialog dialog = new OpenFileDialog();
								dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
								dialog.Filter = "Microsoft Excel Templates (*.xlt)|*.xlt|Microsoft Excel Worksheet (*.xls)|*.xls";
								dialog.FilterIndex = 1;

                                DialogResult result = dialog.ShowDialog(ccObjectManager.getMDI());
								if(result.Equals(DialogResult.OK))
								{
									// The chosen file is set on the map for this export in any
									// case; answering Yes also persists it with save().
									selectedMap.TemplateName = dialog.FileName;
									DialogResult saveResult = MessageBox.Show("Would you like to save the template file as the one to be used for"
										+ " the current Excel Map?", "Save Template File To Excel Map", MessageBoxButtons.YesNo);

									if(saveResult.Equals(DialogResult.Yes))
									{
										selectedMap.save();
									}
								}
								else
								{
									// Cancelling the file dialog keeps this dialog open and leaves
									// ExportSetupData as it was.
									_bCloseDialog = false;
									return;
								}
							}
							// Reached both with an existing template and after a replacement was
							// picked.
							_aoExportSetupData = new Object[1] {selectedMap};
						}
						else
						{
							MessageBox.Show("There is no Excel Map currently selected, please select one to continue."
								+ "  You may click the 'Create or Manage Maps' button to open the 'Personalize' form"
								+" to the 'Export Maps' tab where you may create/update/delete your Excel Maps.",
								"No Excel Map Selected");

							_bCloseDialog = false;
						}
						break;
					}

						// Quicken
					case enumExportOutputType.QIF:
					{
						// The account id is written to the user session rather than to
						// ExportSetupData; if the Quicken control was never built, nothing is
						// stored.
						if(_oQuickenAccountsControl != null)
						{
							com.elmeren.user.ccUserSession userSession = ccObjectManager.getUserSession();
							userSession.QuickenAccountId = _oQuickenAccountsControl.SelectedQuickenAccountId;
						}

						break;
					}

						// QuickBooks IIF
					case enumExportOutputType.IIF:
					{
						// Both names must be non-empty and must differ; for example, a debit of
						// "Expenses" with a credit of "Expenses" is rejected below.
						if(_oIIFExportSetupControl.DebitAccountName.Equals("") || _oIIFExportSetupControl.CreditAccountName.Equals(""))
						{
							MessageBox.Show("Please enter in both debit and credit QuickBooks account names to continue.  Make sure the account name you enter exactly matches the account name in QuickBooks.",
								"Missing QuickBooks account name(s)");
							_bCloseDialog = false;
						}
						else
						{
							if (_oIIFExportSetupControl.DebitAccountName.Equals(_oIIFExportSetupControl.CreditAccountName))
							{
								MessageBox.Show("The Debit and Credit Accounts must be different.  Please select different Accounts and try again.", "Error: Accounts Must Be Different");
								_bCloseDialog = false;
							}
							else
							{
								// Readers of ExportSetupData rely on this order: debit, credit,
								// then the flag.
								_aoExportSetupData = new Object[3] {_oIIFExportSetupControl.DebitAccountName, _oIIFExportSetupControl.CreditAccountName, _oIIFExportSetupControl.UseUserNameForCreditNameField};
							}
						}
						break;
					}

						// OFX
					case enumExportOutputType.OFX:
					{
						// Only the account number is checked; account type and currency pass
						// through as the control returns them.
						if (!_oOFXExportSetupControl.AccountNumber.Equals(""))
						{
							_aoExportSetupData = new object[] {
								_oOFXExportSetupControl.AccountType, 
								_oOFXExportSetupControl.Currency, 
								_oOFXExportSetupControl.AccountNumber
							};
						}
						else
						{
							MessageBox.Show("Please enter in an account number to continue.", "No Account Number Defined");
							_bCloseDialog = false;
						}

						break;
					}

					default:
					{
						break;
					}
				}
			}
			catch(Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHODNAME, ex);
			}
		}
		#endregion

		#region ccExportSetupDialog_Closing Method
		private void ccExportSetupDialog_Closing(object sender, CancelEventArgs e)
		{
			// Cancels the close when continueButton_Click flagged invalid input, then re-arms the
			// flag so the next attempt can close, for example Cancel or a corrected Continue.
			e.Cancel = !_bCloseDialog;
			_bCloseDialog = true;
		}
		#endregion

		private void pnlInfoIcon_Click(object sender, EventArgs e)
		{
            // Only the four known export types open a help topic; any other type does nothing.
            if (ExportType == enumExportOutputType.XLS)
            {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_ExportingToExcel);
            }
            else if (ExportType == enumExportOutputType.QIF)
            {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_ExportingToQuicken);
            }
            else if (ExportType == enumExportOutputType.OFX)
            {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_ExportingToMsMoney);
            }
            else if (ExportType == enumExportOutputType.IIF)
            {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_ExportingToQuickBooksIif);
            }
		}
		#endregion
    }
}
