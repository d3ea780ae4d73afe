/*
 * A modal dialog that collects print or export choices: which contacts to include, page
 * orientation and what to output. The constructor first resizes and repositions the controls when
 * DPI scaling is required. It then creates a ccPrinterUserSelectionData, mirrors its current
 * fields onto the radio buttons, and sets the caption, tooltips and help topic from the
 * ExportType. While the dialog is open, each radio handler writes its choice straight into that
 * one selection object. Continue and Preview also call save on it before closing, and the caller
 * reads it through GetUserChoices after ShowModal returns.
 */
namespace com.elmeren.gui.forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using MiraTro.Components.Forms;

	using com.elmeren.utilities;
	using com.elmeren.gui.controls.printing;
	using com.elmeren.database;
	using com.elmeren.printing;

	[DesignerCategory( "Form" )]
	internal class ccBCPrinterChoiceForm : BaseNeatForm, IPrinterForm
	{
		//////////////////////////////////////////////////////////////////////////////
		#region Constants and Members

		private const string sExportButtonMessage = "&Export";
		private const string sPrintButtonMessage = "&Print";

		/// <summary>
		/// Used as the dialog caption, and the designer also sets this print caption before the
		/// constructor picks one.
		/// </summary>
		private const string sPrintMessage = "Print Choices";
		private const string sExportMessage = "Export Choices";

		/// <summary>
		/// The one selection object shared by every handler and returned by GetUserChoices. It is
		/// created in the constructor after the layout pass.
		/// </summary>
		private ccPrinterUserSelectionData oPrinterUserSelectionData;
		private MiraTro.Components.Controls.Buttons.StandardButton previewButton;
		private MiraTro.Components.Controls.Buttons.StandardButton continueButton;
		private MiraTro.Components.Controls.Buttons.StandardButton cancelButton;
		private System.Windows.Forms.Panel pnlInfoIcon;
		private DevExpress.XtraEditors.CheckEdit landscapeRadioButton;
		private DevExpress.XtraEditors.CheckEdit portraitRadioButton;
		private DevExpress.XtraEditors.CheckEdit imagesRadioButton;
		private DevExpress.XtraEditors.CheckEdit infoRadioButton;
		private DevExpress.XtraEditors.CheckEdit allContactsRadioButton;
		private DevExpress.XtraEditors.CheckEdit selectedContactsRadioButton;
		private DevExpress.XtraEditors.CheckEdit infoAndImagesRadioButton;
		/// <summary>
		/// The designer sets this option to Visible = false, so its Click handler only runs if the
		/// control is made visible.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit oCheAbbreviatedContactInfoAndImages;
		private System.Windows.Forms.GroupBox oGbxBCPrintFormat;
		private System.Windows.Forms.GroupBox oGbxBCPrintOptions;
		private System.Windows.Forms.GroupBox oGbxPrintRange;
		/// <summary>
		/// Created with the components container, so it is disposed along with it.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;
		private MiraTro.Components.Controls.Buttons.StandardButton restoreDefaultsButton;
		/// <summary>
		/// Set once in the constructor to the print or export topic and used by the help icon.
		/// </summary>
		private readonly MiraTro.Components.Help.HelpTopic sHelpURL;

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//////////////////////////////////////////////////////////////////////////////
		#region Construction

		public ccBCPrinterChoiceForm( ExportType ePrintExportType )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Every step below positions a control from one already adjusted, so the order of
			// these calls matters.
			if( com.elmeren.utilities.ccDPIUtil.ScalingRequired() ) 
			{
				// Scaling is applied to the whole form before any single control is sized or
				// placed relative to another.
				com.elmeren.utilities.ccDPIUtil.SetScaling(this);

				// Both upper boxes are sized first because every later position and width is
				// derived from them.
				com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.oGbxPrintRange);
				com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.oGbxBCPrintFormat);
				
				// Takes the format box's Left from the range box, with a font-relative gap of 8.
				com.elmeren.utilities.ccDPIUtil.adjustLeft(this.oGbxBCPrintFormat, this.oGbxPrintRange,
					com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(8));
				
				// The options box is placed below the range box, again with a gap of 8.
				com.elmeren.utilities.ccDPIUtil.adjustTop(this.oGbxBCPrintOptions, this.oGbxPrintRange,
					com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(8));

				com.elmeren.utilities.ccDPIUtil.adjustHeight(this.oGbxBCPrintOptions);

				// The options box spans both boxes above plus the gap. For example, 205 + 200 + a
				// gap of 8 gives 413. This must follow the sizing of both boxes and precede the
				// option widths derived from it.
				this.oGbxBCPrintOptions.Width = this.oGbxPrintRange.Width + this.oGbxBCPrintFormat.Width + 
					com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(8);

				// Fills the range box less the button's Left and a margin of 5. With the designer
				// values and a margin of 5, that is 205 - 24 - 5 = 176.
				this.allContactsRadioButton.Width = this.oGbxPrintRange.Width - this.allContactsRadioButton.Left -
					com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(5);

				// Both range buttons share one width so their captions clip alike.
				this.selectedContactsRadioButton.Width = this.allContactsRadioButton.Width;

				// Stacks Selected Contacts 15 below All Visible Contacts.
				com.elmeren.utilities.ccDPIUtil.adjustTop(this.selectedContactsRadioButton, 
					this.allContactsRadioButton, com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(15));

				// Same rule for the orientation box. With the designer values, 200 - 24 - 5 = 171.
				this.portraitRadioButton.Width = this.oGbxBCPrintFormat.Width - this.portraitRadioButton.Left -
					com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(5);

				this.landscapeRadioButton.Width = this.portraitRadioButton.Width;

				com.elmeren.utilities.ccDPIUtil.adjustTop(this.landscapeRadioButton, 
					this.portraitRadioButton, com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(15));

				// Uses the options width set just above. For example, 413 - 24 - 5 = 384.
				this.infoAndImagesRadioButton.Width = this.oGbxBCPrintOptions.Width - this.infoAndImagesRadioButton.Left -
					com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(5);

				this.infoRadioButton.Width = this.infoAndImagesRadioButton.Width;

				this.imagesRadioButton.Width = this.infoAndImagesRadioButton.Width;

				// Images Only is chained from Contact Info Only, so this line must run first.
				com.elmeren.utilities.ccDPIUtil.adjustTop(this.infoRadioButton, 
					this.infoAndImagesRadioButton, com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(10));

				com.elmeren.utilities.ccDPIUtil.adjustTop(this.imagesRadioButton, 
					this.infoRadioButton, com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(10));

				// The form width follows the format box, so this comes after that box is sized and
				// moved.
				com.elmeren.utilities.ccDPIUtil.adjustFormWidth(this, this.oGbxBCPrintFormat);

				// The help icon sits 10 below the options box and becomes the anchor for the
				// button row.
				com.elmeren.utilities.ccDPIUtil.adjustTop(this.pnlInfoIcon, 
					this.oGbxBCPrintOptions, com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(10));

				// Buttons are resized before being placed, because Cancel's Left is computed from
				// its own width.
				com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.restoreDefaultsButton);
				com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.continueButton);
				com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.previewButton);
				com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.cancelButton);

				// The help icon was placed under the options box, so every button takes its top
				// from it.
				this.restoreDefaultsButton.Top = this.pnlInfoIcon.Top;
				this.continueButton.Top = this.pnlInfoIcon.Top;
				this.previewButton.Top = this.pnlInfoIcon.Top;
				this.cancelButton.Top = this.pnlInfoIcon.Top;

				// Cancel's right edge lines up with the options box. Continue and Preview are
				// chained leftward from it, so Cancel must be placed first.
				this.cancelButton.Left = this.oGbxBCPrintOptions.Left + this.oGbxBCPrintOptions.Width - this.cancelButton.Width;				
					
				// Continue goes to the left of Cancel and Preview to the left of Continue. Restore
				// Defaults only gets its Top in this pass and keeps its designer Left.
				com.elmeren.utilities.ccDPIUtil.adjustToLeft(this.continueButton, 
					this.cancelButton, com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(8));

				com.elmeren.utilities.ccDPIUtil.adjustToLeft(this.previewButton, 
					this.continueButton, com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(8));

				// The form height is fitted to Cancel only once the button row is final.
				com.elmeren.utilities.ccDPIUtil.adjustFormHeight(this, this.cancelButton);
			}

			// Its fields supply the initial choices mirrored onto the controls below.
			oPrinterUserSelectionData = new ccPrinterUserSelectionData();

			// Initialize current allContactsRadioButton and selectedContactsRadioButton
			if( oPrinterUserSelectionData.eWhichLineItems == enumWhichLineItems.EntireER )
			{
				// The range buttons run their handlers on CheckedChanged, so these assignments
				// write the same value back into the selection object. If neither value matches,
				// the designer default leaves All Visible Contacts checked.
				this.allContactsRadioButton.Checked = true;
			}
			else if( oPrinterUserSelectionData.eWhichLineItems == enumWhichLineItems.SelectedLineItem )
			{
				this.selectedContactsRadioButton.Checked = true;
			}

			// Initialize current Print: Orientation - Portrait/Landscape
			if( oPrinterUserSelectionData.bPortrait )
			{
				this.portraitRadioButton.Checked = true;
			}
			else
			{
				this.landscapeRadioButton.Checked = true;
			}

			// Initialize current Print: Output - Contacts Only/Images Only
			if( oPrinterUserSelectionData.eBCPrintOptions == enumBCPrintOptions.FullContactsAndImages )
			{
				this.infoAndImagesRadioButton.Checked = true;
			}
			else if( oPrinterUserSelectionData.eBCPrintOptions == enumBCPrintOptions.ContactsOnly )
			{
				this.infoRadioButton.Checked = true;
			}
			else
			{
				this.imagesRadioButton.Checked = true;
			}

			// sHelpURL is readonly, so this branch is the only place it can be set.
			if( ePrintExportType == ExportType.Print )
			{
				this.continueButton.Text = sPrintButtonMessage;
				this.Text                = sPrintMessage;
				this.toolTip1.SetToolTip( this.continueButton,
					"Print report" );
				sHelpURL = MiraTro.Components.Help.HelpTopic.BCO_Printing;
			}
			else
			{
				this.continueButton.Text = sExportButtonMessage;
				this.Text                = sExportMessage;
				this.toolTip1.SetToolTip( this.continueButton,
					"Export report" );
				sHelpURL = MiraTro.Components.Help.HelpTopic.BCO_ExportingToPdfRtf;
			}

			// These calls replace the tooltips the designer set for the combined print-or-export
			// wording.
			this.toolTip1.SetToolTip( this.restoreDefaultsButton,
				ePrintExportType == ExportType.Print ? 
				"Restore to printing defaults" :
				"Restore to export defaults");

			this.toolTip1.SetToolTip( this.previewButton,
				ePrintExportType == ExportType.Print ? 
				"Preview the appearance of the form prior to printing" :
				"Preview the appearance of the form prior to export" );

			// PrintImages takes the export branch above for caption, tooltips and help topic, then
			// forces the output choice to Images Only.
			if( ePrintExportType == ExportType.PrintImages )
			{
				this.imagesRadioButton.Checked = true;
				this.oPrinterUserSelectionData.eBCPrintOptions = enumBCPrintOptions.ImagesOnly;
			}
	}

		#endregion

		//////////////////////////////////////////////////////////////////////////////
		#region Implementation of IPrinterForm

		public ccPrinterUserSelectionData GetUserChoices()
		{
			// Returns the object the handlers have been updating. Reading it before ShowModal
			// returns only gives the initial values.
			return oPrinterUserSelectionData;
		}

		/// <summary>
		/// The argument becomes the owner window, and the designer centres the dialog on it.
		/// </summary>
		public void ShowModal( Form oForm )
		{
			// This blocks until one of the handlers calls Close. The caller then reads the result
			// through GetUserChoices.
			this.ShowDialog( oForm );
		}

		/// <summary>
		/// This property is write-only and meant to be set before ShowModal. Checking a range
		/// button fires its CheckedChanged handler, which updates eWhichLineItems.
		/// </summary>
		public ExportSelectionType SelectionType
		{
			set
			{
				switch( value )
				{
					case ExportSelectionType.Containers:
						this.allContactsRadioButton.Checked = true;
						break;
					case ExportSelectionType.Items:
						this.selectedContactsRadioButton.Checked = true;
						break;
					default:
						// Only Containers and Items map to a range button; any other value throws.
						throw new ArgumentOutOfRangeException(value.ToString());
				}
			}
		}

		#endregion

		//////////////////////////////////////////////////////////////////////////////
		#region Clean up resources...

		protected override void Dispose( bool disposing )
		{
			// The components container owns the tooltip, so disposing it also releases the
			// tooltip.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.oGbxBCPrintFormat = new System.Windows.Forms.GroupBox();
			this.landscapeRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.portraitRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.oGbxBCPrintOptions = new System.Windows.Forms.GroupBox();
			this.infoAndImagesRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.oCheAbbreviatedContactInfoAndImages = new DevExpress.XtraEditors.CheckEdit();
			this.imagesRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.infoRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.previewButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.continueButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.cancelButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.pnlInfoIcon = new System.Windows.Forms.Panel();
			this.oGbxPrintRange = new System.Windows.Forms.GroupBox();
			this.selectedContactsRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.allContactsRadioButton = new DevExpress.XtraEditors.CheckEdit();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.restoreDefaultsButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.oGbxBCPrintFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.landscapeRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.portraitRadioButton.Properties)).BeginInit();
			this.oGbxBCPrintOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoAndImagesRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oCheAbbreviatedContactInfoAndImages.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imagesRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoRadioButton.Properties)).BeginInit();
			this.oGbxPrintRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectedContactsRadioButton.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.allContactsRadioButton.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// oGbxBCPrintFormat
			// 
			this.oGbxBCPrintFormat.Controls.Add(this.landscapeRadioButton);
			this.oGbxBCPrintFormat.Controls.Add(this.portraitRadioButton);
			this.oGbxBCPrintFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oGbxBCPrintFormat.Location = new System.Drawing.Point(240, 32);
			this.oGbxBCPrintFormat.Name = "oGbxBCPrintFormat";
			this.oGbxBCPrintFormat.Size = new System.Drawing.Size(200, 112);
			this.oGbxBCPrintFormat.TabIndex = 2;
			this.oGbxBCPrintFormat.TabStop = false;
			this.oGbxBCPrintFormat.Text = "Set Orientation";
			// 
			// landscapeRadioButton
			// 
			this.landscapeRadioButton.Location = new System.Drawing.Point(24, 72);
			this.landscapeRadioButton.Name = "landscapeRadioButton";
			// 
			// landscapeRadioButton.Properties
			// 
			this.landscapeRadioButton.Properties.Caption = "Landscape";
			this.landscapeRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.landscapeRadioButton.Properties.RadioGroupIndex = 1;
			this.landscapeRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.ControlText);
			this.landscapeRadioButton.Size = new System.Drawing.Size(104, 20);
			this.landscapeRadioButton.TabIndex = 1;
			this.landscapeRadioButton.TabStop = false;
			this.landscapeRadioButton.Click += new System.EventHandler(this.oLandscapeCheckEdit_Click);
			// 
			// portraitRadioButton
			// 
			this.portraitRadioButton.EditValue = true;
			this.portraitRadioButton.Location = new System.Drawing.Point(24, 32);
			this.portraitRadioButton.Name = "portraitRadioButton";
			// 
			// portraitRadioButton.Properties
			// 
			this.portraitRadioButton.Properties.Caption = "Portrait";
			this.portraitRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.portraitRadioButton.Properties.RadioGroupIndex = 1;
			this.portraitRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.ControlText);
			this.portraitRadioButton.Size = new System.Drawing.Size(104, 20);
			this.portraitRadioButton.TabIndex = 0;
			this.portraitRadioButton.Click += new System.EventHandler(this.oPortraitCheckEdit_Click);
			// 
			// oGbxBCPrintOptions
			// 
			this.oGbxBCPrintOptions.Controls.Add(this.infoAndImagesRadioButton);
			this.oGbxBCPrintOptions.Controls.Add(this.oCheAbbreviatedContactInfoAndImages);
			this.oGbxBCPrintOptions.Controls.Add(this.imagesRadioButton);
			this.oGbxBCPrintOptions.Controls.Add(this.infoRadioButton);
			this.oGbxBCPrintOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oGbxBCPrintOptions.Location = new System.Drawing.Point(19, 152);
			this.oGbxBCPrintOptions.Name = "oGbxBCPrintOptions";
			this.oGbxBCPrintOptions.Size = new System.Drawing.Size(421, 128);
			this.oGbxBCPrintOptions.TabIndex = 3;
			this.oGbxBCPrintOptions.TabStop = false;
			this.oGbxBCPrintOptions.Text = "Set Output";
			// 
			// infoAndImagesRadioButton
			// 
			this.infoAndImagesRadioButton.EditValue = true;
			this.infoAndImagesRadioButton.Location = new System.Drawing.Point(24, 32);
			this.infoAndImagesRadioButton.Name = "infoAndImagesRadioButton";
			// 
			// infoAndImagesRadioButton.Properties
			// 
			this.infoAndImagesRadioButton.Properties.Caption = "Full Contact Info and Images";
			this.infoAndImagesRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.infoAndImagesRadioButton.Properties.RadioGroupIndex = 2;
			this.infoAndImagesRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
			this.infoAndImagesRadioButton.Size = new System.Drawing.Size(216, 20);
			this.infoAndImagesRadioButton.TabIndex = 3;
			this.infoAndImagesRadioButton.Click += new System.EventHandler(this.FullContactInfoAndImagesCheckEdit_Click);
			// 
			// oCheAbbreviatedContactInfoAndImages
			// 
			this.oCheAbbreviatedContactInfoAndImages.Location = new System.Drawing.Point(24, 128);
			this.oCheAbbreviatedContactInfoAndImages.Name = "oCheAbbreviatedContactInfoAndImages";
			// 
			// oCheAbbreviatedContactInfoAndImages.Properties
			// 
			this.oCheAbbreviatedContactInfoAndImages.Properties.Caption = "Abbreviated Contact Info and Images";
			this.oCheAbbreviatedContactInfoAndImages.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.oCheAbbreviatedContactInfoAndImages.Properties.RadioGroupIndex = 2;
			this.oCheAbbreviatedContactInfoAndImages.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.ControlText);
			this.oCheAbbreviatedContactInfoAndImages.Size = new System.Drawing.Size(232, 20);
			this.oCheAbbreviatedContactInfoAndImages.TabIndex = 2;
			this.oCheAbbreviatedContactInfoAndImages.TabStop = false;
			this.oCheAbbreviatedContactInfoAndImages.Visible = false;
			this.oCheAbbreviatedContactInfoAndImages.Click += new System.EventHandler(this.oAbbreviatedContactInfoAndImagesCheckEdit_Click);
			// 
			// imagesRadioButton
			// 
			this.imagesRadioButton.Location = new System.Drawing.Point(24, 96);
			this.imagesRadioButton.Name = "imagesRadioButton";
			// 
			// imagesRadioButton.Properties
			// 
			this.imagesRadioButton.Properties.Caption = "Images Only";
			this.imagesRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.imagesRadioButton.Properties.RadioGroupIndex = 2;
			this.imagesRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
			this.imagesRadioButton.Size = new System.Drawing.Size(160, 20);
			this.imagesRadioButton.TabIndex = 1;
			this.imagesRadioButton.TabStop = false;
			this.imagesRadioButton.Click += new System.EventHandler(this.oImagesOnlyCheckEdit_Click);
			// 
			// infoRadioButton
			// 
			this.infoRadioButton.Location = new System.Drawing.Point(24, 64);
			this.infoRadioButton.Name = "infoRadioButton";
			// 
			// infoRadioButton.Properties
			// 
			this.infoRadioButton.Properties.Caption = "Contact Info Only";
			this.infoRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.infoRadioButton.Properties.RadioGroupIndex = 2;
			this.infoRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
			this.infoRadioButton.Size = new System.Drawing.Size(160, 20);
			this.infoRadioButton.TabIndex = 0;
			this.infoRadioButton.TabStop = false;
			this.infoRadioButton.Click += new System.EventHandler(this.oContactInfoOnlyCheckEdit_Click);
			// 
			// previewButton
			// 
			this.previewButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.previewButton.Location = new System.Drawing.Point(191, 304);
			this.previewButton.Name = "previewButton";
			this.previewButton.Size = new System.Drawing.Size(80, 26);
			this.previewButton.TabIndex = 4;
			this.previewButton.Text = "P&review";
			this.toolTip1.SetToolTip(this.previewButton, "Preview the appearance of the form prior to printing or export");
			this.previewButton.Click += new System.EventHandler(this.oPreviewButton_Click);
			// 
			// continueButton
			// 
			this.continueButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.continueButton.Location = new System.Drawing.Point(281, 304);
			this.continueButton.Name = "continueButton";
			this.continueButton.Size = new System.Drawing.Size(75, 26);
			this.continueButton.TabIndex = 5;
			this.continueButton.Text = "C&ontinue";
			this.toolTip1.SetToolTip(this.continueButton, "Continue operation");
			this.continueButton.Click += new System.EventHandler(this.oContinueButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(365, 304);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 26);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.Click += new System.EventHandler(this.oCancelButton_Click);
			// 
			// pnlInfoIcon
			// 
			this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
			this.pnlInfoIcon.BackgroundImage = Properties.Resources.HelpIcon;
			this.pnlInfoIcon.BackgroundImageLayout = ImageLayout.Zoom;
			this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
			this.pnlInfoIcon.Location = new System.Drawing.Point(19, 304);
			this.pnlInfoIcon.Name = "pnlInfoIcon";
			this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
			this.pnlInfoIcon.TabIndex = 7;
			this.toolTip1.SetToolTip(this.pnlInfoIcon, "Click for help");
			this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);

			// 
			// oGbxPrintRange
			// 
			this.oGbxPrintRange.Controls.Add(this.selectedContactsRadioButton);
			this.oGbxPrintRange.Controls.Add(this.allContactsRadioButton);
			this.oGbxPrintRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.oGbxPrintRange.Location = new System.Drawing.Point(19, 32);
			this.oGbxPrintRange.Name = "oGbxPrintRange";
			this.oGbxPrintRange.Size = new System.Drawing.Size(205, 112);
			this.oGbxPrintRange.TabIndex = 8;
			this.oGbxPrintRange.TabStop = false;
			this.oGbxPrintRange.Text = "Select Range";
			// 
			// selectedContactsRadioButton
			// 
			this.selectedContactsRadioButton.Location = new System.Drawing.Point(24, 72);
			this.selectedContactsRadioButton.Name = "selectedContactsRadioButton";
			// 
			// selectedContactsRadioButton.Properties
			// 
			this.selectedContactsRadioButton.Properties.Caption = "Selected Contacts";

			this.selectedContactsRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.selectedContactsRadioButton.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.selectedContactsRadioButton.Properties.RadioGroupIndex = 3;
			this.selectedContactsRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Arial", 9F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
			this.selectedContactsRadioButton.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Arial", 9F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.WhiteSmoke);
			this.selectedContactsRadioButton.Size = new System.Drawing.Size(144, 20);
			this.selectedContactsRadioButton.TabIndex = 3;
			this.selectedContactsRadioButton.CheckedChanged += new System.EventHandler(this.oCheSelectedLineItem_Click);
			// 
			// allContactsRadioButton
			// 
			this.allContactsRadioButton.EditValue = true;
			this.allContactsRadioButton.Location = new System.Drawing.Point(24, 32);
			this.allContactsRadioButton.Name = "allContactsRadioButton";
			// 
			// allContactsRadioButton.Properties
			// 
			this.allContactsRadioButton.Properties.Caption = "All Visible Contacts";

			this.allContactsRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.allContactsRadioButton.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.allContactsRadioButton.Properties.RadioGroupIndex = 3;
			this.allContactsRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Arial", 9F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
			this.allContactsRadioButton.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle("ControlStyleDisabled", null, new System.Drawing.Font("Arial", 9F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.WhiteSmoke);
			this.allContactsRadioButton.Size = new System.Drawing.Size(144, 20);
			this.allContactsRadioButton.TabIndex = 2;
			this.allContactsRadioButton.CheckedChanged += new System.EventHandler(this.oCheEntireBC_Click);
			// 
			// restoreDefaultsButton
			// 
			this.restoreDefaultsButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.restoreDefaultsButton.Location = new System.Drawing.Point(52, 304);
			this.restoreDefaultsButton.Name = "restoreDefaultsButton";
			this.restoreDefaultsButton.Size = new System.Drawing.Size(104, 26);
			this.restoreDefaultsButton.TabIndex = 9;
			this.restoreDefaultsButton.Text = "&Restore Defaults";
			this.toolTip1.SetToolTip(this.restoreDefaultsButton, "Restore to printing defaults");
			this.restoreDefaultsButton.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
			// 
			// ccBCPrinterChoiceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(458, 345);
			this.Controls.Add(this.restoreDefaultsButton);
			this.Controls.Add(this.oGbxPrintRange);
			this.Controls.Add(this.pnlInfoIcon);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.continueButton);
			this.Controls.Add(this.previewButton);
			this.Controls.Add(this.oGbxBCPrintOptions);
			this.Controls.Add(this.oGbxBCPrintFormat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccBCPrinterChoiceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = sPrintMessage;
			this.Activated += new System.EventHandler(this.ccBCPrinterChoiceForm_Activated);
			this.oGbxBCPrintFormat.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.landscapeRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.portraitRadioButton.Properties)).EndInit();
			this.oGbxBCPrintOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.infoAndImagesRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oCheAbbreviatedContactInfoAndImages.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imagesRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoRadioButton.Properties)).EndInit();
			this.oGbxPrintRange.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selectedContactsRadioButton.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.allContactsRadioButton.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Closes without saving, so stored settings stay unchanged. The designer also gives this
		/// button DialogResult.Cancel and makes it the form's CancelButton.
		/// </summary>
		private void oCancelButton_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.CancelButton;
			this.Close();
		}

		private void oContinueButton_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.ContinueButton;
			// Choices are persisted only on Continue or Preview. Cancel leaves the stored settings
			// as they were.
			this.oPrinterUserSelectionData.save();
			this.Close();
		}

		/// <summary>
		/// Records Preview and saves the choices the same way Continue does. The caller
		/// distinguishes the two through eWhichButton.
		/// </summary>
		private void oPreviewButton_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.PreviewButton;
			this.oPrinterUserSelectionData.save();
			this.Close();
		}

		/// <summary>
		/// The orientation and output handlers are wired to Click, so they record only user clicks,
		/// not assignments made in code.
		/// </summary>
		private void oContactInfoOnlyCheckEdit_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eBCPrintOptions = enumBCPrintOptions.ContactsOnly;
		}

		private void oImagesOnlyCheckEdit_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eBCPrintOptions = enumBCPrintOptions.ImagesOnly;
		}

		private void oPortraitCheckEdit_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.bPortrait = true;
		}

		private void oLandscapeCheckEdit_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.bPortrait = false;
		}

		/// <summary>
		/// Only reachable if the hidden abbreviated option is shown.
		/// </summary>
		private void oAbbreviatedContactInfoAndImagesCheckEdit_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eBCPrintOptions = enumBCPrintOptions.AbbreviatedContactsAndImages;
		}

		private void FullContactInfoAndImagesCheckEdit_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eBCPrintOptions = enumBCPrintOptions.FullContactsAndImages;
		}

		/// <summary>
		/// Wired to CheckedChanged rather than Click, so this also runs when Checked is set from
		/// the constructor, SelectionType or Restore Defaults.
		/// </summary>
		private void oCheEntireBC_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eWhichLineItems = enumWhichLineItems.EntireER;
		}

		/// <summary>
		/// Also wired to CheckedChanged, with the same effect for Selected Contacts.
		/// </summary>
		private void oCheSelectedLineItem_Click(object sender, System.EventArgs e)
		{
			this.oPrinterUserSelectionData.eWhichLineItems = enumWhichLineItems.SelectedLineItem;
		}

		private void ccBCPrinterChoiceForm_Activated(object sender, System.EventArgs e)
		{
			// This runs each time the form gains focus and marks the result as Cancel, so closing
			// by Escape or the title bar reads as Cancel. Only the Continue and Preview handlers
			// replace it.
			this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.CancelButton;
		}

		private void btnRestoreDefaults_Click(object sender, EventArgs e)
		{
			// Assigning Checked in code does not raise Click, so the orientation and output fields
			// are set again below. The range fields are assigned after the controls so the values
			// here win over anything the CheckedChanged handlers wrote.
			this.allContactsRadioButton.Checked = true;
			this.portraitRadioButton.Checked = true;
			this.infoAndImagesRadioButton.Checked = true;
			this.oPrinterUserSelectionData.eWhichLineItems = enumWhichLineItems.EntireER;
			this.oPrinterUserSelectionData.bPortrait = true;
			this.oPrinterUserSelectionData.eBCPrintOptions = enumBCPrintOptions.FullContactsAndImages;
		}

		/// <summary>
		/// Opens the print or export topic chosen in the constructor, with this form as the owner.
		/// </summary>
		private void pnlInfoIcon_Click(object sender, EventArgs e)
		{
			MiraTro.Components.Help.HelpPresenter.ShowHelpTopic(this, this.sHelpURL);
		}

	}
}
