/*
 * Shows the current search conditions as SearchCriteria controls in one flow panel, each pairing a
 * field name with one condition's readable text. Either the Criteria setter or
 * setCriteriaForKeywordSearch rebuilds the panel; each clears it and sets its own flow direction,
 * so the last call decides what shows.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using com.elmeren.database.sql;
using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.findcontrol
{

	internal class SearchCriteriaDisplayPanel : UserControl
	{

		private IContainer components;
		private FlowLayoutPanel flowLayoutPanel;


		public SearchCriteriaDisplayPanel()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Write-only: every key must be a ccGridDescriptor and every value an ArrayList of
		/// ccSearchConditionCriteria, or the casts below throw; fields appear in the BY_VISIBLENAME
		/// sort order.
		/// </summary>
		public ccMultiValueHashTable Criteria
		{
			set
			{
				flowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
				flowLayoutPanel.Controls.Clear();

				int i = 0;
				ArrayList oKeys = new ArrayList(value.Keys);

				oKeys.Sort(new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_VISIBLENAME, true));

				foreach (ccGridDescriptor oDescriptor in oKeys) {
					//displays the criteria with the criteria details on one label
					string oCriteriaName = oDescriptor.DisplayName;

					//add all the criteria for this fieldname
					for (int k = ((ArrayList)value[oDescriptor]).Count - 1; k >= 0; k--) {
						// The index runs from the list's end down to zero, so one field's
						// conditions appear in reverse list order.
						ccSearchConditionCriteria oCriteria = (ccSearchConditionCriteria)((ArrayList)value[oDescriptor])[k];

						string oDescriptorString = oCriteria.VisibleSearchCriteria;

						SearchCriteria oSearchControl = new SearchCriteria(oCriteriaName, oDescriptorString);
						flowLayoutPanel.Controls.Add(oSearchControl);

						i++;
						// i counts across all fields, so every third control ends a row: with five
						// conditions, the third breaks and the next row holds two.
						if ((i % 3) == 0) {
							flowLayoutPanel.SetFlowBreak(oSearchControl, true);
						}
					}
				}
			}
		}


		/// <summary>
		/// MaximumSize with height zero caps only the width, so the orange indexing message wraps
		/// at indexingMessageWidth.
		/// </summary>
		public void setCriteriaForKeywordSearch(string text, bool bShowIndexingMessage, int indexingMessageWidth)
		{
			flowLayoutPanel.FlowDirection = FlowDirection.TopDown;
			flowLayoutPanel.Controls.Clear();
			flowLayoutPanel.Controls.Add(new SearchCriteria("Keyword Search", text));
			if (bShowIndexingMessage) {
				Label oLabel = new Label();
				oLabel.ForeColor = Color.DarkOrange;
				oLabel.AutoSize = true;
				oLabel.Text = ccTokenManager.DeTokenize(Properties.Resources.IndexingInProcess);
				oLabel.MaximumSize = new Size(indexingMessageWidth, 0);
				flowLayoutPanel.Controls.Add(oLabel);
			}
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
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			//
			//flowLayoutPanel
			//
			this.flowLayoutPanel.AutoSize = true;
			this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(619, 123);
			this.flowLayoutPanel.TabIndex = 0;
			//
			//SearchCriteriaDisplayPanel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.flowLayoutPanel);
			this.Name = "SearchCriteriaDisplayPanel";
			this.Size = new System.Drawing.Size(619, 123);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
