/*
 * Keeps one process-wide list of signal converter parameter factories, which are registered once
 * and then looked up by sensor family id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
    public static class SensorComponentSignalConverterParametersFactoryManager
    {
        public static void RegisterFactory(SensorComponentSignalConverterParametersFactory sensorComponentSignalConverterParametersFactory)
        {
            // Duplicates are not rejected. Because GetFactory takes the first match, the earliest
            // registered factory for a family wins.
            _providers.Add(sensorComponentSignalConverterParametersFactory);
        }

        public static SensorComponentSignalConverterParametersFactory GetFactory(Guid sensorFamilyId)
        {
            // First throws InvalidOperationException when no factory matches, so a matching
            // factory must be registered before it is looked up.
            return _providers.First(provider => provider.IsApplicable(sensorFamilyId));
        }

        private static readonly List<SensorComponentSignalConverterParametersFactory> _providers = new();
    }
}
