/*
 * Runs the jobs of the ImageProcessing singleton on one rendered receipt page and checks each
 * output by decoding it with System.Drawing. The jobs are the thumbnail, automatic and region
 * crop, rotation, format conversions, JPEG compression and blank-page detection.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PeltaBex.SynoNix.SDK.Interop;
using Xunit;

namespace Engines.Tests
{
    public class ImageProcessingTests
    {
        private static Image Open(byte[] data)
        {
            // The MemoryStream stays open, since Image.FromStream needs its stream for the image's
            // lifetime; callers dispose only the image.
            return Image.FromStream(new MemoryStream(data));
        }

        [Fact]
        public void ImageJobsWorkOnARenderedPage()
        {
            IImageProcessing imaging = ImageProcessing.Instance;
            byte[] page = TestImages.Render(TestImages.Receipt, 1100, 48);

            using (Image thumbnail = Open(imaging.CreateQueueThumbnail(page)))
            {
                Assert.True(thumbnail.RawFormat.Equals(ImageFormat.Png));
                Assert.True(thumbnail.Width == 117 && thumbnail.Height <= 106);
            }
            using (Image cropped = Open(imaging.Crop(page)))
            using (Image region = Open(imaging.Crop(page, new Rectangle(10, 20, 300, 200))))
            {
                // Cropping with no rectangle trims the page to between 700 and 800 pixels wide;
                // with a rectangle, the output is exactly its 300 by 200 size.
                Assert.True(cropped.Width < 800 && cropped.Width > 700);
                Assert.Equal(new Size(300, 200), region.Size);
            }
            // Turning the page right swaps its width and height.
            using (Image original = Open(page))
            using (Image rotated = Open(imaging.Rotate(page, WorkflowImageRotation.Right)))
                Assert.Equal(new Size(original.Height, original.Width), rotated.Size);

            byte[] jpeg = imaging.ConvertToJpeg(page, 90);
            using (Image converted = Open(jpeg))
                Assert.True(converted.RawFormat.Equals(ImageFormat.Jpeg));
            using (Image tiff = Open(imaging.ConvertFormatFromBuffer(page, WorkflowImageFormat.NR_TIFF_IMAGE)))
                Assert.True(tiff.RawFormat.Equals(ImageFormat.Tiff));
            // Recompressing the JPEG with 20 gives fewer bytes than the first conversion made with
            // 90.
            Assert.True(imaging.CompressJpeg(jpeg, 20).Length < jpeg.Length);

            Assert.False(imaging.DetectBlankPage(page));
            // A blank 850 by 1100 image counts as blank, while the rendered receipt does not.
            Assert.True(imaging.DetectBlankPage(TestImages.Blank(850, 1100)));
        }
    }
}
