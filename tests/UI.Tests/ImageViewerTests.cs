/*
 * Drives the image viewer and its filmstrip through the presenter with three generated pages, then
 * checks the image size, zoom, rotation and page selection. Page builds the page images, and
 * PumpUntil runs the message loop while loading finishes. Thumbnails walks the control tree to
 * reach the filmstrip items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiraTro.Components.Controls.Imaging;
using MiraTro.Components.Forms;
using MiraTro.Components.Imaging;
using PeltaBex.SynoNix.SDK.Interop;
using Xunit;

namespace UI.Tests
{
    /// <summary>The image viewer (ImageViewer) with its filmstrip, driven through its presenter as the inbox screens do.</summary>
    public class ImageViewerTests
    {
        /// <summary>
        /// Returns PNG bytes of a white page with a filled rectangle at (10,10), half the width
        /// wide and a third of the height tall; at 850 by 1100 it spans x 10 to 435 and y 10 to
        /// 376. The PDF import tests also use these pages.
        /// </summary>
        internal static byte[] Page(int width, int height, Color color)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(new SolidBrush(color), 10, 10, width / 2, height / 3);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Pumps messages every 50 ms for up to 30 seconds, then asserts the condition once more,
        /// so a timeout fails the test instead of letting it go on.
        /// </summary>
        private static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Recurses into every child, so thumbnails nested at any depth inside panels are found.
        /// </summary>
        private static IEnumerable<FilmstripThumbnail> Thumbnails(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is FilmstripThumbnail) yield return (FilmstripThumbnail)child;
                foreach (FilmstripThumbnail inner in Thumbnails(child)) yield return inner;
            }
        }

        [Fact]
        public void ViewerShowsPagesZoomsRotatesAndTheFilmstripSelectsAPage()
        {
            List<byte[]> pages = new List<byte[]> { Page(400, 600, Color.Red), Page(400, 600, Color.Green), Page(400, 600, Color.Blue) };
            using (BaseNeatForm form = new BaseNeatForm { ClientSize = new Size(420, 560) })
            {
                ImageViewer viewer = new ImageViewer { Dock = DockStyle.Fill };
                form.Controls.Add(viewer);
                form.Show();
                ImageViewerPresenter presenter = new ImageViewerPresenter(viewer, ImageProcessing.Instance);

                presenter.SetImages(pages.Select(p => (IImageToProcess)new ImageToProcess(Guid.NewGuid(), p)).ToList(), 0);
                presenter.PageCount = pages.Count;
                presenter.SetImage(pages[0]);
                // Waits until rotation is possible and all three thumbnails hold an image wider
                // than 16 pixels.
                PumpUntil(() => viewer.CanRotate && Thumbnails(viewer).Count(t => t.Image != null && t.Image.Width > 16) == 3);
                Assert.Equal(400, viewer.ImageWidth);
                Assert.Equal(600, viewer.ImageHeight);

                object pictureBox = Dialogs.Field(viewer, "neatPictureBox");
                PropertyInfo zoom = pictureBox.GetType().GetProperty("ZoomFactor");
                float before = (float)zoom.GetValue(pictureBox);
                viewer.ZoomIn();
                Assert.True((float)zoom.GetValue(pictureBox) > before);

                WorkflowImageRotation? rotation = null;
                presenter.ImageRotated += (data, r) => rotation = r;
                // Rotating left reports ROTATE_CCW and swaps the sides, so 400 by 600 becomes 600
                // by 400.
                presenter.RotateLeft();
                Assert.Equal(WorkflowImageRotation.ROTATE_CCW, rotation);
                Assert.Equal(600, viewer.ImageWidth);
                Assert.Equal(400, viewer.ImageHeight);

                int selected = -1;
                presenter.ImageSelected += position => selected = position;
                FilmstripThumbnail third = Thumbnails(viewer).Single(t => t.Position == 2);
                // Reflection calls the protected OnClick to raise a click as a mouse would.
                // Position is zero-based and PageNumber one-based, so position 2 gives page 3.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(third, new object[] { EventArgs.Empty });
                Assert.Equal(2, selected);
                Assert.Equal(3, presenter.PageNumber);
                Assert.True(third.Selected);
            }
        }
    }
}
