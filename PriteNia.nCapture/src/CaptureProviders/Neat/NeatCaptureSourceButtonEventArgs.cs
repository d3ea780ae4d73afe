using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Provides event arguments for a scanner button event.
    /// </summary>
    public class NeatCaptureSourceButtonEventArgs : CaptureSourceEventArgs< INeatCaptureSource,
        INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>
    {
        /// <summary>
        /// Set once at construction and exposed read-only, so every handler of one event sees the
        /// same button.
        /// </summary>
        private NeatCaptureSourceButton m_button;

        /// <summary>
        /// Constructs the event args with the given button.
        /// </summary>
        /// <param name="captureSource">The capture source raising the event.</param>
        /// <param name="button">The button relating to the event.</param>
        public NeatCaptureSourceButtonEventArgs(INeatCaptureSource captureSource,
             NeatCaptureSourceButton button)
            : base(captureSource)
        {
            m_button = button;
        }

        /// <summary>
        /// The button relating to the event.
        /// </summary>
        public NeatCaptureSourceButton Button
        {
            get
            {
                return m_button;
            }
        }
    }
}
