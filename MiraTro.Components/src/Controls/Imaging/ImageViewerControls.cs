using System;
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;

namespace MiraTro.Components.Controls.Imaging
{
    /// <summary>
    /// The button bar under the image viewer: zoom, rotate, page and edit buttons, each raising its
    /// own event. The image adjustment button shows only while AllowAdjustImage is set.
    /// </summary>
    public class ImageViewerControls : UserControl
    {
        public delegate void ButtonClickDelegate();

        #region Events
        public event ButtonClickDelegate ZoomIn = delegate { };
        public event ButtonClickDelegate ZoomOut = delegate { };
        public event ButtonClickDelegate RotateLeft = delegate { };
        public event ButtonClickDelegate RotateRight = delegate { };
        public event ButtonClickDelegate Delete = delegate { };
        public event ButtonClickDelegate Reorder = delegate { };
        public event ButtonClickDelegate PageBackward = delegate { };
        public event ButtonClickDelegate PageForward = delegate { };
        public event ButtonClickDelegate AdjustImage = delegate { };
        #endregion

        #region Data members
        private readonly FlowLayoutPanel buttonsPanel;
        private readonly ToolTip toolTip;
        private readonly ImageViewerButton btnZoomIn;
        private readonly ImageViewerButton btnZoomOut;
        private readonly ImageViewerButton btnRotateLeft;
        private readonly ImageViewerButton btnRotateRight;
        private readonly ImageViewerButton btnPageBackward;
        private readonly ImageViewerButton btnPageForward;
        private readonly ImageViewerButton btnDelete;
        private readonly ImageViewerButton btnReorder;
        private readonly ImageViewerButton btnAdjustImage;
        private bool _allowAdjustImage;
        #endregion

        #region Constructor

        public ImageViewerControls()
        {
            toolTip = new ToolTip();
            buttonsPanel = new FlowLayoutPanel();
            buttonsPanel.Dock = DockStyle.Fill;
            buttonsPanel.WrapContents = false;
            buttonsPanel.Padding = new Padding(4, 8, 4, 4);
            buttonsPanel.BackColor = Color.Transparent;

            btnZoomIn = AddButton("+", "Zoom in", delegate { ZoomIn(); });
            btnZoomOut = AddButton("-", "Zoom out", delegate { ZoomOut(); });
            btnRotateLeft = AddButton("<<", "Rotate left", delegate { RotateLeft(); });
            btnRotateRight = AddButton(">>", "Rotate right", delegate { RotateRight(); });
            btnPageBackward = AddButton("<", "Previous page", delegate { PageBackward(); });
            btnPageForward = AddButton(">", "Next page", delegate { PageForward(); });
            btnDelete = AddButton("X", "Delete page", delegate { Delete(); });
            btnReorder = AddButton("#", "Reorder pages", delegate { Reorder(); });
            btnAdjustImage = AddButton("*", "Adjust image", delegate { AdjustImage(); });
            btnAdjustImage.Visible = false;

            Controls.Add(buttonsPanel);
            Name = "ImageViewerControls";
            Size = new Size(336, 45);
        }

        private ImageViewerButton AddButton(string text, string toolTipText, EventHandler click)
        {
            ImageViewerButton button = new ImageViewerButton();
            button.DisplayStyle = ButtonDisplayStyle.Text;
            button.Text = text;
            button.Size = new Size(30, 28);
            button.Margin = new Padding(2, 0, 2, 0);
            button.Name = "btn" + toolTipText.Replace(" ", "");
            button.Click += click;
            toolTip.SetToolTip(button, toolTipText);
            buttonsPanel.Controls.Add(button);
            return button;
        }

        #endregion

        #region Public Properties

        public bool DeleteEnabled { set { btnDelete.Enabled = value; } }
        public bool ReorderEnabled { set { btnReorder.Enabled = value; } }
        public bool PageBackwardEnabled { set { btnPageBackward.Enabled = value; } }
        public bool PageForwardEnabled { set { btnPageForward.Enabled = value; } }

        public bool AllowAdjustImage
        {
            get { return _allowAdjustImage; }
            set
            {
                _allowAdjustImage = value;
                btnAdjustImage.Visible = value;
            }
        }

        #endregion
    }
}
