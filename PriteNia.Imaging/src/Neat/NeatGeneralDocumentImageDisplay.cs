/*
 * Builds a display version of a general document by running a cropper and an enhancer, which come
 * from an imaging factory, over its bytes. All BuildDisplay overloads end in the ref byte[]
 * overload, which rejects null and runs the pair through IImageCommand. The INeatImage overloads
 * pull out the image bytes, process them, and load the result into an image object.
 */
using System;

namespace PriteNia.Imaging.Neat
{
    public class NeatGeneralDocumentImageDisplay : NeatDocumentImageDisplay, INeatGeneralDocumentImageDisplay
    {
        private readonly INeatImageCommandPair<INeatImageCropper, INeatImageEnhancer> m_command;

        public NeatGeneralDocumentImageDisplay() : this(new NeatImagingFactory())
        {
        }

        public NeatGeneralDocumentImageDisplay(INeatImagingFactory imagingFactory)
        {
            if (imagingFactory == null)
            {
                throw new ArgumentNullException("imagingFactory");
            }

            // The cropper is the parent command and the enhancer is the child command.
            m_command = new NeatImageCommandPair<INeatImageCropper, INeatImageEnhancer>(
                imagingFactory.CreateCropper(),
                imagingFactory.CreateEnhancer());
        }

        public override INeatImage BuildDisplay(INeatImage image)
        {
            // Working on a new NeatImage leaves the caller's image object untouched.
            INeatImage copy = new NeatImage(image.ImageData);
            BuildDisplay(ref copy);
            return copy;
        }

        public override void BuildDisplay(ref INeatImage image)
        {
            // The same image object is reloaded with the processed bytes, so the caller's
            // reference stays valid.
            var imageData = image.ImageData;
            BuildDisplay(ref imageData);
            image.Load(imageData);
        }

        public override byte[] BuildDisplay(byte[] image)
        {
            // Only the reference is copied; reassigning it inside the ref call does not change the
            // caller's variable.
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
