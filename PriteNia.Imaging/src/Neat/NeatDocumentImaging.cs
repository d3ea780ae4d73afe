/*
 * Adds INeatImage-based Execute overloads to the byte-array imaging contract for document types.
 */
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
    public abstract class NeatDocumentImaging : DocumentImaging, INeatDocumentImaging
    {
        protected NeatDocumentImaging()
        {
        }

        public abstract byte[] Execute(INeatImage image);
        public abstract void Execute(ref INeatImage image);
    }
}
