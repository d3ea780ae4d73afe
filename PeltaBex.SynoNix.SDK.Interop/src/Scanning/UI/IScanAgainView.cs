/*
 * Declares the between-pages prompt. ScanSession maps ScanAnother to AcquireAnotherPage and Done
 * to FinalizeSession, and sets the view's message and ScanningEnabled.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.UI
{
    public delegate void ScanAnother();
    public delegate void Done();

    public interface IScanAgainView
    {
        event ScanAnother ScanAnother;
        event Done Done;

        bool ScanningEnabled { get; set; }
        bool Visible { get; set; }
         
        void SetUserMessage(string message);
        void ShowWithInvoke();
        void Hide();
        void Dispose();
        void HideWithInvoke();
    }
}
