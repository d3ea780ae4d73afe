using System;


namespace SupportCenter
{
    /// <summary>
    /// The service refused the e-mail address or upload code.
    /// </summary>
    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
