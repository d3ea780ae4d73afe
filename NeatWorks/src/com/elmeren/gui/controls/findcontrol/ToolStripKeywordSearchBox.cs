using System;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.state;

namespace com.elmeren.gui.controls.findcontrol
{
	class ToolStripKeywordSearchBox : ToolStripTextBox
	{
		/// <summary>
		/// Starts with an empty handler that callers cannot remove, so runSearch can be called
		/// without a null check.
		/// </summary>
		private ToolStripKeywordSearchButton.RunSearchDelegate runSearch = () => { };
		public event ToolStripKeywordSearchButton.RunSearchDelegate RunSearch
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

		public ToolStripKeywordSearchBox()
			: base()
		{
			AcceptsReturn = true;
			Alignment = ToolStripItemAlignment.Right;
			AutoSize = false;
			ForeColor = Color.DimGray;
			Margin = new Padding(0);
			Overflow = ToolStripItemOverflow.Never;
			Padding = new Padding(7, 7, 0, 7);
			Size = new Size(150, 37);
			// Tag holds the placeholder. The handlers compare Text against it to tell the
			// placeholder from real input.
			Tag = "Type your search here";
			Text = "Type your search here";

			// Falls back to a shorter placeholder when the long one is wider than the 150 - 7 - 0
			// = 143 pixels of text room.
			if(TextRenderer.MeasureText(Text, ccObjectManager.AppFont).Width
				> this.Size.Width - this.Padding.Left - this.Padding.Right)
			{
				Tag = "Type search here";
				Text = "Type search here";
			}

			Leave += new EventHandler(searchToolStripTextEdit_Leave);
			KeyDown +=new KeyEventHandler(searchToolStripTextEdit_KeyDown);
			Enter += new EventHandler(searchToolStripTextEdit_Enter);
			KeyUp += new KeyEventHandler(searchToolStripTextEdit_KeyUp);
			TextChanged += new EventHandler(searchToolStripTextEdit_TextChanged);
		}

		private void searchToolStripTextEdit_Enter(object sender, EventArgs e)
		{
			// Clears only the placeholder; typed text is kept.
			if (this.Text.Equals((string)this.Tag))
			{
				this.Text = string.Empty;
				this.ForeColor = Color.Black;
			}
		}

		private static void searchToolStripTextEdit_KeyDown(object sender, KeyEventArgs e)
		{
			//Windows calls out to M$ to do a web search when enter key is pressed.
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// The search runs on key release; KeyDown has already swallowed the press.
		/// </summary>
		private void searchToolStripTextEdit_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				runSearch();
			}
		}

		private void searchToolStripTextEdit_TextChanged(object sender, EventArgs e)
		{
			// Restores the placeholder only when the box is not focused, so clearing it while
			// typing leaves it empty. Setting Text here fires TextChanged again, which then stops
			// because the text is no longer empty.
			this.ResetKeywordSearchText(true);
		}

		private void searchToolStripTextEdit_Leave(object sender, EventArgs e)
		{
			this.ResetKeywordSearchText(false);
		}

		/// <summary>
		/// Change the Search Tip Text back to default text if the textbox 
		/// is left empty.
		/// </summary>
		/// <param name="checkIfControlHasFocus">If true, the 
		/// ToolStripTextBox.Text property will only be reset to the Tag 
		/// Property is textbox is empty and the control does not have the focus.</param>
		private void ResetKeywordSearchText(bool checkIfControlHasFocus)
		{
			if (this.Text.Trim().Length == 0)
			{
				if (! checkIfControlHasFocus || ! this.Focused)
				{
					this.Text = this.Tag.ToString();
					this.ForeColor = Color.DimGray;
				}
			}
		}

		public bool TextIsValid()
		{
			// Placeholder text counts as empty, so typing exactly the placeholder also returns
			// false.
			if(this.Text == null || this.Text.Trim() == ""
				|| this.Text.Equals(this.Tag.ToString()))
			{
				return false;
			}
			return true;
		}
	}
}
