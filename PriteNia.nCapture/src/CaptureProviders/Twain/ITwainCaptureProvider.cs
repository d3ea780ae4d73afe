using System;
using System.Windows.Forms;

using PriteNia.nCapture.DeviceManager;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// Interface to provide a collection of TWAIN capture sources. <see cref="T:ICaptureProvider">
    /// </summary>
    public interface ITwainCaptureProvider
        : ICaptureProvider<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCaptureSourceCollection, ITwainCapturePage, ITwainCaptureSourceResult>, IDeviceReceiver, IDisposable
    {
        /// <summary>
        /// Specifies the Win32Window object that is designated as the parent for any user interface operations.
        /// </summary>
        IWin32Window Parent { get; }

        /// <summary>
        /// Gets or sets the identity for the application.
        /// </summary>
        TwainIdentity ApplicationIdentity { get; set; }
    }
}
