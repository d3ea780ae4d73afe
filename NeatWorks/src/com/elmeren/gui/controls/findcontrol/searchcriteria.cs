/*
 * Two labels: a bold caption above and, indented below, the condition text, both set once by the
 * constructor and sized by AutoSize.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using com.elmeren.database.sql;
using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.findcontrol
{
	internal class SearchCriteria : UserControl
	{

		private IContainer components;
		private Label lblCriteria;
		private Label lblCriteriaSelection;

		internal SearchCriteria(string criteria, string criteriaSelection)
		{
			InitializeComponent();
			lblCriteria.Text = criteria;
			lblCriteriaSelection.Text = criteriaSelection;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblCriteria = new System.Windows.Forms.Label();
			this.lblCriteriaSelection = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//lblCriteria
			//
			this.lblCriteria.AutoSize = true;
			this.lblCriteria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblCriteria.Location = new System.Drawing.Point(12, 14);
			this.lblCriteria.Name = "lblCriteria";
			this.lblCriteria.Size = new System.Drawing.Size(47, 13);
			this.lblCriteria.TabIndex = 0;
			this.lblCriteria.Text = "Criteria";
			//
			//lblCriteriaSelection
			//
			this.lblCriteriaSelection.AutoSize = true;
			this.lblCriteriaSelection.Location = new System.Drawing.Point(31, 36);
			this.lblCriteriaSelection.Name = "lblCriteriaSelection";
			this.lblCriteriaSelection.Size = new System.Drawing.Size(86, 13);
			this.lblCriteriaSelection.TabIndex = 1;
			this.lblCriteriaSelection.Text = "Criteria Selection";
			//
			//SearchCriteria
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblCriteriaSelection);
			this.Controls.Add(this.lblCriteria);
			this.Name = "SearchCriteria";
			this.Size = new System.Drawing.Size(130, 62);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
