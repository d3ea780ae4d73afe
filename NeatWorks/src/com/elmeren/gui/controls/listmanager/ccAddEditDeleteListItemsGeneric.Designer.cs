namespace com.elmeren.gui.controls.listmanager
{
    partial class ccAddEditDeleteListItemsGeneric
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MiraTro.Components.Controls.Buttons.StandardButton sbnEdit;
        private MiraTro.Components.Controls.Buttons.StandardButton sbnDelete;
        private MiraTro.Components.Controls.Buttons.StandardButton sbnAdd;
        private DevExpress.XtraEditors.ListBoxControl lbcListItems;
        private System.Windows.Forms.Panel pnlNotes;
        private System.Windows.Forms.Label lblNotesHeader;
        private System.Windows.Forms.Label lblNotes;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sbnEdit = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.sbnDelete = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.sbnAdd = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lbcListItems = new DevExpress.XtraEditors.ListBoxControl();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblNotesHeader = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.lbcListItems)).BeginInit();
            this.pnlNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbnEdit
            // 
            this.sbnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbnEdit.Enabled = false;
            this.sbnEdit.Location = new System.Drawing.Point(182, 235);
            this.sbnEdit.Margin = new System.Windows.Forms.Padding(2);
            this.sbnEdit.Name = "sbnEdit";
            this.sbnEdit.Size = new System.Drawing.Size(80, 22);
            this.sbnEdit.TabIndex = 27;
            this.sbnEdit.Text = "Edit";
            this.sbnEdit.Click += new System.EventHandler(this.sbnEdit_Click);
            // 
            // sbnDelete
            // 
            this.sbnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbnDelete.Enabled = false;
            this.sbnDelete.Location = new System.Drawing.Point(338, 235);
            this.sbnDelete.Margin = new System.Windows.Forms.Padding(2);
            this.sbnDelete.Name = "sbnDelete";
            this.sbnDelete.Size = new System.Drawing.Size(80, 22);
            this.sbnDelete.TabIndex = 26;
            this.sbnDelete.Text = "Delete";
            this.sbnDelete.Click += new System.EventHandler(this.sbnDelete_Click);
            // 
            // sbnAdd
            // 
            this.sbnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbnAdd.Location = new System.Drawing.Point(26, 235);
            this.sbnAdd.Margin = new System.Windows.Forms.Padding(2);
            this.sbnAdd.Name = "sbnAdd";
            this.sbnAdd.Size = new System.Drawing.Size(80, 22);
            this.sbnAdd.TabIndex = 25;
            this.sbnAdd.Text = "Add";
            this.sbnAdd.Click += new System.EventHandler(this.sbnAdd_Click);
            // 
            // lbcListItems
            // 
            this.lbcListItems.ItemHeight = 19;
            this.lbcListItems.Location = new System.Drawing.Point(26, 6);
            this.lbcListItems.Margin = new System.Windows.Forms.Padding(2);
            this.lbcListItems.Name = "lbcListItems";
            this.lbcListItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbcListItems.Size = new System.Drawing.Size(392, 221);
            this.lbcListItems.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", ((DevExpress.Utils.StyleOptions)((((((((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis) | DevExpress.Utils.StyleOptions.UseDrawFocusRect) | DevExpress.Utils.StyleOptions.UseFont) | DevExpress.Utils.StyleOptions.UseForeColor) | DevExpress.Utils.StyleOptions.UseHorzAlignment) | DevExpress.Utils.StyleOptions.UseImage) | DevExpress.Utils.StyleOptions.UseWordWrap) | DevExpress.Utils.StyleOptions.UseVertAlignment))), true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.lbcListItems.TabIndex = 24;
            this.lbcListItems.SelectedIndexChanged += new System.EventHandler(this.lbcListItems_SelectedIndexChanged);
            // 
            // pnlNotes
            // 
            this.pnlNotes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.pnlNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNotes.Controls.Add(this.lblNotes);
            this.pnlNotes.Controls.Add(this.lblNotesHeader);
            this.pnlNotes.Location = new System.Drawing.Point(26, 159);
            this.pnlNotes.Margin = new System.Windows.Forms.Padding(2);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(392, 68);
            this.pnlNotes.TabIndex = 25;
            this.pnlNotes.Visible = false;
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(2, 16);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(386, 50);
            this.lblNotes.TabIndex = 1;
            this.lblNotes.Text = "[Notes go here]";
            // 
            // lblNotesHeader
            // 
            this.lblNotesHeader.AutoSize = true;
            this.lblNotesHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotesHeader.Location = new System.Drawing.Point(2, 2);
            this.lblNotesHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNotesHeader.Name = "lblNotesHeader";
            this.lblNotesHeader.Size = new System.Drawing.Size(40, 13);
            this.lblNotesHeader.TabIndex = 0;
            this.lblNotesHeader.Text = "Notes";
            // 
            // ccAddEditDeleteListItemsGeneric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.sbnEdit);
            this.Controls.Add(this.sbnDelete);
            this.Controls.Add(this.sbnAdd);
            this.Controls.Add(this.lbcListItems);
            this.Controls.Add(this.pnlNotes);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(352, 72);
            this.Name = "ccAddEditDeleteListItemsGeneric";
            this.Size = new System.Drawing.Size(445, 260);
            this.Load += new System.EventHandler(this.ccAddEditDeleteListItemsGeneric_Load);
            this.VisibleChanged += new System.EventHandler(this.this_VisibleChanged);
            this.Resize += new System.EventHandler(this.this_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.lbcListItems)).EndInit();
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
