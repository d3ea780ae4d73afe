// Stand-in for AxSHDocVw.AxWebBrowser, the Internet Explorer browser control: it shows the
// address it is sent to (and the address's query values, one a line) in a read-only text box.
// A local HTML file becomes the document as written; a web page is not fetched, so its document
// has no elements. As in the browser, navigation completes once the message loop runs, a newer
// Navigate replaces one not yet complete, and DocumentComplete then reports the page.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

    public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);

    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;

        public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    public class DWebBrowserEvents2_NavigateErrorEvent
    {
        public object pDisp;
        public object uRL;
        public object frame;
        public object statusCode;
        public bool cancel;

        public DWebBrowserEvents2_NavigateErrorEvent(object pDisp, object uRL, object frame, object statusCode, bool cancel)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
            this.frame = frame;
            this.statusCode = statusCode;
            this.cancel = cancel;
        }
    }

    [AxHost.Clsid("{8856f961-340a-11d0-a96b-00c04fd705a2}")]
    public class AxWebBrowser : AxHost
    {
        /// <summary>The status a navigation to a missing file ends with (INET_E_RESOURCE_NOT_FOUND).</summary>
        private const int iRESOURCE_NOT_FOUND = unchecked((int)0x800C0005);

        /// <summary>
        /// Mono's AxHost cannot create an ActiveX window, so the control takes a plain window
        /// through Control.CreateHandle, called past AxHost's override.
        /// </summary>
        private static readonly Action<Control> _createControlHandle = CreateControlHandleCall();

        private readonly TextBox _page;
        private readonly Timer _navigation;
        private string _sPendingUrl;

        public AxWebBrowser()
            : base("8856f961-340a-11d0-a96b-00c04fd705a2")
        {
            _page = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Controls.Add(_page);
            _navigation = new Timer { Interval = 1 };
            _navigation.Tick += navigation_Tick;
        }

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;

        /// <summary>
        /// The loaded page's document (an mshtml.IHTMLDocument2), null before the first page.
        /// </summary>
        public object Document { get; private set; }

        public string LocationURL { get; private set; }

        public void Navigate(string URL)
        {
            object oMissing = null;
            Navigate(URL, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
        }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            _sPendingUrl = URL;
            _navigation.Start();
        }

        protected override void CreateHandle()
        {
            _createControlHandle(this);
        }

        /// <summary>
        /// The page fills the control (AxHost lays out no docked children).
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            _page.Bounds = ClientRectangle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _navigation.Dispose();
            }
            base.Dispose(disposing);
        }

        private void navigation_Tick(object sender, EventArgs e)
        {
            _navigation.Stop();
            string sUrl = _sPendingUrl;
            if (sUrl == null)
            {
                return;
            }
            _sPendingUrl = null;

            Uri oUri;
            bool bWebPage = Uri.TryCreate(sUrl, UriKind.Absolute, out oUri) && !oUri.IsFile;
            string sFile = bWebPage ? null : (oUri != null ? oUri.LocalPath : sUrl);
            if (!bWebPage && !File.Exists(sFile))
            {
                if (NavigateError != null)
                {
                    NavigateError(this, new DWebBrowserEvents2_NavigateErrorEvent(this, sUrl, "", iRESOURCE_NOT_FOUND, false));
                }
                return;
            }

            string sHtml = bWebPage ? "" : File.ReadAllText(sFile);
            LocationURL = sUrl;
            Document = new mshtml.HtmlDocument(sUrl, sHtml);
            _page.Text = PageText(sUrl, oUri, bWebPage, sHtml);
            if (DocumentComplete != null)
            {
                DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, sUrl));
            }
        }

        private static string PageText(string sUrl, Uri oUri, bool bWebPage, string sHtml)
        {
            StringBuilder oText = new StringBuilder("Address: " + sUrl + Environment.NewLine + Environment.NewLine);
            if (bWebPage)
            {
                foreach (string sPair in oUri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] arrPair = sPair.Split(new[] { '=' }, 2);
                    oText.AppendLine(Uri.UnescapeDataString(arrPair[0]) + ": " + (arrPair.Length > 1 ? Uri.UnescapeDataString(arrPair[1].Replace('+', ' ')) : ""));
                }
            }
            else
            {
                oText.Append(System.Text.RegularExpressions.Regex.Replace(sHtml, "<[^>]*>", " ").Trim());
            }
            return oText.ToString();
        }

        private static Action<Control> CreateControlHandleCall()
        {
            DynamicMethod oMethod = new DynamicMethod("CreateControlHandle", null, new[] { typeof(Control) }, typeof(AxWebBrowser), true);
            ILGenerator oIL = oMethod.GetILGenerator();
            oIL.Emit(OpCodes.Ldarg_0);
            oIL.Emit(OpCodes.Call, typeof(Control).GetMethod("CreateHandle", BindingFlags.NonPublic | BindingFlags.Instance));
            oIL.Emit(OpCodes.Ret);
            return (Action<Control>)oMethod.CreateDelegate(typeof(Action<Control>));
        }
    }
}
