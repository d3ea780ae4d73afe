namespace ElmeRen.Inbox.Verification
{
	partial class BusinessCardInspectorForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.ViewStyle viewStyle1 = new DevExpress.Utils.ViewStyle();
			DevExpress.Utils.ViewStyle viewStyle2 = new DevExpress.Utils.ViewStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusinessCardInspectorForm));
			this.fileNowButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.neatImageViewer = new MiraTro.Components.Controls.Imaging.ImageViewer();
			this.tTip = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblSeparatorBottom = new System.Windows.Forms.Label();
			this.tableLayoutPanelFieldArea = new System.Windows.Forms.TableLayoutPanel();
			this.gridDescriptorViewer = new ElmeRen.Inbox.Controls.GridDescriptorViewer();
			this.txtNotes = new DevExpress.XtraEditors.MemoEdit();
			this.lblOtherSeparatorTop = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblOther = new System.Windows.Forms.Label();
			this.notesCommentIndicator = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanelCommentArea = new System.Windows.Forms.TableLayoutPanel();
			this.txtFieldSpecificNotes = new DevExpress.XtraEditors.MemoEdit();
			this.pbCommentAreaIcon = new System.Windows.Forms.PictureBox();
			this.lblCommentAreaHeader = new System.Windows.Forms.Label();
			this.fileLaterButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.previousToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.nextToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.borderLabel = new System.Windows.Forms.Label();
			this.backgroundPanel = new MiraTro.Components.Controls.MultiTalentedPanel();
			this.tableLayoutPanel.SuspendLayout();
			this.tableLayoutPanelFieldArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtNotes.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.notesCommentIndicator)).BeginInit();
			this.tableLayoutPanelCommentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFieldSpecificNotes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCommentAreaIcon)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.backgroundPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileNowButton
			// 
			this.fileNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.fileNowButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fileNowButton.Location = new System.Drawing.Point(630, 529);
			this.fileNowButton.Margin = new System.Windows.Forms.Padding(20, 14, 3, 0);
			this.fileNowButton.Name = "fileNowButton";
			this.fileNowButton.Size = new System.Drawing.Size(92, 23);
			this.fileNowButton.TabIndex = 4;
			this.fileNowButton.Text = "&File Now";
			this.fileNowButton.Click += new System.EventHandler(this.fileNowButton_Click);
			// 
			// neatImageViewer
			// 
			this.neatImageViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.neatImageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neatImageViewer.Location = new System.Drawing.Point(20, 20);
			this.neatImageViewer.Margin = new System.Windows.Forms.Padding(0);
			this.neatImageViewer.MinimumSize = new System.Drawing.Size(420, 312);
			this.neatImageViewer.Name = "neatImageViewer";
			this.neatImageViewer.PageCount = 1;
			this.neatImageViewer.PageNumber = 1;
			this.neatImageViewer.Size = new System.Drawing.Size(420, 333);
			this.neatImageViewer.TabIndex = 3;
			this.neatImageViewer.AdjustImageClicked += new MiraTro.Components.Controls.Imaging.ImageViewerControls.ButtonClickDelegate(HandleAdjustImage);
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 4;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.lblSeparatorBottom, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelFieldArea, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelCommentArea, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.neatImageViewer, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.fileLaterButton, 3, 3);
			this.tableLayoutPanel.Controls.Add(this.fileNowButton, 2, 3);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(1, 1);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(20, 20, 20, 15);
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(847, 567);
			this.tableLayoutPanel.TabIndex = 13;
			// 
			// lblSeparatorBottom
			// 
			this.lblSeparatorBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSeparatorBottom.BackColor = System.Drawing.Color.LightGray;
			this.lblSeparatorBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tableLayoutPanel.SetColumnSpan(this.lblSeparatorBottom, 4);
			this.lblSeparatorBottom.Location = new System.Drawing.Point(20, 513);
			this.lblSeparatorBottom.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.lblSeparatorBottom.Name = "lblSeparatorBottom";
			this.lblSeparatorBottom.Size = new System.Drawing.Size(807, 2);
			this.lblSeparatorBottom.TabIndex = 14;
			// 
			// tableLayoutPanelFieldArea
			// 
			this.tableLayoutPanelFieldArea.ColumnCount = 2;
			this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelFieldArea, 2);
			this.tableLayoutPanelFieldArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tableLayoutPanelFieldArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFieldArea.Controls.Add(this.gridDescriptorViewer, 0, 0);
			this.tableLayoutPanelFieldArea.Controls.Add(this.txtNotes, 1, 2);
			this.tableLayoutPanelFieldArea.Controls.Add(this.lblOtherSeparatorTop, 0, 1);
			this.tableLayoutPanelFieldArea.Controls.Add(this.tableLayoutPanel1, 0, 2);
			this.tableLayoutPanelFieldArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelFieldArea.Location = new System.Drawing.Point(458, 23);
			this.tableLayoutPanelFieldArea.Name = "tableLayoutPanelFieldArea";
			this.tableLayoutPanelFieldArea.RowCount = 3;
			this.tableLayoutPanel.SetRowSpan(this.tableLayoutPanelFieldArea, 2);
			this.tableLayoutPanelFieldArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelFieldArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelFieldArea.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelFieldArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelFieldArea.Size = new System.Drawing.Size(366, 482);
			this.tableLayoutPanelFieldArea.TabIndex = 1;
			// 
			// gridDescriptorViewer
			// 
			this.gridDescriptorViewer.AutoScroll = true;
			this.gridDescriptorViewer.AutoSize = true;
			this.gridDescriptorViewer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gridDescriptorViewer.CenterDataVertically = false;
			this.tableLayoutPanelFieldArea.SetColumnSpan(this.gridDescriptorViewer, 2);
			this.gridDescriptorViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDescriptorViewer.Location = new System.Drawing.Point(3, 3);
			this.gridDescriptorViewer.MinimumSize = new System.Drawing.Size(300, 30);
			this.gridDescriptorViewer.Name = "gridDescriptorViewer";
			this.gridDescriptorViewer.Size = new System.Drawing.Size(360, 30);
			this.gridDescriptorViewer.TabIndex = 0;
			this.gridDescriptorViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridDescriptorViewer_MouseMove);
			// 
			// txtNotes
			// 
			this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtNotes.Location = new System.Drawing.Point(83, 47);
			this.txtNotes.Margin = new System.Windows.Forms.Padding(3, 0, 23, 13);
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Properties.MaxLength = 255;
			this.txtNotes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			viewStyle1.BackColor = System.Drawing.Color.White;
			viewStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			viewStyle1.ForeColor = System.Drawing.Color.Black;
			viewStyle1.StyleName = "ControlStyle";
			viewStyle1.VAlignment = DevExpress.Utils.VertAlignment.Default;
			viewStyle1.WordWrap = true;
			this.txtNotes.Properties.Style = viewStyle1;
			this.txtNotes.Size = new System.Drawing.Size(260, 85);
			this.txtNotes.TabIndex = 0;
			// 
			// lblOtherSeparatorTop
			// 
			this.lblOtherSeparatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblOtherSeparatorTop.BackColor = System.Drawing.Color.LightGray;
			this.lblOtherSeparatorTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tableLayoutPanelFieldArea.SetColumnSpan(this.lblOtherSeparatorTop, 2);
			this.lblOtherSeparatorTop.Location = new System.Drawing.Point(13, 41);
			this.lblOtherSeparatorTop.Margin = new System.Windows.Forms.Padding(13, 5, 21, 5);
			this.lblOtherSeparatorTop.Name = "lblOtherSeparatorTop";
			this.lblOtherSeparatorTop.Size = new System.Drawing.Size(332, 1);
			this.lblOtherSeparatorTop.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.lblOther, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.notesCommentIndicator, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 50);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(74, 25);
			this.tableLayoutPanel1.TabIndex = 15;
			// 
			// lblOther
			// 
			this.lblOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblOther.AutoEllipsis = true;
			this.lblOther.AutoSize = true;
			this.lblOther.Location = new System.Drawing.Point(32, 3);
			this.lblOther.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
			this.lblOther.Name = "lblOther";
			this.lblOther.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.lblOther.Size = new System.Drawing.Size(39, 17);
			this.lblOther.TabIndex = 3;
			this.lblOther.Text = "Other:";
			this.lblOther.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// notesCommentIndicator
			// 
			this.notesCommentIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
			this.notesCommentIndicator.Image = global::ElmeRen.Inbox.Properties.Resources.OrangePencilSmall;
			this.notesCommentIndicator.Location = new System.Drawing.Point(16, 7);
			this.notesCommentIndicator.Name = "notesCommentIndicator";
			this.notesCommentIndicator.Size = new System.Drawing.Size(10, 10);
			this.notesCommentIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.notesCommentIndicator.TabIndex = 4;
			this.notesCommentIndicator.TabStop = false;
			// 
			// tableLayoutPanelCommentArea
			// 
			this.tableLayoutPanelCommentArea.ColumnCount = 2;
			this.tableLayoutPanelCommentArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelCommentArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelCommentArea.Controls.Add(this.txtFieldSpecificNotes, 0, 1);
			this.tableLayoutPanelCommentArea.Controls.Add(this.pbCommentAreaIcon, 0, 0);
			this.tableLayoutPanelCommentArea.Controls.Add(this.lblCommentAreaHeader, 1, 0);
			this.tableLayoutPanelCommentArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelCommentArea.Location = new System.Drawing.Point(20, 353);
			this.tableLayoutPanelCommentArea.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelCommentArea.Name = "tableLayoutPanelCommentArea";
			this.tableLayoutPanelCommentArea.RowCount = 2;
			this.tableLayoutPanelCommentArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.tableLayoutPanelCommentArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelCommentArea.Size = new System.Drawing.Size(420, 155);
			this.tableLayoutPanelCommentArea.TabIndex = 2;
			// 
			// txtFieldSpecificNotes
			// 
			this.tableLayoutPanelCommentArea.SetColumnSpan(this.txtFieldSpecificNotes, 2);
			this.txtFieldSpecificNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFieldSpecificNotes.Location = new System.Drawing.Point(0, 29);
			this.txtFieldSpecificNotes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.txtFieldSpecificNotes.Name = "txtFieldSpecificNotes";
			this.txtFieldSpecificNotes.Properties.MaxLength = 255;
			this.txtFieldSpecificNotes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			viewStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
			viewStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			viewStyle2.ForeColor = System.Drawing.Color.Black;
			viewStyle2.StyleName = "ControlStyle";
			viewStyle2.VAlignment = DevExpress.Utils.VertAlignment.Default;
			viewStyle2.WordWrap = true;
			this.txtFieldSpecificNotes.Properties.Style = viewStyle2;
			this.txtFieldSpecificNotes.Size = new System.Drawing.Size(420, 116);
			this.txtFieldSpecificNotes.TabIndex = 0;
			// 
			// pbCommentAreaIcon
			// 
			this.pbCommentAreaIcon.Image = global::ElmeRen.Inbox.Properties.Resources.CommentIndicator;
			this.pbCommentAreaIcon.Location = new System.Drawing.Point(1, 7);
			this.pbCommentAreaIcon.Margin = new System.Windows.Forms.Padding(1, 7, 0, 3);
			this.pbCommentAreaIcon.Name = "pbCommentAreaIcon";
			this.pbCommentAreaIcon.Size = new System.Drawing.Size(16, 16);
			this.pbCommentAreaIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCommentAreaIcon.TabIndex = 2;
			this.pbCommentAreaIcon.TabStop = false;
			// 
			// lblCommentAreaHeader
			// 
			this.lblCommentAreaHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblCommentAreaHeader.AutoEllipsis = true;
			this.lblCommentAreaHeader.Location = new System.Drawing.Point(20, 3);
			this.lblCommentAreaHeader.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.lblCommentAreaHeader.Name = "lblCommentAreaHeader";
			this.lblCommentAreaHeader.Size = new System.Drawing.Size(397, 26);
			this.lblCommentAreaHeader.TabIndex = 3;
			this.lblCommentAreaHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fileLaterButton
			// 
			this.fileLaterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.fileLaterButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.fileLaterButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fileLaterButton.Location = new System.Drawing.Point(735, 529);
			this.fileLaterButton.Margin = new System.Windows.Forms.Padding(10, 14, 0, 0);
			this.fileLaterButton.Name = "fileLaterButton";
			this.fileLaterButton.Size = new System.Drawing.Size(92, 23);
			this.fileLaterButton.TabIndex = 5;
			this.fileLaterButton.Text = "&Close";
			this.fileLaterButton.Click += new System.EventHandler(this.fileLaterButton_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previousToolStripButton,
            this.nextToolStripButton,
            this.deleteToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(849, 37);
			this.toolStrip1.TabIndex = 14;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// previousToolStripButton
			// 
			this.previousToolStripButton.Image = global::ElmeRen.Inbox.Properties.Resources.PreviousIcon;
			this.previousToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.previousToolStripButton.Name = "previousToolStripButton";
			this.previousToolStripButton.Padding = new System.Windows.Forms.Padding(7);
			this.previousToolStripButton.Size = new System.Drawing.Size(109, 34);
			this.previousToolStripButton.Text = "&Previous Item";
			this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
			// 
			// nextToolStripButton
			// 
			this.nextToolStripButton.Image = global::ElmeRen.Inbox.Properties.Resources.NextIcon;
			this.nextToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.nextToolStripButton.Name = "nextToolStripButton";
			this.nextToolStripButton.Padding = new System.Windows.Forms.Padding(7);
			this.nextToolStripButton.Size = new System.Drawing.Size(89, 34);
			this.nextToolStripButton.Text = "&Next Item";
			this.nextToolStripButton.Click += new System.EventHandler(this.nextToolStripButton_Click);
			// 
			// deleteToolStripButton
			// 
			this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
			this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteToolStripButton.Name = "deleteToolStripButton";
			this.deleteToolStripButton.Padding = new System.Windows.Forms.Padding(7);
			this.deleteToolStripButton.Size = new System.Drawing.Size(74, 34);
			this.deleteToolStripButton.Text = "&Delete";
			this.deleteToolStripButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// borderLabel
			// 
			this.borderLabel.BackColor = System.Drawing.SystemColors.Control;
			this.borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.borderLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.borderLabel.Location = new System.Drawing.Point(0, 37);
			this.borderLabel.Name = "borderLabel";
			this.borderLabel.Size = new System.Drawing.Size(849, 2);
			this.borderLabel.TabIndex = 15;
			this.borderLabel.Text = "label1";
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.BackColor = System.Drawing.Color.Gainsboro;
			this.backgroundPanel.BorderColor = System.Drawing.Color.Empty;
			this.backgroundPanel.BorderWidth = 1;
			this.backgroundPanel.Controls.Add(this.tableLayoutPanel);
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.GradientAngle = 90;
			this.backgroundPanel.GradientColor = System.Drawing.Color.White;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 39);
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.ShadowColor = System.Drawing.Color.Empty;
			this.backgroundPanel.ShadowCornerRadius = 2;
			this.backgroundPanel.ShadowDepth = 0;
			this.backgroundPanel.ShadowOffset = 5;
			this.backgroundPanel.Size = new System.Drawing.Size(849, 569);
			this.backgroundPanel.TabIndex = 0;
			this.backgroundPanel.UseGradient = true;
			// 
			// BusinessCardInspectorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.CancelButton = this.fileLaterButton;
			this.ClientSize = new System.Drawing.Size(849, 608);
			this.Controls.Add(this.backgroundPanel);
			this.Controls.Add(this.borderLabel);
			this.Controls.Add(this.toolStrip1);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(857, 635);
			this.Name = "BusinessCardInspectorForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Review + File Business Card";
			this.Activated += new System.EventHandler(this.BusinessCardInspectorForm_Activated);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanelFieldArea.ResumeLayout(false);
			this.tableLayoutPanelFieldArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtNotes.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.notesCommentIndicator)).EndInit();
			this.tableLayoutPanelCommentArea.ResumeLayout(false);
			this.tableLayoutPanelCommentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFieldSpecificNotes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCommentAreaIcon)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.backgroundPanel.ResumeLayout(false);
			this.backgroundPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.ToolTip tTip;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private MiraTro.Components.Controls.Buttons.StandardButton fileNowButton;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton previousToolStripButton;
		private System.Windows.Forms.ToolStripButton nextToolStripButton;
		private System.Windows.Forms.ToolStripButton deleteToolStripButton;
		private Controls.GridDescriptorViewer gridDescriptorViewer;
		private MiraTro.Components.Controls.Buttons.StandardButton fileLaterButton;
		private System.Windows.Forms.Label borderLabel;
		private MiraTro.Components.Controls.MultiTalentedPanel backgroundPanel;
		private MiraTro.Components.Controls.Imaging.ImageViewer neatImageViewer;
		private DevExpress.XtraEditors.MemoEdit txtFieldSpecificNotes;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCommentArea;
		private System.Windows.Forms.PictureBox pbCommentAreaIcon;
		private System.Windows.Forms.Label lblCommentAreaHeader;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFieldArea;
		private System.Windows.Forms.Label lblOtherSeparatorTop;
		private System.Windows.Forms.Label lblSeparatorBottom;
		private DevExpress.XtraEditors.MemoEdit txtNotes;
		private System.Windows.Forms.Label lblOther;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.PictureBox notesCommentIndicator;
	}
}
