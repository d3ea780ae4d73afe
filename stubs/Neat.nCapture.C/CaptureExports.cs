// Stand-in for the native Neat.nCapture.C.dll (Neat scanners and TWAIN). It knows one scanner:
// a Neat ADF whose pages are the image files of the folder named by the NEAT_SCANNER_FOLDER
// environment variable. When that folder is set, the device manager reports the scanner as soon
// as the imaging device class is watched; an acquire feeds the folder's images (sorted by name,
// last page first as the ADF does, in the chosen colour mode) through the page callback and
// ends with the acquire result; calibrating and cleaning end at once with success. TWAIN has no
// sources here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PriteNia.Common;
using PriteNia.Imaging;
using PriteNia.nCapture;
using PriteNia.nCapture.CaptureProviders.Neat;
using PriteNia.nCapture.CaptureProviders.Twain;
using PriteNia.nCapture.CaptureSource.Settings;
using PriteNia.nCapture.DeviceManager;
using Neat.Engines.Common;

namespace Neat.nCapture.C
{
    public class CaptureExports : NeatExports
    {
        public const string FolderSetting = "NEAT_SCANNER_FOLDER";
        private const string VendorId = "F01D";
        private static readonly Guid ImageDeviceClass = new Guid("{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}");
        private static readonly NeatCaptureSourceType FolderScannerType = NeatCaptureSourceType.NeatADF;

        private static readonly Dictionary<IntPtr, nCaptureInterop.ncDeviceManagerCallback> m_managers = new Dictionary<IntPtr, nCaptureInterop.ncDeviceManagerCallback>();
        private static readonly Dictionary<IntPtr, Source> m_sources = new Dictionary<IntPtr, Source>();

        private class Source
        {
            public NeatCaptureSourceType Type;
            public nCaptureInterop.ncNeatCaptureSourceOperationCallback Operation;
            public nCaptureInterop.ncCaptureSourceAcquireCallback Page;
            public InteropCaptureSourceSettings Settings;
            public bool Loaded;
        }

        #region Device manager

        internal static IntPtr ncCreateDeviceManager(nCaptureInterop.ncDeviceManagerCallback eventCallback)
        {
            IntPtr handle = NewHandle();
            lock (m_managers)
                m_managers[handle] = eventCallback;
            return handle;
        }

        public static void ncDisposeDeviceManager(IntPtr deviceManager)
        {
            lock (m_managers)
                m_managers.Remove(deviceManager);
        }

        /// <summary>
        /// Watching the imaging devices reports the folder scanner, when its folder is set.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncAddDeviceClassFilter(IntPtr deviceManager, Guid deviceClass)
        {
            nCaptureInterop.ncDeviceManagerCallback callback;
            lock (m_managers)
                m_managers.TryGetValue(deviceManager, out callback);
            if (callback == null)
                return Fail(NeatInteropWrapper.NeatInteropError.NullReference, "Unknown device manager.", "deviceManager");

            if (deviceClass == ImageDeviceClass && ScannerFolder() != null)
            {
                IntPtr vid = ToNative(VendorId), pid = ToNative(ProductId(FolderScannerType)), name = ToNative(DeviceName(FolderScannerType)), key = ToNative(DriverKey(FolderScannerType));
                try
                {
                    callback(NCDeviceEvent.DeviceConnected, vid, pid, name, key);
                }
                finally
                {
                    ncFreeMemory(vid); ncFreeMemory(pid); ncFreeMemory(name); ncFreeMemory(key);
                }
            }
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncRemoveDeviceClassFilter(IntPtr deviceManager, Guid deviceClass)
        {
            return NeatInteropWrapper.NeatInteropError.None;
        }

        #endregion

        #region Neat capture sources

        internal static NeatInteropWrapper.NeatInteropError ncCreateNeatCaptureSource(NeatCaptureSourceType captureSourceType,
            nCaptureInterop.ncNeatCaptureSourceOperationCallback operationCallback, nCaptureInterop.ncCaptureSourceAcquireCallback pageCallback,
            nCaptureInterop.ncNeatCaptureSourceButtonCallback buttonCallback, ref IntPtr neatSource)
        {
            neatSource = NewHandle();
            var source = new Source { Type = captureSourceType, Operation = operationCallback, Page = pageCallback };
            source.Settings = DefaultSettings(captureSourceType);
            lock (m_sources)
                m_sources[neatSource] = source;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static void ncDisposeNeatCaptureSource(IntPtr neatCaptureSource)
        {
            lock (m_sources)
                m_sources.Remove(neatCaptureSource);
        }

        public static NeatInteropWrapper.NeatInteropError ncGetCaptureSourceDeviceInfo(IntPtr captureSource, out IntPtr vid, out IntPtr pid, out IntPtr name, out IntPtr driverKey)
        {
            Source source = Find(captureSource);
            vid = pid = name = driverKey = IntPtr.Zero;
            if (source == null)
                return Fail(NeatInteropWrapper.NeatInteropError.NullReference, "Unknown capture source.", "captureSource");
            vid = ToNative(VendorId);
            pid = ToNative(ProductId(source.Type));
            name = ToNative(DeviceName(source.Type));
            driverKey = ToNative(DriverKey(source.Type));
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncLoadCaptureSource(IntPtr captureSource)
        {
            Source source = Find(captureSource);
            if (source == null || source.Type != FolderScannerType || ScannerFolder() == null)
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidOperation, "The scanner is not connected.", DeviceName(source == null ? NeatCaptureSourceType.Unknown : source.Type));
            source.Loaded = true;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncUnloadCaptureSource(IntPtr captureSource)
        {
            Source source = Find(captureSource);
            if (source != null)
                source.Loaded = false;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static void ncCancelCaptureSourceOperation(IntPtr captureSource, bool userCancel)
        {
        }

        public static NeatInteropWrapper.NeatInteropError ncGetCaptureSourceSettings(IntPtr captureSource, ref InteropCaptureSourceSettings settings)
        {
            Source source = Find(captureSource);
            if (source == null)
                return Fail(NeatInteropWrapper.NeatInteropError.NullReference, "Unknown capture source.", "captureSource");
            settings = source.Settings;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncSetCaptureSourceSettings(IntPtr captureSource, InteropCaptureSourceSettings settings)
        {
            Source source = Find(captureSource);
            if (source == null)
                return Fail(NeatInteropWrapper.NeatInteropError.NullReference, "Unknown capture source.", "captureSource");
            source.Settings.duplex.currentValue = settings.duplex.currentValue;
            source.Settings.colorMode.currentValue = settings.colorMode.currentValue;
            source.Settings.resolution.currentValue = settings.resolution.currentValue;
            source.Settings.customLEDBlink.currentValue = settings.customLEDBlink.currentValue;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        /// <summary>
        /// Feeds the folder's images as the scanned pages, then reports the end of the acquire.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncAcquireCaptureSource(IntPtr captureSource)
        {
            Source source = Find(captureSource);
            if (source == null || !source.Loaded)
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidOperation, "The scanner is not loaded.", "captureSource");

            List<string> pages = PageFiles();
            if (pages.Count == 0)
            {
                Report(source, NeatCaptureSourceOperationType.Acquire, NeatResultCode.NoPaper, "There is no paper in the scanner.");
                return NeatInteropWrapper.NeatInteropError.None;
            }

            // The ADF feeds the stack from its last page.
            pages.Reverse();
            foreach (string page in pages)
            {
                byte[] image;
                using (Bitmap bitmap = Decode(File.ReadAllBytes(page)))
                using (Bitmap scanned = ApplyColorMode(bitmap, source.Settings.colorMode.currentValue))
                    image = Encode(scanned, NeatImageFormat.Bitmap, 100);

                IntPtr front = Marshal.AllocHGlobal(image.Length);
                try
                {
                    Marshal.Copy(image, 0, front, image.Length);
                    source.Page(front, image.Length, IntPtr.Zero, 0);
                }
                finally
                {
                    Marshal.FreeHGlobal(front);
                }
            }
            Report(source, NeatCaptureSourceOperationType.Acquire, NeatResultCode.Success, "Scan complete.");
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncCalibrateNeatCaptureSource(IntPtr neatCaptureSource)
        {
            return Operate(neatCaptureSource, NeatCaptureSourceOperationType.Calibrate, "Calibration complete.");
        }

        public static NeatInteropWrapper.NeatInteropError ncCleanNeatCaptureSource(IntPtr neatCaptureSource)
        {
            return Operate(neatCaptureSource, NeatCaptureSourceOperationType.Clean, "Cleaning complete.");
        }

        public static NeatInteropWrapper.NeatInteropError ncCheckNeatCaptureSourceCalibration(IntPtr neatCaptureSource, out bool isCalibrated)
        {
            isCalibrated = Find(neatCaptureSource) != null;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncCheckNeatCaptureSourcePaper(IntPtr neatCaptureSource, out bool hasPaper)
        {
            hasPaper = ScannerFolder() != null && PageFiles().Count > 0;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncSuspendCaptureSource(IntPtr captureSource)
        {
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncResumeCaptureSource(IntPtr captureSource)
        {
            return NeatInteropWrapper.NeatInteropError.None;
        }

        #endregion

        #region TWAIN (no sources)

        public static NeatInteropWrapper.NeatInteropError ncCreateTwainCaptureProvider(ref InteropTwainIdentity appId, ref IntPtr hWnd, ref IntPtr twainProvider)
        {
            twainProvider = NewHandle();
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static void ncDisposeTwainCaptureProvider(IntPtr twainProvider)
        {
        }

        public static NeatInteropWrapper.NeatInteropError ncGetTwainSourceList(IntPtr twainProvider, out IntPtr sources, out UInt32 sourceSize)
        {
            sources = Marshal.AllocHGlobal(1);
            sourceSize = 0;
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static NeatInteropWrapper.NeatInteropError ncGetTwainNameFromHardware(IntPtr twainProvider, IntPtr driverKey, out IntPtr twainDS)
        {
            twainDS = ToNative(string.Empty);
            return NeatInteropWrapper.NeatInteropError.None;
        }

        internal static NeatInteropWrapper.NeatInteropError ncCreateTwainCaptureSource(ref IntPtr hWnd, ref InteropTwainIdentity appId, InteropTwainIdentity sourceId,
            nCaptureInterop.ncCaptureSourceAcquireCallback pageCallback, nCaptureInterop.ncTwainAcquireCompleteCallback completeCallback, ref IntPtr twainSource)
        {
            return Fail(NeatInteropWrapper.NeatInteropError.InvalidOperation, "There are no TWAIN sources.", sourceId.ProductName);
        }

        public static void ncDisposeTwainCaptureSource(IntPtr twainSource)
        {
        }

        public static NeatInteropWrapper.NeatInteropError ncGetTwainCaptureSourceSettings(IntPtr twainSource, ref InteropTwainCaptureSourceSettings settings)
        {
            return Fail(NeatInteropWrapper.NeatInteropError.InvalidOperation, "There are no TWAIN sources.", "twainSource");
        }

        public static NeatInteropWrapper.NeatInteropError ncSetTwainCaptureSourceSettings(IntPtr twainSource, InteropTwainCaptureSourceSettings settings)
        {
            return Fail(NeatInteropWrapper.NeatInteropError.InvalidOperation, "There are no TWAIN sources.", "twainSource");
        }

        public static bool ncProcessTwainMessage(IntPtr twainSource, ref Message msg)
        {
            return false;
        }

        #endregion

        #region Helpers

        private static Source Find(IntPtr handle)
        {
            lock (m_sources)
            {
                Source source;
                m_sources.TryGetValue(handle, out source);
                return source;
            }
        }

        private static NeatInteropWrapper.NeatInteropError Operate(IntPtr handle, NeatCaptureSourceOperationType operation, string description)
        {
            Source source = Find(handle);
            if (source == null || !source.Loaded)
                return Fail(NeatInteropWrapper.NeatInteropError.InvalidOperation, "The scanner is not loaded.", "captureSource");
            Report(source, operation, NeatResultCode.Success, description);
            return NeatInteropWrapper.NeatInteropError.None;
        }

        private static void Report(Source source, NeatCaptureSourceOperationType operation, NeatResultCode result, string description)
        {
            IntPtr text = ToNative(description);
            try
            {
                source.Operation(operation, result, text);
            }
            finally
            {
                ncFreeMemory(text);
            }
        }

        private static string ScannerFolder()
        {
            string folder = Environment.GetEnvironmentVariable(FolderSetting);
            return string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? null : folder;
        }

        private static List<string> PageFiles()
        {
            var pages = new List<string>();
            string folder = ScannerFolder();
            if (folder == null)
                return pages;
            foreach (string file in Directory.GetFiles(folder))
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                if (extension == ".png" || extension == ".jpg" || extension == ".jpeg" || extension == ".bmp" || extension == ".tif" || extension == ".tiff" || extension == ".gif")
                    pages.Add(file);
            }
            pages.Sort(StringComparer.Ordinal);
            return pages;
        }

        private static string ProductId(NeatCaptureSourceType type)
        {
            return ((int)type).ToString("X4");
        }

        private static string DeviceName(NeatCaptureSourceType type)
        {
            return type == FolderScannerType ? "Neat ADF Scanner" : "Neat " + type;
        }

        private static string DriverKey(NeatCaptureSourceType type)
        {
            return @"USB\VID_" + VendorId + "&PID_" + ProductId(type);
        }

        private static InteropCaptureSourceSettings DefaultSettings(NeatCaptureSourceType type)
        {
            bool adf = type == NeatCaptureSourceType.NeatADF || type == NeatCaptureSourceType.NeatADF2008;
            var settings = new InteropCaptureSourceSettings();
            settings.duplex = new InteropBoolSetting { supported = adf };
            settings.feeder = new InteropBoolSetting { supported = adf, defaultValue = adf, currentValue = adf };
            settings.autofeed = new InteropBoolSetting { supported = adf, defaultValue = adf, currentValue = adf };
            settings.resolution = new InteropResolutionSetting { supported = true, defaultValue = ImageResolution.eDPI300, currentValue = ImageResolution.eDPI300, supportedValues = ToNative(new[] { 150, 200, 300, 600 }), supportedValuesSize = 4 };
            settings.colorMode = new InteropColorModeSetting { supported = true, defaultValue = PixelType.eRGB, currentValue = PixelType.eRGB, supportedValues = ToNative(new[] { (int)PixelType.eBW, (int)PixelType.eGray, (int)PixelType.eRGB }), supportedValuesSize = 3 };
            settings.imageSize = new InteropImageSizeSetting { supported = true, defaultValue = ImageFrameSize.eAuto, currentValue = ImageFrameSize.eAuto, supportedValues = ToNative(new[] { (int)ImageFrameSize.eAuto }), supportedValuesSize = 1 };
            settings.brightness = new InteropRangeSetting { supported = false, minValue = -100, maxValue = 100, step = 1 };
            settings.contrast = new InteropRangeSetting { supported = false, minValue = -100, maxValue = 100, step = 1 };
            settings.gamma = new InteropRangeSetting { supported = false, defaultValue = 100, currentValue = 100, minValue = 10, maxValue = 400, step = 1 };
            settings.documentFaceUp = new InteropBoolSetting();
            settings.customLEDBlink = new InteropBoolSetting { supported = true };
            return settings;
        }

        private static Bitmap ApplyColorMode(Bitmap page, PixelType mode)
        {
            if (mode == PixelType.eRGB)
                return (Bitmap)page.Clone();
            byte[] luminance = Luminance(page);
            int threshold = OtsuThreshold(luminance);
            var result = new Bitmap(page.Width, page.Height, PixelFormat.Format24bppRgb);
            result.SetResolution(page.HorizontalResolution, page.VerticalResolution);
            BitmapData data = result.LockBits(new Rectangle(Point.Empty, result.Size), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] raw = new byte[data.Stride * result.Height];
            for (int y = 0; y < result.Height; y++)
                for (int x = 0; x < result.Width; x++)
                {
                    byte l = luminance[y * result.Width + x];
                    byte value = mode == PixelType.eBW ? (l <= threshold ? (byte)0 : (byte)255) : l;
                    int i = y * data.Stride + x * 3;
                    raw[i] = raw[i + 1] = raw[i + 2] = value;
                }
            Marshal.Copy(raw, 0, data.Scan0, raw.Length);
            result.UnlockBits(data);
            return result;
        }

        #endregion
    }
}
