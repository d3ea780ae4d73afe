/*
 * Runs the cropper and enhancer pair on a business card image, as either an INeatImage or raw
 * bytes. Each Execute overload delegates directly to the pair.
 */
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
    public class NeatBusinessCardImaging : NeatDocumentImaging, INeatBusinessCardImaging
    {
        private readonly NeatImageCommandPair<INeatImageCropper, INeatImageEnhancer> m_command;

        public NeatBusinessCardImaging() : this(new NeatImagingFactory())
        {
        }

        public NeatBusinessCardImaging(INeatImagingFactory imagingFactory)
        {
            // The cropper goes in as the parent command and the enhancer as the child command.
            m_command = new NeatImageCommandPair<INeatImageCropper, INeatImageEnhancer>(
                imagingFactory.CreateCropper(),
                imagingFactory.CreateEnhancer());
        }

        public override byte[] Execute(INeatImage image)
        {
            return m_command.Execute(image);
        }

        public override void Execute(ref INeatImage image)
        {
            m_command.Execute(ref image);
        }

        public override byte[] Execute(byte[] image)
        {
            // Casting to ImageCommand selects the byte-array overloads rather than the INeatImage
            // ones.
            return ((ImageCommand)m_command).Execute(image);
        }

        public override void Execute(ref byte[] image)
        {
            ((ImageCommand)m_command).Execute(ref image);
        }
    }
}
