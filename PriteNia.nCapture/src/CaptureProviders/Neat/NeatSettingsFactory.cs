/*
 * Reads a native capture source's settings once, in the constructor, into a single struct filled
 * by reference, then builds each managed setting object from it on demand. Simple settings copy
 * the supported flag, default and current values. Range settings also pass minimum, maximum and
 * step. List settings copy a native array of supported values into an int array and cast each
 * entry to the matching enum. Every Create method returns a new object, so repeated calls give
 * separate instances built from the same captured fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
	internal class NeatSettingsFactory : NeatCaptureSourceSettingsFactory
	{
		/// <summary>
		/// Scalar fields are set only by the constructor's native call; the list settings still
		/// read their supported values through native pointers each time a Create method runs.
		/// </summary>
		private InteropCaptureSourceSettings m_interopSettings;

		internal NeatSettingsFactory(IntPtr interopObj)
		{
			m_interopSettings = new InteropCaptureSourceSettings();
			// The ref lets the native call write into the field in place; its result code is
			// handed to HandleInteropError before construction completes.
			var interopResult = nCaptureInterop.Instance.ncGetCaptureSourceSettings(interopObj, ref m_interopSettings);
			nCaptureInterop.Instance.HandleInteropError(interopResult);
		}

		public override Duplex CreateDuplex()
		{
			// The constructor takes only the supported flag and default, so the current value is
			// applied afterwards through the object initializer.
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
		public override Resolution CreateResolution()
		{
			// The array is sized from the native count. For example, a count of 3 copies three
			// ints and yields three ImageResolution entries. A count of 0 gives an empty array, no
			// copy, and an empty list.
			int[] interopResolutions = new int[m_interopSettings.resolution.supportedValuesSize];
			// Skipping the copy for a zero count keeps a possibly null native pointer away from
			// Marshal.Copy.
			if (m_interopSettings.resolution.supportedValuesSize > 0)
			{
				Marshal.Copy(m_interopSettings.resolution.supportedValues, interopResolutions, 0, m_interopSettings.resolution.supportedValuesSize);
			}
			List<ImageResolution> resolutions = new List<ImageResolution>();
			for (int i = 0; i < interopResolutions.Length; i++)
			{
				// This is a plain cast, so an int with no named ImageResolution member still
				// converts without error.
				resolutions.Add((ImageResolution)interopResolutions[i]);
			}

			return new Resolution(m_interopSettings.resolution.supported, m_interopSettings.resolution.defaultValue, resolutions)
			{
				CurrentValue = m_interopSettings.resolution.currentValue
			};
		}

		public override ColorMode CreateColorMode()
		{
			// This follows the same copy-then-cast pattern as resolution, producing PixelType
			// values.
			int[] interopColorModes = new int[m_interopSettings.colorMode.supportedValuesSize];
			if (m_interopSettings.colorMode.supportedValuesSize > 0)
			{
				Marshal.Copy(m_interopSettings.colorMode.supportedValues, interopColorModes, 0, m_interopSettings.colorMode.supportedValuesSize);
			}
			List<PixelType> colorModes = new List<PixelType>();
			for (int i = 0; i < interopColorModes.Length; i++)
			{
				colorModes.Add((PixelType)interopColorModes[i]);
			}
			return new ColorMode(m_interopSettings.colorMode.supported, m_interopSettings.colorMode.defaultValue, colorModes)
			{
				CurrentValue = m_interopSettings.colorMode.currentValue
			};
		}

		public override ImageSize CreateImageSize()
		{
			// This follows the same pattern again, producing ImageFrameSize values.
			int[] interopImageSize = new int[m_interopSettings.imageSize.supportedValuesSize];
			if (m_interopSettings.imageSize.supportedValuesSize > 0)
			{
				Marshal.Copy(m_interopSettings.imageSize.supportedValues, interopImageSize, 0, m_interopSettings.imageSize.supportedValuesSize);
			}
			List<ImageFrameSize> imageSizes = new List<ImageFrameSize>();
			for (int i = 0; i < interopImageSize.Length; i++)
			{
				imageSizes.Add((ImageFrameSize)interopImageSize[i]);
			}
			return new ImageSize(m_interopSettings.imageSize.supported, m_interopSettings.imageSize.defaultValue, imageSizes)
			{
				CurrentValue = m_interopSettings.imageSize.currentValue
			};
		}

		public override Brightness CreateBrightness()
		{
			// Range settings pass minimum, maximum and step after supported and default, in that
			// order.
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

		public override DocumentFaceUp CreateDocumentFaceUp()
		{
			// This is a boolean-style setting like duplex: supported, default, then current
			// through the initializer.
			return new DocumentFaceUp(m_interopSettings.documentFaceUp.supported, m_interopSettings.documentFaceUp.defaultValue)
			{
				CurrentValue = m_interopSettings.documentFaceUp.currentValue
			};
		}

		public override CustomLEDBlink CreateCustomLEDBlink()
		{
			return new CustomLEDBlink(m_interopSettings.customLEDBlink.supported, m_interopSettings.customLEDBlink.defaultValue)
			{
				CurrentValue = m_interopSettings.customLEDBlink.currentValue
			};
		}
	}
}
