/*
 * Derives directly from Exception, not PlaxoSDKException, so a catch for one never catches the
 * other; constructors only forward to the base.
 */
using System;

namespace ElmeRen.Plaxo.API
{
    public class PlaxoSyncException : Exception
    {
        public PlaxoSyncException()
        {
        }

        public PlaxoSyncException(String message) : base(message)
        {
        }

        public PlaxoSyncException(String message, Exception innerException)
            : base(message, innerException)
        {
        }    
    }
}
