/*
 * Wraps a native TWAIN provider handle and keeps the list of TWAIN sources it reports. The
 * constructor checks the parent window and application identity, creates the native object through
 * nCaptureInterop, and turns the native source list into TwainCaptureSource entries. The handle is
 * created once: a non-zero m_interopObj makes later creation calls return early, and Dispose
 * releases it and zeroes it. Device connect and remove notices are turned from a hardware driver
 * key into a TWAIN name, which selects the matching source; the notice is passed to that source
 * and then raised as a connection-change event.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PriteNia.nCapture.DeviceManager;
using static PriteNia.Common.NeatInteropWrapper;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    public class TwainCaptureProvider : CaptureProvider<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCaptureSourceCollection, ITwainCapturePage, ITwainCaptureSourceResult>, ITwainCaptureProvider, IDisposable
    {
        private ITwainWindow m_twainWindow;
        private TwainIdentity m_identity;
        /// <summary>
        /// Native provider handle. Zero means it has not been created yet or has already been
        /// released.
        /// </summary>
        IntPtr m_interopObj = System.IntPtr.Zero;

        private void CreateInteropObject()
        {
            if (m_interopObj != System.IntPtr.Zero)
                return;

            InteropTwainIdentity identity = new InteropTwainIdentity(m_identity);
            nint parentWindow = m_twainWindow.Handle;

            // The identity goes in by ref so the native side can write back an Id. That Id is
            // copied into m_identity below, and sources created in QueryDataSources then carry it
            // through ApplicationIdentity.
            NeatInteropError err = nCaptureInterop.Instance.ncCreateTwainProvider(ref identity, ref parentWindow, ref m_interopObj);
            nCaptureInterop.Instance.HandleInteropError(err);

            m_identity.Id = identity.Id;
        }


        public TwainCaptureProvider(ITwainWindow twainWindow,   TwainIdentity appIdentity)
            :base("TWAIN Capture Provider",new TwainCaptureSourceCollection())
        {
            if (twainWindow.Handle == IntPtr.Zero)
                throw new NullReferenceException("Invalid parent window provided.");

            m_twainWindow = twainWindow;

            if (appIdentity == null)
                throw new NullReferenceException("Invalid application identity provided.");

            m_identity = appIdentity;
            // The handle must exist before the source list is read. The call inside
            // QueryDataSources then returns early because the handle is already set.
            CreateInteropObject();
            QueryDataSources();

        }


        void QueryDataSources()
        {
            CreateInteropObject();

            IntPtr InteropArray;
            uint Length;
            // The native side returns a pointer to a packed array of identity structs plus an
            // element count.
            NeatInteropError err = nCaptureInterop.Instance.ncGetTwainSourceList(m_interopObj,  out InteropArray, out Length);

            nCaptureInterop.Instance.HandleInteropError(err);
            nint current = InteropArray;
            for (int i = 0; i < Length; ++i)
            {
                InteropTwainIdentity d = (InteropTwainIdentity)Marshal.PtrToStructure(current, typeof(InteropTwainIdentity));
                // Entries with Id 0 are skipped because the TwainCaptureSource constructor throws
                // ArgumentException for them.
                if (d.Id != 0)
                {
                    TwainCaptureSource newSource = new TwainCaptureSource(m_twainWindow, ApplicationIdentity, new TwainIdentity(d));
                    AddCaptureSource(newSource, new TwainCaptureSourceEqualityComparer());
                }

                // Moves to the next element by the marshalled struct size. With three entries of
                // size S, reads happen at offsets 0, S and 2S.
                current += Marshal.SizeOf(typeof(InteropTwainIdentity));
            }
        }
        

        /// <summary>
        /// Marshals the driver key to a Unicode CoTaskMem string and asks the native side for the
        /// matching TWAIN name. The name is copied into a managed string before both buffers are
        /// freed. The error is checked only after the frees, so the memory is released even if the
        /// error check raises. A null name pointer gives null from PtrToStringUni, and that becomes
        /// an empty string.
        /// </summary>
        private string GetTwainNameFromDevice(IDevice device)
        {
            nint Driver = Marshal.StringToCoTaskMemUni(device.DriverKey);
            nint TwainName = IntPtr.Zero;

            NeatInteropError err = nCaptureInterop.Instance.ncGetTwainNameFromHardware(m_interopObj, Driver, out TwainName);
            string retVal = Marshal.PtrToStringUni(TwainName);
            nCaptureInterop.Instance.ncFreeMemory(TwainName);
            Marshal.FreeCoTaskMem(Driver);

            nCaptureInterop.Instance.HandleInteropError(err);
            return retVal ??  string.Empty;
        }




        public IWin32Window Parent
        {
            get
            {
                return m_twainWindow;
            }
        }
        public TwainIdentity ApplicationIdentity
        {
            get
            {
                return m_identity;
            }
            // Replacing the identity after construction does not rebuild the native object,
            // because CreateInteropObject returns early once the handle exists.
            set
            {
                if (value == null)
                    throw new NullReferenceException("Application identity cannot be null.");

                m_identity = value;
            }
        }


        public override void NotifyDeviceConnected(IDevice device)
        {
            string twainName = GetTwainNameFromDevice(device);
            // Blank or whitespace-only names mean the device is not a TWAIN device, so the notice
            // is ignored.
            if (twainName.Trim() != string.Empty)
            {
                ITwainCaptureSource source = CaptureSources[twainName];
                // A null lookup result means no known source has that name, so no event is raised.
                if (source == null)
                    return;

                // The source updates its own state before listeners hear about the change.
                source.NotifyDeviceConnected(device);
                RaiseConnectionChangeEvent(source, true);
            }
        }

        public override void NotifyDeviceRemoved(IDevice device)
        {
            string twainName = GetTwainNameFromDevice(device);
            if (twainName.Trim() != string.Empty)
            {
                ITwainCaptureSource source = CaptureSources[twainName];
                if (source == null)
                    return;

                source.NotifyDeviceRemoved(device);
                RaiseConnectionChangeEvent(source, false);
            }
        }

        public override void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Zeroing the handle after release means a second Dispose call, or the finalizer, does not
        /// release it again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (m_interopObj != IntPtr.Zero)
            {
                nCaptureInterop.Instance.ncDisposeTwainProvider(m_interopObj);
                m_interopObj = System.IntPtr.Zero;
            }

            if (disposing)
                GC.SuppressFinalize(this);

        }
        ~TwainCaptureProvider()
        {
            Dispose(false);
        }
    }
}
