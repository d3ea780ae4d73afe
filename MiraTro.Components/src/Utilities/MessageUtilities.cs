using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Properties;

namespace MiraTro.Components.Utilities
{
    public class MessageUtilities
    {
        /// <summary> 
        /// this will create a dialog that will be a top most window and will 
        /// then show the message box as being a modal. 
        /// This avoids having any weird message boxes showing up behind a form 
        /// because the windows manager will sometimes show them behind the parent 
        /// form. 
        /// </summary> 
        public static DialogResult ShowTopMostMessageBox(string text, string caption,
                                                         MessageBoxButtons buttons, MessageBoxIcon icon,
                                                         MessageBoxDefaultButton defaultButton)
        {
            // The owner is zero-sized, minimized and TopMost, so the modal box it owns opens above
            // other windows. It is closed once the box returns.
            Form parentWrapper = new Form();
            parentWrapper.Text = caption;
            parentWrapper.Icon = Resources.ProductIcon;
            parentWrapper.Size = new Size(0, 0);
            parentWrapper.WindowState = FormWindowState.Minimized;
            parentWrapper.TopMost = true;
            parentWrapper.Visible = true;

            DialogResult result = MessageBox.Show(parentWrapper, text, caption, buttons, icon, defaultButton);
            parentWrapper.Close();

            return result;
        }

        /// <summary>
        /// Height = (index of the line holding the last character + 1) * font height + top and
        /// bottom margins, e.g. 3 lines at 13 px with 3 px margins each side gives 45.
        /// </summary>
        internal static void ResizeTextBoxHeightToFixText(TextBoxBase textBox)
        {
            // < # of lines >    ( font size          *      the Line height for the selected font setup )
            textBox.Height = (textBox.GetLineFromCharIndex(textBox.Text.Length) + 1) * textBox.Font.Height + textBox.Margin.Vertical;
        }

        /// <summary>
        /// Shrinks the font by 2% per step until the box fits within maxHeight less 7, e.g. 10pt,
        /// 9.8pt, 9.604pt. At or below minFontSizeInPoints it restores the original font, puts
        /// defaultText back (as RTF for a RichTextBox) and returns false.
        /// </summary>
        internal static bool ResizeTextBoxFontToFitText(TextBoxBase textBox, int maxHeight, float minFontSizeInPoints, string defaultText)
        {
            maxHeight -= 7;
            Font originalFont = textBox.Font;
            Font iterativeFont = originalFont;

            ResizeTextBoxHeightToFixText(textBox);

            while (textBox.Height > maxHeight)
            {
                iterativeFont = new Font(textBox.Font.FontFamily, iterativeFont.Size *.98f, textBox.Font.Style);
                if (iterativeFont.SizeInPoints <= minFontSizeInPoints)
                {
                    textBox.Font = originalFont;
                    if (textBox is RichTextBox)
                    {
                        (textBox as RichTextBox).Rtf = defaultText;
                    }
                    else
                    {
                        textBox.Text = defaultText;
                    }
                    return false;
                }
                else
                {
                    textBox.Font = iterativeFont;
                    ResizeTextBoxHeightToFixText(textBox);
                }
            }

            return true;
        }
    }
}
