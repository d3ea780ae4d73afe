using System.Collections;
using System.Windows.Forms;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Stands in for the mail form when the mail component cannot be created: it tells the user
    /// that no mail can be sent.
    /// </summary>
    internal class NullMAPIForm : IMAPIFacade
    {
        public void MailToRecipients(string fileName, ArrayList contactList)
        {
            MessageBox.Show("No e-mail program is available to send this message.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
