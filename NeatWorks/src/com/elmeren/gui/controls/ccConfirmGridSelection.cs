/*
 * Presents a two-item radio group and translates between the selected index and a
 * GridSelectionSource value: index 0 is ContainerGrid, index 1 is DocumentGrid, and anything else
 * is Undefined. The getter always reads the radio group, and the setter writes to it.
 * ContainerObjectType only rewrites the captions of the two items. Each selection change raises
 * SelectionChanged with the source the getter then reports.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elmeren.gui.controls {
	/// <summary>
	/// Asks the user to confirm how they want a grid to be processed
	/// For example, if they selected a folder, should we process the
	/// folder's content or the folder itself, etc.
	/// </summary>
	internal class ccConfirmGridSelection : UserControl {

		private DevExpress.XtraEditors.RadioGroup rgGridSelection;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		//ui event for when the selection is changed.
		public event SelectionChangedHandler SelectionChanged;

		/// <summary>
		/// Gets/sets which grid source is active (ContainerGrid or DocumentGrid).
		/// </summary>
		public com.elmeren.utilities.GridSelectionSource GridSelectionSource {
			get {
				// No selection gives index -1, which falls to the default case and returns
				// Undefined.
				switch (rgGridSelection.SelectedIndex) {
					case 0:
						return com.elmeren.utilities.GridSelectionSource.ContainerGrid;
					case 1:
						return com.elmeren.utilities.GridSelectionSource.DocumentGrid;
					default:
						return com.elmeren.utilities.GridSelectionSource.Undefined;
				}
			}
			set {
				eGridSelectionSource = value;
				// Clearing first means any value other than the two grid sources leaves no button
				// selected.
				rgGridSelection.SelectedIndex = -1;
				if (eGridSelectionSource.Equals(com.elmeren.utilities.GridSelectionSource.ContainerGrid)) {
					rgGridSelection.SelectedIndex = 0;
				} else
					if (eGridSelectionSource.Equals(com.elmeren.utilities.GridSelectionSource.DocumentGrid)) {
					rgGridSelection.SelectedIndex = 1;
				}
			}
		}
		/// <summary>
		/// Sets the object type for 'Item Type' or 'Container' text labels
		/// in situations involving actions on a grid's selection.
		/// </summary>
		public com.elmeren.utilities.enumObjectTypes ContainerObjectType {
			set {
				// Any other object type leaves the captions from InitializeComponent unchanged.
				// The fixed indexes 0 and 1 rely on the two items added there.
				if (value.Equals(com.elmeren.utilities.enumObjectTypes.ExpenseReport)) {
					rgGridSelection.Properties.Items[0].Description = "All visible receipts in the selected folder(s)";
					rgGridSelection.Properties.Items[1].Description = "The selected receipt(s)";
				} else
					if (value.Equals(com.elmeren.utilities.enumObjectTypes.DigitalDocContainer)) {
					rgGridSelection.Properties.Items[0].Description = "All documents in the selected folder(s)";
					rgGridSelection.Properties.Items[1].Description = "The selected document(s)";
				}
			}
		}

		/// <summary>
		/// Written by the setter but not read by the getter, which consults the radio group
		/// instead.
		/// </summary>
		private com.elmeren.utilities.GridSelectionSource eGridSelectionSource = com.elmeren.utilities.GridSelectionSource.Undefined;

		public ccConfirmGridSelection() {
			InitializeComponent();
		}

		private void rgGridSelection_SelectedIndexChanged(object sender, System.EventArgs e) {

			//fire an event so controlling form knows when the currently selected radio button changes
			if (SelectionChanged != null) {
				SelectionChanged(this, GridSelectionSource);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.rgGridSelection = new DevExpress.XtraEditors.RadioGroup();
			this.label1 = new System.Windows.Forms.Label();
			this.rgGridSelection.Properties.BeginInit();
			this.SuspendLayout();
			// 
			// rgGridSelection
			// 
			this.rgGridSelection.Location = new System.Drawing.Point(30, 26);
			this.rgGridSelection.Margin = new System.Windows.Forms.Padding(2);
			this.rgGridSelection.Name = "rgGridSelection";
			this.rgGridSelection.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgGridSelection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "All documents in the selected container(s)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "The selected document(s)")});
			this.rgGridSelection.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
			this.rgGridSelection.Size = new System.Drawing.Size(277, 61);
			this.rgGridSelection.TabIndex = 3;
			this.rgGridSelection.SelectedIndexChanged += new System.EventHandler(this.rgGridSelection_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(14, 11);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(178, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Please make/confirm your selection.";
			// 
			// ccConfirmGridSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.rgGridSelection);
			this.Controls.Add(this.label1);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ccConfirmGridSelection";
			this.Size = new System.Drawing.Size(309, 89);
			this.rgGridSelection.Properties.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
