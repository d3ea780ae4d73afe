/*
 * A Windows Forms user control that shows a scrollable, zoomable on-screen preview of a multi-page
 * document and can also print it, while the page content itself is drawn by subscribers to
 * CurrentPageChanged, who receive a Graphics already set to millimetre units. Paper kind,
 * orientation and zoom all feed setPreviewPage, which sizes picturePage in screen pixels and then
 * calls setScrollBar, the scroll helpers and revisePagePos to place it inside panelBase. Scroll
 * positions are kept as fractions of the scroll travel, so they survive zoom and resize. Toolbar
 * buttons, Ctrl shortcuts received by the hidden textDummy, the page and scale text boxes, mouse
 * drag and the mouse wheel all funnel into the Move* methods, the zoom steps and the scroll
 * helpers. Printing runs through printDocument_PrintPage, which walks pages and copies using
 * _currentPageNum and _currentCopyNum, the same page counter the preview uses, and shifts the
 * origin by the printer's physical offsets from PrinterData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

namespace com.elmeren.gui.controls.printing
{
	/// <summary>
	/// AwPrintPreview コンポーネント
	/// </summary>
	[DefaultEvent("CurrentPageChanged")]
	internal class AwPrintPreview : System.Windows.Forms.UserControl
	{
		//ページサイズ
		private const float A3_WIDTH			= (float)297;
		/// <summary>
		/// Width and height pairs in millimetres, in portrait order; setPreviewPage copies one pair
		/// into _paperSize according to ccPaperKind, and landscape is produced only by swapping the
		/// two values at the point of pixel conversion.
		/// </summary>
		private const float A3_HEIGHT			= (float)420;
		private const float A4_WIDTH			= (float)210;
		private const float A4_HEIGHT			= (float)297;
		private const float A5_WIDTH			= (float)148;
		private const float A5_HEIGHT			= (float)210;
		private const float A6_WIDTH			= (float)105;
		private const float A6_HEIGHT			= (float)148;
		private const float B3_WIDTH			= (float)364;
		private const float B3_HEIGHT			= (float)515;
		private const float B4_WIDTH			= (float)257;
		private const float B4_HEIGHT			= (float)364;
		private const float B5_WIDTH			= (float)182;
		private const float B5_HEIGHT			= (float)257;
		private const float B6_WIDTH			= (float)128;
		private const float B6_HEIGHT			= (float)182;
		private const float LT_WIDTH			= (float)215.9;
		private const float LT_HEIGHT			= (float)279.4;
		private const float LG_WIDTH			= (float)215.9;
		private const float LG_HEIGHT			= (float)355.6;
		private const float PC_WIDTH			= (float)100;
		private const float PC_HEIGHT			= (float)148;

		//ナビゲーションボタンの配列
		private const int FIRST_BTN			= 0;
		/// <summary>
		/// These are positions inside each toolbar's own Buttons collection, not global indices,
		/// and are compared with Buttons.IndexOf in the click handlers: toolBar1 holds first and
		/// previous, toolBar2 holds next, last, a separator at 2 and zoom out at 3, toolBar3 holds
		/// zoom in, a separator at 1 and print at 2.
		/// </summary>
		private const int PREVIOUS_BTN		= 1;
		private const int NEXT_BTN				= 0;
		private const int LAST_BTN			= 1;
		private const int ZOOMDOWN_BTN		= 3;
		private const int ZOOMUP_BTN			= 0;
		private const int PRINT_BTN			= 2;

		/// <summary>
		/// Holds the button icons; images 0 to 6 are assigned to the buttons at design time and
		/// image 7 is swapped onto the print button by IsExportPreview.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.Panel panelBase;
		/// <summary>
		/// Borderless text box parked at (-20, -20), outside the visible area; the control moves
		/// focus here after most actions so that Ctrl shortcuts arrive in textDummy_KeyDown.
		/// </summary>
		private System.Windows.Forms.TextBox textDummy;
		private System.Windows.Forms.HScrollBar hScrollBar;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.Windows.Forms.PictureBox pictureCorner;
		/// <summary>
		/// The page surface: its pixel size is the paper size times _previewScale converted at
		/// screen DPI, and scrolling works by changing its Left and Top rather than scrolling a
		/// container.
		/// </summary>
		private System.Windows.Forms.PictureBox picturePage;
		private System.Windows.Forms.TextBox textScale;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.TextBox textPageNum;
		private System.Windows.Forms.Label labelPageCount;
		private System.Windows.Forms.Label labelNaviSeparator;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel panelToolbar1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Panel panelToolbar2;
		private System.Windows.Forms.Panel panelToolbar3;
		private System.Windows.Forms.ToolBar toolBar2;
		private System.Windows.Forms.ToolBar toolBar3;
		private System.Windows.Forms.Panel panelNavi;
		private System.Windows.Forms.Panel panelScale;
		private System.Windows.Forms.ToolBarButton toolBarButton_1_0;
		private System.Windows.Forms.ToolBarButton toolBarButton_1_1;
		private System.Windows.Forms.ToolBarButton toolBarButton_2_0;
		private System.Windows.Forms.ToolBarButton toolBarButton_2_1;
		private System.Windows.Forms.ToolBarButton toolBarButton_2_2;
		private System.Windows.Forms.ToolBarButton toolBarButton_2_3;
		private System.Windows.Forms.ToolBarButton toolBarButton_3_0;
		private System.Windows.Forms.ToolBarButton toolBarButton_3_1;
		private System.Windows.Forms.ToolBarButton toolBarButton_3_2;
		private System.Windows.Forms.Panel panelToolbar;
		/// <summary>
		/// Owns imageList and toolTip1, which were created with it in InitializeComponent, so
		/// disposing it disposes both.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// CurrentPageChanged is raised from picturePage_Paint with the flag false and from
		/// printDocument_PrintPage with the flag true, each time with a Graphics in millimetre
		/// units and the page number to draw.
		/// </summary>
		[Category("Behavior")]
		[Description("When the drawing target page was changed, it is raised.")]
		public event ccCurrentPageChangedEventHandler CurrentPageChanged;
		/// <summary>
		/// Raised by the print button or Ctrl+P; in that path the control itself only raises this
		/// event and leaves what happens next to the subscriber.
		/// </summary>
		public event ccPrintExportButtonClickEventHandler PrintExportButtonClicked;
		private ccPaperKind _paperKind								= ccPaperKind.A4;
		/// <summary>
		/// Starts at Letter dimensions, but the constructor's call to setPreviewPage overwrites it
		/// with A4 because _paperKind defaults to A4; only ccPaperKind.Custom keeps a size assigned
		/// through PaperSize.
		/// </summary>
		private ccPaperSizeF _paperSize							= new ccPaperSizeF(LT_WIDTH, LT_HEIGHT);//用紙サイズ
		private System.Windows.Forms.Orientation _orientation	= System.Windows.Forms.Orientation.Vertical;
		/// <summary>
		/// Values of 0 or less hide the page and disable navigation, see the PageCount setter.
		/// </summary>
		private int _pageCount										= 1;//ページ数
		private System.Windows.Forms.Cursor _handCursor1			= null;//マウスカーソル1
		private System.Windows.Forms.Cursor _handCursor2			= null;//マウスカーソル2
		private string _hand_cur_name_1							= "";
		private string _hand_cur_name_2							= "";
		/// <summary>
		/// True while the pointer is over the horizontal scroll bar; OnMouseWheel uses it to pick
		/// which bar the wheel moves.
		/// </summary>
		private bool _hsbWheelScroll					= false;//ホイールのスクロール操作対象
		private int _mouseDownX							= 0;//マウスのクリック位置X
		private int _mouseDownY							= 0;//マウスのクリック位置Y
		/// <summary>
		/// Zoom factor where 1 means 100 percent; the PreviewScale setter clamps it to the first
		/// and last entries of _scale.
		/// </summary>
		private float _previewScale						= 1;//描画縮尺（実用縮尺ではない）
		/// <summary>
		/// Scroll position as a fraction of the travel Maximum minus LargeChange, so 0 is the left
		/// edge and 1 the far right; it is re-applied after zoom and resize.
		/// </summary>
		private float _hScrollPos						= 0;//横スクロールバーの位置
		private float _vScrollPos						= 0;//縦スクロールバーの位置
		/// <summary>
		/// Gap in pixels between the page and the panel edge; setScrollBar, revisePagePos and the
		/// scroll helpers all add it (twice, plus 4 for the border) to the page size.
		/// </summary>
		private int _edgeSize							= 10;//用紙辺縁（ピクセル指定）
		/// <summary>
		/// Zoom steps in ascending order; the zoom-in and zoom-out loops rely on that order to find
		/// the neighbouring step.
		/// </summary>
		private float[] _scale							= new float[]{0.2f, 0.4f, 0.6f, 0.8f, 1.0f, 1.25f, 1.5f, 1.75f, 2.0f, 3.0f, 4.0f, 5.0f};//実用縮尺リスト
		/// <summary>
		/// Only read by printDocument_PrintPage to choose between page-major and copy-major output
		/// order.
		/// </summary>
		private bool _collate							= false;//部単位で印刷（true:部単位、false:ページ単位）
		private int _copies								= 1;//印刷出力部数
		/// <summary>
		/// Copy counter used only during printing; it runs from 1 up to _copies.
		/// </summary>
		private int _currentCopyNum					= 1;//現在の印刷出力部数
		/// <summary>
		/// Shared by the preview and by printing, so a print run starts from, and leaves behind,
		/// whatever page the preview was showing.
		/// </summary>
		private int _currentPageNum					= 1;//現在の描画中のページ番号
		/// <summary>
		/// Set by a KeyDown handler so that the KeyPress which follows the same key is marked
		/// handled and then cleared.
		/// </summary>
		private bool _keyCancelRequested				= false;//キーの入力をキャンセル
		/// <summary>
		/// Reads the screen DPI once when the control is constructed.
		/// </summary>
		private ConvertScale _cs						= new ConvertScale();//単位変換
		private Assembly _asm							= Assembly.GetExecutingAssembly();//コントロールを保持するアセンブリ

		/// <summary>
		/// AwPrintPreview コンストラクタ
		/// </summary>
		public AwPrintPreview()
		{
			//この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			//画面の初期化
			setPreviewPage();

			//マウスカーソル1
			_hand_cur_name_1							= "Telsano.PrintPreview.AwHand1.cur";
			//マウスカーソル2
			_hand_cur_name_2							= "Telsano.PrintPreview.AwHand2.cur";
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns imageList and toolTip1, so they are released only when disposing is
			// true.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AwPrintPreview));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.panelBase = new System.Windows.Forms.Panel();
			this.textDummy = new System.Windows.Forms.TextBox();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.pictureCorner = new System.Windows.Forms.PictureBox();
			this.picturePage = new System.Windows.Forms.PictureBox();
			this.panelToolbar1 = new System.Windows.Forms.Panel();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton_1_0 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_1_1 = new System.Windows.Forms.ToolBarButton();
			this.labelNaviSeparator = new System.Windows.Forms.Label();
			this.textPageNum = new System.Windows.Forms.TextBox();
			this.labelPageCount = new System.Windows.Forms.Label();
			this.labelPercent = new System.Windows.Forms.Label();
			this.textScale = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelToolbar2 = new System.Windows.Forms.Panel();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.toolBarButton_2_0 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_2_1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_2_2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_2_3 = new System.Windows.Forms.ToolBarButton();
			this.panelToolbar3 = new System.Windows.Forms.Panel();
			this.toolBar3 = new System.Windows.Forms.ToolBar();
			this.toolBarButton_3_0 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_3_1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_3_2 = new System.Windows.Forms.ToolBarButton();
			this.panelNavi = new System.Windows.Forms.Panel();
			this.panelScale = new System.Windows.Forms.Panel();
			this.panelToolbar = new System.Windows.Forms.Panel();
			this.panelBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCorner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picturePage)).BeginInit();
			this.panelToolbar1.SuspendLayout();
			this.panelToolbar2.SuspendLayout();
			this.panelToolbar3.SuspendLayout();
			this.panelNavi.SuspendLayout();
			this.panelScale.SuspendLayout();
			this.panelToolbar.SuspendLayout();
			this.SuspendLayout();
			//
			// imageList
			//
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "");
			//
			// printDocument
			//
			this.printDocument.DocumentName = "Document";
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			//
			// panelBase
			//
			this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.panelBase.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelBase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelBase.Controls.Add(this.textDummy);
			this.panelBase.Controls.Add(this.hScrollBar);
			this.panelBase.Controls.Add(this.vScrollBar);
			this.panelBase.Controls.Add(this.pictureCorner);
			this.panelBase.Controls.Add(this.picturePage);
			this.panelBase.Location = new System.Drawing.Point(0, 23);
			this.panelBase.Name = "panelBase";
			this.panelBase.Size = new System.Drawing.Size(599, 326);
			this.panelBase.TabIndex = 1;
			//
			// textDummy
			//
			this.textDummy.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textDummy.Location = new System.Drawing.Point(-20, -20);
			this.textDummy.Name = "textDummy";
			this.textDummy.Size = new System.Drawing.Size(12, 13);
			this.textDummy.TabIndex = 0;
			this.textDummy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textDummy_KeyDown);
			this.textDummy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textDummy_KeyPress);
			//
			// hScrollBar
			//
			this.hScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.hScrollBar.Location = new System.Drawing.Point(0, 306);
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(579, 16);
			this.hScrollBar.SmallChange = 5;
			this.hScrollBar.TabIndex = 1;
			this.hScrollBar.MouseLeave += new System.EventHandler(this.hScrollBar_MouseLeave);
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			this.hScrollBar.MouseEnter += new System.EventHandler(this.hScrollBar_MouseEnter);
			//
			// vScrollBar
			//
			this.vScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.vScrollBar.Location = new System.Drawing.Point(579, 0);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(16, 306);
			this.vScrollBar.SmallChange = 5;
			this.vScrollBar.TabIndex = 0;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			//
			// pictureCorner
			//
			this.pictureCorner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureCorner.BackColor = System.Drawing.SystemColors.Control;
			this.pictureCorner.Location = new System.Drawing.Point(579, 306);
			this.pictureCorner.Name = "pictureCorner";
			this.pictureCorner.Size = new System.Drawing.Size(16, 16);
			this.pictureCorner.TabIndex = 7;
			this.pictureCorner.TabStop = false;
			//
			// picturePage
			//
			this.picturePage.BackColor = System.Drawing.Color.White;
			this.picturePage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picturePage.Location = new System.Drawing.Point(10, 10);
			this.picturePage.Name = "picturePage";
			this.picturePage.Size = new System.Drawing.Size(560, 280);
			this.picturePage.TabIndex = 8;
			this.picturePage.TabStop = false;
			this.picturePage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picturePage_MouseMove);
			this.picturePage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picturePage_MouseDown);
			this.picturePage.Paint += new System.Windows.Forms.PaintEventHandler(this.picturePage_Paint);
			this.picturePage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picturePage_MouseUp);
			//
			// panelToolbar1
			//
			this.panelToolbar1.Controls.Add(this.toolBar1);
			this.panelToolbar1.Location = new System.Drawing.Point(0, 0);
			this.panelToolbar1.Name = "panelToolbar1";
			this.panelToolbar1.Size = new System.Drawing.Size(48, 23);
			this.panelToolbar1.TabIndex = 0;
			//
			// toolBar1
			//
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton_1_0,
																						this.toolBarButton_1_1});
			this.toolBar1.Divider = false;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Font = new System.Drawing.Font("Arial", 9F);
			this.toolBar1.ImageList = this.imageList;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(48, 26);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.Wrappable = false;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			//
			// toolBarButton_1_0
			//
			this.toolBarButton_1_0.ImageIndex = 0;
			this.toolBarButton_1_0.Name = "toolBarButton_1_0";
			this.toolBarButton_1_0.ToolTipText = "First Page";
			//
			// toolBarButton_1_1
			//
			this.toolBarButton_1_1.ImageIndex = 1;
			this.toolBarButton_1_1.Name = "toolBarButton_1_1";
			this.toolBarButton_1_1.ToolTipText = "Previous Page";
			//
			// labelNaviSeparator
			//
			this.labelNaviSeparator.BackColor = System.Drawing.SystemColors.Window;
			this.labelNaviSeparator.Location = new System.Drawing.Point(45, 0);
			this.labelNaviSeparator.Name = "labelNaviSeparator";
			this.labelNaviSeparator.Size = new System.Drawing.Size(10, 15);
			this.labelNaviSeparator.TabIndex = 1;
			this.labelNaviSeparator.Text = "/";
			this.labelNaviSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// textPageNum
			//
			this.textPageNum.BackColor = System.Drawing.SystemColors.Window;
			this.textPageNum.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textPageNum.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textPageNum.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textPageNum.Location = new System.Drawing.Point(0, 1);
			this.textPageNum.MaxLength = 6;
			this.textPageNum.Name = "textPageNum";
			this.textPageNum.Size = new System.Drawing.Size(40, 13);
			this.textPageNum.TabIndex = 0;
			this.textPageNum.TabStop = false;
			this.textPageNum.Tag = "";
			this.textPageNum.Text = "0";
			this.textPageNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.textPageNum, "Page position");
			this.textPageNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textPageNum_KeyDown);
			this.textPageNum.Leave += new System.EventHandler(this.textPageNum_Leave);
			this.textPageNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textPageNum_KeyPress);
			//
			// labelPageCount
			//
			this.labelPageCount.BackColor = System.Drawing.SystemColors.Window;
			this.labelPageCount.Location = new System.Drawing.Point(60, 0);
			this.labelPageCount.Name = "labelPageCount";
			this.labelPageCount.Size = new System.Drawing.Size(40, 15);
			this.labelPageCount.TabIndex = 2;
			this.labelPageCount.Text = "0";
			this.labelPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// labelPercent
			//
			this.labelPercent.BackColor = System.Drawing.SystemColors.Window;
			this.labelPercent.Location = new System.Drawing.Point(29, 0);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(15, 15);
			this.labelPercent.TabIndex = 1;
			this.labelPercent.Text = "%";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// textScale
			//
			this.textScale.BackColor = System.Drawing.SystemColors.Window;
			this.textScale.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textScale.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textScale.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textScale.Location = new System.Drawing.Point(1, 1);
			this.textScale.MaxLength = 4;
			this.textScale.Name = "textScale";
			this.textScale.Size = new System.Drawing.Size(26, 13);
			this.textScale.TabIndex = 0;
			this.textScale.TabStop = false;
			this.textScale.Tag = "";
			this.textScale.Text = "100";
			this.textScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.textScale, "Scale");
			this.textScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textScale_KeyDown);
			this.textScale.Leave += new System.EventHandler(this.textScale_Leave);
			this.textScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textScale_KeyPress);
			//
			// panelToolbar2
			//
			this.panelToolbar2.Controls.Add(this.toolBar2);
			this.panelToolbar2.Location = new System.Drawing.Point(156, 0);
			this.panelToolbar2.Name = "panelToolbar2";
			this.panelToolbar2.Size = new System.Drawing.Size(77, 23);
			this.panelToolbar2.TabIndex = 2;
			//
			// toolBar2
			//
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton_2_0,
																						this.toolBarButton_2_1,
																						this.toolBarButton_2_2,
																						this.toolBarButton_2_3});
			this.toolBar2.Divider = false;
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.Font = new System.Drawing.Font("Arial", 9F);
			this.toolBar2.ImageList = this.imageList;
			this.toolBar2.Location = new System.Drawing.Point(0, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(77, 26);
			this.toolBar2.TabIndex = 0;
			this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar2.Wrappable = false;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
			//
			// toolBarButton_2_0
			//
			this.toolBarButton_2_0.ImageIndex = 2;
			this.toolBarButton_2_0.Name = "toolBarButton_2_0";
			this.toolBarButton_2_0.ToolTipText = "Next Page";
			//
			// toolBarButton_2_1
			//
			this.toolBarButton_2_1.ImageIndex = 3;
			this.toolBarButton_2_1.Name = "toolBarButton_2_1";
			this.toolBarButton_2_1.ToolTipText = "Last Page";
			//
			// toolBarButton_2_2
			//
			this.toolBarButton_2_2.Enabled = false;
			this.toolBarButton_2_2.Name = "toolBarButton_2_2";
			this.toolBarButton_2_2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			//
			// toolBarButton_2_3
			//
			this.toolBarButton_2_3.ImageIndex = 4;
			this.toolBarButton_2_3.Name = "toolBarButton_2_3";
			this.toolBarButton_2_3.ToolTipText = "Zoom Out";
			//
			// panelToolbar3
			//
			this.panelToolbar3.Controls.Add(this.toolBar3);
			this.panelToolbar3.Location = new System.Drawing.Point(290, 0);
			this.panelToolbar3.Name = "panelToolbar3";
			this.panelToolbar3.Size = new System.Drawing.Size(55, 23);
			this.panelToolbar3.TabIndex = 4;
			//
			// toolBar3
			//
			this.toolBar3.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar3.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton_3_0,
																						this.toolBarButton_3_1,
																						this.toolBarButton_3_2});
			this.toolBar3.Divider = false;
			this.toolBar3.DropDownArrows = true;
			this.toolBar3.Font = new System.Drawing.Font("Arial", 9F);
			this.toolBar3.ImageList = this.imageList;
			this.toolBar3.Location = new System.Drawing.Point(0, 0);
			this.toolBar3.Name = "toolBar3";
			this.toolBar3.ShowToolTips = true;
			this.toolBar3.Size = new System.Drawing.Size(55, 26);
			this.toolBar3.TabIndex = 0;
			this.toolBar3.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar3.Wrappable = false;
			this.toolBar3.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar3_ButtonClick);
			//
			// toolBarButton_3_0
			//
			this.toolBarButton_3_0.ImageIndex = 5;
			this.toolBarButton_3_0.Name = "toolBarButton_3_0";
			this.toolBarButton_3_0.ToolTipText = "Zoom In";
			//
			// toolBarButton_3_1
			//
			this.toolBarButton_3_1.Enabled = false;
			this.toolBarButton_3_1.Name = "toolBarButton_3_1";
			this.toolBarButton_3_1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			//
			// toolBarButton_3_2
			//
			this.toolBarButton_3_2.ImageIndex = 6;
			this.toolBarButton_3_2.Name = "toolBarButton_3_2";
			this.toolBarButton_3_2.ToolTipText = "Print";
			//
			// panelNavi
			//
			this.panelNavi.BackColor = System.Drawing.SystemColors.Window;
			this.panelNavi.Controls.Add(this.labelPageCount);
			this.panelNavi.Controls.Add(this.labelNaviSeparator);
			this.panelNavi.Controls.Add(this.textPageNum);
			this.panelNavi.Location = new System.Drawing.Point(52, 4);
			this.panelNavi.Name = "panelNavi";
			this.panelNavi.Size = new System.Drawing.Size(100, 15);
			this.panelNavi.TabIndex = 1;
			//
			// panelScale
			//
			this.panelScale.BackColor = System.Drawing.SystemColors.Window;
			this.panelScale.Controls.Add(this.textScale);
			this.panelScale.Controls.Add(this.labelPercent);
			this.panelScale.Location = new System.Drawing.Point(236, 4);
			this.panelScale.Name = "panelScale";
			this.panelScale.Size = new System.Drawing.Size(50, 15);
			this.panelScale.TabIndex = 3;
			//
			// panelToolbar
			//
			this.panelToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelToolbar.Controls.Add(this.panelToolbar1);
			this.panelToolbar.Controls.Add(this.panelNavi);
			this.panelToolbar.Controls.Add(this.panelToolbar2);
			this.panelToolbar.Controls.Add(this.panelScale);
			this.panelToolbar.Controls.Add(this.panelToolbar3);
			this.panelToolbar.Location = new System.Drawing.Point(0, 0);
			this.panelToolbar.Name = "panelToolbar";
			this.panelToolbar.Size = new System.Drawing.Size(600, 23);
			this.panelToolbar.TabIndex = 0;
			//
			// AwPrintPreview
			//
			this.Controls.Add(this.panelToolbar);
			this.Controls.Add(this.panelBase);
			this.Name = "AwPrintPreview";
			this.Size = new System.Drawing.Size(600, 350);
			this.Load += new System.EventHandler(this.PrintPreview_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PrintPreview_Paint);
			this.Resize += new System.EventHandler(this.PrintPreview_Resize);
			this.panelBase.ResumeLayout(false);
			this.panelBase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCorner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picturePage)).EndInit();
			this.panelToolbar1.ResumeLayout(false);
			this.panelToolbar1.PerformLayout();
			this.panelToolbar2.ResumeLayout(false);
			this.panelToolbar2.PerformLayout();
			this.panelToolbar3.ResumeLayout(false);
			this.panelToolbar3.PerformLayout();
			this.panelNavi.ResumeLayout(false);
			this.panelNavi.PerformLayout();
			this.panelScale.ResumeLayout(false);
			this.panelScale.PerformLayout();
			this.panelToolbar.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 用紙サイズを取得、または設定する値。
		/// </summary>
		[Category("Paper")]
		[Description("Sets the paper kind.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ccPaperKind PaperKind
		{
			get{return _paperKind;}
			set
			{
				// Assigning a kind immediately reloads the matching millimetre size into
				// _paperSize and re-renders the preview.
				_paperKind = value;
				setPreviewPage();
			}
		}

		/// <summary>
		/// 用紙の向きを取得、または設定する値。
		/// </summary>
		[Category("Paper")]
		[Description("Sets the orientation of paper.")]
		public System.Windows.Forms.Orientation PaperOrientation
		{
			get{return _orientation;}
			set
			{
				// Orientation only changes which paper dimension becomes picturePage's width;
				// _paperSize itself keeps portrait order.
				_orientation = value;
				setPreviewPage();
			}
		}

		/// <summary>
		/// 印刷ページ数を取得、または設定する値。
		/// </summary>
		[Category("Paper")]
		[Description("Sets the page count.")]
		[DefaultValue(1)]
		public int PageCount
		{
			get{return _pageCount;}
			set
			{
				// Example: PageCount = 0 hides the page and the text boxes and disables every
				// toolbar and both scroll bars, while PageCount = 5 enables them and shows "5" as
				// the total.
				_pageCount = value;

				bool enabled;
				enabled = (0 < _pageCount);
				picturePage.Visible =
					toolBar1.Enabled =
					toolBar2.Enabled =
					toolBar3.Enabled =
					vScrollBar.Enabled =
					hScrollBar.Enabled =
					textPageNum.Visible =
					labelPageCount.Visible =
					textScale.Visible =
					labelPercent.Visible = enabled;
				labelPageCount.Text = _pageCount.ToString();
				// The current page is shown as is and not clamped here; picturePage_Paint clamps
				// it the next time the page paints.
				textPageNum.Text    = _currentPageNum.ToString();
			}
		}

		/// <summary>
		/// 用紙サイズを取得、または設定する値。単位はミリメートルになります。値の変更はPaperKindの項目にてCustomを指定した場合のみ有効です。
		/// </summary>
		[Category("Paper")]
		[Description("Sets the paper size. The unit to be used is millimeter. Can change only if setting of PaperKind is Custom.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PaperSizeFConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ccPaperSizeF PaperSize
		{
			get{return _paperSize;}
			set
			{
				_paperSize = value;
				setPreviewPage();
			}
		}

		/// <summary>
		/// ツールバーの表示／非表示を設定する値。
		/// </summary>
		[Category("Display")]
		[Description("Sets the value that indicates whether it displays the toolbar.")]
		[DefaultValue(true)]
		public bool ToolbarVisible
		{
			get{return panelToolbar.Visible;}
			set
			{
				// 23 is the toolbar panel height; without it the page panel moves up to a 2 pixel
				// margin and grows to fill the freed space.
				panelToolbar.Visible = value;
				if (value)
				{
					panelBase.Top   = 23;
					panelBase.Height = this.Height - 24;
				}
				else
				{
					panelBase.Top   = 2;
					panelBase.Height = this.Height - 3;
				}
			}
		}
		/// <summary>
		/// 印刷文書のドキュメント名を取得、または設定する値。
		/// </summary>
		[Category("Others")]
		[Description("Sets the document name.")]
		[DefaultValue("Document")]
		public string DocumentName
		{
			get{return printDocument.DocumentName;}
			set{printDocument.DocumentName = value;}
		}

		/// <summary>
		/// 描画中のページ番号を取得する値。
		/// </summary>
		[Browsable(false)]
		public int PageNumber
		{
			get{return _currentPageNum;}
		}

		/// <summary>
		/// 実用縮尺（描画時には100の割合で描画を行っています）
		/// </summary>
		[Browsable(false)]
		public float PreviewScale
		{
			get{return _previewScale;}
			set
			{
				// Example: assigning 7 stores 5.0 and shows "500", and assigning 0.05 stores 0.2
				// and shows "20"; values between steps such as 1.1 are kept as they are.
				_previewScale = value;
				//存在する描画縮尺の範囲内に調整
				if (_previewScale < _scale[0])
					_previewScale = _scale[0];
				else if (_scale[_scale.GetUpperBound(0)] < _previewScale)
					_previewScale = _scale[_scale.GetUpperBound(0)];

				// This turns the factor into a percentage: 1.25 shows as
				// "125". textScale_Leave divides by the same 100.
				textScale.Text = Convert.ToString(_previewScale * 100);
				setPreviewPage();
			}
		}

		/// <summary>
		/// ExportPreviewの状態
		/// </summary>
		[Browsable(false)]
		public bool IsExportPreview
		{
			set
			{
				// Setting false leaves the button as it is, so the export look cannot be undone
				// through this property.
				if (value)
				{
					toolBar3.Buttons[PRINT_BTN].ImageIndex = 7;
					toolBar3.Buttons[PRINT_BTN].ToolTipText = "Export";
				}
			}
		}

		#endregion

		#region パブリック メソッド

		/// <summary>
		/// 再描画を行います。
		/// </summary>
		public void PageRefresh()
		{
			// Refresh repaints synchronously, which runs picturePage_Paint and so raises
			// CurrentPageChanged for the current page.
			picturePage.Refresh(); //再描画
		}

		/// <summary>
		/// 先頭ページを表示する。
		/// </summary>
		public void MoveFirstPage()
		{
			// Every Move* method writes the new number back to textPageNum before repainting, so
			// the box always matches the page drawn.
			_currentPageNum = 1;
			textPageNum.Text = _currentPageNum.ToString();
			PageRefresh();
		}

		/// <summary>
		/// 前のページを表示する。
		/// </summary>
		public void MovePreviousPage()
		{
			// Stops at page 1; pressing previous on page 1 just repaints the same page.
			if (1 < _currentPageNum)
				_currentPageNum --;

			textPageNum.Text = _currentPageNum.ToString();
			PageRefresh();
		}

		/// <summary>
		/// 次のページを表示する。
		/// </summary>
		public void MoveNextPage()
		{
			// Stops at _pageCount; on the last page this only repaints.
			if (_currentPageNum < _pageCount)
				_currentPageNum ++;

			textPageNum.Text = _currentPageNum.ToString();
			PageRefresh();
		}

		/// <summary>
		/// 最終ページを表示する。
		/// </summary>
		public void MoveLastPage()
		{
			// No lower bound is applied here; picturePage_Paint raises the page to 1 if this
			// leaves it at 0 or below.
			_currentPageNum = _pageCount;
			textPageNum.Text = _currentPageNum.ToString();
			PageRefresh();
		}

		/// <summary>
		/// pageNumで指定したページを表示する。
		/// </summary>
		/// <param name="pageNum">ページ番号</param>
		public void MovePage(int pageNum)
		{
			try
			{
				// Example with 10 pages: MovePage(12) shows page 10, MovePage(-3) shows page 1 and
				// MovePage(4) shows page 4.
				_currentPageNum = pageNum;
				if (_pageCount < _currentPageNum)
					_currentPageNum = _pageCount;
				else if (_currentPageNum < 1)
					_currentPageNum = 1;
			}
			catch{}

			textPageNum.Text = _currentPageNum.ToString();
			PageRefresh();
		}

		#endregion

		#region oページ設定

		/// <summary>
		/// 用紙サイズを取得、または設定する値を初期化する。
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializePaperKind()
		{
			// Together with ResetPaperKind this follows the designer's ShouldSerialize/Reset
			// naming pattern, so PaperKind is written to designer code only when it differs from
			// A4.
			return (_paperKind != ccPaperKind.A4);
		}

		private void ResetPaperKind()
		{
			_paperKind = ccPaperKind.A4;
		}

		/// <summary>
		/// 用紙の向きを取得、または設定する値を初期化する。
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializePaperOrientation()
		{
			return (_orientation != System.Windows.Forms.Orientation.Vertical);
		}

		private void ResetPaperOrientation()
		{
			_orientation = System.Windows.Forms.Orientation.Vertical;
		}

		/// <summary>
		/// 用紙サイズを取得、または設定する値を初期化する。
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializePaperSize()
		{
			// The size is compared with Letter dimensions, so after the A4 default is loaded this
			// returns true and the size is serialized.
			return ((_paperSize.Width != LT_WIDTH)
				||  (_paperSize.Height != LT_HEIGHT));
		}

		private void ResetPaperSize()
		{
			_paperSize = new ccPaperSizeF(LT_WIDTH, LT_HEIGHT);
		}

		/// <summary>
		/// 描画する用紙の設定
		/// </summary>
		private void setPreviewPage()
		{
			// Any kind not listed falls back to A4; Custom leaves _paperSize untouched so a size
			// set through PaperSize survives.
			switch (_paperKind)
			{
				case ccPaperKind.A3:
					_paperSize.Width = A3_WIDTH;
					_paperSize.Height = A3_HEIGHT;
					break;
				case ccPaperKind.A4:
					_paperSize.Width = A4_WIDTH;
					_paperSize.Height = A4_HEIGHT;
					break;
				case ccPaperKind.A5:
					_paperSize.Width = A5_WIDTH;
					_paperSize.Height = A5_HEIGHT;
					break;
				case ccPaperKind.A6:
					_paperSize.Width = A6_WIDTH;
					_paperSize.Height = A6_HEIGHT;
					break;
				case ccPaperKind.B3:
					_paperSize.Width = B3_WIDTH;
					_paperSize.Height = B3_HEIGHT;
					break;
				case ccPaperKind.B4:
					_paperSize.Width = B4_WIDTH;
					_paperSize.Height = B4_HEIGHT;
					break;
				case ccPaperKind.B5:
					_paperSize.Width = B5_WIDTH;
					_paperSize.Height = B5_HEIGHT;
					break;
				case ccPaperKind.B6:
					_paperSize.Width = B6_WIDTH;
					_paperSize.Height = B6_HEIGHT;
					break;
				case ccPaperKind.Letter:
					_paperSize.Width = LT_WIDTH;
					_paperSize.Height = LT_HEIGHT;
					break;
				case ccPaperKind.Legal:
					_paperSize.Width = LG_WIDTH;
					_paperSize.Height = LG_HEIGHT;
					break;
				case ccPaperKind.Postcard:
					_paperSize.Width = PC_WIDTH;
					_paperSize.Height = PC_HEIGHT;
					break;
				case ccPaperKind.Custom:
					break;
				default:
					_paperSize.Width = A4_WIDTH;
					_paperSize.Height = A4_HEIGHT;
					break;
			}

			//プレビューの表示部分を領域を広く移動する。
			Label label = new Label();
			// A temporary label of the page's size and colour stands in its place while
			// picturePage is hidden and resized, and is removed again at the end of this method.
			label.Size = picturePage.Size;
			label.Location = picturePage.Location;
			label.BackColor = picturePage.BackColor;
			panelBase.Controls.Add(label);

			//プレビューを非表示
			picturePage.Visible = false;
			//描画サーフェイス
			Graphics surface = picturePage.CreateGraphics();
			//クリア
			surface.Clear(picturePage.BackColor);

			//描画サイズを縮尺で表す
			float paperWidth  = _paperSize.Width  * _previewScale;
			// Example at scale 1.5 on A4: 210 by 297 millimetres becomes 315 by 445.5 millimetres
			// before pixel conversion.
			float paperHeight = _paperSize.Height * _previewScale;

			//描画サイズに変更
			if (_orientation == System.Windows.Forms.Orientation.Vertical)
			{
				// Example at 96 DPI and scale 1: 210 mm becomes (int)(210 × 96 / 25.4) = 793
				// pixels and 297 mm becomes 1122 pixels; horizontal orientation swaps them to 1122
				// by 793.
				picturePage.Width  = _cs.ToPixel(ccScale.Millimeter, paperWidth);
				picturePage.Height = _cs.ToPixel(ccScale.Millimeter, paperHeight);
			}
			else
			{
				picturePage.Width  = _cs.ToPixel(ccScale.Millimeter, paperHeight);
				picturePage.Height = _cs.ToPixel(ccScale.Millimeter, paperWidth);
			}

			//スクロールバーの調整
			setScrollBar();
			// The scroll bars are rebuilt for the new page size first, then the stored fractions
			// are turned back into values so the view keeps its relative position; example: a
			// fraction of 0.5 with Maximum 817 and LargeChange 583 restores value (int)(234 × 0.5)
			// = 117.
			scrollHorizontal((int)((hScrollBar.Maximum - hScrollBar.LargeChange) * _hScrollPos));
			scrollVertical((int)((vScrollBar.Maximum - vScrollBar.LargeChange) * _vScrollPos));

			//プレビュー位置の調整
			revisePagePos();
			//描画の更新
			picturePage.Refresh();
			//描画表示
			picturePage.Visible = true;
			panelBase.Controls.Remove(label);
		}

		/// <summary>
		/// スクロールバーの調整
		/// </summary>
		private void setScrollBar()
		{
			// Visible area of the panel, excluding the opposite scroll bar.
			float panelW     = panelBase.Width  - vScrollBar.Width;   //垂直スクロールバー分を差し引いたパネルの幅
			float panelH     = panelBase.Height - hScrollBar.Height;  //水平スクロールバー分を差し引いたパネルの高さ
			// Content size: the page, the edge gap on both sides and 4 pixels for the borders.
			float clientW    = picturePage.Width  + _edgeSize * 2 + 4;//描画ページの幅
			float clientH    = picturePage.Height + _edgeSize * 2 + 4;//描画ページの高さ

			try
			{
				//水平スクロールバーの調整
				hScrollBar.Maximum     = (int)clientW;//描画ページの最大領域（最終値を指す）
				// clientW × (panelW / clientW) is the panel width, cast down; example: panel 583
				// and content 817 gives Maximum 817 and LargeChange 583, so the bar is enabled
				// because 583 is less than 817.
				hScrollBar.LargeChange = (int)(clientW * (panelW / clientW));//フォームと描画ページの幅の割合
				hScrollBar.SmallChange = 20;//矢印アイコンがクリックされたときのスクロールの移動量

				//スクロールバーの表示調整
				if (panelW < clientW)
					hScrollBar.Enabled = true;//水平スクロールバー：有効
				else
					hScrollBar.Enabled = false;//水平スクロールバー：無効

				//垂直スクロールバーの調整
				vScrollBar.Maximum     = (int)clientH;
				vScrollBar.LargeChange = (int)(clientH * (panelH / clientH));
				vScrollBar.SmallChange = 20;

				if (panelH < clientH)
					vScrollBar.Enabled = true;//垂直スクロールバー：有効
				else
					vScrollBar.Enabled = false;//垂直スクロールバー：無効
			}
			catch{}
		}

		/// <summary>
		/// プレビュー位置のリビジョン
		/// </summary>
		private void revisePagePos()
		{
			// Same measurements as setScrollBar, recomputed from the current control sizes.
			float panelW  = panelBase.Width  - vScrollBar.Width;
			float panelH  = panelBase.Height - hScrollBar.Height;
			float clientW = picturePage.Width  + _edgeSize * 2 + 4;
			float clientH = picturePage.Height + _edgeSize * 2 + 4;

			//中央に表示し直す
			if (clientW < panelW)
				picturePage.Left = (int)((panelW - picturePage.Width) / 2) - 2;
			// Centering happens only on the axis where the content fits; otherwise the position
			// set by the scroll helpers stays. Example: panelW 583 and a 400 pixel page give
			// clientW 424 and Left = (583 − 400) / 2 − 2 = 89.
			if (clientH < panelH)
				picturePage.Top = (int)((panelH - picturePage.Height) / 2) - 2;
		}
		#endregion

		#region スクロール処理

		/// <summary>
		/// 水平スクロール処理
		/// </summary>
		/// <param name="newValue"></param>
		private void scrollHorizontal(int newValue)
		{
			// The upper limit used below is Maximum minus the panel width, not minus LargeChange.
			float panelW = panelBase.Width - vScrollBar.Width;//垂直スクロールバー分を差し引いたパネルの幅

			try
			{
				// Values are clamped to 0 through Maximum − panelW; example with Maximum 817 and
				// panelW 583: 300 is clamped to 234, giving Left = 10 − 234 = −224, and −5 becomes
				// 0, giving Left = 10.
				if (hScrollBar.Minimum <= newValue
					&&  newValue <= hScrollBar.Maximum - panelW)
				{
					hScrollBar.Value = newValue;
					// The page moves opposite to the scroll value, offset by the edge gap.
					picturePage.Left = _edgeSize - newValue;
				}
				else if (newValue < hScrollBar.Minimum)
				{
					hScrollBar.Value = hScrollBar.Minimum;
					picturePage.Left = _edgeSize - hScrollBar.Minimum;
				}
				else if (hScrollBar.Maximum - panelW < newValue)
				{
					hScrollBar.Value = (int)(hScrollBar.Maximum - panelW);
					picturePage.Left = (int)(_edgeSize - (hScrollBar.Maximum - panelW));
				}
			}
			catch{}
		}

		/// <summary>
		/// 垂直スクロール処理
		/// </summary>
		/// <param name="newValue"></param>
		private void scrollVertical(int newValue)
		{
			// Mirrors scrollHorizontal on the vertical axis, with Top instead of Left.
			float panelH = panelBase.Height - hScrollBar.Height;//水平スクロールバー分を差し引いたパネルの高さ

			try
			{
				if (vScrollBar.Minimum <= newValue
					&&  newValue <= vScrollBar.Maximum - panelH)
				{
					vScrollBar.Value = newValue;
					picturePage.Top  = _edgeSize - newValue;
				}
				else if (newValue < vScrollBar.Minimum)
				{
					vScrollBar.Value = vScrollBar.Minimum;
					picturePage.Top  = _edgeSize - vScrollBar.Minimum;
				}
				else if (vScrollBar.Maximum - panelH < newValue)
				{
					vScrollBar.Value = (int)(vScrollBar.Maximum - panelH);
					picturePage.Top  = (int)(_edgeSize - (vScrollBar.Maximum - panelH));
				}
			}
			catch{}
		}
		#endregion

		#region イベント(PrintPreview_)
		/// <summary>
		/// ロードイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PrintPreview_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Both cursors come from resources embedded in this assembly; if either fails to
				// load, both fall back to the default cursor.
				_handCursor1 = new Cursor(_asm.GetManifestResourceStream(_hand_cur_name_1));
				_handCursor2 = new Cursor(_asm.GetManifestResourceStream(_hand_cur_name_2));
			}
			catch
			{
				_handCursor1 = Cursors.Default;
				_handCursor2 = Cursors.Default;
			}

			// The open-hand cursor is shown until the left button goes down on the page.
			try{picturePage.Cursor = _handCursor1;}catch{}
		}

		/// <summary>
		/// ペイントイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PrintPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//レイアウト再計算を実行
			PrintPreview_Resize(null, null);

			//初期フォーカスの設定
			textDummy.Focus();
		}

		/// <summary>
		/// サイズ変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PrintPreview_Resize(object sender, System.EventArgs e)
		{
			//スクロールバーの調整
			setScrollBar();
			// Resize and Paint both run this, so a size change keeps the same relative scroll
			// position and re-centres a page that fits.
			scrollHorizontal((int)((hScrollBar.Maximum - hScrollBar.LargeChange) * _hScrollPos));
			scrollVertical((int)((vScrollBar.Maximum - vScrollBar.LargeChange) * _vScrollPos));

			//プレビュー位置の調整
			revisePagePos();
		}
		#endregion

		#region イベント(ツールバーボタンClick)
		/// <summary>
		/// toolBar1_Clickイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Called with a null sender both from real clicks and from textDummy_KeyDown, which
			// builds event args around the matching button.
			switch (toolBar1.Buttons.IndexOf(e.Button))
			{
				case FIRST_BTN:
					MoveFirstPage();
					break;
				case PREVIOUS_BTN:
					MovePreviousPage();
					break;
			}

			// Focus returns to the hidden box so the Ctrl shortcuts keep working after a click.
			textDummy.Focus();
		}

		/// <summary>
		/// toolBar2_ButtonClickイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Stays 0 if the loop finds no step at or above the current scale.
			int      index = 0;

			switch (toolBar2.Buttons.IndexOf(e.Button))
			{
				case NEXT_BTN:
					MoveNextPage();
					break;
				case LAST_BTN:
					MoveLastPage();
					break;
				case ZOOMDOWN_BTN:
					// Finds the first step at or above the current scale and takes the one before
					// it; example: 1.0 matches index 4 and gives 0.8, 1.1 first reaches 1.25 at
					// index 5 and gives 1.0, and 0.2 gives −1, which is raised to 0.
					for (int i = 0; i <= _scale.GetUpperBound(0); i++)
					{
						if (_previewScale <= _scale[i])
						{
							index = i - 1;
							break;
						}
					}
					if (index < 0)
						index = 0;
					// Written to the field directly, bypassing the PreviewScale clamp, so the text
					// box and page are updated by hand.
					_previewScale = _scale[index];
					textScale.Text = Convert.ToString(_previewScale * 100);
					setPreviewPage();
					break;
			}
			textDummy.Focus();
		}

		/// <summary>
		/// toolBar3_ButtonClickイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar3_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			int      index = 0;

			switch (toolBar3.Buttons.IndexOf(e.Button))
			{
				case ZOOMUP_BTN:
					// An exact match takes the next step, a value between steps takes the step
					// above it; example: 1.0 gives 1.25, 1.1 gives 1.25, and 5.0 gives index 12,
					// which is lowered to 11 and stays at 5.0.
					for (int i = 0; i <= _scale.GetUpperBound(0); i++)
					{
						if (_scale[i] == _previewScale)
						{
							index = i + 1;
							break;
						}
						else if (_previewScale < _scale[i])
						{
							index = i;
							break;
						}
					}
					if (_scale.GetUpperBound(0) < index)
						index = _scale.GetUpperBound(0);
					_previewScale = _scale[index];
					textScale.Text = Convert.ToString(_previewScale * 100);
					setPreviewPage();
					break;
				case PRINT_BTN:
					// Ctrl+P reaches here too, after textDummy_KeyDown has set the KeyPress cancel
					// flag.
					PrintExportButtonClicked(this, e);
					break;
			}

			textDummy.Focus();
		}
		#endregion

		#region イベント(picture)

		/// <summary>
		/// イベント（プレビュー描画）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void picturePage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//画面クリア
			e.Graphics.Clear(picturePage.BackColor);

			//表示するページ番号を範囲内にする
			if (_currentPageNum <= 0)
				_currentPageNum = 1;
			else if (_pageCount < _currentPageNum)
				_currentPageNum = _pageCount;

			//印刷単位をMillimeterに設定
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;

			//倍率調整
			Matrix mtx = new Matrix();
			// The subscriber draws in millimetres at 100 percent and this transform applies the
			// zoom, so drawing code does not depend on the preview scale.
			mtx.Scale(_previewScale, _previewScale);
			e.Graphics.MultiplyTransform(mtx, MatrixOrder.Append);

			//委譲
			try{CurrentPageChanged(this, new AwGraphicsEventArgs(e.Graphics, false, _currentPageNum));}
			catch{}

			//ページ総数を特定のものに定義しないようにするため
			labelPageCount.Text = _pageCount.ToString();
		}
		#endregion

		#region イベント(printDocument)
		/// <summary>
		/// 印刷用イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Each offset read below opens and closes its own printer device context through
			// PrinterData.
			PrinterData data = new PrinterData(printDocument.PrinterSettings.PrinterName);

			//印刷ページ数と印刷範囲の設定
			int printStart = 1;
			int printEnd   = _pageCount;
			// Without a page range the whole document prints; with one it is clamped, for example
			// From 0 and To 15 on 10 pages gives 1 to 10, and From 5 with To 3 prints only page 5.
			if (e.PageSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages)
			{
				printStart = e.PageSettings.PrinterSettings.FromPage;
				printEnd   = e.PageSettings.PrinterSettings.ToPage;

				if (printStart < 1)
					printStart = 1;
				if (_pageCount < printEnd)
					printEnd = _pageCount;
				if (printEnd < printStart)
					printEnd = printStart;
			}

			// PrintPage runs once per sheet; the page and copy counters carry the position between
			// calls.
			if (_currentPageNum < printStart)
				_currentPageNum = printStart;

			// Returns without drawing when the start page is already past the range end.
			if (printEnd < _currentPageNum)
			{
				e.HasMorePages = false;
				return;
			}

			//印刷単位をMillimeterに設定
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;

			//印刷位置の始点の設定
			Matrix mtx = new Matrix();
			// Shifting by the printer's physical offsets makes the millimetre coordinates measure
			// from the paper edge rather than from the printable area's corner.
			mtx.Translate(-data.OffsetX, -data.OffsetY);
			mtx.Scale(1, 1);
			e.Graphics.MultiplyTransform(mtx, MatrixOrder.Append);

			//委譲
			CurrentPageChanged(this, new AwGraphicsEventArgs(e.Graphics, true, _currentPageNum));

			//次のページを印刷するかを判定する
			if (_collate)
			{
				// Collated output repeats the whole range per copy: with 2 copies of pages 1 to 3
				// the order is 1, 2, 3, 1, 2, 3.
				if (_currentPageNum < printEnd)
				{
					_currentPageNum ++;
					e.HasMorePages = true;
				}
				else if (_currentCopyNum < _copies)
				{
					_currentCopyNum    ++;
					_currentPageNum = printStart;
					e.HasMorePages = true;
				}
				else
					e.HasMorePages = false;
			}
			else
			{
				// Uncollated output repeats each page before moving on: with 2 copies of pages 1
				// to 3 the order is 1, 1, 2, 2, 3, 3, and the copy counter resets to 1 at each new
				// page.
				if (_currentCopyNum < _copies)
				{
					_currentCopyNum ++;
					e.HasMorePages = true;
				}
				else if (_currentPageNum < printEnd)
				{
					_currentCopyNum = 1;
					_currentPageNum ++;
					e.HasMorePages = true;
				}
				else
					e.HasMorePages = false;
			}
		}
		#endregion

		#region イベント(トグル)

		/// <summary>
		/// dummyTexBoxへのキーダウンイベント（キーアサイン用）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textDummy_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Shortcuts work only while there are pages and only with Ctrl held; each one replays
			// the matching toolbar button.
			if (0 < _pageCount)
			{
				switch (e.KeyCode)
				{
					case System.Windows.Forms.Keys.Home:
						if (!e.Control)
							break;
						toolBar1_ButtonClick(null, new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar1.Buttons[FIRST_BTN]));
						break;
					case System.Windows.Forms.Keys.Left:
						if (!e.Control)
							break;
						toolBar1_ButtonClick(null, new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar1.Buttons[PREVIOUS_BTN]));
						break;
					case System.Windows.Forms.Keys.Right:
						if (!e.Control)
							break;
						toolBar2_ButtonClick(null, new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar2.Buttons[NEXT_BTN]));
						break;
					case System.Windows.Forms.Keys.End:
						if (!e.Control)
							break;
						toolBar2_ButtonClick(null, new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar2.Buttons[LAST_BTN]));
						break;
					case System.Windows.Forms.Keys.Down:
						if (!e.Control)
							break;
						toolBar2_ButtonClick(null, new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar2.Buttons[ZOOMDOWN_BTN]));
						break;
					case System.Windows.Forms.Keys.Up:
						if (!e.Control)
							break;
						toolBar3_ButtonClick(null, new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar3.Buttons[ZOOMUP_BTN]));
						break;
					case System.Windows.Forms.Keys.P:
						if (!e.Control)
							break;
						// Ctrl+P produces a character after KeyDown; the flag makes
						// textDummy_KeyPress swallow it.
						_keyCancelRequested = true;
						toolBar3_ButtonClick(null, new System.Windows.Forms.ToolBarButtonClickEventArgs(toolBar3.Buttons[PRINT_BTN]));
						break;
				}
			}
		}

		/// <summary>
		/// dummyTexBoxへのキープレスイベント（キーアサインキャンセル用）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textDummy_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Clears the flag after swallowing exactly one key press.
			if (_keyCancelRequested)
			{
				e.Handled = true;
				_keyCancelRequested = false;
			}
		}

		/// <summary>
		/// textPageNum関連（キーアサイン用）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textPageNum_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return commits the typed page at once and the flag swallows the Return character in
			// textPageNum_KeyPress.
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				_keyCancelRequested = true;
				textPageNum_Leave(null, null);
				textDummy.Focus();
			}
		}
		private void textPageNum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (_keyCancelRequested)
			{
				e.Handled = true;
				_keyCancelRequested = false;
			}
		}
		private void textPageNum_Leave(object sender, System.EventArgs e)
		{
			int pageNum;
			// Text that is not an integer redisplays the current page number; a number out of
			// range is clamped by MovePage.
			if (int.TryParse(textPageNum.Text, out pageNum))
				MovePage(pageNum);
			else
				MovePage(_currentPageNum);
		}

		/// <summary>
		/// textScale関連（キーアサイン用）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textScale_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				_keyCancelRequested = true;
				textScale_Leave(null, null);
				textDummy.Focus();
			}
		}
		private void textScale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (_keyCancelRequested)
			{
				e.Handled = true;
				_keyCancelRequested = false;
			}
		}
		private void textScale_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Example: "150" gives 1.5; text that does not convert leaves the previous scale,
				// and the setter below then rewrites the box with it.
				_previewScale = Convert.ToSingle(textScale.Text) / 100;
			}
			catch{}
			// Going through the property applies the range clamp, so "10" becomes 0.2 and is shown
			// as "20".
			PreviewScale = _previewScale;
		}

		#endregion

		#region イベント(hScrollBar)
		/// <summary>
		/// hScrollBarのスクロールイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			scrollHorizontal(e.NewValue);
			// Example: value 117 with Maximum 817 and LargeChange 583 stores 117 / 234 = 0.5.
			_hScrollPos = (float)hScrollBar.Value / (float)(hScrollBar.Maximum - hScrollBar.LargeChange);//位置保持
		}

		/// <summary>
		/// マウスホイールによるスクロールイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void hScrollBar_MouseEnter(object sender, System.EventArgs e)
		{
			// Only pointer presence is tracked; OnMouseWheel reads this flag to decide which bar
			// to move.
			_hsbWheelScroll = true;
		}

		private void hScrollBar_MouseLeave(object sender, System.EventArgs e)
		{
			_hsbWheelScroll = false;
		}
		#endregion

		#region イベント(vScrollBar)
		/// <summary>
		/// vScrollBarのスクロールイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			scrollVertical(e.NewValue);
			_vScrollPos = (float)vScrollBar.Value / (float)(vScrollBar.Maximum - vScrollBar.LargeChange);//位置保持
		}
		#endregion

		#region ハンドカーソルによるスクロールイベント

		/// <summary>
		/// プレビューをドラッグ移動可能にする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void picturePage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The press point in page coordinates is the reference for picturePage_MouseMove's
			// drag offsets.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				try{picturePage.Cursor = _handCursor2;}catch{}
				//ドラッグ開始のマウスポインタ位置
				_mouseDownX = e.X;
				_mouseDownY = e.Y;
			}
		}

		/// <summary>
		/// プレビューをドラッグ移動可能にする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void picturePage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try{picturePage.Cursor = _handCursor1;}catch{}
		}

		/// <summary>
		/// スクロールバーの移動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void picturePage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				//水平移動
				if (hScrollBar.Enabled)
				{
					// The pointer's offset from the press point is added to the scroll value;
					// example: pressed at X = 100 and now at X = 80 scrolls right by 20 and the
					// page moves left.
					scrollHorizontal(hScrollBar.Value + (_mouseDownX - e.X));
					_hScrollPos = (float)hScrollBar.Value / (float)(hScrollBar.Maximum - hScrollBar.LargeChange);
				}

				//垂直移動
				if (vScrollBar.Enabled)
				{
					scrollVertical(vScrollBar.Value + (_mouseDownY - e.Y));
					_vScrollPos = (float)vScrollBar.Value / (float)(vScrollBar.Maximum - vScrollBar.LargeChange);
				}
			}
		}
		#endregion

		#region マウスオーバー時のホイールイベントを捕捉

		/// <summary>
		/// マウスホイールを、ファイルに設定されている操作をオーバーライトして実行する。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			float newValue;

			// Example: one notch up gives Delta 120, so with SmallChange 20 the value drops by 20
			// and the view moves up or left.
			if (_hsbWheelScroll)
			{
				//水平スクロールバー：操作
				newValue = hScrollBar.Value - hScrollBar.SmallChange * (e.Delta / 120f);
				scrollHorizontal((int)newValue);
				_hScrollPos = (float)hScrollBar.Value / (float)(hScrollBar.Maximum - hScrollBar.LargeChange);
			}
			else
			{
				//垂直スクロールバー：操作
				newValue = vScrollBar.Value - vScrollBar.SmallChange * (e.Delta / 120f);
				scrollVertical((int)newValue);
				_vScrollPos = (float)vScrollBar.Value / (float)(vScrollBar.Maximum - vScrollBar.LargeChange);
			}
		}
		#endregion

		#region 印刷ページ単位変換

		//印刷ページ単位を、Pixel、Inch、Millimeterのいずれかに変換します。ScreenDpi基準です。
		private class ConvertScale
		{
			/// <summary>
			/// Horizontal DPI of the screen, used for both axes.
			/// </summary>
			private readonly int      _pixelX;
			private const float MMINCH    = 25.4f;

			public ConvertScale()
			{
				// Graphics.FromHwnd(IntPtr.Zero) measures the screen, so conversions follow the
				// display DPI rather than any printer.
				using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
				{
					_pixelX = (int)screen.DpiX;
				}
			}


			public int ToPixel(ccScale srcScale, float srcValue)
			{
				switch (srcScale)
				{
					case ccScale.Inch:
						return (int)(srcValue * this._pixelX);
					case ccScale.Millimeter:
						// Example at 96 DPI: 10 mm gives (int)(10 × 96 / 25.4) = 37 pixels; the
						// cast truncates toward zero.
						return (int)(srcValue * (this._pixelX / MMINCH));
					case ccScale.Pixel:
						return (int)srcValue;
					default:
						return (int)srcValue;
				}
			}
		}
		#endregion

		#region プリンタ情報の管理

		/// <summary>
		/// プリンタのハードウエア情報を保持するクラス
		/// </summary>
		private class PrinterData
		{
			/// <summary>
			/// プリンタハードウエアの情報へのインデックス
			/// </summary>
			private enum PrinterDataType
			{
				PageWidth = 0,		// 印刷可能領域を含むページの物理サイズ(x方向)
				PageHeight = 1,		// 印刷可能領域を含むページの物理サイズ(y方向)
				PageOffsetX = 2,	// ページの印刷可能領域の物理位置(x方向)
				PageOffsetY = 3		// ページの印刷可能領域の物理位置(y方向)
			}

			// DeviceCapsの一意識別子
			private const int LOGPIXELSX = 88;		// 水平方向の解像度(ピクセル/インチ)
			/// <summary>
			/// These are GetDeviceCaps index values; both logical resolutions are read so widths
			/// use the X value and heights the Y value.
			/// </summary>
			private const int LOGPIXELSY = 90;		// 垂直方向の解像度(ピクセル/インチ)
			private const int PHYSICALWIDTH = 110;	// 物理ページの幅
			private const int PHYSICALHEIGHT = 111;	// 物理ページの高さ
			private const int PHYSICALOFFSETX = 112;// 物理位置の水平方向のオフセット
			private const int PHYSICALOFFSETY = 113;// 物理位置の垂直方向のオフセット
			/// <summary>
			/// Only the printer name is stored; each value is read fresh from a new device context.
			/// </summary>
			private string _printerName;            // プリンター名を記憶 

			/// <summary>
			/// Win32APIのGetDeviceCaps関数
			/// </summary>
			/// <param name="hdc">デバイスコンテキスト(DC)へのハンドル</param>
			/// <param name="nIndex">返したい情報を識別する整数</param>
			/// <returns>要求された情報</returns>
			[DllImport( "gdi32.dll" )]
			private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    
			// gdi32.dllのCreateDC()関数を使用して
			// ハンドル取得のためのDCを作る
			[DllImport( "gdi32.dll" )]
			private static extern IntPtr CreateDC(
				string lpDriverName,
				string lpDeviceName,
				string lpOutput,
				int    lpInitData);

			/// <summary>
			/// DeviceContextを削除するAPI
			/// </summary>
			/// <param name="hdc">デバイスコンテキスト(DC)へのハンドル</param>
			/// <returns></returns>
			[DllImport( "gdi32.dll" )]
			private static extern int DeleteDC(IntPtr hdc);


			/// <summary>
			/// AwPrintPreview.PrinterDataのコンストラクタ
			/// </summary>
			/// <param name="printerName">プリンタの名前</param>
			public PrinterData(string printerName)
			{
				// No handle is opened here; getPrinterData creates and deletes one on each
				// property read.
				_printerName = printerName;
			}

			/// <summary>
			/// ページの横幅を取得する。
			/// </summary>
			internal float Width
			{
				// Each of the four properties is one full getPrinterData call, including its
				// CreateDC and DeleteDC.
				get{return getPrinterData(PrinterDataType.PageWidth);}
			}

			/// <summary>
			/// ページの縦幅を取得する。
			/// </summary>
			internal float Height
			{
				get{return getPrinterData(PrinterDataType.PageHeight);}
			}

			/// <summary>
			/// 印刷の開始位置を取得する。
			/// </summary>
			internal float OffsetX
			{
				get{return getPrinterData(PrinterDataType.PageOffsetX);}
			}

			/// <summary>
			/// 印刷の開始位置を取得する。
			/// </summary>
			internal float OffsetY
			{
				get{return getPrinterData(PrinterDataType.PageOffsetY);}
			}

			/// <summary>
			/// プリンタのおおよその物理サイズと能力を返す
			/// </summary>
			/// <param name="dataType">プリンタの能力を識別するインデックス</param>
			/// <returns>値(mm)</returns>
			private float getPrinterData(PrinterDataType dataType)
			{
				// 有効なデバイスハンドルを獲得
				IntPtr hdc = CreateDC("",_printerName,"",0);

				// All six capabilities are read on every call even though only two are needed for
				// the value returned.
				int log_pixelsX = GetDeviceCaps(hdc, LOGPIXELSX);		// 水平方向の解像度(pixel/インチ)

				int log_pixelsY = GetDeviceCaps(hdc, LOGPIXELSY);		// 垂直方向の解像度(pixel/インチ)

				int physicalWidth = GetDeviceCaps(hdc, PHYSICALWIDTH);		// ピクセル指定のページ幅（上下左右の端の印刷不能領域も含む）

				int physicalHeight = GetDeviceCaps(hdc, PHYSICALHEIGHT);	// ピクセル指定のページ高さ

				int physicalOffsetX = GetDeviceCaps(hdc, PHYSICALOFFSETX);	// プリントエリアが開始する左上隅の先頭からピクセルで指定した位置（左側の端から印刷不能領域の幅）

				int physicalOffsetY = GetDeviceCaps(hdc, PHYSICALOFFSETY);	// プリントエリアが開始する左上隅の先頭からピクセルで指定した位置（上側の端から印刷不能領域の高さ）

				// DCの破棄
				DeleteDC(hdc);

				// 印刷部分の切り出し
				switch (dataType)
				{
					case PrinterDataType.PageWidth:
					{
						// Pixels are converted to millimetres via pixels per inch; example: an
						// offset of 100 pixels at 600 DPI gives 100 × 25.4 / 600 ≈ 4.23 mm.
						return physicalWidth * (25.4f / log_pixelsX);
					}
					case PrinterDataType.PageHeight:
					{
						return physicalHeight * (25.4f / log_pixelsY);
					}
					case PrinterDataType.PageOffsetX:
					{
						return physicalOffsetX * (25.4f / log_pixelsX);
					}
					case PrinterDataType.PageOffsetY:
					{
						return physicalOffsetY * (25.4f / log_pixelsY);
					}
					default:
						// Reached only for a value outside the four PrinterDataType members.
						return -1;
				}
			}
		}
		#endregion

		#region PaperSizeFConverter

		/// <summary>
		/// SizeFのタイプコンバータクラス
		/// </summary>
		private class PaperSizeFConverter: ExpandableObjectConverter
		{
			/// <summary>
			/// Accepting strings lets the property grid edit the paper size as one "width, height"
			/// text.
			/// </summary>
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
			{
				if (value is string) 
				{
					// The text must hold at least two comma-separated numbers; further tokens are
					// ignored and a missing one throws.
					string[] tokens = ((string) value).Split(new char[]{','});
					// The object initializer overwrites Width and Height after construction, so
					// the parsed numbers are what is returned; example: "210, 297" gives 210 by
					// 297.
					return new ccPaperSizeF(A5_HEIGHT, A3_WIDTH)
					{
						Width  = float.Parse(tokens[0].Trim()),
						Height = float.Parse(tokens[1].Trim())
					};
				}
				return base.ConvertFrom(context, culture, value);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string))
				{
					ccPaperSizeF ps = (ccPaperSizeF)value;
					// Produces the "width, height" form that ConvertFrom reads back.
					return ps.Width.ToString() + ", " + ps.Height.ToString();
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion
	}
}
