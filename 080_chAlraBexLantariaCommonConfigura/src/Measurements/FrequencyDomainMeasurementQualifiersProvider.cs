/*
 * Static registry that picks the frequency-domain qualifiers provider for a device. Providers are
 * added through RegisterProvider and held for the process lifetime, and GetProvider returns the
 * one whose IsApplicable accepts the device.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public static class FrequencyDomainMeasurementQualifiersProvider
    {
        private static readonly List<IFrequencyDomainMeasurementQualifiersProvider> _providers = [];

        public static void RegisterProvider(IFrequencyDomainMeasurementQualifiersProvider provider)
        {
            if (provider == null) { throw new ArgumentNullException(nameof(provider)); }

            _providers.Add(provider);
        }

        public static IFrequencyDomainMeasurementQualifiersProvider GetProvider(IDevice device)
        {
            // Single throws InvalidOperationException when no provider, or more than one, accepts
            // the device, so registered providers must not overlap.
            return _providers.Single(f => f.IsApplicable(device));
        }
    }
}
