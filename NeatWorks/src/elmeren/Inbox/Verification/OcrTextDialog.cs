using System.Drawing;
using System.Windows.Forms;

namespace ElmeRen.Inbox.Verification
{
    /// <summary>
    /// Shows the text the OCR read from a page (Ctrl+Alt+T in the inspectors), read only, so it
    /// can be looked at and copied.
    /// </summary>
    internal class OcrTextDialog : Form
    {
        private readonly TextBox _oText = new TextBox();
        private readonly Button _oClose = new Button();

        public OcrTextDialog()
        {
            Text = "Recognized Text";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(520, 420);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            _oText.Name = "ocrTextBox";
            _oText.Multiline = true;
            _oText.ReadOnly = true;
            _oText.ScrollBars = ScrollBars.Both;
            _oText.WordWrap = false;
            _oText.Dock = DockStyle.Fill;
            _oText.Font = new Font(FontFamily.GenericMonospace, 9F);

            _oClose.Name = "closeButton";
            _oClose.Text = "Close";
            _oClose.Dock = DockStyle.Bottom;
            _oClose.DialogResult = DialogResult.OK;

            Controls.Add(_oText);
            Controls.Add(_oClose);
            AcceptButton = _oClose;
            CancelButton = _oClose;
        }

        public void SetText(string sText)
        {
            _oText.Text = (sText ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            _oText.Select(0, 0);
        }

        public string GetText()
        {
            return _oText.Text;
        }
    }
}
