/*
 * Gives CapturePage's front and rear images and page number the Neat page type.
 */
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
#region NeatCapturePage

    /// <summary>
    /// Defines a capture page specific to Neat.
    /// </summary>
    public class NeatCapturePage : CapturePage, INeatCapturePage
    {
        #region Public Members

        /// <summary>
        /// Passes all three values unchanged to the CapturePage constructor.
        /// </summary>
        public NeatCapturePage(byte[] frontImage, byte[] rearImage, int pageNumber)
            :base( frontImage, rearImage, pageNumber )
	    {
	    }

        #endregion Public Members
    }

    #endregion NeatCapturePage
}
