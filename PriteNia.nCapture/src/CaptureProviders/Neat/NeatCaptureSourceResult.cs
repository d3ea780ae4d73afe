#region Using
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;
#endregion Using

namespace PriteNia.nCapture.CaptureProviders.Neat
{
#region NeatCaptureSourceResult

    /// <summary>
    /// Defines a single capture source result.
    /// </summary>
    public class NeatCaptureSourceResult : INeatCaptureSourceResult
    {
        /// <summary>
        /// Internal storage for fields.
        /// </summary>
        private NeatResultCode m_code;
        /// <summary>
        /// The generic result type sits beside the Neat-specific code so that generic callers can
        /// read the outcome without knowing NeatResultCode.
        /// </summary>
        private CaptureSourceResult m_result;
        private string m_desc;

        /// <summary>
        /// Constructs the object with fields.
        /// </summary>
        /// <param name="code">The Neat-specific result code.</param>
        /// <param name="result">The generic result type.</param>
        /// <param name="description">A description of the result.</param>
        public NeatCaptureSourceResult(NeatResultCode code, CaptureSourceResult result,
            string description)
        {
            // All three values are fixed here and exposed read-only, so a result cannot change
            // after being raised in an event.
            m_code = code;
            m_result = result;
            // The description is stored as given and may be null or empty.
            m_desc = description;
        }

        #region INeatCaptureSourceResult Members

        /// <summary>
        /// Returns the Neat-specific result code attached to this result.
        /// </summary>
        public NeatResultCode Code
        {
            get
            {
                return m_code;
            }
        }

        /// <summary>
        /// Returns the generic result type associated with this result.
        /// </summary>
        public CaptureSourceResult ResultType
        {
            get
            {
                return m_result;
            }
        }

        /// <summary>
        /// Returns a description of the result.
        /// </summary>
        public string Description
        {
            get
            {
                return m_desc;
            }
        }

        #endregion
    }

    #endregion NeatCaptureSourceResult
}
