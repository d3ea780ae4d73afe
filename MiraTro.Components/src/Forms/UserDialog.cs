/*
 * Shows a modal message with up to three buttons, each of which can be guarded by a confirmation
 * message box, and can press button1 by itself after a countdown. The constructor places the
 * buttons for the texts it is given and resizes the form to fit the wrapped label. Each click runs
 * buttonClicked, which stores in _bCloseDialog whether the close caused by the button's
 * DialogResult may go ahead. UserDialog_FormClosing then cancels or allows that close from the
 * flag and resets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using System.ComponentModel;


namespace MiraTro.Components.Forms
{
	[DesignerCategory("Form")]
    public class UserDialog : BaseNeatForm
    {
        private Label label1;
        private StandardButton button1;
        private StandardButton button2;
        private StandardButton btnCancel;
        /// <summary>
        /// This prompt is shown before the matching button closes the dialog; when it is null, that
        /// button closes without asking.
        /// </summary>
        private readonly DialogPrompt _oDialogPromptOnButton1;
        private readonly DialogPrompt _oDialogPromptOnButton2;
        private readonly DialogPrompt _oDialogPromptOnBtnCancel;
        /// <summary>
        /// Starts true and is reset after every close attempt, so closing by any other route, such
        /// as the title bar, is not blocked.
        /// </summary>
        private bool _bCloseDialog = true;

        private Label lblThisDialogWillClose;
        private int _secondsBeforeAutoClose = 0;

        private Timer timer1;
        private System.ComponentModel.IContainer components;
        readonly object timerLock = new object();


        public UserDialog(string sFormCaption, string sLabel, string sButton1, string sButton2, string sBtnCancel, DialogPrompt oDialogPromptOnButton1, DialogPrompt oDialogPromptOnButton2, DialogPrompt oDialogPromptOnBtnCancel)
        {
            InitializeComponent(); 
            
            Text = sFormCaption;
            label1.Text = sLabel;
            button1.Text = sButton1;
            button2.Text = sButton2;
            btnCancel.Text = sBtnCancel;
            _oDialogPromptOnButton1 = oDialogPromptOnButton1;
            _oDialogPromptOnButton2 = oDialogPromptOnButton2;
            _oDialogPromptOnBtnCancel = oDialogPromptOnBtnCancel;

            // Layout changes only when button2 has no text; when button2 has text, all three
            // buttons keep their designer positions.
            if (string.IsNullOrEmpty(sButton2))
            {
                if (string.IsNullOrEmpty(sBtnCancel))
                {
                    //only button1 is provided
                    int left = Width / 2 - button1.Width / 2;
                    // Centres button1: with a Width of 420 and the 92-pixel button, left = 210 -
                    // 46 = 164.
                    button1.Left = left; 
                    button2.Visible = false;
                    btnCancel.Visible = false;
                }
                else
                {
                    //only button1 and cancel is provided
                    int left = Width / 2 - button1.Width - 10;
                    // Puts button1's right edge 10 pixels left of centre and cancel 10 pixels
                    // right of it; with a Width of 420, button1 spans 108 to 200 and cancel starts
                    // at 220.
                    button1.Left = left;
                    button2.Visible = false;
                    btnCancel.Left = Width / 2 + 10;
                }
            }

            //resize form - remove unneeded space between label and buttons
            int heightAvailable = button1.Top - (label1.Top + label1.Height + 15);

            // With the designer label (top 19, height 13), heightAvailable = 89 - (32 + 15) = 42,
            // so the buttons move up to 47 and the form loses 42 pixels. A label that wraps below
            // the buttons gives a negative value, which moves them down and grows the form
            // instead.
            button1.Top = button1.Top - heightAvailable;
            button2.Top = button1.Top;
            btnCancel.Top = button1.Top;
            // The countdown label is anchored to the bottom, so it follows this change in height.
            Height -= heightAvailable;


            FormClosing += UserDialog_FormClosing;
        }


        public UserDialog(string sFormCaption, string sLabel, string sButton1, string sButton2, string sBtnCancel, DialogPrompt oDialogPromptOnButton1, DialogPrompt oDialogPromptOnButton2, DialogPrompt oDialogPromptOnBtnCancel, int secondsBeforeAutoClose):this(sFormCaption,sLabel,sButton1,sButton2,sBtnCancel,oDialogPromptOnButton1,oDialogPromptOnButton2,oDialogPromptOnBtnCancel)
        {
            // Interval is 1000 ms, so the count drops by one each second.
            _secondsBeforeAutoClose = secondsBeforeAutoClose;

            SetLblThisDialogWillClose();
            
            lblThisDialogWillClose.Visible = true;
            timer1.Start();
        }

        private void SetLblThisDialogWillClose()
        {
            lblThisDialogWillClose.Text = "This dialog will close in " + _secondsBeforeAutoClose + " seconds";
        }

        void UserDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false flag means the user gave the prompt's DialogResult_NoCancel answer, and it
            // cancels this close so the dialog stays open.
            e.Cancel = !_bCloseDialog;

            //reset ready for next time passed into here, shows don't have to, then this value
            //will get reset to false before hand.
            _bCloseDialog = true;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            buttonClicked(_oDialogPromptOnButton1);
        }

       
        private void button2_Click(object sender, System.EventArgs e)
        {
            buttonClicked(_oDialogPromptOnButton2);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            buttonClicked(_oDialogPromptOnBtnCancel);
        }

        /// <summary>
        /// Close is allowed when there is no prompt or when the answer is anything other than
        /// DialogResult_NoCancel. For example, with YesNo buttons and No as DialogResult_NoCancel,
        /// answering No keeps the dialog open and Yes lets it close with the button's own
        /// DialogResult.
        /// </summary>
        private void buttonClicked(DialogPrompt oDialogPromptOnButton)
        {
            if (oDialogPromptOnButton != null)
            {
                DialogResult result = MessageBox.Show(this, oDialogPromptOnButton.text, oDialogPromptOnButton.caption, oDialogPromptOnButton.buttons, oDialogPromptOnButton.icon);
                if (result == oDialogPromptOnButton.DialogResult_NoCancel)
                {
                    _bCloseDialog = false;
                    return;
                }
            }

            _bCloseDialog = true;
            return;
		}

        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (timerLock)
            {
                // Starting from 10, the label reads 9 after the first tick, and the button1 path
                // runs on the tenth tick.
                _secondsBeforeAutoClose--;
                SetLblThisDialogWillClose();

                if (_secondsBeforeAutoClose == 0)
                {
                    //simulate button1 being clicked, any prompts shown will still appear to
                    //the user...
                    button1_Click(null, null);
                    // Calling the handler directly neither sets the form's DialogResult nor closes
                    // the form, as a real click would. So both are done here, and only when the
                    // prompt allowed it; Close still passes through UserDialog_FormClosing, which
                    // sees true.
                    if (_bCloseDialog)
                    {
                        //...ok, button1 click was allowed to now close the form....
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
        }


        /// <summary>
        /// Disposing components also disposes timer1, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// label1 auto-sizes with a 353-pixel width cap, so long text wraps and grows the label
        /// downwards, and the constructor's resize relies on this. The buttons carry OK, Ignore and
        /// Cancel as their DialogResult, and AcceptButton and CancelButton route Enter and Escape
        /// to button1 and btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.button2 = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblThisDialogWillClose = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 19);
            this.label1.MaximumSize = new System.Drawing.Size(353, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(28, 89);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.button2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(157, 89);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(92, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(285, 89);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblThisDialogWillClose
            // 
            this.lblThisDialogWillClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblThisDialogWillClose.AutoSize = true;
            this.lblThisDialogWillClose.Location = new System.Drawing.Point(-1, 114);
            this.lblThisDialogWillClose.MaximumSize = new System.Drawing.Size(353, 0);
            this.lblThisDialogWillClose.Name = "lblThisDialogWillClose";
            this.lblThisDialogWillClose.Size = new System.Drawing.Size(172, 13);
            this.lblThisDialogWillClose.TabIndex = 4;
            this.lblThisDialogWillClose.Text = "This dialog will close in 10 seconds";
            this.lblThisDialogWillClose.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UserDialog
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 132);
            this.Controls.Add(this.lblThisDialogWillClose);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form Caption";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }


    /// <summary>
    /// Describes the confirmation message box that buttonClicked shows before a button closes the
    /// dialog; all its values are fixed at construction.
    /// </summary>
    public class DialogPrompt
    {
        private readonly string _sText;
        private readonly string _sCaption;
        private readonly MessageBoxButtons _eButtons;
        private readonly MessageBoxIcon _eIcon;
        private readonly DialogResult _eDialogResult_YesOk;
        private readonly DialogResult _eDialogResult_NoCancel;

        public DialogPrompt( string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, DialogResult eDialogResult_YesOk, DialogResult eDialogResult_NoCancel )
        {
            _sText = sText;
            _sCaption = sCaption;
            _eButtons = eButtons;
            _eIcon = eIcon;
            _eDialogResult_YesOk = eDialogResult_YesOk;
            _eDialogResult_NoCancel = eDialogResult_NoCancel;
        }

        public string text
        {
            get
            {
                return _sText;
            }
        }

        public string caption
        {
            get
            {
                return _sCaption;
            }
        }

        public MessageBoxButtons buttons
        {
            get
            {
                return _eButtons;
            }
        }

        public MessageBoxIcon icon
        {
            get
            {
                return _eIcon;
            }
        }

        public DialogResult DialogResult_YesOk
        {
            get
            {
                return _eDialogResult_YesOk;
            }
        }

        public DialogResult DialogResult_NoCancel
        {
            get
            {
                return _eDialogResult_NoCancel;
            }
        }

    }
}
