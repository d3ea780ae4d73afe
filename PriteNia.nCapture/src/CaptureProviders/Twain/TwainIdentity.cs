/*
 * Carries TWAIN identities and source settings between managed objects and the fixed-layout
 * structs passed to the native library. TwainIdentity and InteropTwainIdentity convert into each
 * other field by field. TwainCaptureSourceSettings adds source UI and transfer count to the common
 * settings. InteropTwainCaptureSourceSettings flattens both into one native struct and reuses
 * InteropCaptureSourceSettings for the common part. The field order of each struct is its memory
 * layout, so reordering a field changes what the native side reads.
 */
using System;
using System.Runtime.InteropServices;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// The TWAIN identity of an application or a data source.
    /// </summary>
    public class TwainIdentity : IEquatable<TwainIdentity>
    {
        public TwainIdentity()
        {
        }

        /// <summary>
        /// Copies the four fields. The strings arrive already limited by the struct's fixed
        /// buffers.
        /// </summary>
        public TwainIdentity(InteropTwainIdentity identity)
        {
            Id = identity.Id;
            Manufacturer = identity.Manufacturer;
            ProductFamily = identity.ProductFamily;
            ProductName = identity.ProductName;
        }

        public int Id { get; set; }
        public string Manufacturer { get; set; }
        public string ProductFamily { get; set; }
        public string ProductName { get; set; }

        /// <summary>
        /// Two identities are equal when Id and ProductName match, and Manufacturer and
        /// ProductFamily are ignored. So the same id and product name under another manufacturer
        /// still counts as equal. ProductName uses ordinal string equality, and a null other gives
        /// false.
        /// </summary>
        public bool Equals(TwainIdentity other)
        {
            return other != null && Id == other.Id && ProductName == other.ProductName;
        }
    }

    /// <summary>
    /// TW_IDENTITY as the native library passes it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct InteropTwainIdentity
    {
        public int Id;
        /// <summary>
        /// ByValTStr stores each string inline as a 34-byte ANSI buffer. On marshaling, a longer
        /// string is cut so that at most 33 characters plus the terminating null fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)] public string Manufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)] public string ProductFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)] public string ProductName;

        public InteropTwainIdentity(TwainIdentity identity)
        {
            Id = identity.Id;
            Manufacturer = identity.Manufacturer;
            ProductFamily = identity.ProductFamily;
            ProductName = identity.ProductName;
        }
    }

    /// <summary>
    /// How a TWAIN acquire ended.
    /// </summary>
    public enum TwainReturnCode
    {
        /// <summary>
        /// Numbering starts at an explicit zero, so Failure is 1 and OperationCancelled is 2.
        /// </summary>
        Success = 0,
        Failure,
        OperationCancelled
    }

    public interface ITwainCapturePage : ICapturePage
    {
    }

    public interface ITwainCaptureSourceEqualityComparer : ICaptureSourceEqualityComparer<ITwainCaptureSource, ITwainCaptureSourceSettings, ITwainCapturePage, ITwainCaptureSourceResult>
    {
    }

    /// <summary>
    /// The settings a TWAIN source reads from its driver.
    /// </summary>
    public class TwainCaptureSourceSettings : CaptureSourceSettings, ITwainCaptureSourceSettings
    {
        /// <summary>
        /// The base constructor builds all the common settings from the factory first. The two
        /// TWAIN-only settings are then built from the same factory.
        /// </summary>
        public TwainCaptureSourceSettings(TwainCaptureSourceSettingsFactory factory)
            : base(factory)
        {
            SourceUI = factory.CreateSourceUI();
            TransferCount = factory.CreateTransferCount();
        }

        public SourceUI SourceUI { get; private set; }
        public TransferCount TransferCount { get; private set; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InteropTwainCaptureSourceSettings
    {
        /// <summary>
        /// The field order differs from InteropCaptureSourceSettings: xfercount sits after autofeed
        /// and sourceUI after gamma. That is why the common struct cannot be passed in its place,
        /// and its fields are copied one by one instead.
        /// </summary>
        public InteropBoolSetting duplex;
        public InteropBoolSetting feeder;
        public InteropBoolSetting autofeed;
        public InteropIntSetting xfercount;
        public InteropResolutionSetting resolution;
        public InteropColorModeSetting colorMode;
        public InteropImageSizeSetting imageSize;
        public InteropRangeSetting brightness;
        public InteropRangeSetting contrast;
        public InteropRangeSetting gamma;
        public InteropBoolSetting sourceUI;
        public InteropBoolSetting documentfaceup;
        public InteropBoolSetting customLEDBlink;

        /// <summary>
        /// Builds the common part once and copies its fields across. It then fills xfercount from
        /// TransferCount and sourceUI from SourceUI. The list fields keep the zero pointer and size
        /// that the common constructor leaves in them.
        /// </summary>
        public InteropTwainCaptureSourceSettings(ITwainCaptureSourceSettings settings)
        {
            InteropCaptureSourceSettings common = new InteropCaptureSourceSettings(settings);
            duplex = common.duplex;
            feeder = common.feeder;
            autofeed = common.autofeed;
            xfercount = new InteropIntSetting { supported = settings.TransferCount.IsSupported, defaultValue = settings.TransferCount.DefaultValue, currentValue = settings.TransferCount.CurrentValue };
            resolution = common.resolution;
            colorMode = common.colorMode;
            imageSize = common.imageSize;
            brightness = common.brightness;
            contrast = common.contrast;
            gamma = common.gamma;
            sourceUI = new InteropBoolSetting(settings.SourceUI);
            documentfaceup = common.documentFaceUp;
            customLEDBlink = common.customLEDBlink;
        }
    }
}
