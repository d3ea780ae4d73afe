/*
 * Base for document imaging steps, whose byte-array Execute overloads subclasses must supply.
 */
using PriteNia.Common;

namespace PriteNia.Imaging
{
    public abstract class DocumentImaging : IDocumentImaging
    {
        public abstract byte[] Execute(byte[] image);
        public abstract void Execute(ref byte[] image);
        public virtual void Dispose()
        {
        }
    }
}
