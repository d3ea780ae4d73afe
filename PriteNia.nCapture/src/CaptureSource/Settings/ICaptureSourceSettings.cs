/*
 * Defines the settings model shared by all capture sources and its native mirror. Each setting is
 * an object holding a support flag, a default value and a current value, with list and range
 * variants. CaptureSourceSettings asks a factory for all eleven settings once, at construction.
 * The Interop structs copy those objects into sequential records for the native library. The field
 * order and the enum numbers are part of that layout, so both sides must change together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PriteNia.nCapture.CaptureSource.Settings
{
    #region ICaptureSourceSettings

    /// <summary>
    /// The settings a capture source offers. Each setting says whether the device supports it,
    /// its default and the value to use for the next acquire.
    /// </summary>
    public interface ICaptureSourceSettings
    {
        Duplex Duplex { get; }
        Feeder Feeder { get; }
        AutoFeed AutoFeed { get; }
        Resolution Resolution { get; }
        ColorMode ColorMode { get; }
        ImageSize ImageSize { get; }
        Brightness Brightness { get; }
        Contrast Contrast { get; }
        Gamma Gamma { get; }
        DocumentFaceUp DocumentFaceUp { get; }
        CustomLEDBlink CustomLEDBlink { get; }
    }

    /// <summary>
    /// The settings built from a settings factory.
    /// </summary>
    public abstract class CaptureSourceSettings : ICaptureSourceSettings
    {
        /// <summary>
        /// Calls the factory once per setting, in the order of the interface. The setting objects
        /// stay fixed for the life of the settings, but each one's CurrentValue remains writable.
        /// Callers therefore change a value through the existing object rather than by replacing
        /// it.
        /// </summary>
        protected CaptureSourceSettings(CaptureSourceSettingsFactory factory)
        {
            Duplex = factory.CreateDuplex();
            Feeder = factory.CreateFeeder();
            AutoFeed = factory.CreateAutoFeed();
            Resolution = factory.CreateResolution();
            ColorMode = factory.CreateColorMode();
            ImageSize = factory.CreateImageSize();
            Brightness = factory.CreateBrightness();
            Contrast = factory.CreateContrast();
            Gamma = factory.CreateGamma();
            DocumentFaceUp = factory.CreateDocumentFaceUp();
            CustomLEDBlink = factory.CreateCustomLEDBlink();
        }

        public Duplex Duplex { get; private set; }
        public Feeder Feeder { get; private set; }
        public AutoFeed AutoFeed { get; private set; }
        public Resolution Resolution { get; private set; }
        public ColorMode ColorMode { get; private set; }
        public ImageSize ImageSize { get; private set; }
        public Brightness Brightness { get; private set; }
        public Contrast Contrast { get; private set; }
        public Gamma Gamma { get; private set; }
        public DocumentFaceUp DocumentFaceUp { get; private set; }
        public CustomLEDBlink CustomLEDBlink { get; private set; }
    }

    #endregion ICaptureSourceSettings

    #region Setting values

    /// <summary>
    /// These numbers travel as ints in the interop structs, so eBW, eGray and eRGB must keep 0, 1
    /// and 2.
    /// </summary>
    public enum PixelType
    {
        eBW = 0,
        eGray = 1,
        eRGB = 2
    }

    /// <summary>
    /// Each value equals its dots per inch, so casting eDPI300 to int gives 300 directly.
    /// </summary>
    public enum ImageResolution
    {
        eDPI150 = 150,
        eDPI200 = 200,
        eDPI300 = 300,
        eDPI600 = 600
    }

    /// <summary>
    /// eAuto is 0, and the rest follow as 1 to 4, from eLetter to eBusinessCard. These numbers are
    /// what the native side sees.
    /// </summary>
    public enum ImageFrameSize
    {
        eAuto = 0,
        eLetter,
        eLegal,
        eA4,
        eBusinessCard
    }

    /// <summary>
    /// One setting of a capture source.
    /// </summary>
    public class CaptureSourceSetting<T>
    {
        /// <summary>
        /// The current value starts equal to the default, so an untouched setting sends the same
        /// value in both fields.
        /// </summary>
        public CaptureSourceSetting(bool supported, T defaultValue)
        {
            IsSupported = supported;
            DefaultValue = defaultValue;
            CurrentValue = defaultValue;
        }

        public bool IsSupported { get; private set; }
        public T DefaultValue { get; private set; }
        /// <summary>
        /// CurrentValue is the only member that can change after construction.
        /// </summary>
        public T CurrentValue { get; set; }
    }

    /// <summary>
    /// A setting that takes one of a list of values.
    /// </summary>
    public class CaptureSourceListSetting<T> : CaptureSourceSetting<T>
    {
        /// <summary>
        /// The given list is stored by reference, so later changes to that list show through
        /// SupportedValues.
        /// </summary>
        public CaptureSourceListSetting(bool supported, T defaultValue, IList<T> supportedValues)
            : base(supported, defaultValue)
        {
            SupportedValues = supportedValues;
        }

        public IList<T> SupportedValues { get; private set; }
    }

    /// <summary>
    /// A setting that takes a value in a range.
    /// </summary>
    public class CaptureSourceRangeSetting : CaptureSourceSetting<int>
    {
        /// <summary>
        /// Min, max and step are stored as given and are fixed after construction. Only
        /// CurrentValue moves.
        /// </summary>
        public CaptureSourceRangeSetting(bool supported, int defaultValue, int minValue, int maxValue, int step)
            : base(supported, defaultValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            Step = step;
        }

        public int MinValue { get; private set; }
        public int MaxValue { get; private set; }
        public int Step { get; private set; }
    }

    /// <summary>
    /// Each setting gets its own named type so the settings interface can tell, say, Duplex from
    /// Feeder, although both hold a bool. The constructors only forward their arguments.
    /// </summary>
    public class Duplex : CaptureSourceSetting<bool> { public Duplex(bool supported, bool defaultValue) : base(supported, defaultValue) { } }
    public class Feeder : CaptureSourceSetting<bool> { public Feeder(bool supported, bool defaultValue) : base(supported, defaultValue) { } }
    public class AutoFeed : CaptureSourceSetting<bool> { public AutoFeed(bool supported, bool defaultValue) : base(supported, defaultValue) { } }
    public class DocumentFaceUp : CaptureSourceSetting<bool> { public DocumentFaceUp(bool supported, bool defaultValue) : base(supported, defaultValue) { } }
    public class CustomLEDBlink : CaptureSourceSetting<bool> { public CustomLEDBlink(bool supported, bool defaultValue) : base(supported, defaultValue) { } }
    /// <summary>
    /// SourceUI and TransferCount are not among the common settings. TwainCaptureSourceSettings
    /// adds them.
    /// </summary>
    public class SourceUI : CaptureSourceSetting<bool> { public SourceUI(bool supported, bool defaultValue) : base(supported, defaultValue) { } }
    public class TransferCount : CaptureSourceSetting<int> { public TransferCount(bool supported, int defaultValue) : base(supported, defaultValue) { } }

    /// <summary>
    /// The list settings differ only in the enum they hold. The interop copy sends their default
    /// and current values as that enum's number.
    /// </summary>
    public class Resolution : CaptureSourceListSetting<ImageResolution>
    {
        public Resolution(bool supported, ImageResolution defaultValue, IList<ImageResolution> supportedValues) : base(supported, defaultValue, supportedValues) { }
    }

    public class ColorMode : CaptureSourceListSetting<PixelType>
    {
        public ColorMode(bool supported, PixelType defaultValue, IList<PixelType> supportedValues) : base(supported, defaultValue, supportedValues) { }
    }

    public class ImageSize : CaptureSourceListSetting<ImageFrameSize>
    {
        public ImageSize(bool supported, ImageFrameSize defaultValue, IList<ImageFrameSize> supportedValues) : base(supported, defaultValue, supportedValues) { }
    }

    public class Brightness : CaptureSourceRangeSetting { public Brightness(bool supported, int defaultValue, int minValue, int maxValue, int step) : base(supported, defaultValue, minValue, maxValue, step) { } }
    public class Contrast : CaptureSourceRangeSetting { public Contrast(bool supported, int defaultValue, int minValue, int maxValue, int step) : base(supported, defaultValue, minValue, maxValue, step) { } }
    public class Gamma : CaptureSourceRangeSetting { public Gamma(bool supported, int defaultValue, int minValue, int maxValue, int step) : base(supported, defaultValue, minValue, maxValue, step) { } }

    #endregion Setting values

    #region Interop structures

    /// <summary>
    /// The settings as the native capture library reads and writes them. Lists come as a native
    /// array of ints with its length.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct InteropBoolSetting
    {
        /// <summary>
        /// U1 marshals each bool as one byte instead of the four-byte default, so this struct is
        /// three bytes long.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] public bool supported;
        [MarshalAs(UnmanagedType.U1)] public bool defaultValue;
        [MarshalAs(UnmanagedType.U1)] public bool currentValue;

        /// <summary>
        /// Accepts any bool setting, so all the named bool types convert the same way.
        /// </summary>
        public InteropBoolSetting(CaptureSourceSetting<bool> setting)
        {
            supported = setting.IsSupported;
            defaultValue = setting.DefaultValue;
            currentValue = setting.CurrentValue;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InteropIntSetting
    {
        /// <summary>
        /// With sequential layout, the int after the one-byte flag is aligned to offset 4. So
        /// defaultValue sits at 4 and currentValue at 8, and the struct takes 12 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] public bool supported;
        public int defaultValue;
        public int currentValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InteropRangeSetting
    {
        /// <summary>
        /// The same alignment applies: supported is at offset 0, the five ints follow at offsets 4
        /// to 20, and the struct takes 24 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] public bool supported;
        public int defaultValue;
        public int currentValue;
        public int minValue;
        public int maxValue;
        public int step;

        public InteropRangeSetting(CaptureSourceRangeSetting setting)
        {
            supported = setting.IsSupported;
            defaultValue = setting.DefaultValue;
            currentValue = setting.CurrentValue;
            minValue = setting.MinValue;
            maxValue = setting.MaxValue;
            step = setting.Step;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InteropResolutionSetting
    {
        [MarshalAs(UnmanagedType.U1)] public bool supported;
        /// <summary>
        /// Enum fields marshal as their int value, so eDPI600 is sent as 600.
        /// </summary>
        public ImageResolution defaultValue;
        public ImageResolution currentValue;
        public IntPtr supportedValues;
        public int supportedValuesSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InteropColorModeSetting
    {
        [MarshalAs(UnmanagedType.U1)] public bool supported;
        public PixelType defaultValue;
        public PixelType currentValue;
        public IntPtr supportedValues;
        public int supportedValuesSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InteropImageSizeSetting
    {
        [MarshalAs(UnmanagedType.U1)] public bool supported;
        public ImageFrameSize defaultValue;
        public ImageFrameSize currentValue;
        public IntPtr supportedValues;
        public int supportedValuesSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InteropCaptureSourceSettings
    {
        /// <summary>
        /// This field order is the native layout. The TWAIN struct repeats it with its own fields
        /// inserted.
        /// </summary>
        public InteropBoolSetting duplex;
        public InteropBoolSetting feeder;
        public InteropBoolSetting autofeed;
        public InteropResolutionSetting resolution;
        public InteropColorModeSetting colorMode;
        public InteropImageSizeSetting imageSize;
        public InteropRangeSetting brightness;
        public InteropRangeSetting contrast;
        public InteropRangeSetting gamma;
        public InteropBoolSetting documentFaceUp;
        public InteropBoolSetting customLEDBlink;

        /// <summary>
        /// Carries the chosen values to the native library; the lists of supported values stay
        /// with the library.
        /// </summary>
        public InteropCaptureSourceSettings(ICaptureSourceSettings settings)
        {
            // Reads each setting of the interface once. A null setting throws as soon as its
            // IsSupported is read.
            duplex = new InteropBoolSetting(settings.Duplex);
            feeder = new InteropBoolSetting(settings.Feeder);
            autofeed = new InteropBoolSetting(settings.AutoFeed);
            // The object initializers set only the flag, default and current value. That leaves
            // supportedValues as IntPtr.Zero and supportedValuesSize as 0.
            resolution = new InteropResolutionSetting { supported = settings.Resolution.IsSupported, defaultValue = settings.Resolution.DefaultValue, currentValue = settings.Resolution.CurrentValue };
            colorMode = new InteropColorModeSetting { supported = settings.ColorMode.IsSupported, defaultValue = settings.ColorMode.DefaultValue, currentValue = settings.ColorMode.CurrentValue };
            imageSize = new InteropImageSizeSetting { supported = settings.ImageSize.IsSupported, defaultValue = settings.ImageSize.DefaultValue, currentValue = settings.ImageSize.CurrentValue };
            brightness = new InteropRangeSetting(settings.Brightness);
            contrast = new InteropRangeSetting(settings.Contrast);
            gamma = new InteropRangeSetting(settings.Gamma);
            documentFaceUp = new InteropBoolSetting(settings.DocumentFaceUp);
            customLEDBlink = new InteropBoolSetting(settings.CustomLEDBlink);
        }
    }

    #endregion Interop structures
}
