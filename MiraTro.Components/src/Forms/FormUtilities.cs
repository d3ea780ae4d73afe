using System.Drawing;
using System.Windows.Forms;

namespace MiraTro.Components.Forms
{
    /// <summary>
    /// Helpers shared by the library's dialogs.
    /// </summary>
    public static class FormUtilities
    {
        /// <summary>
        /// Returns a shown form the user cannot see, to own message boxes and dialogs raised when
        /// no other window of the application is open. The caller disposes it.
        /// </summary>
        public static Form GetInvisibleForm()
        {
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.Manual;
            form.Size = new Size(1, 1);
            // Placed in the middle of the screen, so the dialogs it owns open there too.
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(screen.Left + screen.Width / 2, screen.Top + screen.Height / 2);
            form.Opacity = 0;
            form.Show();
            return form;
        }
    }
}
