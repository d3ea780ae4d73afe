namespace NRContactSyncReset
{
    partial class ccNRContactSyncResetForm
    {
        private MiraTro.Components.Controls.Buttons.StandardButton cmdResetOutlookSync;
        private MiraTro.Components.Controls.Buttons.StandardButton cmdResetPlaxoSync;
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            this.cmdResetOutlookSync = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.cmdResetPlaxoSync = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.SuspendLayout();
            // 
            // cmdResetOutlookSync
            // 
            this.cmdResetOutlookSync.BackColor = System.Drawing.Color.SteelBlue;
            this.cmdResetOutlookSync.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.cmdResetOutlookSync.Location = new System.Drawing.Point(54, 16);
            this.cmdResetOutlookSync.Name = "cmdResetOutlookSync";
            this.cmdResetOutlookSync.Size = new System.Drawing.Size(249, 56);
            this.cmdResetOutlookSync.TabIndex = 0;
            this.cmdResetOutlookSync.Text = "Reset &Outlook Sync";
            this.cmdResetOutlookSync.Click += new System.EventHandler(this.cmdResetOutlookSync_Click);
            // 
            // cmdResetPlaxoSync
            // 
            this.cmdResetPlaxoSync.BackColor = System.Drawing.Color.SteelBlue;
            this.cmdResetPlaxoSync.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.cmdResetPlaxoSync.Location = new System.Drawing.Point(54, 78);
            this.cmdResetPlaxoSync.Name = "cmdResetPlaxoSync";
            this.cmdResetPlaxoSync.Size = new System.Drawing.Size(249, 56);
            this.cmdResetPlaxoSync.TabIndex = 0;
            this.cmdResetPlaxoSync.Text = "Reset &Plaxo Sync";
            this.cmdResetPlaxoSync.Click += new System.EventHandler(this.cmdResetPlaxoSync_Click);
            // 
            // ccNRContactSyncResetForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(362, 148);
            this.Controls.Add(this.cmdResetPlaxoSync);
            this.Controls.Add(this.cmdResetOutlookSync);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccNRContactSyncResetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
