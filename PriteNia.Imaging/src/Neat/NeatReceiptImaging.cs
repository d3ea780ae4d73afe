/*
 * Runs the cropper and binarizer pair on a receipt image, as either an INeatImage or raw bytes.
 * Every overload passes straight through to the pair.
 */
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
    public class NeatReceiptImaging : NeatDocumentImaging, INeatReceiptImaging
    {
        private readonly NeatImageCommandPair<INeatImageCropper, INeatImageBinarizer> m_command;

        public NeatReceiptImaging() : this(new NeatImagingFactory())
        {
        }

        public NeatReceiptImaging(INeatImagingFactory imagingFactory)
        {
            // The cropper is the parent command; the binarizer, passed second, is the child
            // command.
            m_command = new NeatImageCommandPair<INeatImageCropper, INeatImageBinarizer>(
                imagingFactory.CreateCropper(),
                imagingFactory.CreateBinarizer());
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
            // Casting to ImageCommand selects the byte-array Execute overload.
            return ((ImageCommand)m_command).Execute(image);
        }

        public override void Execute(ref byte[] image)
        {
            ((ImageCommand)m_command).Execute(ref image);
        }
    }
}
