/*
 * A dialog that sets up one receipt report. The constructor stores the report and its selection
 * type, builds the fixed controls, and then calls InitializeCriteria. That method finds the
 * report's first grouping field, creates a criteria control suited to the field's type, adds it,
 * and moves the later steps and buttons below it, because the control's height depends on its
 * type. Generate takes the conditions from both criteria controls and passes them, with the
 * summary or detail choice, to ccBasicReportGenerator. Any failure is logged and shown as a
 * warning, and the dialog stays open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.database.sql;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Logging;

namespace com.elmeren.reporting
{
	/// <summary>
	/// Setup of a receipt report: which values of the report's grouping field and which dates it
	/// covers, and (for reports offering it) summary or detail. Generate builds the report and
	/// shows it in the report viewer.
	/// </summary>
	[System.ComponentModel.DesignerCategory("Form")]
	internal class ccBasicReceiptReportSetupForm : BaseNeatForm
	{
		/// <summary>
		/// Class name written into error log entries.
		/// </summary>
		private const string sCLASS_NAME = "ccBasicReceiptReportSetupForm";

		#region Variables
		private readonly enumReportSelectionTypes _eReportType;
		private readonly enumReceiptReports _eReport;
		/// <summary>
		/// Set from the report definitions in InitializeCriteria. When it is false, the step 3
		/// controls are hidden and IsSummary always reads false.
		/// </summary>
		private bool _bHasDetailChoice;

		private Label lblTitle;
		private Label lblStep1;
		private ccGenericCriteriaGenerator oCategoryCriteriaGenerator;
		private Label lblStep2;
		private ccDateCriteriaGenerator oDateCriteriaGenerator;
		private Label lblStep3;
		private RadioButton rdbSummary;
		private RadioButton rdbDetail;
		private StandardButton sbtnGenerate;
		private StandardButton sbtnCancel;
		#endregion

		public ccBasicReceiptReportSetupForm(enumReportSelectionTypes eReportType, enumReceiptReports eReport)
		{
			_eReportType = eReportType;
			_eReport = eReport;

			InitializeComponent();
			InitializeCriteria();
		}

		#region Properties
		/// <summary>
		/// Reads true only when the report offers the choice and Summary is checked. The setter
		/// checks one button and clears the other, even while they are hidden.
		/// </summary>
		public bool IsSummary
		{
			get { return _bHasDetailChoice && rdbSummary.Checked; }
			set { rdbSummary.Checked = value; rdbDetail.Checked = !value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The report is restricted by its main grouping field (the report's "by" field) and by the
		/// receipt date.
		/// </summary>
		private void InitializeCriteria()
		{
			lblTitle.Text = acStandardReportDefinitions.getReportTitle(_eReport, false, false);

			// The group-by entry has the form "Table.Field". Splitting with a count of 2 keeps
			// later dots in the field part, so "A.B.C" gives "A" and "B.C".
			string sGrouping = (string)acStandardReportDefinitions.getGroupByColumns(_eReport, false)[0];
			string[] asTableField = sGrouping.Split(".".ToCharArray(), 2);
			// Fields of FinancialContainer or ExpenseReportTotalsView are looked up among the
			// expense report descriptors; fields of every other table come from the receipt
			// descriptors.
			ccGridDescriptor oGroupDescriptor = (asTableField[0].Equals("FinancialContainer") || asTableField[0].Equals("ExpenseReportTotalsView"))
				? ccObjectManager.getGridDescriptorManager(FormType.ExpenseReport).GetDescriptor(asTableField[1])
				: ccObjectManager.getGridDescriptorManager(FormType.Receipt).GetDescriptor(asTableField[1]);

			// The control is created and added at run time, because its type depends on the
			// grouping field.
			oCategoryCriteriaGenerator = CreateCriteriaGenerator(oGroupDescriptor);
			oCategoryCriteriaGenerator.Location = new Point(12, lblStep1.Bottom + 4);
			Controls.Add(oCategoryCriteriaGenerator);
			lblStep1.Text = "1. Choose the " + oGroupDescriptor.DisplayName.ToLower() + " values to report on:";

			// The dates always filter on the receipt DocDate field, whatever the grouping field
			// is.
			oDateCriteriaGenerator.GridDescriptor = ccObjectManager.getGridDescriptorManager(FormType.Receipt).GetDescriptor("DocDate");

			_bHasDetailChoice = acStandardReportDefinitions.getDoesReportHaveDetailChoice(_eReport);
			lblStep3.Visible = _bHasDetailChoice;
			rdbSummary.Visible = _bHasDetailChoice;
			rdbDetail.Visible = _bHasDetailChoice;
			// Summary is checked by default; without a detail choice IsSummary still reads false.
			IsSummary = true;

			// Stack the steps below the criteria control, whatever size it has.
			lblStep2.Top = oCategoryCriteriaGenerator.Bottom + 12;
			oDateCriteriaGenerator.Top = lblStep2.Bottom + 4;
			lblStep3.Top = oDateCriteriaGenerator.Bottom + 12;
			rdbSummary.Top = lblStep3.Bottom + 4;
			rdbDetail.Top = rdbSummary.Top;
			// Without the detail choice the buttons follow the date control. A date control whose
			// bottom edge is at 290 puts Generate at 306 and makes the form 306 + 23 + 12 = 341
			// high.
			sbtnGenerate.Top = (_bHasDetailChoice ? rdbSummary.Bottom : oDateCriteriaGenerator.Bottom) + 16;
			sbtnCancel.Top = sbtnGenerate.Top;
			// The width never falls below the designer width and grows to fit the wider criteria
			// control plus a 12-pixel margin.
			ClientSize = new Size(Math.Max(ClientSize.Width, Math.Max(oCategoryCriteriaGenerator.Right, oDateCriteriaGenerator.Right) + 12),
				sbtnGenerate.Bottom + 12);
		}

		/// <summary>
		/// The criteria control that fits the field: a list of values for list fields, a check box
		/// for yes/no fields, dates for date fields and text otherwise.
		/// </summary>
		private static ccGenericCriteriaGenerator CreateCriteriaGenerator(ccGridDescriptor oDescriptor)
		{
			ccGenericCriteriaGenerator oGenerator;
			// UserId gets the list control even when its descriptor is not marked as a list.
			if (oDescriptor.IsList || oDescriptor.FieldName.Equals("UserId"))
			{
				ccListItemCriteriaGenerator oListGenerator = new ccListItemCriteriaGenerator();
				oListGenerator.GridDescriptor = oDescriptor;
				oListGenerator.Initialize();
				// All values start checked, so the report covers every value unless the user
				// narrows it.
				oListGenerator.SetCheckedStateForAll(true);
				oGenerator = oListGenerator;
			}
			else if (oDescriptor.DataTypeId == (byte)ccDatabaseUtility.enumFieldDataTypes.Boolean)
			{
				ccBooleanCriteriaGenerator oBooleanGenerator = new ccBooleanCriteriaGenerator();
				oBooleanGenerator.Initialize();
				oBooleanGenerator.GridDescriptor = oDescriptor;
				oGenerator = oBooleanGenerator;
			}
			else if (oDescriptor.DataTypeId == (byte)ccDatabaseUtility.enumFieldDataTypes.Date)
			{
				oGenerator = new ccDateCriteriaGenerator();
				oGenerator.GridDescriptor = oDescriptor;
			}
			else
			{
				oGenerator = new ccTextCriteriaGenerator();
				oGenerator.GridDescriptor = oDescriptor;
			}
			return oGenerator;
		}

		/// <summary>
		/// Builds and shows the report. Returns false, leaving the form open, when a criterion is
		/// not complete (the criteria control has told the user).
		/// </summary>
		public bool GenerateReport()
		{
			ccSearchConditionCriteria oCategoryCondition = oCategoryCriteriaGenerator.GenerateCriteria();
			ccSearchConditionCriteria oDateCondition = oDateCriteriaGenerator.GenerateCriteria();
			// A null condition means that control's input is incomplete, so no report is built.
			if (oCategoryCondition == null || oDateCondition == null)
			{
				return false;
			}

			ccBasicReportGenerator oGenerator = new ccBasicReportGenerator();
			// IsSummary passes false when the report has no detail choice.
			oGenerator.GenerateBasicReceiptReport(oCategoryCondition, oDateCondition, _eReportType, _eReport, IsSummary);
			return true;
		}
		#endregion

		#region Events
		private void sbtnGenerate_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog closes with OK only after the report has been built; a false result
				// leaves it open for correction.
				if (GenerateReport())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				// The error is logged with the method name, and the user sees a warning while the
				// dialog stays open to try again.
				ccErrorLogger.logError(sCLASS_NAME, "sbtnGenerate_Click(object, EventArgs)", ex);
				MessageBox.Show(this, "The report could not be generated.", "Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void sbtnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The positions set here are starting points; InitializeCriteria later moves lblStep2 and
		/// every control below it.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblStep1 = new Label();
			this.lblStep2 = new Label();
			this.oDateCriteriaGenerator = new ccDateCriteriaGenerator();
			this.lblStep3 = new Label();
			this.rdbSummary = new RadioButton();
			this.rdbDetail = new RadioButton();
			this.sbtnGenerate = new StandardButton();
			this.sbtnCancel = new StandardButton();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
			this.lblTitle.Location = new Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(440, 24);
			//
			// lblStep1
			//
			this.lblStep1.Location = new Point(12, 40);
			this.lblStep1.Name = "lblStep1";
			this.lblStep1.Size = new Size(440, 18);
			//
			// lblStep2
			//
			this.lblStep2.Location = new Point(12, 200);
			this.lblStep2.Name = "lblStep2";
			this.lblStep2.Size = new Size(440, 18);
			this.lblStep2.Text = "2. Choose the dates to report on:";
			//
			// oDateCriteriaGenerator
			//
			this.oDateCriteriaGenerator.Location = new Point(12, 222);
			this.oDateCriteriaGenerator.Name = "oDateCriteriaGenerator";
			//
			// lblStep3
			//
			this.lblStep3.Location = new Point(12, 300);
			this.lblStep3.Name = "lblStep3";
			this.lblStep3.Size = new Size(440, 18);
			this.lblStep3.Text = "3. Choose the level of detail:";
			//
			// rdbSummary
			//
			this.rdbSummary.Location = new Point(24, 322);
			this.rdbSummary.Name = "rdbSummary";
			this.rdbSummary.Size = new Size(160, 20);
			this.rdbSummary.Text = "Summary report";
			//
			// rdbDetail
			//
			this.rdbDetail.Location = new Point(200, 322);
			this.rdbDetail.Name = "rdbDetail";
			this.rdbDetail.Size = new Size(160, 20);
			this.rdbDetail.Text = "Detailed report";
			//
			// sbtnGenerate
			//
			this.sbtnGenerate.Location = new Point(284, 360);
			this.sbtnGenerate.Name = "sbtnGenerate";
			this.sbtnGenerate.Size = new Size(80, 23);
			this.sbtnGenerate.Text = "Generate";
			this.sbtnGenerate.Click += new EventHandler(this.sbtnGenerate_Click);
			//
			// sbtnCancel
			//
			this.sbtnCancel.Location = new Point(372, 360);
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.Size = new Size(80, 23);
			this.sbtnCancel.Text = "Cancel";
			this.sbtnCancel.Click += new EventHandler(this.sbtnCancel_Click);
			//
			// ccBasicReceiptReportSetupForm
			//
			this.ClientSize = new Size(464, 395);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblStep1);
			this.Controls.Add(this.lblStep2);
			this.Controls.Add(this.oDateCriteriaGenerator);
			this.Controls.Add(this.lblStep3);
			this.Controls.Add(this.rdbSummary);
			this.Controls.Add(this.rdbDetail);
			this.Controls.Add(this.sbtnGenerate);
			this.Controls.Add(this.sbtnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccBasicReceiptReportSetupForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Receipt Report";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
