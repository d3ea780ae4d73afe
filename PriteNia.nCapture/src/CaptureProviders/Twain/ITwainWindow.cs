using System.Windows.Forms;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// Interface for TWAIN windows, i.e. windows that support a Filtering property and extend
    /// the the <see cref="IMessageFilter"> and <see cref="IWin32Window"> interfaces.
    /// </summary>
    public interface ITwainWindow : IMessageFilter, IWin32Window
    {
        /// <summary>
        /// Gets or sets if the <see cref="T:ITwainWindow"> is filtering messages.
        /// </summary>
        bool IsFiltering { get; set; }
    }
}
