using PriteNia.Imaging;

namespace PriteNia.OCR.Neat
{
    /// <summary>
    /// Neat OCR Engine Rotation
    /// </summary>
    public class NeatOCREngineRotation : INeatOCREngineRotation
    {
        /// <summary>
        /// Both values are plain mutable fields with no range check; any ImageRotation value or
        /// slope, negative included, is stored as given.
        /// </summary>
        private ImageRotation m_rotation;
        private int m_slope;

        /// <summary>
        /// Initializes a new instance of the <see cref="NeatOCREngineRotation"/> class.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="slope">The slope.</param>
        public NeatOCREngineRotation(ImageRotation rotation, int slope)
        {
            m_rotation = rotation;
            // The slope is kept as passed, with no conversion or normalizing against the rotation.
            m_slope = slope;
        }

        #region INeatOCREngineRotation Members

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>
        /// The rotation.
        /// </value>
        public ImageRotation Rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }

        /// <summary>
        /// Gets or sets the slope.
        /// </summary>
        /// <value>
        /// The slope.
        /// </value>
        public int Slope
        {
            get { return m_slope; }
            set { m_slope = value; }
        }

        #endregion
    }
}
