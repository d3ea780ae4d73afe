/*
 * Declares one abstract Create method per capture-source setting, eleven in all, so every provider
 * subclass must build each setting type, including those its device reports as unsupported.
 */
namespace PriteNia.nCapture.CaptureSource.Settings
{
	public abstract class CaptureSourceSettingsFactory
	{
		public abstract Duplex CreateDuplex();
		public abstract Feeder CreateFeeder();
		public abstract AutoFeed CreateAutoFeed();
		public abstract Resolution CreateResolution();
		public abstract ColorMode CreateColorMode();
		public abstract ImageSize CreateImageSize();
		public abstract Brightness CreateBrightness();
		public abstract Contrast CreateContrast();
		public abstract Gamma CreateGamma();
		public abstract DocumentFaceUp CreateDocumentFaceUp();
		public abstract CustomLEDBlink CreateCustomLEDBlink();
	}
}
