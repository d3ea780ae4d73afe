using System;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureSource
{

#region CaptureSourceEventArgs

    /// <summary>
    /// Defines an event object for operation complete events from 
    /// a capture source or view.
    /// </summary>
    public class CaptureSourceEventArgs<TSource, TSettings, TPage, TResult>
        : EventArgs
        where TSource : ICaptureSource<TSettings, TPage, TResult> 
        where TSettings : ICaptureSourceSettings
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        /// <summary>
        /// Creates the event args with the source initialized.
        /// </summary>
        /// <param name="captureSource">The source to set in the event.</param>
        public CaptureSourceEventArgs(TSource captureSource)
        {
            // The source is stored unchecked, so it may be null.
            m_captureSource = captureSource;
        }

        private TSource m_captureSource;
        /// <summary>
        /// Returns the source on which the operation completed.
        /// </summary>
        public TSource CaptureSource
        {
            get
            {
                return m_captureSource;
            }
        }
    }

#endregion CaptureSourceEventArgs

}
