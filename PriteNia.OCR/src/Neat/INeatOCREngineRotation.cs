using PriteNia.Imaging;

namespace PriteNia.OCR.Neat
{
    /// <summary>
    /// Interface for Neat OCR engine rotation
    /// </summary>
    public interface INeatOCREngineRotation
    {
        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>
        /// The rotation.
        /// </value>
        ImageRotation Rotation { get; set; }
        /// <summary>
        /// Gets or sets the slope.
        /// </summary>
        /// <value>
        /// The slope.
        /// </value>
        int Slope { get; set; }
    }
}
