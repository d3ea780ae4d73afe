using System;
using System.Windows.Forms;

using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// Interface to interact with TWAIN Capture Sources.
    /// </summary>
    public interface ITwainCaptureSource
        : ICaptureSource<ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>, IDeviceReceiver, IEquatable<ITwainCaptureSource>
    {
        /// <summary>
        /// Gets the <see cref="T:ITwainWindow">". 
        /// </summary>
        /// <value>A reference to an <see cref="T:ITwainWindow">, if set</value>
        /// <exception cref="InvalidOperationException">If a parent has not been specified.</exception>
        ITwainWindow Parent { get; }

        /// <summary>
        /// Gets or sets the <see cref="T:TwainIdentity"> containing the application identity">. 
        /// </summary>
        /// <value>A reference to an <see cref="T:TwainIdentity">, if set</value>
        /// <exception cref="InvalidOperationException">If an application identity has not been specified.</exception>
        TwainIdentity ApplicationIdentity { get; set; }

        /// <summary>
        /// Get the <see cref="T:TwainIdentity"> for the specified <see cref="T:ITwainCaptureSource">".
        /// </summary>
        /// <value>A reference to an <see cref="T:TwainIdentity">"</value>
        TwainIdentity Identity { get; }

        /// <summary>
        /// Prefilter Windows messages for TWAIN capture source message.
        /// </summary>
        /// <param name="msg">a windows message.</param>
        /// <returns><c>true</c> if the message should be filtered from the message queue, <c>false</c> otherwise.</returns>
        bool PreFilterMessage(ref Message msg);
    }
}
