using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureSource
{
    #region CapturePage

    /// <summary>
    /// Contains captured page image data and represents a single document page
    /// side.
    /// </summary>
    public class CapturePage : ICapturePage
    {
        #region Private Members

        /// <summary>
        /// The arrays are kept by reference; readonly stops the field from being reassigned but not
        /// the bytes from being changed by whoever holds the array.
        /// </summary>
        private readonly byte[] m_frontImage;
        private readonly byte[] m_rearImage;
        private readonly int m_pageNumber;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Neither image is checked, so a one-sided page may pass null or an empty array for the
        /// rear image.
        /// </summary>
        public CapturePage(byte[] frontImage, byte[] rearImage, int pageNumber)
        {
            m_frontImage = frontImage;
            m_rearImage = rearImage;
            m_pageNumber = pageNumber;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The front captured image.
        /// </summary>
        public byte[] FrontImage
        {
            get { return m_frontImage; }
        }

        /// <summary>
        /// The rear captured image.
        /// </summary>
        public byte[] RearImage
        {
            get { return m_rearImage; }
        }

        /// <summary>
        /// The sequence number of the page in the entire scan.
        /// </summary>
        public int PageNumber
        {
            get { return m_pageNumber; }
        }

        #endregion Properties

        /// <summary>
        /// Nothing is released here, since the page holds only managed arrays.
        /// </summary>
        public void Dispose( )
        {
        }
    }

    #endregion CapturePage
}
