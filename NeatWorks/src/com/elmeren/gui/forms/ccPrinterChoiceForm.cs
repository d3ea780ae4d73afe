/*****************************************************************************
 * File: ccPrinterChoiceForm for C#
 * Date: 02/04/2005
 * Description: This form is used to collect the printer choices from the user
 *    e.g. print a single receipt or a set of receipts.
 *****************************************************************************/

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using com.elmeren.gui.controls;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.popupmessages;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.utilities;


// Neat Components
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Help;
using MiraTro.Components.Interfaces;
using MiraTro.Components.Logging;
using System.ComponentModel;


/************************************************************************
 * Uses the IPrinterForm interface to set the properties of the form
 ************************************************************************/

namespace com.elmeren.gui.forms
{
   /// <summary>
   /// A modal dialog that gathers print, report or CSV export choices into one
   /// ccPrinterUserSelectionData object. The constructor picks captions, help topic and layout for
   /// the export type, then restores the controls from that object. Each control's handler writes
   /// its change straight back into the object. Continue and Preview save it and close the dialog.
   /// The caller then reads the same object through GetUserChoices.
   /// </summary>
   [DesignerCategory("Form")]
   internal class ccPrinterChoiceForm : BaseNeatForm, IPrinterForm
   {
      #region fields

      /// <summary>
      /// Passed as the class-name argument when the constructor logs an error.
      /// </summary>
      private const string sCLASSNAME = "ccPrinterChoiceForm";

      // constant messages
      private const string sExportButtonMessage = "&Export";
      /// <summary>
      /// The ampersand marks the next letter as the button's access key, so Alt+P presses the
      /// button while it reads "&amp;Print".
      /// </summary>
      private const string sPrintButtonMessage = "&Print";
      private const string sReportButtonMessage = "&Run Report";
      /// <summary>
      /// Window titles chosen by the last switch in the constructor. The print title matches the
      /// designer's Text and Tag, so for printing the title does not change.
      /// </summary>
      private const string sPrintMessage = "Print Choices";
      private const string sExportMessage = "Export Choices";
      private const string sReportessage = "Report Choices";

      /// <summary>
      /// These are indices into ocbPaperSize's items, which list Letter first and Legal second.
      /// Reordering the items requires changing these.
      /// </summary>
      private const int iLEGAL_PAPER = 1;
      /// <summary>
      /// Index 0 is also the fallback used for any stored paper kind other than Legal and by
      /// Restore Defaults.
      /// </summary>
      private const int iA4_LETTER_PAPER = 0;

      #region controls

      private StandardButton oPreviewButton;
      private StandardButton oContinueButton;
      private StandardButton oCancelButton;
      private Panel pnlInfoIcon;
      private System.Windows.Forms.ToolTip toolTip1;
      /// <summary>
      /// Assigned only in the constructor, in the report, print and CSV branches. Any other export
      /// type, such as PrintPrev, leaves it at the enum type's default value, and pnlInfoIcon_Click
      /// passes that value unchanged.
      /// </summary>
      private readonly HelpTopic sHelpURL;
      private System.Windows.Forms.GroupBox gbxRange;
      /// <summary>
      /// This radio and selectedItemRadioButton form the range pair; their CheckedChanged handlers
      /// write eWhichLineItems.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit allItemsRadioButton;
      private System.Windows.Forms.GroupBox gbxOutput;
      /// <summary>
      /// One of the three output radios in RadioGroupIndex 3. These radios record their choice only
      /// in Click handlers, so code that sets Checked must also call the matching handler.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit btnColAndImages;
      private System.Windows.Forms.GroupBox gbxFormatting;
      private DevExpress.XtraEditors.CheckEdit btnCoverPage;
      private DevExpress.XtraEditors.CheckEdit btnComments;
      private DevExpress.XtraEditors.CheckEdit btnPageNos;
      private DevExpress.XtraEditors.CheckEdit btnAutoSizeColWidth;
      private DevExpress.XtraEditors.CheckEdit selectedItemRadioButton;
      private DevExpress.XtraEditors.CheckEdit btnColsOnly;
      private DevExpress.XtraEditors.CheckEdit btnImagesOnly;
      private System.Windows.Forms.GroupBox gbxColOptions;
      private System.Windows.Forms.GroupBox gbxImageOptions;
      private DevExpress.XtraEditors.CheckEdit btnCurColWidth;
      /// <summary>
      /// The three image layout radios share RadioGroupIndex 2, and like the output radios they
      /// record eImageOptions only on Click.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit btnCurrentOrder;
      private DevExpress.XtraEditors.CheckEdit btnBestFitOrder;
      private DevExpress.XtraEditors.CheckEdit btn4Images;
      private DevExpress.XtraEditors.CheckEdit btnAltLineColors;
      private DevExpress.XtraEditors.CheckEdit btnWordWrap;
      private StandardButton btnRestoreDefaults;
      /// <summary>
      /// Item 0 is "4 Images" and item 1 is "1 Image". The combo is meant to matter only while
      /// btn4Images is checked.
      /// </summary>
      private DevExpress.XtraEditors.ComboBoxEdit cmbImagesPerPage;
      private DevExpress.XtraEditors.CheckEdit btnImageCaptions;
      /// <summary>
      /// Owns toolTip1; Dispose releases it through this container.
      /// </summary>
      private System.ComponentModel.IContainer components;

      #endregion

      #endregion

      #region IPrinterForm Members
      /// <summary>
      /// This holds every choice. The constructor restores the controls from its fields, the
      /// handlers write changes back, and GetUserChoices returns it as is.
      /// </summary>
      private readonly ccPrinterUserSelectionData oPrinterUserSelectionData = new ccPrinterUserSelectionData();

      /// <summary>
      /// Its selected index maps to ePaperKind through iLEGAL_PAPER and iA4_LETTER_PAPER.
      /// </summary>
      private DevExpress.XtraEditors.ComboBoxEdit ocbPaperSize;
      private System.Windows.Forms.Label lblPaperSize;
      /// <summary>
      /// Shown only for the printing export types; see the first switch in the constructor.
      /// </summary>
      private PictureBox pbPrinter;
      /// <summary>
      /// Copy of the constructor's form type, read only while choosing sHelpURL.
      /// </summary>
      private readonly FormType eFormTypes2;
      private LinkLabel llbWidths;
      private GroupBox gbxPrintSize;
      /// <summary>
      /// Crop and scale share RadioGroupIndex 4 and write ePrintSizeOptions only from their Click
      /// handlers.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit btnCropToFit;
      private DevExpress.XtraEditors.CheckEdit btnScaleToFit;
      /// <summary>
      /// This mirrors btnImageCaptions alongside oPrinterUserSelectionData.
      /// </summary>
      public bool bIncludeImageCaptions = false;

      /// <summary>
      /// Builds and places every control and sets the designer defaults: all items, columns and
      /// images, current widths, current order, scale to fit, and the cover page, comments, page
      /// number and caption boxes checked. Each default is set before that control's handler is
      /// attached, so building the form writes nothing into oPrinterUserSelectionData. Range,
      /// column width and formatting boxes use CheckedChanged or CheckStateChanged, which also fire
      /// when code sets Checked. Output, image layout and scaling radios use Click, which fires
      /// only on a user click.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ccPrinterChoiceForm ) );
         this.oPreviewButton = new MiraTro.Components.Controls.Buttons.StandardButton();
         this.oContinueButton = new MiraTro.Components.Controls.Buttons.StandardButton();
         this.oCancelButton = new MiraTro.Components.Controls.Buttons.StandardButton();
         this.pnlInfoIcon = new System.Windows.Forms.Panel();
         this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
         this.btnRestoreDefaults = new MiraTro.Components.Controls.Buttons.StandardButton();
         this.gbxRange = new System.Windows.Forms.GroupBox();
         this.selectedItemRadioButton = new DevExpress.XtraEditors.CheckEdit();
         this.allItemsRadioButton = new DevExpress.XtraEditors.CheckEdit();
         this.gbxOutput = new System.Windows.Forms.GroupBox();
         this.pbPrinter = new System.Windows.Forms.PictureBox();
         this.gbxImageOptions = new System.Windows.Forms.GroupBox();
         this.gbxPrintSize = new System.Windows.Forms.GroupBox();
         this.btnCropToFit = new DevExpress.XtraEditors.CheckEdit();
         this.btnScaleToFit = new DevExpress.XtraEditors.CheckEdit();
         this.cmbImagesPerPage = new DevExpress.XtraEditors.ComboBoxEdit();
         this.btnBestFitOrder = new DevExpress.XtraEditors.CheckEdit();
         this.btn4Images = new DevExpress.XtraEditors.CheckEdit();
         this.btnCurrentOrder = new DevExpress.XtraEditors.CheckEdit();
         this.gbxColOptions = new System.Windows.Forms.GroupBox();
         this.btnAltLineColors = new DevExpress.XtraEditors.CheckEdit();
         this.btnWordWrap = new DevExpress.XtraEditors.CheckEdit();
         this.btnAutoSizeColWidth = new DevExpress.XtraEditors.CheckEdit();
         this.btnCurColWidth = new DevExpress.XtraEditors.CheckEdit();
         this.btnImagesOnly = new DevExpress.XtraEditors.CheckEdit();
         this.btnColsOnly = new DevExpress.XtraEditors.CheckEdit();
         this.btnColAndImages = new DevExpress.XtraEditors.CheckEdit();
         this.gbxFormatting = new System.Windows.Forms.GroupBox();
         this.lblPaperSize = new System.Windows.Forms.Label();
         this.ocbPaperSize = new DevExpress.XtraEditors.ComboBoxEdit();
         this.btnImageCaptions = new DevExpress.XtraEditors.CheckEdit();
         this.btnPageNos = new DevExpress.XtraEditors.CheckEdit();
         this.btnComments = new DevExpress.XtraEditors.CheckEdit();
         this.btnCoverPage = new DevExpress.XtraEditors.CheckEdit();
         this.llbWidths = new System.Windows.Forms.LinkLabel();
         this.gbxRange.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.selectedItemRadioButton.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.allItemsRadioButton.Properties)).BeginInit();
         this.gbxOutput.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pbPrinter)).BeginInit();
         this.gbxImageOptions.SuspendLayout();
         this.gbxPrintSize.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.btnCropToFit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnScaleToFit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmbImagesPerPage.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnBestFitOrder.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btn4Images.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnCurrentOrder.Properties)).BeginInit();
         this.gbxColOptions.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.btnAltLineColors.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnWordWrap.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnAutoSizeColWidth.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnCurColWidth.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnImagesOnly.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnColsOnly.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnColAndImages.Properties)).BeginInit();
         this.gbxFormatting.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.ocbPaperSize.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnImageCaptions.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnPageNos.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnComments.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnCoverPage.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // oPreviewButton
         // 
         this.oPreviewButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.oPreviewButton.Location = new System.Drawing.Point( 344, 419 );
         this.oPreviewButton.Name = "oPreviewButton";
         this.oPreviewButton.Size = new System.Drawing.Size( 80, 26 );
         this.oPreviewButton.TabIndex = 2;
         this.oPreviewButton.Text = "&Preview";
         this.toolTip1.SetToolTip( this.oPreviewButton, "Preview the appearance of the form prior to printing or export" );
         this.oPreviewButton.Click += new System.EventHandler( this.oPreviewButton_Click );
         // 
         // oContinueButton
         // 
         this.oContinueButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.oContinueButton.Location = new System.Drawing.Point( 440, 419 );
         this.oContinueButton.Name = "oContinueButton";
         this.oContinueButton.Size = new System.Drawing.Size( 80, 26 );
         this.oContinueButton.TabIndex = 3;
         this.oContinueButton.Text = "C&ontinue";
         this.toolTip1.SetToolTip( this.oContinueButton, "Continue operation" );
         this.oContinueButton.Click += new System.EventHandler( this.oContinueButton_Click );
         // 
         // oCancelButton
         // 
         this.oCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.oCancelButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.oCancelButton.Location = new System.Drawing.Point( 536, 419 );
         this.oCancelButton.Name = "oCancelButton";
         this.oCancelButton.Size = new System.Drawing.Size( 80, 26 );
         this.oCancelButton.TabIndex = 4;
         this.oCancelButton.Text = "&Cancel";
         this.oCancelButton.Click += new System.EventHandler( this.oCancelButton_Click );
         // 
         // pnlInfoIcon
         // 
         this.pnlInfoIcon.BackgroundImage = global::Properties.Resources.HelpIcon;
         this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
         this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
         this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
         this.pnlInfoIcon.Location = new System.Drawing.Point( 8, 419 );
         this.pnlInfoIcon.Name = "pnlInfoIcon";
         this.pnlInfoIcon.Size = new System.Drawing.Size( 24, 24 );
         this.pnlInfoIcon.TabIndex = 6;
         this.toolTip1.SetToolTip( this.pnlInfoIcon, "Click for help" );
         this.pnlInfoIcon.Click += new System.EventHandler( this.pnlInfoIcon_Click );
         // 
         // btnRestoreDefaults
         // 
         this.btnRestoreDefaults.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.btnRestoreDefaults.Location = new System.Drawing.Point( 44, 419 );
         this.btnRestoreDefaults.Name = "btnRestoreDefaults";
         this.btnRestoreDefaults.Size = new System.Drawing.Size( 110, 26 );
         this.btnRestoreDefaults.TabIndex = 11;
         this.btnRestoreDefaults.Text = "Restore &Defaults";
         this.toolTip1.SetToolTip( this.btnRestoreDefaults, "Resotre to printing and export defaults" );
         this.btnRestoreDefaults.Click += new System.EventHandler( this.btnRestoreDefaults_Click );
         // 
         // gbxRange
         // 
         this.gbxRange.Controls.Add( this.selectedItemRadioButton );
         this.gbxRange.Controls.Add( this.allItemsRadioButton );
         this.gbxRange.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.gbxRange.Location = new System.Drawing.Point( 8, 8 );
         this.gbxRange.Name = "gbxRange";
         this.gbxRange.Size = new System.Drawing.Size( 615, 66 );
         this.gbxRange.TabIndex = 7;
         this.gbxRange.TabStop = false;
         this.gbxRange.Text = "Select Range";
         // 
         // selectedItemRadioButton
         // 
         this.selectedItemRadioButton.Location = new System.Drawing.Point( 352, 28 );
         this.selectedItemRadioButton.Name = "selectedItemRadioButton";
         this.selectedItemRadioButton.Properties.Caption = "Selected Receipts";
         this.selectedItemRadioButton.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.selectedItemRadioButton.Properties.RadioGroupIndex = 1;
         this.selectedItemRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.selectedItemRadioButton.Size = new System.Drawing.Size( 200, 20 );
         this.selectedItemRadioButton.TabIndex = 1;
         this.selectedItemRadioButton.TabStop = false;
         this.selectedItemRadioButton.CheckedChanged += new System.EventHandler( this.btnSelReceipts_CheckedChanged );
         // 
         // allItemsRadioButton
         // 
         this.allItemsRadioButton.EditValue = true;
         this.allItemsRadioButton.Location = new System.Drawing.Point( 24, 28 );
         this.allItemsRadioButton.Name = "allItemsRadioButton";
         this.allItemsRadioButton.Properties.Caption = "Selected Folder (All Visible Receipts)";
         this.allItemsRadioButton.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.allItemsRadioButton.Properties.RadioGroupIndex = 1;
         this.allItemsRadioButton.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.allItemsRadioButton.Size = new System.Drawing.Size( 300, 20 );
         this.allItemsRadioButton.TabIndex = 0;
         this.allItemsRadioButton.CheckedChanged += new System.EventHandler( this.btnExpenseReport_CheckedChanged );
         // 
         // gbxOutput
         // 
         this.gbxOutput.Controls.Add( this.pbPrinter );
         this.gbxOutput.Controls.Add( this.gbxImageOptions );
         this.gbxOutput.Controls.Add( this.gbxColOptions );
         this.gbxOutput.Controls.Add( this.btnImagesOnly );
         this.gbxOutput.Controls.Add( this.btnColsOnly );
         this.gbxOutput.Controls.Add( this.btnColAndImages );
         this.gbxOutput.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.gbxOutput.Location = new System.Drawing.Point( 8, 80 );
         this.gbxOutput.Name = "gbxOutput";
         this.gbxOutput.Size = new System.Drawing.Size( 615, 227 );
         this.gbxOutput.TabIndex = 8;
         this.gbxOutput.TabStop = false;
         this.gbxOutput.Text = "Select Output";
         // 
         // pbPrinter
         // 
         this.pbPrinter.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.pbPrinter.Image = ( (System.Drawing.Image)( resources.GetObject( "pbPrinter.Image" ) ) );
         this.pbPrinter.Location = new System.Drawing.Point( 543, 15 );
         this.pbPrinter.Name = "pbPrinter";
         this.pbPrinter.Size = new System.Drawing.Size( 57, 51 );
         this.pbPrinter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pbPrinter.TabIndex = 5;
         this.pbPrinter.TabStop = false;
         // 
         // gbxImageOptions
         // 
         this.gbxImageOptions.Controls.Add( this.gbxPrintSize );
         this.gbxImageOptions.Controls.Add( this.cmbImagesPerPage );
         this.gbxImageOptions.Controls.Add( this.btnBestFitOrder );
         this.gbxImageOptions.Controls.Add( this.btn4Images );
         this.gbxImageOptions.Controls.Add( this.btnCurrentOrder );
         this.gbxImageOptions.Location = new System.Drawing.Point( 240, 72 );
         this.gbxImageOptions.Name = "gbxImageOptions";
         this.gbxImageOptions.Size = new System.Drawing.Size( 360, 149 );
         this.gbxImageOptions.TabIndex = 4;
         this.gbxImageOptions.TabStop = false;
         this.gbxImageOptions.Text = "Image Options";
         // 
         // gbxPrintSize
         // 
         this.gbxPrintSize.Controls.Add( this.btnCropToFit );
         this.gbxPrintSize.Controls.Add( this.btnScaleToFit );
         this.gbxPrintSize.Location = new System.Drawing.Point( 52, 73 );
         this.gbxPrintSize.Name = "gbxPrintSize";
         this.gbxPrintSize.Size = new System.Drawing.Size( 260, 41 );
         this.gbxPrintSize.TabIndex = 5;
         this.gbxPrintSize.TabStop = false;
         this.gbxPrintSize.Text = "Image Scaling";
         // 
         // btnCropToFit
         // 
         this.btnCropToFit.Location = new System.Drawing.Point( 152, 16 );
         this.btnCropToFit.Name = "btnCropToFit";
         this.btnCropToFit.Properties.Caption = "Crop To Fit";
         this.btnCropToFit.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnCropToFit.Properties.RadioGroupIndex = 4;
         this.btnCropToFit.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnCropToFit.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnCropToFit.Size = new System.Drawing.Size( 89, 19 );
         this.btnCropToFit.TabIndex = 1;
         this.btnCropToFit.Click += new System.EventHandler( this.btnCropToFit_Click );
         // 
         // btnScaleToFit
         // 
         this.btnScaleToFit.EditValue = true;
         this.btnScaleToFit.Location = new System.Drawing.Point( 14, 16 );
         this.btnScaleToFit.Name = "btnScaleToFit";
         this.btnScaleToFit.Properties.Caption = "Scale To Fit";
         this.btnScaleToFit.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnScaleToFit.Properties.RadioGroupIndex = 4;
         this.btnScaleToFit.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnScaleToFit.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnScaleToFit.Size = new System.Drawing.Size( 115, 19 );
         this.btnScaleToFit.TabIndex = 0;
         this.btnScaleToFit.Click += new System.EventHandler( this.btnScaleToFit_Click );
         // 
         // cmbImagesPerPage
         // 
         this.cmbImagesPerPage.EditValue = "4 Images";
         this.cmbImagesPerPage.Location = new System.Drawing.Point( 34, 121 );
         this.cmbImagesPerPage.Name = "cmbImagesPerPage";
         this.cmbImagesPerPage.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
         this.cmbImagesPerPage.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
         this.cmbImagesPerPage.Properties.Items.AddRange( new object[] {
            "4 Images",
            "1 Image"} );
         this.cmbImagesPerPage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.cmbImagesPerPage.Size = new System.Drawing.Size( 101, 20 );
         this.cmbImagesPerPage.TabIndex = 3;
         this.cmbImagesPerPage.SelectedIndexChanged += new System.EventHandler( this.cmbImagesPerPage_SelectedIndexChanged );
         // 
         // btnBestFitOrder
         // 
         this.btnBestFitOrder.Location = new System.Drawing.Point( 16, 52 );
         this.btnBestFitOrder.Name = "btnBestFitOrder";
         this.btnBestFitOrder.Properties.Caption = "Real Image size reordered for optimal page layout";
         this.btnBestFitOrder.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnBestFitOrder.Properties.RadioGroupIndex = 2;
         this.btnBestFitOrder.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnBestFitOrder.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnBestFitOrder.Size = new System.Drawing.Size( 300, 20 );
         this.btnBestFitOrder.TabIndex = 1;
         this.btnBestFitOrder.TabStop = false;
         this.btnBestFitOrder.Click += new System.EventHandler( this.btnBestFitOrder_Click );
         // 
         // btn4Images
         // 
         this.btn4Images.Location = new System.Drawing.Point( 16, 121 );
         this.btn4Images.Name = "btn4Images";
         this.btn4Images.Properties.Caption = "                                  per page in current order";
         this.btn4Images.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btn4Images.Properties.RadioGroupIndex = 2;
         this.btn4Images.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btn4Images.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btn4Images.Size = new System.Drawing.Size( 296, 20 );
         this.btn4Images.TabIndex = 2;
         this.btn4Images.TabStop = false;
         this.btn4Images.Click += new System.EventHandler( this.btn4Images_Click );
         // 
         // btnCurrentOrder
         // 
         this.btnCurrentOrder.EditValue = true;
         this.btnCurrentOrder.Location = new System.Drawing.Point( 16, 28 );
         this.btnCurrentOrder.Name = "btnCurrentOrder";
         this.btnCurrentOrder.Properties.Caption = "Real Image size in current order";
         this.btnCurrentOrder.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnCurrentOrder.Properties.RadioGroupIndex = 2;
         this.btnCurrentOrder.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnCurrentOrder.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnCurrentOrder.Size = new System.Drawing.Size( 300, 20 );
         this.btnCurrentOrder.TabIndex = 0;
         this.btnCurrentOrder.Click += new System.EventHandler( this.btnCurrentOrder_Click );
         // 
         // gbxColOptions
         // 
         this.gbxColOptions.Controls.Add( this.btnAltLineColors );
         this.gbxColOptions.Controls.Add( this.btnWordWrap );
         this.gbxColOptions.Controls.Add( this.btnAutoSizeColWidth );
         this.gbxColOptions.Controls.Add( this.btnCurColWidth );
         this.gbxColOptions.Location = new System.Drawing.Point( 16, 72 );
         this.gbxColOptions.Name = "gbxColOptions";
         this.gbxColOptions.Size = new System.Drawing.Size( 208, 135 );
         this.gbxColOptions.TabIndex = 3;
         this.gbxColOptions.TabStop = false;
         this.gbxColOptions.Text = "Column Options";
         // 
         // btnAltLineColors
         // 
         this.btnAltLineColors.Location = new System.Drawing.Point( 16, 102 );
         this.btnAltLineColors.Name = "btnAltLineColors";
         this.btnAltLineColors.Properties.Caption = "Alternating Line Colors";
         this.btnAltLineColors.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnAltLineColors.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnAltLineColors.Size = new System.Drawing.Size( 186, 20 );
         this.btnAltLineColors.TabIndex = 3;
         this.btnAltLineColors.CheckedChanged += new System.EventHandler( this.btnAltLineColors_CheckedChanged );
         // 
         // btnWordWrap
         // 
         this.btnWordWrap.Location = new System.Drawing.Point( 16, 76 );
         this.btnWordWrap.Name = "btnWordWrap";
         this.btnWordWrap.Properties.Caption = "Wrap Text";
         this.btnWordWrap.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnWordWrap.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnWordWrap.Size = new System.Drawing.Size( 186, 20 );
         this.btnWordWrap.TabIndex = 2;
         this.btnWordWrap.CheckedChanged += new System.EventHandler( this.btnWordWrap_CheckedChanged );
         // 
         // btnAutoSizeColWidth
         // 
         this.btnAutoSizeColWidth.Location = new System.Drawing.Point( 16, 50 );
         this.btnAutoSizeColWidth.Name = "btnAutoSizeColWidth";
         this.btnAutoSizeColWidth.Properties.Caption = "Auto Size Column Width";
         this.btnAutoSizeColWidth.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnAutoSizeColWidth.Properties.RadioGroupIndex = 1;
         this.btnAutoSizeColWidth.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnAutoSizeColWidth.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnAutoSizeColWidth.Size = new System.Drawing.Size( 186, 20 );
         this.btnAutoSizeColWidth.TabIndex = 0;
         this.btnAutoSizeColWidth.TabStop = false;
         this.btnAutoSizeColWidth.CheckedChanged += new System.EventHandler( this.btnAutoSizeColWidth_CheckedChanged );
         // 
         // btnCurColWidth
         // 
         this.btnCurColWidth.EditValue = true;
         this.btnCurColWidth.Location = new System.Drawing.Point( 16, 29 );
         this.btnCurColWidth.Name = "btnCurColWidth";
         this.btnCurColWidth.Properties.Caption = "Current Column Widths";
         this.btnCurColWidth.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnCurColWidth.Properties.RadioGroupIndex = 1;
         this.btnCurColWidth.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnCurColWidth.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnCurColWidth.Size = new System.Drawing.Size( 186, 20 );
         this.btnCurColWidth.TabIndex = 1;
         this.btnCurColWidth.CheckedChanged += new System.EventHandler( this.btnCurColWidth_CheckedChanged );
         // 
         // btnImagesOnly
         // 
         this.btnImagesOnly.Location = new System.Drawing.Point( 369, 32 );
         this.btnImagesOnly.Name = "btnImagesOnly";
         this.btnImagesOnly.Properties.Caption = "Images Only";
         this.btnImagesOnly.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnImagesOnly.Properties.RadioGroupIndex = 3;
         this.btnImagesOnly.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnImagesOnly.Size = new System.Drawing.Size( 150, 20 );
         this.btnImagesOnly.TabIndex = 2;
         this.btnImagesOnly.TabStop = false;
         this.btnImagesOnly.Click += new System.EventHandler( this.btnImagesOnly_Click );
         // 
         // btnColsOnly
         // 
         this.btnColsOnly.Location = new System.Drawing.Point( 203, 32 );
         this.btnColsOnly.Name = "btnColsOnly";
         this.btnColsOnly.Properties.Caption = "Columns Only";
         this.btnColsOnly.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnColsOnly.Properties.RadioGroupIndex = 3;
         this.btnColsOnly.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnColsOnly.Size = new System.Drawing.Size( 150, 20 );
         this.btnColsOnly.TabIndex = 1;
         this.btnColsOnly.TabStop = false;
         this.btnColsOnly.CheckedChanged += new System.EventHandler( this.btnColsOnly_CheckedChanged );
         this.btnColsOnly.Click += new System.EventHandler( this.btnColsOnly_Click );
         // 
         // btnColAndImages
         // 
         this.btnColAndImages.EditValue = true;
         this.btnColAndImages.Location = new System.Drawing.Point( 16, 32 );
         this.btnColAndImages.Name = "btnColAndImages";
         this.btnColAndImages.Properties.Caption = "Columns and Images";
         this.btnColAndImages.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles)( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( ( DevExpress.XtraEditors.Controls.CheckStyles.Radio01 | DevExpress.XtraEditors.Controls.CheckStyles.Radio02 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio04 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio05 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio06 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio07 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio08 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio09 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio10 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio11 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio14 )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Standard )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio12U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio13U )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio01O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio02O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.Radio03O )
                        | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined ) );
         this.btnColAndImages.Properties.RadioGroupIndex = 3;
         this.btnColAndImages.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnColAndImages.Size = new System.Drawing.Size( 150, 20 );
         this.btnColAndImages.TabIndex = 0;
         this.btnColAndImages.Click += new System.EventHandler( this.btnColAndImages_Click );
         // 
         // gbxFormatting
         // 
         this.gbxFormatting.Controls.Add( this.lblPaperSize );
         this.gbxFormatting.Controls.Add( this.ocbPaperSize );
         this.gbxFormatting.Controls.Add( this.btnImageCaptions );
         this.gbxFormatting.Controls.Add( this.btnPageNos );
         this.gbxFormatting.Controls.Add( this.btnComments );
         this.gbxFormatting.Controls.Add( this.btnCoverPage );
         this.gbxFormatting.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.gbxFormatting.Location = new System.Drawing.Point( 8, 314 );
         this.gbxFormatting.Name = "gbxFormatting";
         this.gbxFormatting.Size = new System.Drawing.Size( 615, 64 );
         this.gbxFormatting.TabIndex = 9;
         this.gbxFormatting.TabStop = false;
         this.gbxFormatting.Text = "Select Formatting";
         // 
         // lblPaperSize
         // 
         this.lblPaperSize.AutoSize = true;
         this.lblPaperSize.Location = new System.Drawing.Point( 430, 31 );
         this.lblPaperSize.Name = "lblPaperSize";
         this.lblPaperSize.Size = new System.Drawing.Size( 69, 15 );
         this.lblPaperSize.TabIndex = 5;
         this.lblPaperSize.Text = "Paper Size:";
         // 
         // ocbPaperSize
         // 
         this.ocbPaperSize.EditValue = "Letter (8.5 x 11)";
         this.ocbPaperSize.Location = new System.Drawing.Point( 502, 28 );
         this.ocbPaperSize.Name = "ocbPaperSize";
         this.ocbPaperSize.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
         this.ocbPaperSize.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
         this.ocbPaperSize.Properties.Items.AddRange( new object[] {
            "Letter (8.5 x 11)",
            "Legal"} );
         this.ocbPaperSize.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText );
         this.ocbPaperSize.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.ControlDark );
         this.ocbPaperSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.ocbPaperSize.Size = new System.Drawing.Size( 108, 20 );
         this.ocbPaperSize.TabIndex = 4;
         this.ocbPaperSize.SelectedValueChanged += new System.EventHandler( this.ocbPaperSize_SelectedValueChanged );
         // 
         // btnImageCaptions
         // 
         this.btnImageCaptions.EditValue = true;
         this.btnImageCaptions.Location = new System.Drawing.Point( 315, 28 );
         this.btnImageCaptions.Name = "btnImageCaptions";
         this.btnImageCaptions.Properties.Caption = "Image Captions";
         this.btnImageCaptions.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnImageCaptions.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnImageCaptions.Size = new System.Drawing.Size( 119, 20 );
         this.btnImageCaptions.TabIndex = 3;
         this.btnImageCaptions.CheckStateChanged += new System.EventHandler( this.btnImageCaptions_CheckStateChanged );
         // 
         // btnPageNos
         // 
         this.btnPageNos.EditValue = true;
         this.btnPageNos.Location = new System.Drawing.Point( 203, 28 );
         this.btnPageNos.Name = "btnPageNos";
         this.btnPageNos.Properties.Caption = "Page Numbers";
         this.btnPageNos.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnPageNos.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlDark );
         this.btnPageNos.Size = new System.Drawing.Size( 116, 20 );
         this.btnPageNos.TabIndex = 2;
         this.btnPageNos.CheckedChanged += new System.EventHandler( this.btnPageNos_CheckedChanged );
         // 
         // btnComments
         // 
         this.btnComments.EditValue = true;
         this.btnComments.Location = new System.Drawing.Point( 107, 28 );
         this.btnComments.Name = "btnComments";
         this.btnComments.Properties.Caption = "Comments";
         this.btnComments.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnComments.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlDark );
         this.btnComments.Size = new System.Drawing.Size( 90, 20 );
         this.btnComments.TabIndex = 1;
         this.btnComments.CheckStateChanged += new System.EventHandler( this.btnComments_CheckStateChanged );
         // 
         // btnCoverPage
         // 
         this.btnCoverPage.EditValue = true;
         this.btnCoverPage.Location = new System.Drawing.Point( 8, 28 );
         this.btnCoverPage.Name = "btnCoverPage";
         this.btnCoverPage.Properties.Caption = "Cover Page";
         this.btnCoverPage.Properties.Style = new DevExpress.Utils.ViewStyle( "ControlStyle", null, new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) ), "", DevExpress.Utils.StyleOptions.UseFont, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText );
         this.btnCoverPage.Properties.StyleDisabled = new DevExpress.Utils.ViewStyle( "ControlStyleDisabled", null, new System.Drawing.Font( "Arial", 9F ), "", ( (DevExpress.Utils.StyleOptions)( ( DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor ) ) ), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlDark );
         this.btnCoverPage.Size = new System.Drawing.Size( 93, 20 );
         this.btnCoverPage.TabIndex = 0;
         this.btnCoverPage.CheckedChanged += new System.EventHandler( this.btnCoverPage_CheckedChanged );
         // 
         // llbWidths
         // 
         this.llbWidths.AutoSize = true;
         this.llbWidths.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
         this.llbWidths.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
         this.llbWidths.Location = new System.Drawing.Point( 7, 390 );
         this.llbWidths.Name = "llbWidths";
         this.llbWidths.Size = new System.Drawing.Size( 319, 15 );
         this.llbWidths.TabIndex = 12;
         this.llbWidths.TabStop = true;
         this.llbWidths.Text = "- Click for additional information regarding printing widths";
         this.llbWidths.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.llbWidths_LinkClicked );
         // 
         // ccPrinterChoiceForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.CancelButton = this.oCancelButton;
         this.ClientSize = new System.Drawing.Size( 635, 458 );
         this.Controls.Add( this.llbWidths );
         this.Controls.Add( this.btnRestoreDefaults );
         this.Controls.Add( this.gbxFormatting );
         this.Controls.Add( this.gbxOutput );
         this.Controls.Add( this.gbxRange );
         this.Controls.Add( this.pnlInfoIcon );
         this.Controls.Add( this.oCancelButton );
         this.Controls.Add( this.oContinueButton );
         this.Controls.Add( this.oPreviewButton );
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ccPrinterChoiceForm";
         this.Padding = new System.Windows.Forms.Padding( 4 );
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Tag = "Print Choices";
         this.Text = "Print Choices";
         this.Load += new System.EventHandler( this.ccPrinterChoiceForm_Load );
         this.Activated += new System.EventHandler( this.ccPrinterChoiceForm_Activated );
         this.gbxRange.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this.selectedItemRadioButton.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.allItemsRadioButton.Properties)).EndInit();
         this.gbxOutput.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this.pbPrinter)).EndInit();
         this.gbxImageOptions.ResumeLayout( false );
         this.gbxPrintSize.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this.btnCropToFit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnScaleToFit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmbImagesPerPage.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnBestFitOrder.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btn4Images.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnCurrentOrder.Properties)).EndInit();
         this.gbxColOptions.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this.btnAltLineColors.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnWordWrap.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnAutoSizeColWidth.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnCurColWidth.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnImagesOnly.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnColsOnly.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnColAndImages.Properties)).EndInit();
         this.gbxFormatting.ResumeLayout( false );
         this.gbxFormatting.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.ocbPaperSize.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnImageCaptions.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnPageNos.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnComments.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btnCoverPage.Properties)).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();

      }

      #endregion



      #region construction

      /// <summary>
      /// Public constructor.
      /// </summary>
      public ccPrinterChoiceForm()
      {
         // Required for Windows Form Designer support
         this.InitializeComponent();

         // The tooltip is built at run time because the product name comes from
         // Application.ProductName.
         toolTip1.SetToolTip( this.oCancelButton, "Cancel operation and return to " + Application.ProductName );
      }



      /// <summary>
      /// The collects the printing choices from the user
      /// </summary>
      /// <param name="eFormType">f the selection is by expense folder or by Business Cards</param>
      /// <param name="ePrintExportType">NOTE: the enumeration at this point just means that 
      ///      if the button is to print or to export and what type of export to create a printable output.
      ///      See: ePrintExportType </param>
      public ccPrinterChoiceForm( FormType eFormType, ExportType ePrintExportType )
      {
         // On any failure the error is logged and the form is still created with whatever was set
         // up to that point.
         try
         {
            // Required for Windows Form Designer support
            this.InitializeComponent();

            // The printer picture is shown only for the printing types.
            switch ( ePrintExportType )
            {
               case ExportType.Print:
               case ExportType.PrintImages:
               case ExportType.PrintPrev:

                  pbPrinter.Visible = true;
                  break;
               // Every other type, including the report and CSV exports and PrintPrev, hides the
               // picture.
               default:

                  pbPrinter.Visible = false;
                  break;
            }


            // This is kept for choosing the help topic.
            eFormTypes2 = eFormType;

            // Sets the container and document labels stored in the data object and the range radio
            // wording for the kind of list being printed.
            switch ( eFormType )
            {
               // Both folder and item wording use "Document" here.
               case FormType.PaperMacheManager:

                  oPrinterUserSelectionData.sContainerLabel = "Document Folder";
                  oPrinterUserSelectionData.sDocumentLabel = "Document";
                  allItemsRadioButton.Text = "Selected Folder (All Visible Documents)";
                  selectedItemRadioButton.Text = "Selected Documents";

                  break;
               // These captions are the same as the designer's, so only the two labels really
               // change for this type.
               case FormType.ExpenseReport:

                  oPrinterUserSelectionData.sContainerLabel = "Document Folder";
                  oPrinterUserSelectionData.sDocumentLabel = "Receipt";
                  allItemsRadioButton.Text = "Selected Folder (All Visible Receipts)";
                  selectedItemRadioButton.Text = "Selected Receipts";

                  break;
               // BusinessCard keeps the designer labels. The CSV branch below replaces the range
               // captions with contact wording.
               case FormType.BusinessCard:

                  break;
               // Any other form type keeps whatever labels the data object already holds.
               default:

                  break;

            }


            // the checkbox to include the image captions is handled here
            btnImageCaptions.Checked = oPrinterUserSelectionData.bIncludeImageCaptions;

            // the sHelpURL is determined by the ePrintExportType
            // if the button is to generate a report
            if (ePrintExportType == ExportType.RTFReport || ePrintExportType == ExportType.PDFReport || ePrintExportType == ExportType.HTMLReport)
            {
               // Only ExpenseReport gets the receipt topic; PaperMacheManager, BusinessCard and
               // any other form type get the document topic.
               if ( eFormTypes2.Equals( FormType.ExpenseReport ) )
               {
                  sHelpURL = HelpTopic.RO_ExportingToRtfPdfHtml;
               }
               else
               {
                  sHelpURL = HelpTopic.DO_ExportingToRtfPdfHtml;
               }
            }
            else if (ePrintExportType == ExportType.Print || ePrintExportType == ExportType.PrintImages) // if the button is to just print remember global settings
            {
               if ( eFormTypes2.Equals( FormType.ExpenseReport ) )
               {
                  sHelpURL = HelpTopic.RO_Printing;
               }
               else
               {
                  sHelpURL = HelpTopic.DO_Printing;
               }
            }

            // set the radios the first time through
            switch ( ePrintExportType )
            {
               // Only these four types restore the saved layout. PrintImages, PrintPrev, CSVExport
               // and any other type take the default branch below.
               case ExportType.Print:
               case ExportType.RTFReport:             // if the button is to generate rtf report
               case ExportType.PDFReport:             // if the button is to generate pdf report
               case ExportType.HTMLReport:            // if the button is to generate htm report

                  // Any other value leaves the designer default, the all-items radio, checked.
                  if ( oPrinterUserSelectionData.eWhichLineItems == enumWhichLineItems.EntireER )
                  {
                     allItemsRadioButton.Checked = true;
                  }
                  else if ( oPrinterUserSelectionData.eWhichLineItems == enumWhichLineItems.SelectedLineItem )
                  {
                     selectedItemRadioButton.Checked = true;
                  }

                  // Any ePrintOptions other than ImageWithGrid or GridOnly is restored as images
                  // only.
                  if ( oPrinterUserSelectionData.ePrintOptions == enumPrintOptions.ImageWithGrid )
                  {
                     // the print with image and grid has been saved 
                     btnColAndImages.Checked = true;

                     // The boxes' handlers fire only where a stored flag differs from the box's
                     // designer state, and then they write back the same value. So the data object
                     // ends up unchanged by these lines.
                     btnComments.Checked = oPrinterUserSelectionData.bIncludeComments;
                     btnCoverPage.Checked = oPrinterUserSelectionData.bIncludeCoverPage;
                     btnPageNos.Checked = oPrinterUserSelectionData.bIncludePageNumbers;
                     btnAltLineColors.Checked = oPrinterUserSelectionData.bAlternatingLineColors;

                     // The real-size layouts enable the scaling group; the fixed-size layout
                     // disables it.
                     if ( oPrinterUserSelectionData.eImageOptions == enumImageOptions.PrintToSizeInOrder )
                     {
                        // This radio is already checked by the designer, so nothing changes in the
                        // group.
                        btnCurrentOrder.Checked = true;
                        // The images-per-page combo applies only to the fixed-size layout.
                        cmbImagesPerPage.Enabled = false;
                        gbxPrintSize.Enabled = true;

                        // Any size option other than ScaleToFit shows Crop To Fit.
                        if ( oPrinterUserSelectionData.ePrintSizeOptions == enumPrintSizeOptions.ScaleToFit )
                        {
                           btnScaleToFit.Checked = true;
                        }
                        else
                        {
                           // Checking Crop unchecks Scale in group 4 without a Click.
                           // ePrintSizeOptions keeps the stored value, which is what this radio
                           // shows.
                           btnCropToFit.Checked = true;
                        }
                     }
                     else if ( oPrinterUserSelectionData.eImageOptions == enumImageOptions.PrintToSizeBestFit )
                     {
                        // Checking this unchecks btnCurrentOrder in group 2. No handler runs, and
                        // eImageOptions already holds PrintToSizeBestFit.
                        btnBestFitOrder.Checked = true;
                        cmbImagesPerPage.Enabled = false;
                        gbxPrintSize.Enabled = true;

                        if ( oPrinterUserSelectionData.ePrintSizeOptions == enumPrintSizeOptions.ScaleToFit )
                        {
                           btnScaleToFit.Checked = true;
                        }
                        else
                        {
                           btnCropToFit.Checked = true;
                        }
                     }
                     else
                     {
                        // it must be one of the fixed size per page options.
                        btn4Images.Checked = true;

                        // The combo keeps its designer value "4 Images" unless one image per page
                        // was stored. eImageOptions itself is not written here.
                        if ( oPrinterUserSelectionData.eImageOptions == enumImageOptions.PrintFixedSize1PerPage )
                        {
                           // This raises cmbImagesPerPage_SelectedIndexChanged. btn4Images is
                           // already checked, so it writes PrintFixedSize1PerPage (the same value)
                           // and stores 1 in the session.
                           cmbImagesPerPage.SelectedIndex = 1;
                        }

                        // The combo is left enabled, as in the designer, so the page count can
                        // still be changed.
                        gbxPrintSize.Enabled = false;
                     }


                     if ( oPrinterUserSelectionData.eColumnWidth == enumColumnWidth.UseAutoSize )
                     {
                        // This unchecks btnCurColWidth in group 1. Both width handlers then write
                        // UseAutoSize, whichever fires first.
                        btnAutoSizeColWidth.Checked = true;
                        // Word wrap applies only with current column widths.
                        btnWordWrap.Enabled = false;
                     }
                     else
                     {
                        // Already checked by the designer, so no handler fires and eColumnWidth
                        // keeps its stored value.
                        btnCurColWidth.Checked = true;
                        btnWordWrap.Enabled = true;
                     }
                  }
                  else if ( oPrinterUserSelectionData.ePrintOptions == enumPrintOptions.GridOnly )
                  {
                     // the print grids has been saved                 
                     btnColsOnly.Checked = true;

                     // With columns only, the image options do not apply.
                     gbxImageOptions.Enabled = false;

                     // Same write-back reasoning as in the columns-and-images branch.
                     btnComments.Checked = oPrinterUserSelectionData.bIncludeComments;
                     btnCoverPage.Checked = oPrinterUserSelectionData.bIncludeCoverPage;
                     btnPageNos.Checked = oPrinterUserSelectionData.bIncludePageNumbers;
                     btnAltLineColors.Checked = oPrinterUserSelectionData.bAlternatingLineColors;

                     if ( oPrinterUserSelectionData.eColumnWidth == enumColumnWidth.UseAutoSize )
                     {
                        btnAutoSizeColWidth.Checked = true;
                        btnWordWrap.Enabled = false;
                     }
                     else
                     {
                        btnCurColWidth.Checked = true;
                        btnWordWrap.Enabled = true;
                     }
                  }
                  else
                  {
                     // This branch covers ImageOnly and any ePrintOptions value not matched above.
                     btnImagesOnly.Checked = true;
                     // With images only, the column options and comments do not apply.
                     gbxColOptions.Enabled = false;

                     //bIncludeComments unable to check as image only, comments check is disabled.
                     btnCoverPage.Checked = oPrinterUserSelectionData.bIncludeCoverPage;
                     // bIncludeComments keeps its stored value, and the disabled comments box
                     // keeps the designer's checked state.
                     btnPageNos.Checked = oPrinterUserSelectionData.bIncludePageNumbers;
                     // Disabling leaves the box checked, so no CheckStateChanged fires.
                     btnComments.Enabled = false;

                     // the print image only has been saved 
                     if ( oPrinterUserSelectionData.eImageOptions == enumImageOptions.PrintToSizeInOrder )
                     {
                        // Same restore as the columns-and-images branch, but the images-per-page
                        // combo keeps its designer enabled state here.
                        btnCurrentOrder.Checked = true;
                        gbxPrintSize.Enabled = true;

                        if ( oPrinterUserSelectionData.ePrintSizeOptions == enumPrintSizeOptions.ScaleToFit )
                        {
                           btnScaleToFit.Checked = true;
                        }
                        else
                        {
                           btnCropToFit.Checked = true;
                        }
                     }
                     else if ( oPrinterUserSelectionData.eImageOptions == enumImageOptions.PrintToSizeBestFit )
                     {
                        btnBestFitOrder.Checked = true;
                        gbxPrintSize.Enabled = true;

                        if ( oPrinterUserSelectionData.ePrintSizeOptions == enumPrintSizeOptions.ScaleToFit )
                        {
                           btnScaleToFit.Checked = true;
                        }
                        else
                        {
                           btnCropToFit.Checked = true;
                        }
                     }
                     else
                     {
                        // it must be one of the fixed size per page options.
                        btn4Images.Checked = true;

                        if ( oPrinterUserSelectionData.eImageOptions == enumImageOptions.PrintFixedSize1PerPage )
                        {
                           // As above, the index change runs the combo handler with btn4Images
                           // checked, so the session also receives 1.
                           cmbImagesPerPage.SelectedIndex = 1;
                        }

                        gbxPrintSize.Enabled = false;
                     }
                  }

                  break;
               default:

                  // Other export types keep the designer defaults. PrintImages forces selected
                  // items and images only, and turns off the cover page, comments, page numbers
                  // and captions. The CheckedChanged handlers copy these into
                  // oPrinterUserSelectionData, which is saved on Continue or Preview.
                  if ( ePrintExportType == ExportType.PrintImages ) // if the button is to generate images only, close to picture printer
                  {
                     // Its CheckedChanged handler records SelectedLineItem, which the range check
                     // after the switch then keeps.
                     selectedItemRadioButton.Checked = true;
                     btnImagesOnly.Checked = true;

                     btnCoverPage.Checked = false;
                     btnComments.Checked = false;
                     btnPageNos.Checked = false;
                     btnImageCaptions.Checked = false;

                     // Setting Checked in code raises CheckedChanged but not Click, and the output
                     // radios react only to Click. The handler is therefore called directly to
                     // disable the column options and comments and to record ImageOnly. It ignores
                     // its arguments, so null is passed.
                     btnImagesOnly_Click( null, null );
                  }

                  break;
            }


            // if the button is to generate csv file
            if ( ePrintExportType == ExportType.CSVExport )
            {
               // Only business cards change the range wording for CSV; receipts and documents keep
               // the captions set earlier.
               if ( eFormType == FormType.BusinessCard )
               {
                  selectedItemRadioButton.Properties.Caption = "Selected Contacts";
                  allItemsRadioButton.Properties.Caption = "All Visible Contacts";
               }

               // With these hidden, only the range group, Continue, Cancel and the help icon stay
               // visible.
               gbxFormatting.Visible = false;
               gbxImageOptions.Visible = false;
               gbxColOptions.Visible = false;
               oPreviewButton.Visible = false;
               gbxOutput.Visible = false;

               // This sets up the compact CSV layout. Only the range group and the Continue,
               // Cancel and help controls stay visible, and the form is resized around them.
               selectedItemRadioButton.Width -= 10;

               ccDPIUtil.adjustLeft( selectedItemRadioButton, allItemsRadioButton, 0 );
               // The group ends 20 px before the selected radio's right edge. For example, a radio
               // at Left 320 with Width 190 gives a group 490 wide.
               gbxRange.Width = selectedItemRadioButton.Left + selectedItemRadioButton.Width - 20;

               // The width is the group width, plus the left margin on both sides, plus 5. For
               // example, 490 + 2 * 8 + 5 = 511.
               this.Width = gbxRange.Width + 2 * gbxRange.Left + 5;

               ccDPIUtil.adjustTop( this.oContinueButton, this.gbxRange, 15 );
               // Cancel and the help icon move onto Continue's row, with the icon fixed 18 px from
               // the left.
               this.oCancelButton.Top = this.oContinueButton.Top;
               pnlInfoIcon.Top = this.oContinueButton.Top;
               pnlInfoIcon.Left = 18;

               ccDPIUtil.adjustLeft( this.oCancelButton, gbxRange, this.oCancelButton.Width * -1 );
               // Continue sits 10 px to the left of Cancel.
               this.oContinueButton.Left = this.oCancelButton.Left - this.oContinueButton.Width - 10;

               // This leaves a font-scaled 35 below the buttons.
               this.Height = oContinueButton.Top + oContinueButton.Height + ccDPIUtil.getRelativeFontintValue( 35 );

               // The output group is hidden for CSV, so the print option is fixed to GridOnly.
               oPrinterUserSelectionData.ePrintOptions = enumPrintOptions.GridOnly;

               // Receipts and documents share one CSV help topic; every other form type uses the
               // contacts topic.
               if ( eFormTypes2.Equals( FormType.ExpenseReport ) || eFormTypes2.Equals( FormType.PaperMacheManager ) )
               {
                  // This overrides any topic chosen earlier, though a CSV type does not match the
                  // report or print branches anyway.
                  sHelpURL = HelpTopic.ROandDO_ExportingToCsv;
               }
               else
               {
                  sHelpURL = HelpTopic.BCO_ExportingToCsv;
               }
            }

            // set the button text here
            switch ( ePrintExportType )
            {

               // if the button is to just print
               case ExportType.Print:
               case ExportType.PrintImages:
                  // Print and PrintImages share the "&Print" caption and the "Print Choices"
                  // title.
                  oContinueButton.Text = sPrintButtonMessage;
                  this.Text = sPrintMessage;
                  // Gives the tooltips "Print report", "Preview the appearance of the form prior
                  // to printing" and "Restored to printing defaults".
                  this.SetButtonToolTips( "Print", "printing", "printing" );
                  break;

               // if preview, run, export
               case ExportType.RTFReport:             // if the button is to generate rtf report
               case ExportType.PDFReport:             // if the button is to generate pdf report
               case ExportType.HTMLReport:            // if the button is to generate htm report
                  oContinueButton.Text = sReportButtonMessage;
                  this.Text = sReportessage;
                  this.SetButtonToolTips( "Run", "running report", "report" );
                  break;
               // PrintPrev shares the export caption and tooltips.
               case ExportType.PrintPrev:
               default:
                  // Gives "Export report", "...prior to export" and "Restored to export defaults".
                  oContinueButton.Text = sExportButtonMessage;
                  this.Text = sExportMessage;
                  this.SetButtonToolTips( "Export", "export", "export" );
                  break;
            }

            // Cancel is the default answer, so closing the window any other way reports Cancel.
            // Only the Continue and Preview handlers replace it.
            oPrinterUserSelectionData.eWhichButton = enumWhichButton.CancelButton;

            // This runs after the switch and sets the range again. For PrintImages, checking
            // selectedItemRadioButton earlier already wrote SelectedLineItem through its handler,
            // so this branch keeps it. Any value other than EntireER selects the selected-items
            // radio.
            if ( oPrinterUserSelectionData.eWhichLineItems == enumWhichLineItems.EntireER )
            {
               allItemsRadioButton.Checked = true;
            }
            else
            {
               // For example, a stored AllLineItems or CurrentLineItem checks this radio. Its
               // handler then rewrites the value as SelectedLineItem, so the data object no longer
               // holds the original value.
               selectedItemRadioButton.Checked = true;
            }

            // Assigning SelectedIndex raises SelectedValueChanged, which writes ePaperKind back.
            // Letter is therefore stored for anything other than Legal.
            if ( oPrinterUserSelectionData.ePaperKind == System.Drawing.Printing.PaperKind.Legal )
            {
               ocbPaperSize.SelectedIndex = iLEGAL_PAPER;
            }
            else
            {
               ocbPaperSize.SelectedIndex = iA4_LETTER_PAPER;
            }
         }
         catch ( Exception e )
         {
            // The method string identifies this constructor overload in the log entry.
            ccErrorLogger.logError( sCLASSNAME, "ccPrinterChoiceForm(FormType, ExportType)", e, "There was an error initializing the form.", false, true );
         }
      }



      # endregion


      /// <summary>
      /// Method to adjust the tool tips based on the button option chosen
      /// </summary>
      /// <param name="continueButtonAction">for continue button (print or run)</param>
      /// <param name="previewButtonAction">for preview button (printing or export)</param>
      /// <param name="restoreButtonAction">for restore button (exporting or printing)</param>
      private void SetButtonToolTips( string continueButtonAction, string previewButtonAction, string restoreButtonAction )
      {
         // For example, ("Run", "running report", "report") gives "Run report", "Preview the
         // appearance of the form prior to running report" and "Restored to report defaults".
         toolTip1.SetToolTip( this.oContinueButton, continueButtonAction + " report" );
         toolTip1.SetToolTip( this.oPreviewButton, "Preview the appearance of the form prior to " + previewButtonAction );
         toolTip1.SetToolTip( this.btnRestoreDefaults, "Restored to " + restoreButtonAction + " defaults" );
      }



      /// <summary>
      /// Standard form disposal method.
      /// </summary>
      /// <param name="disposing"></param>
      protected override void Dispose( bool disposing )
      {
         // Child controls are released by base.Dispose through the Controls collection; components
         // only holds the tooltip.
         if ( disposing )
         {
            if ( components != null )
            {
               components.Dispose();
            }
         }

         base.Dispose( disposing );
      }



      #region IPrinterForm Members

      /// <summary>
      /// Return the user selections.
      /// </summary>
      /// <returns></returns>
      public ccPrinterUserSelectionData GetUserChoices()
      {
         // Returns the live object that the handlers have been editing, not a snapshot. Read it
         // after ShowModal returns to get the final choices.
         return oPrinterUserSelectionData;
      }



      /// <summary>
      /// Modal show method.
      /// </summary>
      /// <param name="oForm"></param>
      public void ShowModal( Form oForm )
      {
         // ShowDialog blocks until one of the button handlers or the window closes the form. With
         // an owner the dialog centers on it, because StartPosition is CenterParent.
         if ( oForm != null )
         {
            this.ShowDialog( oForm );
         }
         else
         {
            this.ShowDialog();
         }
      }



      /// <summary>
      /// Set to display the selection by expense folders or by expenses.
      /// </summary>
      public ExportSelectionType SelectionType
      {
         // Checking a radio fires its CheckedChanged handler. Containers therefore records
         // EntireER and Items records SelectedLineItem, but only when the radio was not already
         // checked.
         set
         {
            switch ( value )
            {
               case ExportSelectionType.Containers:

                  allItemsRadioButton.Checked = true;
                  break;
               case ExportSelectionType.Items:

                  selectedItemRadioButton.Checked = true;
                  break;
               default:

                  // The exception's parameter name is the enum value's name.
                  throw new ArgumentOutOfRangeException( value.ToString() );
            }
         }
      }



      /// <summary>
      /// Set whether the comments are printed for all receipts or selected receipts.
      /// </summary>
      /// <param name="eWhichLineItems"></param>
      public void whichLineItemSelection( enumWhichLineItems eWhichLineItems )
      {
         // CurrentLineItem, and any value not listed, leave bPrintERComments unchanged.
         switch ( eWhichLineItems )
         {
            // This touches only bPrintERComments. The range radios and eWhichLineItems stay as
            // they are.
            case enumWhichLineItems.AllLineItems:

               oPrinterUserSelectionData.bPrintERComments = true;
               break;
            case enumWhichLineItems.SelectedLineItem:
               oPrinterUserSelectionData.bPrintERComments = false;
               break;

            case enumWhichLineItems.CurrentLineItem:
               break;
         }
      }

      #endregion



      #region control event handlers

      /// <summary>
      /// Finish event handlers.
      /// </summary>
      private void oCancelButton_Click( object sender, System.EventArgs e )
      {
         // Esc also reaches this handler, since this button is the form's CancelButton.
         this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.CancelButton;

         // The button's DialogResult is Cancel, so a click would close the modal dialog even
         // without this call; the explicit Close also serves direct calls.
         this.Close();
      }



      private void oContinueButton_Click( object sender, System.EventArgs e )
      {
         // The button is recorded before save() so the saved object already holds it.
         this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.ContinueButton;

         // Choices are saved only on Continue and Preview; Cancel closes without saving.
         this.oPrinterUserSelectionData.save();

         // On a modal form Close leaves DialogResult as Cancel, so callers must read eWhichButton,
         // not the dialog result, to tell Continue from Cancel.
         this.Close();
      }



      private void oPreviewButton_Click( object sender, System.EventArgs e )
      {
         this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.PreviewButton;

         // Preview saves the same way as Continue; only eWhichButton differs.
         this.oPrinterUserSelectionData.save();

         this.Close();
      }



      #endregion

      /// <summary>
      /// Activated fires on first show and again whenever the dialog regains focus, for example
      /// after another window on top of it closes.
      /// </summary>
      private void ccPrinterChoiceForm_Activated( object sender, System.EventArgs e )
      {
         // This resets the answer to Cancel whenever the form is activated. Continue and Preview
         // set their value right before Close, so this reset does not undo them.
         this.oPrinterUserSelectionData.eWhichButton = enumWhichButton.CancelButton;
      }

      /// <summary>
      /// Opens the corresponding help screen for the action being performed on the form.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pnlInfoIcon_Click( object sender, System.EventArgs e )
      {
         // This form is the owner of the help display; the topic is the one fixed in the
         // constructor.
         HelpPresenter.ShowHelpTopic( this, sHelpURL );
      }

      private void btnCoverPage_CheckedChanged( object sender, System.EventArgs e )
      {
         oPrinterUserSelectionData.bIncludeCoverPage = btnCoverPage.Checked;
      }

      private void btnComments_CheckStateChanged( object sender, System.EventArgs e )
      {
         // CheckStateChanged fires on any state change, including when code sets Checked.
         oPrinterUserSelectionData.bIncludeComments = btnComments.Checked;
      }

      private void btnImageCaptions_CheckStateChanged( object sender, System.EventArgs e )
      {
         // The public field changes only here, on a state change of the box, and mirrors the data
         // object from then on.
         bIncludeImageCaptions = btnImageCaptions.Checked;
         oPrinterUserSelectionData.bIncludeImageCaptions = btnImageCaptions.Checked;
      }

      private void btnWordWrap_CheckedChanged( object sender, System.EventArgs e )
      {
         oPrinterUserSelectionData.bTurnWordWrapOn = btnWordWrap.Checked;
      }

      private void btnAltLineColors_CheckedChanged( object sender, System.EventArgs e )
      {
         oPrinterUserSelectionData.bAlternatingLineColors = btnAltLineColors.Checked;
      }

      private void btnPageNos_CheckedChanged( object sender, System.EventArgs e )
      {
         oPrinterUserSelectionData.bIncludePageNumbers = btnPageNos.Checked;
      }

      private void btnImagesOnly_Click( object sender, System.EventArgs e )
      {
         // The comments box is disabled but keeps its check, and bIncludeComments keeps its value.
         gbxColOptions.Enabled = false;
         gbxImageOptions.Enabled = true;
         btnComments.Enabled = false;

         oPrinterUserSelectionData.ePrintOptions = enumPrintOptions.ImageOnly;
      }

      private void btnColsOnly_Click( object sender, System.EventArgs e )
      {
         gbxImageOptions.Enabled = false;
         gbxColOptions.Enabled = true;
         // Word wrap follows the width choice: it is disabled for auto size and enabled for
         // current widths.
         if ( btnAutoSizeColWidth.Checked )
            btnWordWrap.Enabled = false;
         else
            btnWordWrap.Enabled = true;
         btnComments.Enabled = true;
         oPrinterUserSelectionData.ePrintOptions = enumPrintOptions.GridOnly;
      }

      private void btnColsOnly_CheckedChanged( object sender, System.EventArgs e )
      {
         // Captions are disabled for Columns Only. The three output radios share RadioGroupIndex
         // 3, so choosing either of the others unchecks this one and re-enables captions through
         // this handler.
         if ( btnColsOnly.Checked == true )
         {
            // Like the comments box for images only, disabling leaves the check and
            // bIncludeImageCaptions unchanged.
            btnImageCaptions.Enabled = false;
         }
         else
         {
            btnImageCaptions.Enabled = true;
         }
      }

      /// <summary>
      /// The Click handler and Restore Defaults share this, because a Checked change made in code
      /// never reaches the Click handler.
      /// </summary>
      private void btnColAndImages_Click_handler()
      {
         gbxImageOptions.Enabled = true;
         gbxColOptions.Enabled = true;
         btnComments.Enabled = true;


         if ( btnAutoSizeColWidth.Checked )
            btnWordWrap.Enabled = false;
         else
            btnWordWrap.Enabled = true;

         // This is the only place outside the constructor's restore that records ImageWithGrid.
         oPrinterUserSelectionData.ePrintOptions = enumPrintOptions.ImageWithGrid;
      }

      private void btnColAndImages_Click( object sender, System.EventArgs e )
      {
         btnColAndImages_Click_handler();
      }

      private void btnAutoSizeColWidth_CheckedChanged( object sender, System.EventArgs e )
      {
         // Both column width radios share RadioGroupIndex 1, and each writes the value matching
         // whichever ends up checked. The order in which their handlers fire does not change the
         // result. Word wrap applies only to current widths.
         if ( btnAutoSizeColWidth.Checked )
         {
            oPrinterUserSelectionData.eColumnWidth = enumColumnWidth.UseAutoSize;
            // Only this branch disables word wrap; re-enabling it is left to
            // btnCurColWidth_CheckedChanged.
            btnWordWrap.Enabled = false;
         }
         else
         {
            oPrinterUserSelectionData.eColumnWidth = enumColumnWidth.UseCurrentColumnWidth;
         }
      }

      private void btnCurColWidth_CheckedChanged( object sender, System.EventArgs e )
      {
         if ( btnCurColWidth.Checked )
         {
            oPrinterUserSelectionData.eColumnWidth = enumColumnWidth.UseCurrentColumnWidth;
            btnWordWrap.Enabled = true;
         }
         else
         {
            oPrinterUserSelectionData.eColumnWidth = enumColumnWidth.UseAutoSize;
         }
      }

      /// <summary>
      /// Wired to allItemsRadioButton's CheckedChanged.
      /// </summary>
      private void btnExpenseReport_CheckedChanged( object sender, System.EventArgs e )
      {
         // Only the radio that becomes checked writes eWhichLineItems; the event on the unchecked
         // side does nothing.
         if ( allItemsRadioButton.Checked == true )
            this.oPrinterUserSelectionData.eWhichLineItems = enumWhichLineItems.EntireER;
      }

      /// <summary>
      /// Wired to selectedItemRadioButton's CheckedChanged.
      /// </summary>
      private void btnSelReceipts_CheckedChanged( object sender, System.EventArgs e )
      {
         if ( selectedItemRadioButton.Checked == true )
            this.oPrinterUserSelectionData.eWhichLineItems = enumWhichLineItems.SelectedLineItem;
      }

      /// <summary>
      /// For example, with the combo at "1 Image" this records PrintFixedSize1PerPage.
      /// ePrintSizeOptions is left as it was, since scaling does not apply.
      /// </summary>
      private void btn4Images_Click( object sender, System.EventArgs e )
      {
         // cmbImagesPerPage determines 1 image per page or 4 images per page
         cmbImagesPerPage.Enabled = true;
         // Index 0 is "4 Images" and index 1 is "1 Image". Any other index leaves eImageOptions as
         // it was.
         if ( cmbImagesPerPage.SelectedIndex == 0 )
            oPrinterUserSelectionData.eImageOptions = enumImageOptions.PrintFixedSize4PerPage;
         else if ( cmbImagesPerPage.SelectedIndex == 1 )
            oPrinterUserSelectionData.eImageOptions = enumImageOptions.PrintFixedSize1PerPage;

         // Scaling applies only to the real-size layouts.
         gbxPrintSize.Enabled = false;
      }

      private void btnBestFitOrder_Click( object sender, System.EventArgs e )
      {
         // Scale and crop are recorded only by their own Click handlers. Switching to a real-size
         // layout therefore re-reads the scaling radio so ePrintSizeOptions matches what is shown.
         cmbImagesPerPage.Enabled = false;
         oPrinterUserSelectionData.eImageOptions = enumImageOptions.PrintToSizeBestFit;
         gbxPrintSize.Enabled = true;

         if ( btnScaleToFit.Checked )
         {
            oPrinterUserSelectionData.ePrintSizeOptions = enumPrintSizeOptions.ScaleToFit;
         }
         else
         {
            oPrinterUserSelectionData.ePrintSizeOptions = enumPrintSizeOptions.CropToFit;
         }
      }
      private void btnCurrentOrder_Click( object sender, System.EventArgs e )
      {
         // Mirrors btnBestFitOrder_Click apart from the layout value recorded.
         cmbImagesPerPage.Enabled = false;
         oPrinterUserSelectionData.eImageOptions = enumImageOptions.PrintToSizeInOrder;
         gbxPrintSize.Enabled = true;

         if ( btnScaleToFit.Checked )
         {
            oPrinterUserSelectionData.ePrintSizeOptions = enumPrintSizeOptions.ScaleToFit;
         }
         else
         {
            oPrinterUserSelectionData.ePrintSizeOptions = enumPrintSizeOptions.CropToFit;
         }
      }

      private void btnRestoreDefaults_Click( object sender, System.EventArgs e )
      {
         // This is written directly because btnComments raises CheckStateChanged only when its
         // state actually changes. If the box is already checked, the data would otherwise keep
         // its old value.
         oPrinterUserSelectionData.bIncludeComments = true;

         // If the all-items radio was unchecked, its handler records EntireER.
         allItemsRadioButton.Checked = true;
         // Only the radio state changes here; the enable states and ePrintOptions come from the
         // shared handler called below.
         btnColAndImages.Checked = true;

         // If auto size was checked, both width handlers fire and record UseCurrentColumnWidth,
         // and word wrap is re-enabled.
         btnCurColWidth.Checked = true;

         // If the box was unchecked, its handler records bTurnWordWrapOn as true.
         btnWordWrap.Checked = true;
         cmbImagesPerPage.Enabled = false;

         btnCurrentOrder.Checked = true;
         // btnCurrentOrder was checked just before this, so btn4Images is already off when
         // SelectedIndexChanged fires. As a result eImageOptions is not switched to a fixed-size
         // layout, though the index is still written to the session.
         cmbImagesPerPage.SelectedIndex = 0;

         // Each box that was unchecked fires its handler and records true. bIncludeComments was
         // already written above for the case where its box was already checked.
         btnPageNos.Checked = true;
         btnCoverPage.Checked = true;
         btnComments.Checked = true;
         btnImageCaptions.Checked = true;

         // Its handler records false if the box was checked.
         btnAltLineColors.Checked = false;

         btnWordWrap.Enabled = false;

         // These are written directly because the image layout and scaling radios record their
         // choice only in Click handlers. The Checked assignments above do not raise those.
         oPrinterUserSelectionData.eImageOptions = enumImageOptions.PrintToSizeInOrder;
         oPrinterUserSelectionData.ePrintSizeOptions = enumPrintSizeOptions.ScaleToFit;

         // Checking btnColAndImages in code raised no Click, so the shared handler is called to
         // apply the enable states and ImageWithGrid. It recomputes btnWordWrap.Enabled from
         // btnAutoSizeColWidth, so its result replaces the value set a few lines earlier.
         btnColAndImages_Click_handler();
         gbxPrintSize.Enabled = true;
         // Setting Checked raises no Click; ScaleToFit was already written directly above.
         btnScaleToFit.Checked = true;

         // This is also written directly, since the SelectedIndex assignment below raises its
         // event only when the index differs from the current one.
         oPrinterUserSelectionData.ePaperKind = System.Drawing.Printing.PaperKind.Letter;
         ocbPaperSize.SelectedIndex = iA4_LETTER_PAPER;
      }

      private void cmbImagesPerPage_SelectedIndexChanged( object sender, System.EventArgs e )
      {
         // Only the fixed-size layout uses the page count. With another layout selected, the
         // choice stays in the combo but eImageOptions is left alone.
         if ( btn4Images.Checked == true )
         {
            // The same index-to-layout mapping as in btn4Images_Click.
            if ( cmbImagesPerPage.SelectedIndex == 0 )
               oPrinterUserSelectionData.eImageOptions = enumImageOptions.PrintFixedSize4PerPage;
            else if ( cmbImagesPerPage.SelectedIndex == 1 )
               oPrinterUserSelectionData.eImageOptions = enumImageOptions.PrintFixedSize1PerPage;
         }

         // The index is stored on every change, even when another image layout is active. The
         // value is -1 if nothing is selected.
         global::com.elmeren.state.ccObjectManager.getSystemSession().Session["cmbImagesPerPage"] = cmbImagesPerPage.SelectedIndex;
      }

      private void ocbPaperSize_SelectedValueChanged( object sender, System.EventArgs e )
      {
         // Any other index, including -1 when nothing is selected, falls back to Letter.
         int iSelectedIndex = ocbPaperSize.SelectedIndex;

         // The case labels work because both indices are compile-time constants.
         switch ( iSelectedIndex )
         {
            case iLEGAL_PAPER:

               this.oPrinterUserSelectionData.ePaperKind = System.Drawing.Printing.PaperKind.Legal;
               break;
            case iA4_LETTER_PAPER:

               this.oPrinterUserSelectionData.ePaperKind = System.Drawing.Printing.PaperKind.Letter;
               break;
            default:

               this.oPrinterUserSelectionData.ePaperKind = System.Drawing.Printing.PaperKind.Letter;
               break;
         }
      }

      private void llbWidths_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
      {
         // The text names the Column Options, Wrap Text and Paper Size controls by caption, so
         // renaming those captions means updating this message.
         StringBuilder sbMessage = new StringBuilder();

         sbMessage.Append( "To ensure that all visible columns in the lower grid fit onto a single printed page, follow these steps:\n\n" );
         sbMessage.Append( "1. Select 'Current Column Widths' (under Column Options).\n\n" );
         sbMessage.Append( "2. Select 'Wrap Text'.\n\n" );
         sbMessage.Append( "3. Select 'Legal' from the Paper Size drop down menu (your printer must support legal size printing to use this option)." );

         ccExtraHelpForm form = new ccExtraHelpForm( "Printing and Grid Widths", sbMessage.ToString(), String.Empty );
         // Shown modally with no owner; this dialog waits until it closes.
         form.ShowDialog();
      }

      /// <summary>
      /// Load runs after the constructor and before the form is first shown, so this overrides any
      /// word wrap value restored there.
      /// </summary>
      private void ccPrinterChoiceForm_Load( object sender, System.EventArgs e )
      {
         // Checking word wrap here raises its handler. As a result bTurnWordWrapOn is true after
         // load whenever current column widths are selected, whatever value was stored before.
         if ( btnCurColWidth.Checked == true )
            btnWordWrap.Checked = true;
      }

      /// <summary>
      /// Fires only on a user click; code that checks this radio must write ePrintSizeOptions
      /// itself.
      /// </summary>
      private void btnScaleToFit_Click( object sender, System.EventArgs e )
      {
         oPrinterUserSelectionData.ePrintSizeOptions = enumPrintSizeOptions.ScaleToFit;
      }

      /// <summary>
      /// Same rule as btnScaleToFit_Click, recording CropToFit.
      /// </summary>
      private void btnCropToFit_Click( object sender, System.EventArgs e )
      {
         oPrinterUserSelectionData.ePrintSizeOptions = enumPrintSizeOptions.CropToFit;
      }
   }
}
