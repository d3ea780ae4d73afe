namespace PriteNia.OCR.Neat
{
    /// <summary>
    /// Page builder of the Neat OCR engine.
    /// </summary>
    public interface INeatOCREnginePageBuilder : IOCREnginePageBuilder
    {
    }
}
