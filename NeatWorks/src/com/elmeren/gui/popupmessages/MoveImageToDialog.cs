/*
 * Asks the user for a new position for the current image and hands it back as a number. The
 * constructor labels the prompt with the current position and fills a drop-down list with every
 * other position. After the dialog closes with OK, the caller reads imagePositionNew, which parses
 * the chosen item. The control that opened the dialog is kept only to choose the help topic for
 * the info icon, and both buttons set DialogResult and close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using MiraTro.Components.Logging;
using MiraTro.Components.Help;
using MiraTro.Components.Forms;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Buttons;

namespace com.elmeren.gui.popupmessages
{
    [DesignerCategory( "Form" )]
    internal class MoveImageToDialog : BaseNeatForm
    {
        #region declarations
	    /// <summary>
	    /// Set once in the constructor and read only by pnlInfoIcon_Click.
	    /// </summary>
	    private readonly enumMoveImageRequestingControl _eMoveImageRequestingControl;
	    private System.ComponentModel.Container components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel buttonPanel;
        private Label lblInstructions;
        private ComboBox cmbImagePosition;
        private Panel pnlInfoIcon;
        private StandardButton sbtnCancel;
        private StandardButton sbtnOK;
        #endregion declarations

        #region constructors/destructors
	    #region constructors
	    public MoveImageToDialog(int currentPosition, int totalPositions, enumMoveImageRequestingControl eMoveImageRequestingControl ) 
        {
            this._eMoveImageRequestingControl = eMoveImageRequestingControl;

            // Must run before the label and list are touched, because it creates them; it also
            // sets a placeholder label text that the next line replaces.
            InitializeComponent();

            // The sentence stops at "to position" because the drop-down sits beside the label in
            // the same table row and finishes it, e.g. "from position 3 to position" followed by
            // the list.
            this.lblInstructions.Text = "Move the current image from position " + currentPosition.ToString() + " to position";
            // Offers every position from 1 to totalPositions except the current one; for current 2
            // of 4 the list is 1, 3, 4.
            for( int ctr=1; ctr<=totalPositions; ctr++ ) 
            {
                if( ctr != currentPosition ) 
                {
                    cmbImagePosition.Items.Add( ctr.ToString() );
                }
            }

            cmbImagePosition.SelectedIndex = 0;
        }
	    #endregion constructors

	    #region destructors
	    protected override void Dispose( bool disposing )
	    {
		    // Needs at least one entry, so totalPositions must include a position other than the
		    // current one; an empty list makes this assignment throw. The lowest other position is
		    // preselected.
		    if( disposing )
		    {
			    if (components != null) 
			    {
				    components.Dispose();
			    }
		    }
		    // The base call runs on both paths, so the form and its child controls are released.
		    base.Dispose( disposing );
	    }
	    #endregion destructors
        #endregion constructors/destructors

        #region properties
        /// <summary>
        /// The list is a DropDownList that holds only the numbers added in the constructor, so the
        /// text always parses; the value is a 1-based position.
        /// </summary>
        public int imagePositionNew
        {
            get 
            { 
                // The value can be read after Cancel too, so it is the user's choice only when the
                // dialog returned OK.
                return int.Parse(cmbImagePosition.Text); 
            }
        }
        #endregion properties

        #region event handlers
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            // sbtnOK is also the AcceptButton, so pressing Enter runs this handler; the explicit
            // Close also ends a form shown without ShowDialog.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            // sbtnCancel is the CancelButton, so pressing Escape runs this too.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The help topic depends on which viewer opened the dialog; any other requesting control
        /// shows no help.
        /// </summary>
        private void pnlInfoIcon_Click( object sender, System.EventArgs e )
        {
            switch( _eMoveImageRequestingControl )
            {
                case enumMoveImageRequestingControl.Inbox:
                    HelpPresenter.ShowHelpTopic( this, HelpTopic.Inbox_MovingImagePositions );
                    break;
                case enumMoveImageRequestingControl.OrganizerImageViewer:
                    HelpPresenter.ShowHelpTopic( this, HelpTopic.AllOrgs_MovingImagePositions );
                    break;
            }
        }
        #endregion event handlers

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sbtnCancel = new StandardButton();
            this.sbtnOK = new StandardButton();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.cmbImagePosition = new System.Windows.Forms.ComboBox();
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sbtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Location = new System.Drawing.Point(225, 6);
            this.sbtnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Size = new System.Drawing.Size(75, 23);
            this.sbtnCancel.TabIndex = 4;
            this.sbtnCancel.Text = "&Cancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            this.sbtnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sbtnOK.BackColor = System.Drawing.Color.Transparent;
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Location = new System.Drawing.Point(141, 6);
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Size = new System.Drawing.Size(75, 23);
            this.sbtnOK.TabIndex = 3;
            this.sbtnOK.Text = "C&ontinue";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(3, 7);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(241, 13);
            this.lblInstructions.TabIndex = 6;
            this.lblInstructions.Text = "Move the current image from position 1 to position";
            // 
            // cmbImagePosition
            // 
            this.cmbImagePosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImagePosition.FormattingEnabled = true;
            this.cmbImagePosition.Location = new System.Drawing.Point(250, 3);
            this.cmbImagePosition.Name = "cmbImagePosition";
            this.cmbImagePosition.Size = new System.Drawing.Size(51, 21);
            this.cmbImagePosition.TabIndex = 7;
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(3, 6);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 8;
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.cmbImagePosition, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInstructions, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 11);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(306, 65);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.buttonPanel, 2);
            this.buttonPanel.Controls.Add(this.sbtnOK);
            this.buttonPanel.Controls.Add(this.sbtnCancel);
            this.buttonPanel.Controls.Add(this.pnlInfoIcon);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPanel.Location = new System.Drawing.Point(3, 30);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(300, 32);
            this.buttonPanel.TabIndex = 9;
            // 
            // MoveImageToDialog
            // 
            this.AcceptButton = this.sbtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.sbtnCancel;
            this.ClientSize = new System.Drawing.Size(332, 88);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoveImageToDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Move Current Image To";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
