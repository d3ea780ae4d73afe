/*
 * Declares zooming of an INeatImage by a factor, either returning the result as bytes or replacing
 * the caller's image through the ref parameter.
 */
namespace PriteNia.Imaging.Neat
{
    /// <summary>
    /// Image zoomer interface.
    /// </summary>
    public interface INeatImageZoomer : IImageZoomer
    {
        #region IImageZoomer Members

        byte[] Zoom(INeatImage image, double zoomFactor);

        new void Zoom(ref INeatImage image, double zoomFactor);

        #endregion
    }
}
