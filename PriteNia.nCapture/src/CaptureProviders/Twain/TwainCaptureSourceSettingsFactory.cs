/*
 * Turns a native snapshot of a TWAIN source's capabilities into managed setting objects. The
 * internal factory asks the interop layer once, at construction, to fill an
 * InteropTwainCaptureSourceSettings struct, and every Create method then reads from that stored
 * struct, so the settings reflect the device as it was at construction time. Each call builds a
 * new setting object from the supported flag and the default and current values, plus a value list
 * or a range where the capability has one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders.Twain
{
    /// <summary>
    /// Factory to create the settings of supported twain devices.
    /// </summary>
    public abstract class TwainCaptureSourceSettingsFactory : CaptureSourceSettingsFactory
    {
        /// <summary>
        /// Creates the setting for the SourceUI.
        /// </summary>
        public abstract SourceUI CreateSourceUI();

        /// <summary>
        /// Creates the setting for a TransferCount.
        /// </summary>
        public abstract TransferCount CreateTransferCount();
    }

    /// <summary>
    /// Concrete factory backed by a struct that is filled from native code only in its constructor.
    /// </summary>
    internal class TwainSettingsFactory : TwainCaptureSourceSettingsFactory
    {
        InteropTwainCaptureSourceSettings m_interopSettings;

        /// <summary>
        /// interopObj is passed straight to the native settings query, and the returned status goes
        /// to HandleInteropError before the constructor returns, so a failed query is handled
        /// before any Create method reads the struct.
        /// </summary>
        internal TwainSettingsFactory(IntPtr interopObj)
        {
            m_interopSettings = new InteropTwainCaptureSourceSettings();
            var w = nCaptureInterop.Instance.ncGetTwainCaptureSourceSettings(interopObj, ref m_interopSettings);
            nCaptureInterop.Instance.HandleInteropError(w);
        }

        /// <summary>
        /// CurrentValue is set by the initializer after the constructor has run, so the object is
        /// first built from the supported and default values and then takes the device's current
        /// value.
        /// </summary>
        public override Duplex CreateDuplex()
        {
            return new Duplex(m_interopSettings.duplex.supported, m_interopSettings.duplex.defaultValue)
            {
                CurrentValue = m_interopSettings.duplex.currentValue
            };
        }

        public override Feeder CreateFeeder()
        {
            return new Feeder(m_interopSettings.feeder.supported, m_interopSettings.feeder.defaultValue)
            {
                CurrentValue = m_interopSettings.feeder.currentValue
            };
        }

        public override AutoFeed CreateAutoFeed()
        {
            return new AutoFeed(m_interopSettings.autofeed.supported, m_interopSettings.autofeed.defaultValue)
            {
                CurrentValue = m_interopSettings.autofeed.currentValue
            };
        }

        public override TransferCount CreateTransferCount()
        {
            return new TransferCount(m_interopSettings.xfercount.supported, m_interopSettings.xfercount.defaultValue)
            {
                CurrentValue = m_interopSettings.xfercount.currentValue
            };
        }

        /// <summary>
        /// Copies supportedValuesSize ints from the native array, then casts each one to
        /// ImageResolution; for example, a size of 3 yields a three-item list in native order.
        /// </summary>
        public override Resolution CreateResolution()
        {
            var values = new int[m_interopSettings.resolution.supportedValuesSize];
            // The copy is skipped when the size is zero, so the native pointer is not read and the
            // list stays empty.
            if (m_interopSettings.resolution.supportedValuesSize > 0) Marshal.Copy(m_interopSettings.resolution.supportedValues, values, 0, m_interopSettings.resolution.supportedValuesSize);
            var supportedValues = new List<ImageResolution>();
            for (int i = 0; i < values.Length; i++)
            {
                // The cast keeps any int, including values that have no named ImageResolution
                // member.
                supportedValues.Add((ImageResolution)values[i]);
            }

            return new Resolution(m_interopSettings.resolution.supported, m_interopSettings.resolution.defaultValue, supportedValues)
            {
                CurrentValue = m_interopSettings.resolution.currentValue
            };
        }

        /// <summary>
        /// Uses the same copy-and-cast steps as CreateResolution, producing PixelType values for
        /// the supported color modes.
        /// </summary>
        public override ColorMode CreateColorMode()
        {
            var values = new int[m_interopSettings.colorMode.supportedValuesSize];
            if (m_interopSettings.colorMode.supportedValuesSize > 0) Marshal.Copy(m_interopSettings.colorMode.supportedValues, values, 0, m_interopSettings.colorMode.supportedValuesSize);
            var supportedValues = new List<PixelType>();
            for (int i = 0; i < values.Length; i++)
            {
                supportedValues.Add((PixelType)values[i]);
            }

            return new ColorMode(m_interopSettings.colorMode.supported, m_interopSettings.colorMode.defaultValue, supportedValues)
            {
                CurrentValue = m_interopSettings.colorMode.currentValue
            };
        }

        /// <summary>
        /// Uses the same steps again, casting each native int to ImageFrameSize.
        /// </summary>
        public override ImageSize CreateImageSize()
        {
            var values = new int[m_interopSettings.imageSize.supportedValuesSize];
            if (m_interopSettings.imageSize.supportedValuesSize > 0) Marshal.Copy(m_interopSettings.imageSize.supportedValues, values, 0, m_interopSettings.imageSize.supportedValuesSize);
            var supportedValues = new List<ImageFrameSize>();
            for (int i = 0; i < values.Length; i++)
            {
                supportedValues.Add((ImageFrameSize)values[i]);
            }

            return new ImageSize(m_interopSettings.imageSize.supported, m_interopSettings.imageSize.defaultValue, supportedValues)
            {
                CurrentValue = m_interopSettings.imageSize.currentValue
            };
        }

        /// <summary>
        /// Range settings also carry minValue, maxValue and step from the native struct, alongside
        /// the supported, default and current values.
        /// </summary>
        public override Brightness CreateBrightness()
        {
            return new Brightness(m_interopSettings.brightness.supported, m_interopSettings.brightness.defaultValue, m_interopSettings.brightness.minValue, m_interopSettings.brightness.maxValue, m_interopSettings.brightness.step)
            {
                CurrentValue = m_interopSettings.brightness.currentValue
            };
        }

        public override Contrast CreateContrast()
        {
            return new Contrast(m_interopSettings.contrast.supported, m_interopSettings.contrast.defaultValue, m_interopSettings.contrast.minValue, m_interopSettings.contrast.maxValue, m_interopSettings.contrast.step)
            {
                CurrentValue = m_interopSettings.contrast.currentValue
            };
        }

        public override Gamma CreateGamma()
        {
            return new Gamma(m_interopSettings.gamma.supported, m_interopSettings.gamma.defaultValue, m_interopSettings.gamma.minValue, m_interopSettings.gamma.maxValue, m_interopSettings.gamma.step)
            {
                CurrentValue = m_interopSettings.gamma.currentValue
            };
        }

        /// <summary>
        /// SourceUI and TransferCount are declared on the abstract TWAIN factory above, not on the
        /// shared base factory.
        /// </summary>
        public override SourceUI CreateSourceUI()
        {
            return new SourceUI(m_interopSettings.sourceUI.supported, m_interopSettings.sourceUI.defaultValue)
            {
                CurrentValue = m_interopSettings.sourceUI.currentValue
            };
        }

        public override DocumentFaceUp CreateDocumentFaceUp()
        {
            return new DocumentFaceUp(m_interopSettings.documentfaceup.supported, m_interopSettings.documentfaceup.defaultValue)
            {
                CurrentValue = m_interopSettings.documentfaceup.currentValue
            };
        }

        /// <summary>
        /// Built like the other on/off settings, from the supported, default and current values.
        /// </summary>
        public override CustomLEDBlink CreateCustomLEDBlink()
        {
            return new CustomLEDBlink(m_interopSettings.customLEDBlink.supported, m_interopSettings.customLEDBlink.defaultValue)
            {
                CurrentValue = m_interopSettings.customLEDBlink.currentValue
            };
        }
    }
}
