/*
 * A toolbar label drawn as a search icon that acts as a button: hovering switches the owning
 * strip's cursor to a hand and back, and a click raises RunSearch.
 */
using System;
using System.Windows.Forms;
using com.elmeren.gui.forms;

namespace com.elmeren.gui.controls.findcontrol
{
	class ToolStripKeywordSearchButton : ToolStripLabel
	{
		public delegate void RunSearchDelegate();
		/// <summary>
		/// Starting from an empty lambda lets runSearch() run with no subscribers and no null
		/// check; the event accessors add and remove handlers on this field.
		/// </summary>
		private RunSearchDelegate runSearch = () => { };
		public event RunSearchDelegate RunSearch
		{
			add
			{
				runSearch += value;
			}
			remove
			{
				runSearch -= value;
			}
		}

		public ToolStripKeywordSearchButton() : base()
		{
			Alignment = ToolStripItemAlignment.Right;
			DisplayStyle = ToolStripItemDisplayStyle.Image;
			Image = ToolBarIcons.SearchButtonIcon;
			ImageTransparentColor = System.Drawing.Color.Magenta;
			Margin = new Padding(0, 0, 0, 1);
			Name = "searchToolStripButton";
			Overflow = ToolStripItemOverflow.Never;
			Padding = new Padding(0, 7, 7, 7);
			Size = new System.Drawing.Size(23, 33);
			MouseEnter += new EventHandler(searchToolStripButton_MouseEnter);
			MouseLeave += new EventHandler(searchToolStripButton_MouseLeave);
			Click += new EventHandler(searchToolStripButton_Click);
		}

		private void searchToolStripButton_MouseEnter(object sender, EventArgs e)
		{
			// Parent is the owning ToolStrip; a ToolStripItem has no cursor of its own.
			this.Parent.Cursor = Cursors.Hand;
		}

		private void searchToolStripButton_MouseLeave(object sender, EventArgs e)
		{
			this.Parent.Cursor = Cursors.Default;
		}

		private void searchToolStripButton_Click(object sender, EventArgs e)
		{
			runSearch();
		}
	}
}
