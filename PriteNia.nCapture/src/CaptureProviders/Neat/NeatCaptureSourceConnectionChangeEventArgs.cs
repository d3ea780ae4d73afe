/*
 * Binds the generic connection-change event arguments to the Neat capture interfaces, so handlers
 * receive a typed Neat source.
 */
using System;

using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    public class NeatCaptureSourceConnectionChangeEventArgs : CaptureSourceConnectionChangeEventArgs<
        INeatCaptureSource,
        INeatCaptureSourceSettings,
        INeatCapturePage,
        INeatCaptureSourceResult>
    {
        /// <summary>
        /// Adds no state; both arguments pass unchanged to the base constructor.
        /// </summary>
        public NeatCaptureSourceConnectionChangeEventArgs(INeatCaptureSource neatSource, Boolean connected)
            : base(neatSource, connected)
        {
        }
    }
}
