namespace PriteNia.Imaging.Neat
{
    /// <summary>
    /// Document pre-processing that also works on an image object.
    /// </summary>
    public interface INeatDocumentImaging : IDocumentImaging
    {
        byte[] Execute(INeatImage image);
        void Execute(ref INeatImage image);
    }

    public interface INeatReceiptImaging : INeatDocumentImaging, IReceiptImaging
    {
    }

    public interface INeatBusinessCardImaging : INeatDocumentImaging, IBusinessCardImaging
    {
    }

    public interface INeatGeneralDocumentImaging : INeatDocumentImaging, IGeneralDocumentImaging
    {
    }

    /// <summary>
    /// The result displays of each document type.
    /// </summary>
    public interface INeatReceiptImageDisplay : INeatDocumentImageDisplay
    {
    }

    public interface INeatBusinessCardImageDisplay : INeatDocumentImageDisplay
    {
    }

    public interface INeatGeneralDocumentImageDisplay : INeatDocumentImageDisplay
    {
    }
}
