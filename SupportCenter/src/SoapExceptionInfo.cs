using System.Web.Services.Protocols;


namespace SupportCenter
{
    /// <summary>
    /// The readable part of a service fault. A fault an ASMX service raises reads "Server was
    /// unable to process request. ---> Type: message" and goes on with a stack trace; only the
    /// message is kept.
    /// </summary>
    internal class SoapExceptionInfo
    {
        public SoapExceptionInfo(SoapException exception)
        {
            string message = exception.Message;
            int inner = message.LastIndexOf("--->");
            if (inner >= 0)
            {
                message = message.Substring(inner + 4).Trim();
                int colon = message.IndexOf(": ");
                if (colon >= 0)
                {
                    message = message.Substring(colon + 2);
                }
            }
            this.ErrorMessage = message.Split('\n')[0].Trim();
        }

        public string ErrorMessage { get; private set; }
    }
}
