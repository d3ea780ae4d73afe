using System;
using System.Drawing;
using System.Windows.Forms;
using ElmeRen.Inbox.Data;
using MiraTro.Components.Controls.Imaging;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// The "Adjust Image" dialog of the inspectors: shows one page of an Inbox item and lets the
    /// user turn it, cut it to the page edges, make it black and white, or go back to the image
    /// as scanned. OK puts the result into the page (image and thumbnail) and into the viewer;
    /// Cancel leaves the page as it was.
    /// </summary>
    internal class ccImageEditor : Form
    {
        private readonly int _iPageIndex;
        private readonly byte[] _abOriginalImage;
        private readonly IImageViewerPresenter _oViewer;
        private readonly IInboxItem _oItem;
        private readonly IImageProcessing _oImageProcessing;
        private byte[] _abImage;

        private readonly PictureBox _oPicture = new PictureBox();
        private readonly FlowLayoutPanel _oTools = new FlowLayoutPanel();
        private readonly FlowLayoutPanel _oButtons = new FlowLayoutPanel();

        public ccImageEditor(int iPageIndex, byte[] abOriginalImage, IImageViewerPresenter oViewer, IInboxItem oItem, IImageProcessing oImageProcessing)
        {
            _iPageIndex = iPageIndex;
            _abOriginalImage = abOriginalImage;
            _oViewer = oViewer;
            _oItem = oItem;
            _oImageProcessing = oImageProcessing;
            byte[] abCurrent = oItem != null && iPageIndex >= 0 && iPageIndex < oItem.Pages.Count ? oItem.Pages[iPageIndex].ImageData : null;
            _abImage = abCurrent ?? abOriginalImage;

            InitializeComponent();
            ShowImage();
        }

        private void InitializeComponent()
        {
            Text = "Adjust Image";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(640, 600);
            MinimizeBox = false;
            ShowInTaskbar = false;

            _oPicture.Dock = DockStyle.Fill;
            _oPicture.SizeMode = PictureBoxSizeMode.Zoom;
            _oPicture.BackColor = Color.DimGray;
            _oPicture.Name = "pictureBox";

            _oTools.Dock = DockStyle.Top;
            _oTools.AutoSize = true;
            _oTools.Padding = new Padding(4);
            _oTools.Controls.Add(NewButton("Rotate &Left", delegate { Change(_oImageProcessing.Rotate(_abImage, WorkflowImageRotation.Left)); }));
            _oTools.Controls.Add(NewButton("Rotate &Right", delegate { Change(_oImageProcessing.Rotate(_abImage, WorkflowImageRotation.Right)); }));
            _oTools.Controls.Add(NewButton("&Crop", delegate { Change(_oImageProcessing.Crop(_abImage)); }));
            _oTools.Controls.Add(NewButton("&Black and White", delegate { Change(_oImageProcessing.Binarize(_abImage, 128)); }));
            _oTools.Controls.Add(NewButton("Re&vert", delegate { Change(_abOriginalImage); }));

            _oButtons.Dock = DockStyle.Bottom;
            _oButtons.AutoSize = true;
            _oButtons.FlowDirection = FlowDirection.RightToLeft;
            _oButtons.Padding = new Padding(4);
            Button oCancel = NewButton("Cancel", delegate { DialogResult = DialogResult.Cancel; });
            Button oOK = NewButton("OK", delegate { Apply(); DialogResult = DialogResult.OK; });
            _oButtons.Controls.Add(oCancel);
            _oButtons.Controls.Add(oOK);
            AcceptButton = oOK;
            CancelButton = oCancel;

            Controls.Add(_oPicture);
            Controls.Add(_oTools);
            Controls.Add(_oButtons);
        }

        private static Button NewButton(string sText, EventHandler oClick)
        {
            Button oButton = new Button();
            oButton.Text = sText;
            oButton.AutoSize = true;
            oButton.Name = sText.Replace("&", "").Replace(" ", "") + "Button";
            oButton.Click += oClick;
            return oButton;
        }

        /// <summary>
        /// The image as it is now in the dialog.
        /// </summary>
        public byte[] ImageData
        {
            get { return _abImage; }
        }

        private void Change(byte[] abImage)
        {
            if (abImage == null)
                return;
            _abImage = abImage;
            ShowImage();
        }

        private void ShowImage()
        {
            Image oOld = _oPicture.Image;
            _oPicture.Image = _abImage != null ? _oImageProcessing.ConvertToImage(_abImage) : null;
            if (oOld != null)
                oOld.Dispose();
        }

        private void Apply()
        {
            if (_oItem == null || _iPageIndex < 0 || _iPageIndex >= _oItem.Pages.Count || _abImage == null)
                return;
            _oItem.Pages[_iPageIndex].ImageData = _abImage;
            _oItem.Pages[_iPageIndex].Thumbnail = _oImageProcessing.CreateQueueThumbnail(_abImage);
            if (_oViewer != null)
                _oViewer.SetImage(_abImage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _oPicture.Image != null)
            {
                _oPicture.Image.Dispose();
                _oPicture.Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
