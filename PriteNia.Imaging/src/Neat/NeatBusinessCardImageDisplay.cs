/*
 * Builds a display version of a business card image by running a cropper and an enhancer, which
 * come from an imaging factory, over the image bytes. Each BuildDisplay overload funnels into the
 * ref byte[] overload, which checks for null and runs the pair through its IImageCommand
 * interface. The INeatImage overloads move bytes out of an image object and load the result back
 * in.
 */
using System;

namespace PriteNia.Imaging.Neat
{
    public class NeatBusinessCardImageDisplay : NeatDocumentImageDisplay, INeatBusinessCardImageDisplay
    {
        private readonly INeatImageCommandPair<INeatImageCropper, INeatImageEnhancer> m_command;

        public NeatBusinessCardImageDisplay() : this(new NeatImagingFactory())
        {
        }

        public NeatBusinessCardImageDisplay(INeatImagingFactory imagingFactory)
        {
            if (imagingFactory == null)
            {
                throw new ArgumentNullException("imagingFactory");
            }

            // The cropper is passed as the parent command and the enhancer as the child command.
            m_command = new NeatImageCommandPair<INeatImageCropper, INeatImageEnhancer>(
                imagingFactory.CreateCropper(),
                imagingFactory.CreateEnhancer());
        }

        public override INeatImage BuildDisplay(INeatImage image)
        {
            // The caller's image object is left alone; the result is loaded into a new NeatImage
            // built from its bytes.
            INeatImage copy = new NeatImage(image.ImageData);
            BuildDisplay(ref copy);
            return copy;
        }

        public override void BuildDisplay(ref INeatImage image)
        {
            var imageData = image.ImageData;
            BuildDisplay(ref imageData);
            image.Load(imageData);
        }

        public override byte[] BuildDisplay(byte[] image)
        {
            // Only the reference is copied, so if the commands replace the reference, the caller's
            // variable keeps the original array.
            var copy = image;
            BuildDisplay(ref copy);
            return copy;
        }

        public override void BuildDisplay(ref byte[] image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            ((IImageCommand)m_command).Execute(ref image);
        }
    }
}
