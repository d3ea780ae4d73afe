/*
 * Contract for building display images from documents, given either as INeatImage objects or as
 * raw bytes, each returning a result or working in place.
 */
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
    public abstract class NeatDocumentImageDisplay : INeatDocumentImageDisplay
    {
        public abstract INeatImage BuildDisplay(INeatImage image);
        public abstract void BuildDisplay(ref INeatImage image);
        public abstract byte[] BuildDisplay(byte[] image);
        public abstract void BuildDisplay(ref byte[] image);
    }
}
