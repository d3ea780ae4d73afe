/*
 * Provides a WinForms control for building one date search condition in three ways: comparing
 * against one or two picked dates, choosing a calendar quarter or the year to date of a year, or
 * asking for the N most recent records. Style decides which of these option groups are shown and
 * arranges them. ResetControls fills the editors, either with defaults or from the criterion
 * previously stored in OldCriteria. GenerateCriteria reads the editors and returns a
 * ccSearchConditionCriteria carrying values, comparator text and a readable description, or null
 * after showing a message. The criteria combo order, enumCriteriaTypes and both hashtables share
 * one index space and must stay aligned. Event handlers swap the visible editors when the type
 * changes and report edits through DirtyEvents.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.database.sql;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.findcontrol
{
	/// <summary>
	/// Overrides the base generator's ResetControls and GenerateCriteria and reads OldCriteria and
	/// GridDescriptor from the base; GenerateCriteria also writes OldCriteria for tax-period and
	/// most-recent results.
	/// </summary>
	internal class ccDateCriteriaGenerator : ccGenericCriteriaGenerator
	{
		/// <summary>
		/// Values double as indexes into cbeCriteriaType's items and into both hashtables, from
		/// Between = 0 to NotSet = 5, in the order the constructor adds the combo items.
		/// </summary>
		private enum enumCriteriaTypes
		{
			Between = 0,
			Before,
			After,
			EqualTo,
			InTaxPeriod,
			NotSet
		}

		/// <summary>
		/// Chooses which option groups the Style setter shows; StandardAndMostRecentHorizontal
		/// shows the same groups as StandardAndMostRecent but lays them out in one row.
		/// </summary>
		public enum enumStyles
		{
			StandardOnly = 0,
			TaxPeriodsOnly,
			MostRecentOnly,
			StandardAndTaxPeriods,
			StandardAndMostRecent,
			StandardAndMostRecentHorizontal,
			All
		}

		#region Properties

		/// <summary>
		/// SQL comparator text per criteria-type index; Between and InTaxPeriod share the same
		/// text, so ResetControls also checks the description to tell them apart.
		/// </summary>
		private System.Collections.Hashtable htSQLConditions = new System.Collections.Hashtable();
		/// <summary>
		/// Description templates per criteria-type index; GenerateCriteria replaces %1 and %2 with
		/// the two dates, or with the period and the year.
		/// </summary>
		private System.Collections.Hashtable htVisibleDescriptions = new System.Collections.Hashtable();

		private System.Windows.Forms.Label lblOr;
		private System.Windows.Forms.RadioButton rdbDateRange;
		private DevExpress.XtraEditors.ComboBoxEdit cbeCriteriaType;
		private DevExpress.XtraEditors.DateEdit deDate1;
		private DevExpress.XtraEditors.DateEdit deDate2;
		private System.Windows.Forms.Label lblDate2;
		private System.Windows.Forms.Label lblDate1;


		/// <summary>
		/// Flags for the active option groups; the Style setter keeps them in step with eStyle, and
		/// ResetControls and the resize handler read them.
		/// </summary>
		private bool bIncludeStandard = true;
		private bool bIncludeMostRecent = true;
		private bool bIncludeTaxPeriods = true;

		private ccDateCriteriaGenerator.enumStyles eStyle = ccDateCriteriaGenerator.enumStyles.All;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblText4;
		private System.Windows.Forms.Label lblText3;
		private System.Windows.Forms.RadioButton rdbLastX;
		private System.Windows.Forms.Label lblTaxPeriod;
		private DevExpress.XtraEditors.SpinEdit seCount;
		private DevExpress.XtraEditors.ComboBoxEdit cbePeriod;
		private DevExpress.XtraEditors.ComboBoxEdit cbeYear;
		private System.Windows.Forms.Label lblForTheDateFieldSelected;

		/// <summary>
		/// Oldest year offered in cbeYear; the list runs from the current year down to this value.
		/// </summary>
		private int iBaseYear = 1990;

		public ccDateCriteriaGenerator.enumStyles Style
		{
			get
			{
				return this.eStyle;
			}
			set
			{
				// All three flags are cleared and then set from the style, so each assignment
				// fully replaces the previous configuration.
				this.eStyle = value;
				this.bIncludeTaxPeriods = false;
				this.bIncludeMostRecent = false;
				this.bIncludeStandard = false;

				switch ( this.eStyle )
				{
					case ccDateCriteriaGenerator.enumStyles.StandardOnly:			this.bIncludeStandard = true;												break;
					case ccDateCriteriaGenerator.enumStyles.TaxPeriodsOnly:			this.bIncludeTaxPeriods = true;												break;
					case ccDateCriteriaGenerator.enumStyles.MostRecentOnly:			this.bIncludeMostRecent = true;												break;
					case ccDateCriteriaGenerator.enumStyles.StandardAndTaxPeriods:	this.bIncludeTaxPeriods = true; this.bIncludeStandard = true;				break;
					case ccDateCriteriaGenerator.enumStyles.StandardAndMostRecent:	this.bIncludeMostRecent = true; this.bIncludeStandard = true;				break;
					case ccDateCriteriaGenerator.enumStyles.StandardAndMostRecentHorizontal:this.bIncludeMostRecent = true; this.bIncludeStandard = true;				break;
					case ccDateCriteriaGenerator.enumStyles.All:					this.bIncludeTaxPeriods = true; this.bIncludeMostRecent = true; this.bIncludeStandard = true;	break;
				}

				// Hide standard stuff
				this.rdbDateRange.Visible	= false;
				this.lblOr.Visible			= false;
				this.rdbLastX.Visible		= false;

				this.cbeCriteriaType.Visible = false;

				this.lblTaxPeriod.Visible	= false;
				this.lblDate1.Visible		= false;
				this.deDate1.Visible		= false;
				this.cbePeriod.Visible		= false;

				this.lblDate2.Visible		= false;
				this.deDate2.Visible		= false;
				this.cbeYear.Visible		= false;


				// Hide Most Recent stuff
				this.lblText3.Visible		= false;
				this.seCount.Visible		= false;
				this.lblText4.Visible		= false;
				this.lblForTheDateFieldSelected.Visible	= false;

				// Position
				this.lblText3.Top = this.rdbLastX.Top+2;
				this.seCount.Top = this.rdbLastX.Top;
				this.lblText4.Top = this.rdbLastX.Top+2;



				// Show "Most Recent" stuff:
				if ( this.bIncludeMostRecent )
				{
					this.lblText3.Visible		= true;
					this.seCount.Visible		= true;
					this.lblText4.Visible		= true;
					this.lblForTheDateFieldSelected.Visible	= true;

					// The count goes back to 10 on every style change; ResetControls uses the same
					// default.
					this.seCount.Value			= 10;

					// Select these, if there are NO other buttons
					if ( !this.bIncludeStandard && !this.bIncludeTaxPeriods )
					{
						// With no other group the radio buttons stay hidden. rdbLastX is checked
						// here because GenerateCriteria takes its most-recent branch whenever
						// rdbDateRange is unchecked; the row also moves up to the first line.
						this.rdbLastX.Checked		= true;

						this.lblText3.Top = this.lblTaxPeriod.Top;
						this.seCount.Top = this.lblTaxPeriod.Top;
						this.lblText4.Top = this.lblTaxPeriod.Top;
					}
					
					
					// For StandardAndMostRecent this stays the final height unless the horizontal
					// layout recomputes it.
					this.Height = this.seCount.Top + this.seCount.Height + 3;
				}


				// Show "Standard" stuff:
				if ( this.bIncludeStandard )
				{
					this.cbeCriteriaType.Visible = true;
					this.lblDate1.Visible = true;
					this.deDate1.Visible = true;
					this.lblDate2.Visible = true;
					this.deDate2.Visible = true;

					this.lblDate1.Text = "the dates:";
					this.lblDate2.Text = "and:";


					if ( this.bIncludeMostRecent == true )
					{
						this.rdbDateRange.Visible	= true;
						this.lblOr.Visible			= true;
						this.rdbLastX.Visible		= true;

						// Only the horizontal style rearranges the controls; otherwise the
						// designer positions are kept.
						if ( this.Style.Equals(ccDateCriteriaGenerator.enumStyles.StandardAndMostRecentHorizontal) == true )
						{
							this.SetStandardAndMostRecentControlsInHorizontalStyle();
						}
					}
					else
					{
						// With standard only, the height ends 3 px below the second date editor.
						this.Height = this.deDate2.Top + this.deDate2.Height + 3;
					}
				}
			

				// Show "TaxPeriods" stuff:
				if ( this.bIncludeTaxPeriods == true && this.bIncludeStandard == false )
				{
					// Period and year combos replace the date editors here only when standard is
					// off; with StandardAndTaxPeriods, ToggleControlComponents shows them once "In
					// the tax period" is chosen.
					this.lblTaxPeriod.Visible	= true;
					this.lblDate1.Visible		= true;
					this.cbePeriod.Visible		= true;
					this.lblDate2.Visible		= true;
					this.cbeYear.Visible		= true;	

					// Labels move to x = 20, and both combos start 6 px right of the Period label.
					this.lblTaxPeriod.Left = 20;
					this.lblDate1.Left = 20;
					this.lblDate2.Left = 20;
					this.cbePeriod.Left = this.lblDate1.Right + 6;
					this.cbeYear.Left = this.cbePeriod.Left;

					this.lblDate1.Text = "Period:";
					this.lblDate2.Text = "Year:";

					this.Height = this.cbeYear.Top + this.cbeYear.Height + 3;
				}
			}
		}


		/// <summary>
		/// Puts the standard group on the left and the most-recent group to its right in one row.
		/// The date and tax editors are right-aligned to the criteria combo: with rdbDateRange at
		/// Left 0 and 13 px wide, the combo starts at 19 and each 115-px editor at 19 + 175 - 115 =
		/// 79. The control's width is then fitted to the last label and its height to the second
		/// date editor.
		/// </summary>
		private void SetStandardAndMostRecentControlsInHorizontalStyle()
		{
			this.cbeCriteriaType.Width	= 175;
			this.cbePeriod.Width		= 115;
			this.cbeYear.Width			= this.cbePeriod.Width;
			this.deDate1.Width			= this.cbePeriod.Width;
			this.deDate2.Width			= this.cbePeriod.Width;

			this.rdbDateRange.Left		= 0;
			this.cbeCriteriaType.Left	= this.rdbDateRange.Right + 6;
			this.lblDate1.Left			= this.cbeCriteriaType.Left - 3;
			this.lblDate2.Left			= this.lblDate1.Left;
			this.deDate1.Left			= this.cbeCriteriaType.Left + this.cbeCriteriaType.Width - deDate1.Width;
			this.deDate2.Left			= this.deDate1.Left;
			this.cbePeriod.Left			= this.deDate1.Left;
			this.cbeYear.Left			= this.deDate1.Left;

			this.lblOr.Left				= this.cbeCriteriaType.Right + 6;
			this.rdbLastX.Left			= this.lblOr.Right + 6;
			this.lblText3.Left			= this.rdbLastX.Right + 6;
			this.seCount.Left			= this.lblText3.Right + 6;
			this.lblText4.Left			= this.seCount.Right + 6;
			this.lblForTheDateFieldSelected.Left	= this.lblText3.Left;
			
			this.lblOr.Top				= this.cbeCriteriaType.Top + 3;
			this.rdbLastX.Top			= this.lblOr.Top;
			this.lblText3.Top			= this.lblOr.Top;
			this.seCount.Top			= this.cbeCriteriaType.Top;
			this.lblText4.Top			= this.lblOr.Top;
			// The helper label drops below the spin editor instead of staying on the row.
			this.lblForTheDateFieldSelected.Top	= this.seCount.Bottom + 3;


			this.Width					= this.lblText4.Right + 3;
			this.Height					= this.deDate2.Bottom + 3;
		}


		/// <summary>
		/// Parses the selected year item; BaseYear adds these items as ints.
		/// </summary>
		public int TaxYear
		{
			get
			{
				return Convert.ToInt32( this.cbeYear.SelectedItem.ToString() );
			}
		}
		/// <summary>
		/// Returns the period text as displayed; for index 0 this is either "Q1-Q4" or "Q1-Q4 (to
		/// date)", depending on the year.
		/// </summary>
		public string TaxPeriod
		{
			get
			{
				return this.cbePeriod.SelectedItem.ToString();
			}
		}
		
		/// <summary>
		/// Setting this rebuilds cbeYear newest first. Index 0 is therefore always the current
		/// year, and index 1 the previous year when the base year is earlier; ResetControls and
		/// ValidateTaxPeriod rely on this. A current year Y with base 1990 gives Y - 1989 entries.
		/// </summary>
		public int BaseYear
		{
			get
			{
				return this.iBaseYear;
			}
			set
			{
				this.iBaseYear = value;
				this.cbeYear.Properties.Items.Clear();
				for ( int x = DateTime.Now.Year; x >= this.iBaseYear; x-- )
				{
					this.cbeYear.Properties.Items.Add(x);
				}
			}
		}

		#endregion

		/// <summary>
		/// Order matters here: the year list must exist before ResetControls selects year indexes,
		/// and both hashtables must be filled before anything reads them.
		/// </summary>
		public ccDateCriteriaGenerator()
		{
			this.InitializeComponent();
			
			// Reassigning the default runs the BaseYear setter, which fills cbeYear from the
			// current year down to 1990.
			this.BaseYear = this.BaseYear;

			this.cbeCriteriaType.Properties.Items.Clear();
			this.cbeCriteriaType.Properties.Items.Add("Between");
			this.cbeCriteriaType.Properties.Items.Add("Before");
			this.cbeCriteriaType.Properties.Items.Add("After");
			this.cbeCriteriaType.Properties.Items.Add("Equal to");
			this.cbeCriteriaType.Properties.Items.Add("In the tax period");
			this.cbeCriteriaType.Properties.Items.Add("MISSING DATA");

			// Same order as criteria types:
			this.htSQLConditions.Clear();
			this.htSQLConditions.Add(0, " (@col BETWEEN @value) ");
			this.htSQLConditions.Add(1, " (@col < @value) ");
			this.htSQLConditions.Add(2, " (@col > @value) ");
			this.htSQLConditions.Add(3, " (@col = @value) ");
			this.htSQLConditions.Add(4, " (@col BETWEEN @value) ");
			this.htSQLConditions.Add(5, " (@col IS NULL) ");

			this.htVisibleDescriptions.Clear();
			this.htVisibleDescriptions.Add(0, "Dates between %1 and %2");
			this.htVisibleDescriptions.Add(1, "Dates before %1");
			this.htVisibleDescriptions.Add(2, "Dates after %1");
			this.htVisibleDescriptions.Add(3, "Dates equal to %1");
			this.htVisibleDescriptions.Add(4, "Dates in %1 of %2");
			this.htVisibleDescriptions.Add(5, "Dates missing data");
			
			// Runs while eStyle is still All, so the standard defaults apply until a caller sets
			// Style.
			this.ResetControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// This method, required for Designer support, exposes the components used in the class.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbeCriteriaType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.deDate1 = new DevExpress.XtraEditors.DateEdit();
			this.deDate2 = new DevExpress.XtraEditors.DateEdit();
			this.lblDate2 = new System.Windows.Forms.Label();
			this.lblDate1 = new System.Windows.Forms.Label();
			this.lblOr = new System.Windows.Forms.Label();
			this.rdbDateRange = new System.Windows.Forms.RadioButton();
			this.lblText4 = new System.Windows.Forms.Label();
			this.lblText3 = new System.Windows.Forms.Label();
			this.rdbLastX = new System.Windows.Forms.RadioButton();
			this.cbePeriod = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbeYear = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblTaxPeriod = new System.Windows.Forms.Label();
			this.seCount = new DevExpress.XtraEditors.SpinEdit();
			this.lblForTheDateFieldSelected = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbePeriod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seCount.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// cbeCriteriaType
			// 
			this.cbeCriteriaType.EditValue = "";
			this.cbeCriteriaType.Location = new System.Drawing.Point(58, 1);
			this.cbeCriteriaType.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbeCriteriaType.Name = "cbeCriteriaType";
			this.cbeCriteriaType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
			this.cbeCriteriaType.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.cbeCriteriaType.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.Color.Black);
			this.cbeCriteriaType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeCriteriaType.Size = new System.Drawing.Size(212, 19);
			this.cbeCriteriaType.TabIndex = 1;
			this.cbeCriteriaType.SelectedIndexChanged += new System.EventHandler(this.cbeCriteriaType_SelectedIndexChanged);
			// 
			// deDate1
			// 
			this.deDate1.EditValue = new System.DateTime(2004, 7, 10, 0, 0, 0, 0);
			this.deDate1.Location = new System.Drawing.Point(114, 24);
			this.deDate1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.deDate1.Name = "deDate1";
			this.deDate1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
			this.deDate1.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.deDate1.Properties.ShowClear = false;
			this.deDate1.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.Color.Black);
			this.deDate1.Size = new System.Drawing.Size(85, 19);
			this.deDate1.TabIndex = 2;
			this.deDate1.EditValueChanged += new System.EventHandler(this.deDateX_EditValueChanged);
			// 
			// deDate2
			// 
			this.deDate2.EditValue = new System.DateTime(2004, 7, 10, 0, 0, 0, 0);
			this.deDate2.Location = new System.Drawing.Point(114, 47);
			this.deDate2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.deDate2.Name = "deDate2";
			this.deDate2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
			this.deDate2.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.deDate2.Properties.ShowClear = false;
			this.deDate2.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.Color.Black);
			this.deDate2.Size = new System.Drawing.Size(85, 19);
			this.deDate2.TabIndex = 3;
			this.deDate2.EditValueChanged += new System.EventHandler(this.deDateX_EditValueChanged);
			// 
			// lblDate2
			// 
			this.lblDate2.AutoSize = true;
			this.lblDate2.BackColor = System.Drawing.Color.Transparent;
			this.lblDate2.ForeColor = System.Drawing.Color.Black;
			this.lblDate2.Location = new System.Drawing.Point(58, 49);
			this.lblDate2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblDate2.Name = "lblDate2";
			this.lblDate2.Size = new System.Drawing.Size(28, 13);
			this.lblDate2.TabIndex = 20;
			this.lblDate2.Text = "and:";
			this.lblDate2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDate1
			// 
			this.lblDate1.AutoSize = true;
			this.lblDate1.BackColor = System.Drawing.Color.Transparent;
			this.lblDate1.ForeColor = System.Drawing.Color.Black;
			this.lblDate1.Location = new System.Drawing.Point(58, 26);
			this.lblDate1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblDate1.Name = "lblDate1";
			this.lblDate1.Size = new System.Drawing.Size(54, 13);
			this.lblDate1.TabIndex = 19;
			this.lblDate1.Text = "the dates:";
			this.lblDate1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOr
			// 
			this.lblOr.AutoSize = true;
			this.lblOr.BackColor = System.Drawing.Color.Transparent;
			this.lblOr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOr.Location = new System.Drawing.Point(16, 75);
			this.lblOr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblOr.Name = "lblOr";
			this.lblOr.Size = new System.Drawing.Size(25, 13);
			this.lblOr.TabIndex = 38;
			this.lblOr.Text = "OR";
			this.lblOr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rdbDateRange
			// 
			this.rdbDateRange.BackColor = System.Drawing.Color.Transparent;
			this.rdbDateRange.Checked = true;
			this.rdbDateRange.Location = new System.Drawing.Point(42, 2);
			this.rdbDateRange.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.rdbDateRange.Name = "rdbDateRange";
			this.rdbDateRange.Size = new System.Drawing.Size(13, 18);
			this.rdbDateRange.TabIndex = 0;
			this.rdbDateRange.TabStop = true;
			this.rdbDateRange.UseVisualStyleBackColor = false;
			this.rdbDateRange.CheckedChanged += new System.EventHandler(this.rdbX_CheckedChanged);
			// 
			// lblText4
			// 
			this.lblText4.AutoSize = true;
			this.lblText4.BackColor = System.Drawing.Color.Transparent;
			this.lblText4.ForeColor = System.Drawing.Color.Black;
			this.lblText4.Location = new System.Drawing.Point(159, 75);
			this.lblText4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblText4.Name = "lblText4";
			this.lblText4.Size = new System.Drawing.Size(62, 13);
			this.lblText4.TabIndex = 47;
			this.lblText4.Text = "most recent";
			this.lblText4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblText3
			// 
			this.lblText3.AutoSize = true;
			this.lblText3.BackColor = System.Drawing.Color.Transparent;
			this.lblText3.ForeColor = System.Drawing.Color.Black;
			this.lblText3.Location = new System.Drawing.Point(58, 75);
			this.lblText3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblText3.Name = "lblText3";
			this.lblText3.Size = new System.Drawing.Size(55, 13);
			this.lblText3.TabIndex = 44;
			this.lblText3.Text = "Within the";
			this.lblText3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rdbLastX
			// 
			this.rdbLastX.BackColor = System.Drawing.Color.Transparent;
			this.rdbLastX.Location = new System.Drawing.Point(42, 73);
			this.rdbLastX.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.rdbLastX.Name = "rdbLastX";
			this.rdbLastX.Size = new System.Drawing.Size(13, 18);
			this.rdbLastX.TabIndex = 4;
			this.rdbLastX.UseVisualStyleBackColor = false;
			// 
			// cbePeriod
			// 
			this.cbePeriod.EditValue = "Q1-Q4 (to date)";
			this.cbePeriod.Location = new System.Drawing.Point(104, 24);
			this.cbePeriod.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbePeriod.Name = "cbePeriod";
			this.cbePeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
			this.cbePeriod.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.cbePeriod.Properties.Items.AddRange(new object[] {
            "Q1-Q4 (to date)",
            "Q1",
            "Q2",
            "Q3",
            "Q4"});
			this.cbePeriod.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.cbePeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbePeriod.Size = new System.Drawing.Size(166, 20);
			this.cbePeriod.TabIndex = 2;
			this.cbePeriod.SelectedIndexChanged += new System.EventHandler(this.cbePeriod_SelectedIndexChanged);
			// 
			// cbeYear
			// 
			this.cbeYear.EditValue = "";
			this.cbeYear.Location = new System.Drawing.Point(104, 47);
			this.cbeYear.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbeYear.Name = "cbeYear";
			this.cbeYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
			this.cbeYear.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.cbeYear.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.cbeYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeYear.Size = new System.Drawing.Size(166, 20);
			this.cbeYear.TabIndex = 3;
			this.cbeYear.SelectedIndexChanged += new System.EventHandler(this.cbeYear_SelectedIndexChanged);
			// 
			// lblTaxPeriod
			// 
			this.lblTaxPeriod.AutoSize = true;
			this.lblTaxPeriod.BackColor = System.Drawing.Color.Transparent;
			this.lblTaxPeriod.ForeColor = System.Drawing.Color.Black;
			this.lblTaxPeriod.Location = new System.Drawing.Point(58, 2);
			this.lblTaxPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblTaxPeriod.Name = "lblTaxPeriod";
			this.lblTaxPeriod.Size = new System.Drawing.Size(136, 13);
			this.lblTaxPeriod.TabIndex = 50;
			this.lblTaxPeriod.Text = "In the following tax period...";
			this.lblTaxPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// seCount
			// 
			this.seCount.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.seCount.Location = new System.Drawing.Point(115, 72);
			this.seCount.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.seCount.Name = "seCount";
			this.seCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.seCount.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.seCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.seCount.Properties.NullText = "1";
			this.seCount.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.seCount.Properties.UseCtrlIncrement = false;
			this.seCount.Size = new System.Drawing.Size(43, 20);
			this.seCount.TabIndex = 5;
			this.seCount.TextChanged += new System.EventHandler(this.seCount_TextChanged);
			// 
			// lblForTheDateFieldSelected
			// 
			this.lblForTheDateFieldSelected.AutoSize = true;
			this.lblForTheDateFieldSelected.BackColor = System.Drawing.Color.Transparent;
			this.lblForTheDateFieldSelected.ForeColor = System.Drawing.Color.Black;
			this.lblForTheDateFieldSelected.Location = new System.Drawing.Point(58, 96);
			this.lblForTheDateFieldSelected.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblForTheDateFieldSelected.Name = "lblForTheDateFieldSelected";
			this.lblForTheDateFieldSelected.Size = new System.Drawing.Size(132, 13);
			this.lblForTheDateFieldSelected.TabIndex = 52;
			this.lblForTheDateFieldSelected.Text = "(for the date field selected)";
			this.lblForTheDateFieldSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ccDateCriteriaGenerator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblForTheDateFieldSelected);
			this.Controls.Add(this.seCount);
			this.Controls.Add(this.cbeYear);
			this.Controls.Add(this.cbePeriod);
			this.Controls.Add(this.lblText4);
			this.Controls.Add(this.lblText3);
			this.Controls.Add(this.rdbLastX);
			this.Controls.Add(this.rdbDateRange);
			this.Controls.Add(this.lblOr);
			this.Controls.Add(this.cbeCriteriaType);
			this.Controls.Add(this.deDate1);
			this.Controls.Add(this.deDate2);
			this.Controls.Add(this.lblDate2);
			this.Controls.Add(this.lblDate1);
			this.Controls.Add(this.lblTaxPeriod);
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Name = "ccDateCriteriaGenerator";
			this.Size = new System.Drawing.Size(302, 115);
			this.Resize += new System.EventHandler(this.this_Resize);
			((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbePeriod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seCount.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		#region Reset / Generate

		/// <summary>
		/// With no stored criterion, applies defaults for each active group. With one, restores the
		/// editors from it: the most-recent kind is recognised by DBOperations, and any other kind
		/// is matched back to a criteria type by its comparator. Editors the stored criterion does
		/// not describe still get the defaults.
		/// </summary>
		public override void ResetControls()
		{
			if ( this.OldCriteria == null )
			{
				if ( this.bIncludeStandard )
				{
					this.cbeCriteriaType.SelectedIndex = (int)ccDateCriteriaGenerator.enumCriteriaTypes.Between;
					this.rdbDateRange.Checked		   = true;
				}
				if ( this.bIncludeTaxPeriods == true && this.bIncludeStandard == false )
				{
					// In tax-only mode the combo is hidden, but its index still sends
					// GenerateCriteria to the tax-period branch.
					this.cbeCriteriaType.SelectedIndex = (int)ccDateCriteriaGenerator.enumCriteriaTypes.InTaxPeriod;
				}
				if ( this.bIncludeMostRecent )
				{
					if ( !this.bIncludeStandard )
					{
						this.rdbLastX.Checked = true;
					}
					this.seCount.Value		= 10;
				}
				
				// The default range is the 14 days ending today at midnight: if today is the 20th,
				// deDate1 becomes the 7th.
				this.deDate2.EditValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
				this.deDate1.EditValue = ((DateTime)this.deDate2.EditValue).Subtract(new TimeSpan(13,0,0,0,0));

				this.cbePeriod.SelectedIndex	= 0;
				// Up to and including April 15 the previous year (index 1) is preselected; from
				// April 16 on, the current year (index 0).
				if ( DateTime.Now.Month < 4 || (DateTime.Now.Month == 4 && DateTime.Now.Day <= 15) )
				{
					this.cbeYear.SelectedIndex	= 1;
				}
				else
				{
					this.cbeYear.SelectedIndex	= 0;
				}
			}
			else 
			{
				// A most-recent criterion stores only the count, in ValueList[0], as the decimal
				// GenerateCriteria put there.
				if ( this.OldCriteria.DBOperations.Equals(enumDBOperations.SelectTopOrderedBy) )
				{
					this.rdbLastX.Checked = true;
					this.seCount.Value = (decimal)this.OldCriteria.ValueList[0];

					if ( this.bIncludeStandard )
					{
						this.cbeCriteriaType.SelectedIndex	= 0;
					}
					if ( this.bIncludeTaxPeriods && !this.bIncludeStandard )
					{
						this.cbeCriteriaType.SelectedIndex	= 4;
					}

					this.deDate2.EditValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
					this.deDate1.EditValue = ((DateTime)this.deDate2.EditValue).Subtract(new TimeSpan(13,0,0,0,0));
					this.cbePeriod.SelectedIndex = 0;
					if ( DateTime.Now.Month < 4 || (DateTime.Now.Month == 4 && DateTime.Now.Day <= 15) )
					{
						this.cbeYear.SelectedIndex = 1;
					}
					else
					{
						this.cbeYear.SelectedIndex = 0;
					}
				}
				else
				{
					this.rdbDateRange.Checked = true;
					this.seCount.Value = 10;

					// Finds the type whose comparator equals the stored one. Between and
					// InTaxPeriod share " (@col BETWEEN @value) ", so a case-sensitive "between"
					// test on the descriptions separates them: "Dates between ..." matches index 0
					// and "Dates in Q2 of ..." matches index 4.
					for ( int x = 0; x < this.cbeCriteriaType.Properties.Items.Count; x++ )
					{
						if ( this.OldCriteria.Comparator.Equals( htSQLConditions[x]) && this.OldCriteria.VisibleSearchCriteria.Contains("between") == ( (string)this.htVisibleDescriptions[x] ).Contains("between") )
						{
							this.cbeCriteriaType.SelectedIndex	= x;
							break;
						}
					}

					switch ( this.cbeCriteriaType.SelectedIndex )
					{
						case (int)ccDateCriteriaGenerator.enumCriteriaTypes.InTaxPeriod:
							this.deDate2.EditValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
							this.deDate1.EditValue = ((DateTime)this.deDate2.EditValue).Subtract(new TimeSpan(13,0,0,0,0));
							// Period and year are recovered from the description text; the first
							// item whose text it contains is taken, so item order decides between
							// overlapping texts.
							for ( int x = 0; x < this.cbePeriod.Properties.Items.Count; x++ )
							{
								if ( this.OldCriteria.VisibleSearchCriteria.Contains( this.cbePeriod.Properties.Items[x].ToString() ) )
								{
									this.cbePeriod.SelectedIndex = x;
									break;
								}
							}
							for ( int x = 0; x < this.cbeYear.Properties.Items.Count; x++ )
							{
								if ( this.OldCriteria.VisibleSearchCriteria.Contains( this.cbeYear.Properties.Items[x].ToString() ) )
								{
									this.cbeYear.SelectedIndex = x;
									break;
								}
							}
							break;
						case (int)ccDateCriteriaGenerator.enumCriteriaTypes.NotSet:
							this.deDate2.EditValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
							this.deDate1.EditValue = ((DateTime)this.deDate2.EditValue).Subtract(new TimeSpan(13,0,0,0,0));

							this.cbePeriod.SelectedIndex = 0;
							if ( DateTime.Now.Month < 4 || (DateTime.Now.Month == 4 && DateTime.Now.Day <= 15) )
							{
								this.cbeYear.SelectedIndex = 1;
							}
							else
							{
								this.cbeYear.SelectedIndex = 0;
							}
							break;
						default:
							// Before, After and EqualTo carry a single value, so deDate2 falls
							// back to today; Between carries both dates.
							this.deDate1.EditValue = (DateTime)this.OldCriteria.ValueList[0];
							if ( this.OldCriteria.ValueList.Count > 1 )
							{
								this.deDate2.EditValue = (DateTime)this.OldCriteria.ValueList[1];
							}
							else
							{
								this.deDate2.EditValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);
							}

							this.cbePeriod.SelectedIndex = 0;
							if ( DateTime.Now.Month < 4 || (DateTime.Now.Month == 4 && DateTime.Now.Day <= 15) )
							{
								this.cbeYear.SelectedIndex = 1;
							}
							else
							{
								this.cbeYear.SelectedIndex = 0;
							}
								
							break;
					}
				}
			}
		}


		/// <summary>
		/// This routine returns a search condition based on the controls
		/// </summary>
		public override ccSearchConditionCriteria GenerateCriteria() 
		{

			// A checked rdbDateRange selects the date-based branches, and otherwise the
			// most-recent count is used. In the tax-only and most-recent-only layouts the radios
			// are hidden, and only their checked state decides.
			if (this.rdbDateRange.Checked)
			{
				// Indexes below InTaxPeriod (Between, Before, After, EqualTo) use the date
				// editors; any higher index goes to the tax-period branch.
				if (this.cbeCriteriaType.SelectedIndex < (int)ccDateCriteriaGenerator.enumCriteriaTypes.InTaxPeriod )
				{
				
					bool bError = false;
					// An empty first date blocks the result, and the message names the field for
					// the chosen comparison.
					if (this.deDate1.Text.Trim().Length == 0)
					{
						bError = true;
						switch ( this.cbeCriteriaType.SelectedIndex )
						{
							case (int)ccDateCriteriaGenerator.enumCriteriaTypes.Between:	MessageBox.Show("Please enter a 'From' date to continue."); break;
							case (int)ccDateCriteriaGenerator.enumCriteriaTypes.Before:		MessageBox.Show("Please enter a 'Before' date to continue."); break;
							case (int)ccDateCriteriaGenerator.enumCriteriaTypes.After:		MessageBox.Show("Please enter an 'After' date to continue."); break;
							case (int)ccDateCriteriaGenerator.enumCriteriaTypes.EqualTo:	MessageBox.Show("Please enter an 'Equal To' date to continue."); break;
						}
					}

					if ( this.cbeCriteriaType.SelectedIndex == 0 )
					{
						if (this.deDate2.Text.Trim().Length == 0)
						{
							bError = true;
							MessageBox.Show("Please enter a 'To' date before continuing.");
						}
						else if ( this.deDate1.DateTime.Date.Equals(this.deDate2.DateTime.Date) &&
							(this.deDate1.DateTime.Month.Equals(this.deDate2.DateTime.Month) &&
							this.deDate1.DateTime.Year.Equals(this.deDate2.DateTime.Year) ) )
						{
							// A Between range that starts and ends on the same calendar day
							// becomes EqualTo. This fires the combo's change handler, which hides
							// the second editor, and the criterion then carries one date and the
							// equal-to description.
							this.cbeCriteriaType.SelectedIndex = (int)ccDateCriteriaGenerator.enumCriteriaTypes.EqualTo;
							this.deDate2.DateTime = this.deDate1.DateTime;
						}
					}


					// Both checks run before this point, so a Between with both dates empty shows
					// two messages and then returns null.
					if ( !bError )
					{
						ccSearchConditionCriteria outCriteria = new ccSearchConditionCriteria();
				
						System.Collections.ArrayList arValues = new System.Collections.ArrayList();
						if ( this.cbeCriteriaType.SelectedIndex != (int)ccDateCriteriaGenerator.enumCriteriaTypes.NotSet )
						{
							arValues.Add(this.deDate1.DateTime);
							if ( this.cbeCriteriaType.SelectedIndex == 0 )
							{
								arValues.Add(this.deDate2.DateTime);
							}
						}

						outCriteria.ValueList			= arValues;
						// The editors' displayed text is substituted as it stands, so the
						// description follows the date editor's display format.
						outCriteria.VisibleSearchCriteria = ((string)this.htVisibleDescriptions[this.cbeCriteriaType.SelectedIndex]).Replace("%1", this.deDate1.Text.Trim()).Replace("%2", this.deDate2.Text.Trim());
						outCriteria.Descriptor			= this.GridDescriptor;
						outCriteria.DBOperations		= enumDBOperations.DBPStandardFindQuery;
						// The comparator is looked up by the same index, and ResetControls later
						// compares against this text.
						outCriteria.Comparator			= (string)this.htSQLConditions[this.cbeCriteriaType.SelectedIndex];

						// Unlike the tax-period and most-recent branches, this path returns
						// without storing OldCriteria.
						return outCriteria;
					}

					return null;
				}
				else
				{
					if ( this.ValidateTaxPeriod() )
					{
						ccSearchConditionCriteria outCriteria = new ccSearchConditionCriteria();
				
						// ValueList holds the start and end of the chosen period as two DateTimes,
						// built by GetTaxPeriodDatePair.
						outCriteria.ValueList				= this.GetTaxPeriodDatePair();
						outCriteria.Descriptor				= this.GridDescriptor;
						outCriteria.DBOperations			= enumDBOperations.DBPStandardFindQuery;
						outCriteria.VisibleSearchCriteria	= ((string)this.htVisibleDescriptions[this.cbeCriteriaType.SelectedIndex]).Replace("%1", this.cbePeriod.SelectedItem.ToString()).Replace("%2", this.cbeYear.SelectedItem.ToString());
						outCriteria.Comparator				= (string)this.htSQLConditions[this.cbeCriteriaType.SelectedIndex];

						this.OldCriteria					= outCriteria;

						return outCriteria;
					}
					else
					{
						MessageBox.Show(this, "Please select a tax period that is in the present or past.", "Invalid Tax Period");
						return null;
					}
				}
			}
			else
			{
				if ( this.seCount.Value > 0 )
				{
					System.Collections.ArrayList arValues = new System.Collections.ArrayList();
					// The count is stored as the spin editor's decimal value, which ResetControls
					// casts back when DBOperations is SelectTopOrderedBy.
					arValues.Add(this.seCount.Value);
					ccSearchConditionCriteria outCriteria = new ccSearchConditionCriteria();
					outCriteria.ValueList			= arValues;
					// With the default count the description reads "The last 10.".
					outCriteria.VisibleSearchCriteria = "The last " + this.seCount.Value + ".";
					outCriteria.Descriptor			= this.GridDescriptor;
					outCriteria.DBOperations		= enumDBOperations.SelectTopOrderedBy;

					this.OldCriteria					= outCriteria;

					return outCriteria;
				}
				else
				{
					MessageBox.Show("A number greater than 0 is required.", "Error");
					this.seCount.Focus();
					return null;
				}
			}
		}

		/// <summary>
		/// Turns the selected period and year into an inclusive start and end. Quarter ends fall 3
		/// ms before the next quarter's midnight: Q2 of year Y yields Y-04-01 00:00:00.000 to
		/// Y-06-30 23:59:59.997. Index 0 runs from January 1 to now in the current year; for an
		/// earlier year, now's year is greater, so it ends at Y-12-31 23:59:59.997. With no period
		/// selected, both values are DateTime.MinValue.
		/// </summary>
		private System.Collections.ArrayList GetTaxPeriodDatePair()
		{
			System.Collections.ArrayList outValue = new System.Collections.ArrayList();

			int iYear			= Convert.ToInt32(this.cbeYear.SelectedItem.ToString());
			
			DateTime d1; // start date
			DateTime d2; // end date

			switch ( this.cbePeriod.SelectedIndex )
			{
				case 0: d1 = new DateTime(iYear,1,1,0,0,0,0); d2 = DateTime.Now; if (d2.Year > iYear ) { d2 = (new DateTime(iYear+1,1,1,0,0,0,0)).Subtract(new TimeSpan(0, 0, 0, 0, 3)); } break;
				case 1: d1 = new DateTime(iYear,1,1,0,0,0,0); d2 = (new DateTime(iYear,4,1,0,0,0,0)).Subtract(new TimeSpan(0, 0, 0, 0, 3)); break;
				case 2: d1 = new DateTime(iYear,4,1,0,0,0,0); d2 = (new DateTime(iYear,7,1,0,0,0,0)).Subtract(new TimeSpan(0, 0, 0, 0, 3)); break;
				case 3: d1 = new DateTime(iYear,7,1,0,0,0,0); d2 = (new DateTime(iYear,10,1,0,0,0,0)).Subtract(new TimeSpan(0, 0, 0, 0, 3)); break;
				case 4: d1 = new DateTime(iYear,10,1,0,0,0,0); d2 = (new DateTime(iYear+1,1,1,0,0,0,0)).Subtract(new TimeSpan(0, 0, 0, 0, 3)); break;
				default: d1 = System.DateTime.MinValue; d2 = System.DateTime.MinValue; break;
			}

			outValue.Add(d1);
			outValue.Add(d2);

			return outValue;
		}

		/// <summary>
		/// Rejects quarters that have not yet started in the current year (cbeYear index 0): Q2
		/// before April, Q3 before July, Q4 before October. In May, Q3 of the current year returns
		/// false. Q1, the whole-year option and any period of an earlier year are always accepted.
		/// </summary>
		private bool ValidateTaxPeriod()
		{
			bool bValid = true;

			if ( this.cbeYear.SelectedIndex == 0 )
			{
				switch ( this.cbePeriod.SelectedIndex )
				{
					case 2: if ( DateTime.Now.Month < 4 ) { bValid = false; } break;
					case 3: if ( DateTime.Now.Month < 7 ) { bValid = false; } break;
					case 4: if ( DateTime.Now.Month < 10 ) { bValid = false; } break;
				}
			}

			return bValid;
		}
		#endregion


		#region Event Handlers

		/// <summary>
		/// This set of routines sets the controls and the focus in one component dependent on
		/// settings in another component.
		/// </summary>
		/// <param name="eCriteriaType"></param>
		private void ToggleControlComponents(ccDateCriteriaGenerator.enumCriteriaTypes eCriteriaType)
		{
			// In MostRecentOnly and TaxPeriodsOnly the Style setter's layout is final, so combo
			// changes, including those made by ResetControls, leave visibility alone.
			if ( !this.eStyle.Equals(ccDateCriteriaGenerator.enumStyles.MostRecentOnly) && !this.eStyle.Equals(ccDateCriteriaGenerator.enumStyles.TaxPeriodsOnly) )
			{
				switch (eCriteriaType) 
				{
					case ccDateCriteriaGenerator.enumCriteriaTypes.Between:
					    this.lblDate1.Text = "the dates:";
						this.lblDate1.Visible = true;
					    this.lblDate2.Text = "and:";
						this.lblDate2.Visible = true;
						this.deDate1.Visible = true;
						this.deDate2.Visible = true;
						this.cbePeriod.Visible = false;
						this.cbeYear.Visible = false;
						break;
					case ccDateCriteriaGenerator.enumCriteriaTypes.Before:
					case ccDateCriteriaGenerator.enumCriteriaTypes.After:
					case ccDateCriteriaGenerator.enumCriteriaTypes.EqualTo:
					    this.lblDate1.Text = "the date:";
						this.lblDate1.Visible = true;
						this.lblDate2.Visible = false;
						this.deDate1.Visible = true;
						this.deDate2.Visible = false;
						this.cbePeriod.Visible = false;
						this.cbeYear.Visible = false;
						break;
					// In StandardAndTaxPeriods this is how the period and year combos appear in
					// place of the date editors.
					case ccDateCriteriaGenerator.enumCriteriaTypes.InTaxPeriod: 
						this.lblDate1.Text = "Period:";
						this.lblDate1.Visible = true;
						this.lblDate2.Text = "Year:";
						this.lblDate2.Visible = true;
						this.deDate1.Visible = false;
						this.deDate2.Visible = false;
						this.cbePeriod.Visible = true;
						this.cbeYear.Visible = true;
						break;
					// "MISSING DATA" needs no value, so every value editor is hidden.
					case ccDateCriteriaGenerator.enumCriteriaTypes.NotSet: 
						this.lblDate1.Visible = false;
						this.lblDate2.Visible = false;
						this.deDate1.Visible = false;
						this.deDate2.Visible = false;
						this.cbePeriod.Visible = false;
						this.cbeYear.Visible = false;
						break;
				}
			}
 		}

		private void cbeCriteriaType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This also runs when code sets SelectedIndex, as in ResetControls and the
			// Between-to-EqualTo switch in GenerateCriteria, so visibility follows every change.
			this.ToggleControlComponents( (ccDateCriteriaGenerator.enumCriteriaTypes)this.cbeCriteriaType.SelectedIndex );
			DirtyEvents.forceDirtyBitSetEvent(this);
		}


		private void cbeYear_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Item 0 reads "Q1-Q4 (to date)" only for the current year and plain "Q1-Q4"
			// otherwise. The period index is saved and reapplied around the item replacement so
			// the user's choice is kept.
			string sQ1You = "Q1-Q4";
			if ( this.cbeYear.SelectedIndex == 0 )
			{
				sQ1You += " (to date)";
			}
			int i = this.cbePeriod.SelectedIndex;
			this.cbePeriod.Properties.Items[0] = sQ1You;
			this.cbePeriod.SelectedIndex = i;

			DirtyEvents.forceDirtyBitSetEvent(this);
		}


		private void seCount_TextChanged(object sender, System.EventArgs e)
		{
			if ( this.seCount.Text == "" )
			{
				// An emptied spin editor is set back to "1", the editor's minimum; the handler is
				// detached around the assignment so setting Text does not re-enter it.
				this.seCount.TextChanged -= new EventHandler(this.seCount_TextChanged);
				this.seCount.Text = "1";
				this.seCount.TextChanged += new EventHandler(this.seCount_TextChanged);
			}
			DirtyEvents.forceDirtyBitSetEvent(this);
		}


		private void rdbX_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only rdbDateRange is wired to this handler; because both radios share a container,
			// checking rdbLastX unchecks rdbDateRange and still raises it.
			DirtyEvents.forceDirtyBitSetEvent(this);
		}

		#endregion

		private void cbePeriod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DirtyEvents.forceDirtyBitSetEvent(this);
		}

		private void deDateX_EditValueChanged(object sender, System.EventArgs e)
		{
			DirtyEvents.forceDirtyBitSetEvent(this);
		}

		private void this_Resize(object sender, System.EventArgs e)
		{
			// The horizontal layout sizes itself in
			// SetStandardAndMostRecentControlsInHorizontalStyle, so resizing leaves it alone.
			if ( this.Style.Equals(ccDateCriteriaGenerator.enumStyles.StandardAndMostRecentHorizontal) == true )
			{
				return;
			}
			int iH = ccDPIUtil.getRelativeFontintValue( this.Height );
			
			// The minimum height ends 3 px below the lowest control of the active groups, checked
			// in the order most-recent, standard, tax periods.
			if ( this.bIncludeMostRecent )
			{
				iH = this.lblForTheDateFieldSelected.Top + this.lblForTheDateFieldSelected.Height + 3;
			}
			else if ( this.bIncludeStandard )
			{
				iH = this.deDate2.Top + this.deDate2.Height + 3;
			}
			else
			{
				iH = this.cbeYear.Top + this.cbeYear.Height + 3;
			}

			// Each editor stretches to leave 41 px at the right edge: at the designer width of
			// 302, the criteria combo at Left 58 becomes 302 - 41 - 58 = 203 wide.
			this.cbeCriteriaType.Width	= this.Width - 41 - this.cbeCriteriaType.Left;
			this.cbePeriod.Width		= this.Width - 41 - this.cbePeriod.Left;
			this.cbeYear.Width			= this.Width - 41 - this.cbeYear.Left;
			this.deDate1.Width			= this.Width - 41 - this.deDate1.Left;
			this.deDate2.Width			= this.Width - 41 - this.deDate2.Left;

			if ( this.Height < iH )
			{
				// The control grows to the minimum height with this handler detached, so the
				// height change does not re-enter it.
				this.Resize -= new System.EventHandler(this.this_Resize);
				this.Height = iH;
				this.Resize += new System.EventHandler(this.this_Resize);
			}
		}
	}
}
