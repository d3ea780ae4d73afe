using PriteNia.Imaging;

namespace PriteNia.Imaging.Neat
{
    /// <summary>
    ///  Blank page detector.
    /// </summary>
    public interface INeatBlankPageDetector : IImageBlankPageDetector
    {
        /// <summary>
        /// Is page blank?
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        bool IsBlankPage(INeatImage image);
    }
}
