/*
 * Builds a display version of a receipt by running a cropper and then a binarizer from an imaging
 * factory, where the other document displays use an enhancer. Each BuildDisplay overload ends in
 * the ref byte[] overload, which rejects null input and executes the pair through IImageCommand.
 * The INeatImage overloads convert between image objects and bytes around that call.
 */
using System;

namespace PriteNia.Imaging.Neat
{
    public class NeatReceiptImageDisplay : NeatDocumentImageDisplay, INeatReceiptImageDisplay
    {
        private readonly INeatImageCommandPair<INeatImageCropper, INeatImageBinarizer> m_command;

        public NeatReceiptImageDisplay() : this(new NeatImagingFactory())
        {
        }

        public NeatReceiptImageDisplay(INeatImagingFactory imagingFactory)
        {
            if (imagingFactory == null)
            {
                throw new ArgumentNullException("imagingFactory");
            }

            // The cropper is the parent command and the binarizer is the child command.
            m_command = new NeatImageCommandPair<INeatImageCropper, INeatImageBinarizer>(
                imagingFactory.CreateCropper(),
                imagingFactory.CreateBinarizer());
        }

        public override INeatImage BuildDisplay(INeatImage image)
        {
            // The result goes into a new NeatImage, so the caller's image object is not reloaded.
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
            // Only the reference is copied; the array contents are shared with the caller.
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
