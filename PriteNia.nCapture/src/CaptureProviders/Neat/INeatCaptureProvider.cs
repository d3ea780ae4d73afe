using System;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Provider of the Neat scanners.
    /// </summary>
    public interface INeatCaptureProvider
        : ICaptureProvider<INeatCaptureSource, INeatCaptureSourceSettings, INeatCaptureSourceCollection, INeatCapturePage, INeatCaptureSourceResult>, IDeviceReceiver, IDisposable
    {
    }

    /// <summary>
    /// The settings of a Neat capture source.
    /// </summary>
    public interface INeatCaptureSourceSettings : ICaptureSourceSettings
    {
    }

    /// <summary>
    /// A page acquired by a Neat capture source.
    /// </summary>
    public interface INeatCapturePage : ICapturePage
    {
    }

    public interface INeatCaptureSourceEqualityComparer : ICaptureSourceEqualityComparer<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>
    {
    }

    /// <summary>
    /// The settings a Neat capture source reads from its driver.
    /// </summary>
    public class NeatCaptureSourceSettings : CaptureSourceSettings, INeatCaptureSourceSettings
    {
        public NeatCaptureSourceSettings(NeatCaptureSourceSettingsFactory factory)
            : base(factory)
        {
        }
    }
}
