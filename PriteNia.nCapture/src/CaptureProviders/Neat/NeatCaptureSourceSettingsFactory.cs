/*
 * Neat provider's abstract base over the general capture-source settings factory.
 */
namespace PriteNia.nCapture.CaptureProviders.Neat
{
	public abstract class NeatCaptureSourceSettingsFactory : CaptureSource.Settings.CaptureSourceSettingsFactory
	{
	}
}
