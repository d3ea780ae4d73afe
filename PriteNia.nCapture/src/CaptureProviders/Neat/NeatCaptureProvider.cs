/*
 * Keeps one capture source for each of seven Neat scanner models and sends device arrival and
 * removal to the matching source. The provider creates a NeatCaptureSourceCollection and fills it
 * in its constructor. When a device is connected or removed, the provider looks up the source by
 * the device's vendor and product id, updates that source, then raises the connection change
 * event. Dispose tears down every source and then empties the collection.
 */
using System;
using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.DeviceManager;

namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Provider of the Neat scanners: holds one capture source per Neat scanner model, and tells a
    /// source (and its listeners) when the device of that model is connected or removed.
    /// </summary>
    public class NeatCaptureProvider : CaptureProvider<INeatCaptureSource, INeatCaptureSourceSettings, INeatCaptureSourceCollection, INeatCapturePage, INeatCaptureSourceResult>, INeatCaptureProvider
    {
        /// <summary>
        /// The base receives the empty collection first, and the loop then fills it in array order.
        /// That order decides which source the device lookup returns when two models report the
        /// same vendor and product id.
        /// </summary>
        public NeatCaptureProvider()
            : base("Neat Capture Provider", new NeatCaptureSourceCollection())
        {
            foreach (NeatCaptureSourceType type in new[] { NeatCaptureSourceType.NeatMobile, NeatCaptureSourceType.NeatADF, NeatCaptureSourceType.NeatMobile2008, NeatCaptureSourceType.NeatMobileSilver, NeatCaptureSourceType.NeatADF2008, NeatCaptureSourceType.NeatCardSilver, NeatCaptureSourceType.NeatCardWhite })
            {
                AddCaptureSource(new NeatModelCaptureSource(type), new NeatCaptureSourceEqualityComparer());
            }
        }

        /// <summary>
        /// A device with no matching source gets null from the lookup and is ignored, with no
        /// event. The source takes the device before the event is raised, so handlers already see
        /// it updated. The event carries true.
        /// </summary>
        public override void NotifyDeviceConnected(IDevice device)
        {
            INeatCaptureSource source = CaptureSources[device];
            if (source == null)
                return;

            source.NotifyDeviceConnected(device);
            RaiseConnectionChangeEvent(source, true);
        }

        /// <summary>
        /// Works like the connect path but passes false in the event. A removal for a device that
        /// matches no source is dropped with no event.
        /// </summary>
        public override void NotifyDeviceRemoved(IDevice device)
        {
            INeatCaptureSource source = CaptureSources[device];
            if (source == null)
                return;

            source.NotifyDeviceRemoved(device);
            RaiseConnectionChangeEvent(source, false);
        }

        /// <summary>
        /// Every source is disposed before the collection is cleared, so no source leaves the
        /// collection before its disposal.
        /// </summary>
        public override void Dispose()
        {
            foreach (INeatCaptureSource source in CaptureSources)
            {
                source.Dispose();
            }
            CaptureSources.Clear();
        }

        /// <summary>
        /// The capture source of one scanner model.
        /// </summary>
        private class NeatModelCaptureSource : NeatCaptureSource
        {
            /// <summary>
            /// Adds nothing to NeatCaptureSource; it only passes the model type to it.
            /// </summary>
            public NeatModelCaptureSource(NeatCaptureSourceType type)
                : base(type)
            {
            }
        }
    }

    /// <summary>
    /// The Neat capture sources, found by name, device or model.
    /// </summary>
    public class NeatCaptureSourceCollection : CaptureSourceCollection<INeatCaptureSource, INeatCaptureSourceSettings, INeatCapturePage, INeatCaptureSourceResult>, INeatCaptureSourceCollection
    {
        /// <summary>
        /// Names match only by exact, case-sensitive string equality. Two null names also match.
        /// </summary>
        public NeatCaptureSourceCollection()
            : base((name, sourceName) => sourceName == name)
        {
        }

        /// <summary>
        /// Returns the first source whose device has the same vendor and product id, or null when
        /// none does. CompareTo is used only for equality, so the order of the ids plays no part.
        /// </summary>
        public INeatCaptureSource this[IDevice device]
        {
            get
            {
                foreach (INeatCaptureSource source in this)
                {
                    if (source.Device.VendorId.CompareTo(device.VendorId) == 0 &&
                        source.Device.ProductId.CompareTo(device.ProductId) == 0)
                        return source;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the first source of the given model, or null. Because the provider creates one
        /// source per listed model, at most one source can match.
        /// </summary>
        public INeatCaptureSource this[NeatCaptureSourceType type]
        {
            get
            {
                foreach (INeatCaptureSource source in this)
                {
                    if (source.SourceType == type)
                        return source;
                }
                return null;
            }
        }
    }
}
