using System;
using System.Drawing;
using System.Windows.Forms;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.UI
{
    /// <summary>
    /// The small window a multi-page scan session shows between pages: it asks whether to scan
    /// another page or to finish the item. It is created once, on the thread that owns the scanner
    /// manager, and the session calls it from scanner threads through the WithInvoke methods.
    /// </summary>
    public class ScanAgainView : Form, IScanAgainView
    {
        private readonly Label _messageLabel;
        private readonly StandardButton _scanAnotherButton;
        private readonly StandardButton _doneButton;

        public event ScanAnother ScanAnother = delegate { };
        public event Done Done = delegate { };

        public ScanAgainView()
        {
            Text = "Scan";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(320, 110);

            _messageLabel = new Label { Location = new Point(12, 12), Size = new Size(296, 44), TextAlign = ContentAlignment.MiddleLeft };
            _scanAnotherButton = new StandardButton { Text = "Scan Another Page", Location = new Point(12, 68), Size = new Size(140, 28) };
            _doneButton = new StandardButton { Text = "Done", Location = new Point(168, 68), Size = new Size(140, 28) };
            _scanAnotherButton.Click += (sender, e) => ScanAnother();
            _doneButton.Click += (sender, e) => Done();
            Controls.AddRange(new Control[] { _messageLabel, _scanAnotherButton, _doneButton });

            // The window is only hidden when closed, because the scanner manager keeps this one
            // instance for every session.
            FormClosing += (sender, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Done();
                }
            };
        }

        public bool ScanningEnabled
        {
            get { return _scanAnotherButton.Enabled; }
            set { RunOnOwnThread(() => { _scanAnotherButton.Enabled = value; _doneButton.Enabled = value; }); }
        }

        public void SetUserMessage(string message)
        {
            RunOnOwnThread(() => _messageLabel.Text = message);
        }

        public void ShowWithInvoke()
        {
            RunOnOwnThread(Show);
        }

        public void HideWithInvoke()
        {
            RunOnOwnThread(Hide);
        }

        private void RunOnOwnThread(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
                Invoke(action);
            else
                action();
        }
    }
}
