/*
 * Holds image lists loaded from the form's embedded resources rather than serving as a visible
 * window, and callers read the paper-clip and thumb-tack lists through getter methods. The menu
 * list is not created in InitializeComponent, so it stays null until a caller assigns it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using com.elmeren.utilities;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms {
    [DesignerCategory("Form")]
    class ccImageListForm : BaseNeatForm {
        private ImageList oPaperClipIconsImageList;
        private ImageList oThumbTackImageList;
        private ImageList oMenuImageList;
        private IContainer components;

        public ccImageListForm() {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        public ImageList getPaperClipIconsImageList() {
            return oPaperClipIconsImageList;
        }

        public ImageList getThumTacksIconsImageList() {
            return oThumbTackImageList;
        }

        public ImageList MenuImageList {
            get { return oMenuImageList; }
            set { oMenuImageList = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The image lists were created with this container, so disposing it disposes them too.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ccImageListForm));
            oPaperClipIconsImageList = new ImageList(components);
            oThumbTackImageList = new ImageList(components);
            SuspendLayout();
            // 
            // oPaperClipIconsImageList
            // 
            oPaperClipIconsImageList.ImageStream = (ImageListStreamer)resources.GetObject("oPaperClipIconsImageList.ImageStream");
            oPaperClipIconsImageList.TransparentColor = Color.Transparent;
            oPaperClipIconsImageList.Images.SetKeyName(0, "");
            oPaperClipIconsImageList.Images.SetKeyName(1, "");
            oPaperClipIconsImageList.Images.SetKeyName(2, "");
            oPaperClipIconsImageList.Images.SetKeyName(3, "");
            oPaperClipIconsImageList.Images.SetKeyName(4, "invalidated-32x32.gif");
            // 
            // oThumbTackImageList
            // 
            oThumbTackImageList.ImageStream = (ImageListStreamer)resources.GetObject("oThumbTackImageList.ImageStream");
            oThumbTackImageList.TransparentColor = Color.Transparent;
            oThumbTackImageList.Images.SetKeyName(0, "");
            oThumbTackImageList.Images.SetKeyName(1, "");
            oThumbTackImageList.Images.SetKeyName(2, "");
            // 
            // ccImageListForm
            // 
            AutoScaleBaseSize = new Size(6, 15);
            ClientSize = new Size(292, 266);
            Name = "ccImageListForm";
            Text = "Form1";
            ResumeLayout(false);
        }

        #endregion
    }
}
