/*
 * Outcome of a TWAIN source operation, pairing the TWAIN return code with a generic
 * CaptureSourceResult category and a text description, all fixed in the constructor.
 */
using PriteNia.Common;
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureSourceResult : ITwainCaptureSourceResult
    {
        /// <summary>
        /// These fields are set only in the constructor and exposed through read-only getters.
        /// </summary>
        private TwainReturnCode m_code;
        private CaptureSourceResult m_result;
        private string m_desc;

        public TwainCaptureSourceResult(TwainReturnCode code, CaptureSourceResult result, string description)
        {
            this.m_code = code;
            this.m_result = result;
            this.m_desc = description;
        }

        public TwainReturnCode Code
        {
            get { return this.m_code; }
        }

        public CaptureSourceResult ResultType
        {
            get { return this.m_result; }
        }

        public string Description
        {
            get { return this.m_desc; }
        }
    }
}
