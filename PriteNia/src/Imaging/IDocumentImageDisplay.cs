/*
 * Turns image bytes into a display form, either returned or replaced in place.
 */
namespace PriteNia.Imaging
{
    public interface IDocumentImageDisplay
    {
        byte[] BuildDisplay(byte[] image);
        void BuildDisplay(ref byte[] image);
    }
}
