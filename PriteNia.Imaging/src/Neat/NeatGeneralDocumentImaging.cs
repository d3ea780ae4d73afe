/*
 * Runs the cropper and enhancer pair on a general document image, as either an INeatImage or raw
 * bytes. Each overload delegates directly to the pair.
 */
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
    public class NeatGeneralDocumentImaging : NeatDocumentImaging, INeatGeneralDocumentImaging
    {
        private readonly NeatImageCommandPair<INeatImageCropper, INeatImageEnhancer> m_command;

        public NeatGeneralDocumentImaging() : this(new NeatImagingFactory())
        {
        }

        public NeatGeneralDocumentImaging(INeatImagingFactory imagingFactory)
        {
            // The cropper is passed first as the parent command, and the enhancer second as the
            // child command.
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
            // The ImageCommand cast picks the byte-array overload instead of the INeatImage one.
            return ((ImageCommand)m_command).Execute(image);
        }

        public override void Execute(ref byte[] image)
        {
            ((ImageCommand)m_command).Execute(ref image);
        }
    }
}
