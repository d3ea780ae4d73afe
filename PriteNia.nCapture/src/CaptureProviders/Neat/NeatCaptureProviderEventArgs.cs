using PriteNia.nCapture.CaptureSource;
using System.Linq;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Event args describing an event from the Neat capture provider.
    /// </summary>
    public class NeatCaptureProviderEventArgs :
     CaptureProviderEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCaptureSourceCollection,
        INeatCapturePage, INeatCaptureSourceResult>
    {
        /// <summary>
        /// This narrows the provider to the Neat interface at construction; the base property still
        /// exposes it through the generic interface type.
        /// </summary>
        public NeatCaptureProviderEventArgs(INeatCaptureProvider captureProvider)
            : base(captureProvider)
        {
        }
    }


    /// <summary>
    /// Event args describing an event on a Neat capture source.
    /// </summary>
    public class NeatSourceEventArgs :
        CaptureProviderSourceEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCaptureSourceCollection,
        INeatCapturePage, INeatCaptureSourceResult>
    {
        /// <summary>
        /// Both arguments are narrowed to Neat types so Neat handlers can only be given Neat
        /// providers and sources.
        /// </summary>
        public NeatSourceEventArgs(INeatCaptureProvider captureProvider, INeatCaptureSource captureSource)
            : base(captureProvider, captureSource)
        {
        }
    }

    
    /// <summary>
    /// Event args describing an connection or disconnection event on a Neat
    /// capture source.
    /// </summary>
    public class NeatSourceConnectionEventArgs :
        CaptureProviderSourceConnectionEventArgs<INeatCaptureSource, INeatCaptureSourceSettings, INeatCaptureSourceCollection,
        INeatCapturePage, INeatCaptureSourceResult>
    {
        /// <summary>
        /// connected is true for a connection and false for a disconnection, passed on unchanged to
        /// the base.
        /// </summary>
        public NeatSourceConnectionEventArgs(INeatCaptureProvider captureProvider, INeatCaptureSource captureSource,
            bool connected)
            : base(captureProvider, captureSource, connected)
        {
        }
    }

    
}
