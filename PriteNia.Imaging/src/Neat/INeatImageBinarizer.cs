namespace PriteNia.Imaging.Neat
{
    /// <summary>
    /// Turns an image into black and white.
    /// </summary>
    public interface INeatImageBinarizer : IImageBinarizer, INeatImageCommand
    {
    }

    /// <summary>
    /// Binarizer that picks its threshold from the image.
    /// </summary>
    public interface INeatImageAutoBinarizer : INeatImageBinarizer
    {
    }

    /// <summary>
    /// Binarizer working with a given threshold.
    /// </summary>
    public interface INeatImageManualBinarizer : INeatImageBinarizer
    {
        int Threshold { get; set; }
    }

    /// <summary>
    /// Cleans the background of an image.
    /// </summary>
    public interface INeatImageEnhancer : IImageEnhancer, INeatImageCommand
    {
    }

    /// <summary>
    /// Runs two Neat commands in sequence.
    /// </summary>
    public interface INeatImageCommandPair<TParent, TChild> : IImageCommandPair<TParent, TChild>, INeatImageCommand
        where TParent : INeatImageCommand
        where TChild : INeatImageCommand
    {
    }
}
