/*
 * Thin wrappers over MessageBox.Show that fix the buttons and icon for four kinds of dialog. Each
 * box is owned by the given parent window, and each method returns the button the user pressed.
 */
using System.Windows.Forms;

namespace MiraTro.Components.Utilities
{
    public class MessageBoxFacade : IMessageBoxFacade
    {
        public DialogResult ShowErrorDialog(IWin32Window parent, string text, string caption)
        {
            return MessageBox.Show(parent, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public DialogResult ShowInfoDialog(IWin32Window parent, string text, string caption)
        {
            return MessageBox.Show(parent, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// This returns only Yes or No, because a YesNo box cannot be closed any other way.
        /// </summary>
        public DialogResult ShowYesNoQuestion(IWin32Window parent, string text, string caption)
        {
            return MessageBox.Show(parent, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// This returns OK or Cancel; pressing Escape or closing the box gives Cancel.
        /// </summary>
        public DialogResult ShowOkCancelWarning(IWin32Window parent, string text, string caption)
        {
            return MessageBox.Show(parent, text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
