using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Lists the program's assemblies with their versions (opened from the splash screen's
    /// version label).
    /// </summary>
    [DesignerCategory("Form")]
    internal class ccVersionDialog : BaseNeatForm
    {
        private readonly System.ComponentModel.Container components = null;

        private Label lblProduct;
        private ListView lvAssemblies;
        private ColumnHeader chName;
        private ColumnHeader chVersion;
        private StandardButton btnOK;

        public ccVersionDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            lblProduct.Text = Application.ProductName + " " + Application.ProductVersion;
            Assembly[] aoAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            Array.Sort(aoAssemblies, (a, b) => String.Compare(a.GetName().Name, b.GetName().Name, StringComparison.OrdinalIgnoreCase));
            foreach (Assembly oAssembly in aoAssemblies)
            {
                AssemblyName oName = oAssembly.GetName();
                lvAssemblies.Items.Add(new ListViewItem(new string[] { oName.Name, oName.Version.ToString() }));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProduct = new System.Windows.Forms.Label();
            this.lvAssemblies = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chVersion = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.Location = new System.Drawing.Point(12, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(100, 13);
            this.lblProduct.TabIndex = 0;
            // 
            // lvAssemblies
            // 
            this.lvAssemblies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chVersion});
            this.lvAssemblies.FullRowSelect = true;
            this.lvAssemblies.Location = new System.Drawing.Point(12, 36);
            this.lvAssemblies.Name = "lvAssemblies";
            this.lvAssemblies.Size = new System.Drawing.Size(400, 260);
            this.lvAssemblies.TabIndex = 1;
            this.lvAssemblies.View = System.Windows.Forms.View.Details;
            // 
            // chName
            // 
            this.chName.Text = "Component";
            this.chName.Width = 260;
            // 
            // chVersion
            // 
            this.chVersion.Text = "Version";
            this.chVersion.Width = 120;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(337, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // ccVersionDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(424, 344);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lvAssemblies);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccVersionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Version Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
