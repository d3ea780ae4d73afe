/*
 * Presents a confirmation dialog that, on OK, asks the index manager to delete the keyword search
 * index, and also defines a read-only holder for message box settings. The constructor passes the
 * warning text through ccTokenManager.DeTokenize before showing it, then focuses Cancel. Cancel is
 * both the AcceptButton and the CancelButton, so Enter and Escape both cancel. OK calls
 * CauseReindex and then closes the form. If the deletion fails, the user sees an error box and the
 * cursor is reset before the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.popupmessages
{
	[DesignerCategory("Form")]
	internal class SearchReIndexDialog : BaseNeatForm
	{
		/// <summary>
		/// Holds {ProdName} placeholders, so it is shown only after DeTokenize in the constructor
		/// rather than assigned to the label as is.
		/// </summary>
		private const string REINDEX_MESSAGE =
			"Warning: Restoring the keyword search index should only be undertaken after first consulting with " +
			"Customer Support. While the data is being indexed, some items in your database may not be found using " +
			"keyword search.\n\nThe next time {ProdName} starts, your data will be indexed for keyword search. " +
			"Some items will not be searchable until the process completes.\n\nThe keyword search feature will be " +
			"unavailable until you exit and re-start {ProdName}.";

		private IContainer components;
		private StandardButton btnStart;
		private StandardButton btnCancel;
		private Label lblWarningText;
		private ToolTip toolTip1;
		private Label lblTimeRemaining;

		public SearchReIndexDialog()
		{
			InitializeComponent();

			// Overwrites the bracketed placeholder text that the designer puts in the label.
			lblWarningText.Text = ccTokenManager.DeTokenize( REINDEX_MESSAGE );

			btnCancel.Focus();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			CauseReindex();
			Close();
		}

		private static void CauseReindex()
		{
			// DeleteIndex reports failure by returning false. In that case the index is left in
			// place, so the rebuild described in the warning text is not set up.
			if( !ccObjectManager.GetIndexManager().DeleteIndex() )
			{
				MessageBox.Show("The index could not be deleted. Close all Explorer windows and re-start " + Application.ProductName +" before trying again.", "Index Restore Error",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Resets the cursor on the failure path only; on success the cursor is not touched
				// here.
				ccCursor.Default();
			}
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnStart = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.lblWarningText = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblTimeRemaining = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(207, 258);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(80, 23);
			this.btnStart.TabIndex = 99;
			this.btnStart.Text = "&OK";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(302, 258);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblWarningText
			// 
			this.lblWarningText.AutoSize = true;
			this.lblWarningText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWarningText.Location = new System.Drawing.Point(9, 9);
			this.lblWarningText.MaximumSize = new System.Drawing.Size(373, 0);
			this.lblWarningText.Name = "lblWarningText";
			this.lblWarningText.Size = new System.Drawing.Size(350, 16);
			this.lblWarningText.TabIndex = 7;
			this.lblWarningText.Text = "[Warning Message Goes In Here - See code in constructor.]";
			// 
			// lblTimeRemaining
			// 
			this.lblTimeRemaining.AutoSize = true;
			this.lblTimeRemaining.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTimeRemaining.Location = new System.Drawing.Point(98, 171);
			this.lblTimeRemaining.Name = "lblTimeRemaining";
			this.lblTimeRemaining.Size = new System.Drawing.Size(0, 16);
			this.lblTimeRemaining.TabIndex = 9;
			// 
			// SearchReIndexDialog
			// 
			this.AcceptButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 300);
			this.ControlBox = false;
			this.Controls.Add(this.lblTimeRemaining);
			this.Controls.Add(this.lblWarningText);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnStart);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchReIndexDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore Keyword Search Index";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}

	/// <summary>
	/// Bundles a MessageBox text, caption, buttons and icon with two DialogResult values for the
	/// affirmative and negative answers. Every field is set once in the constructor and exposed
	/// only through getters.
	/// </summary>
	class DialogPrompt
	{
        private string _sText;
        private string _sCaption;
        private MessageBoxButtons _eButtons;
        private MessageBoxIcon _eIcon;
        private DialogResult _eDialogResult_YesOk;
        private DialogResult _eDialogResult_NoCancel;



        public string text { get { return _sText; } }
        public string caption { get { return _sCaption; } }
        public MessageBoxButtons buttons { get { return _eButtons; } }
        public MessageBoxIcon icon { get { return _eIcon; } }
        public DialogResult DialogResult_YesOk { get { return _eDialogResult_YesOk; } }
        public DialogResult DialogResult_NoCancel { get { return _eDialogResult_NoCancel; } }

        public DialogPrompt(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon,
                            DialogResult eDialogResult_YesOk, DialogResult eDialogResult_NoCancel)
        {
            _sText = sText;
            _sCaption = sCaption;
            _eButtons = eButtons;
            _eIcon = eIcon;
            _eDialogResult_YesOk = eDialogResult_YesOk;
            _eDialogResult_NoCancel = eDialogResult_NoCancel;
        }
	}
}
