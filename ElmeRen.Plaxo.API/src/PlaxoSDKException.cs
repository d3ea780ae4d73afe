/*
 * Exception type whose three constructors each pass any given message and inner exception straight
 * to the base Exception.
 */
using System;

namespace ElmeRen.Plaxo.API
{
    public class PlaxoSDKException : Exception
    {
        public PlaxoSDKException()
        {
        }

        public PlaxoSDKException(String message)
            : base(message)
        {
        }

        public PlaxoSDKException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
