using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    /// <summary>
    /// Registry of integration providers. Magnetic flux and vibration are registered on first use,
    /// and others can be added later.
    /// </summary>
    public static class IntegratedMeasurementProvider
    {
        private static readonly List<IIntegrableMeasurementProvider> _providers;

        static IntegratedMeasurementProvider()
        {
            _providers = [];
            RegisterFactory(new MagneticFluxIntegrableMeasurementProvider());
            RegisterFactory(new VibrationIntegrableMeasurementProvider());
        }

        public static void RegisterFactory(IIntegrableMeasurementProvider provider)
        {
            if (provider is null) { throw new ArgumentNullException(nameof(provider)); }
            _providers.Add(provider);
        }

        /// <summary>
        /// Get the list of available physical quantities for a measurement for an integrable source physical quantity
        /// </summary>
        /// <param name="physicalQuantity">The physical quantity of the measurement's source</param>
        /// <returns>Return the list of physical quantities</returns>
        public static IEnumerable<PhysicalQuantity> GetMeasurementPossiblePhysicalQuantities(PhysicalQuantity physicalQuantity)
        {
            // When several providers apply, the highest priority wins. With equal priorities,
            // MaxBy returns the first registered. No match gives null.
            var applicableProvider = _providers.Where(provider => provider.IsApplicable(physicalQuantity)).MaxBy(provider => provider.Priority);
            return applicableProvider?.GetPhysicalQuantities(physicalQuantity);
        }

        /// <summary>
        /// Get the distance of integration between a source physical quantity and a target physical quantity
        /// </summary>
        /// <param name="source">The physical quantity of the measurement's source</param>
        /// <param name="target">The physical quantity of the measurement's target</param>
        /// <returns>Returns the integration distance</returns>
        public static int GetIntegrationCount(PhysicalQuantity source, PhysicalQuantity target)
        {
            var applicableProvider = _providers.Where(provider => provider.IsApplicable(source, target)).MaxBy(provider => provider.Priority);
            // No applicable provider yields 0 rather than an exception. An applicable provider can
            // still throw if the target precedes the source.
            return applicableProvider?.GetIntegrationCount(source, target) ?? 0;
        }
    }

    /// <summary>
    /// The quantity list is ordered by integration step, so the distance between two quantities is
    /// the difference of their indices.
    /// </summary>
    public abstract class IntegrableMeasurementProvider : IIntegrableMeasurementProvider
    {
        private readonly IEnumerable<PhysicalQuantity> _availablePhysicalQuantities;

        protected IntegrableMeasurementProvider(IEnumerable<PhysicalQuantity> availablePhysicalQuantities)
        {
            _availablePhysicalQuantities = availablePhysicalQuantities;
        }

        public abstract int Priority { get;  }

        /// <summary>
        /// Get the distance of integration between a source physical quantity and a target physical quantity
        /// </summary>
        /// <param name="source">The physical quantity of the measurement's source</param>
        /// <param name="target">The physical quantity of the measurement's target</param>
        /// <returns>Returns the integration distance</returns>
        public int GetIntegrationCount(PhysicalQuantity source, PhysicalQuantity target)
        {
            var sourceIndex = _availablePhysicalQuantities.IndexOf(source);
            
            if (sourceIndex == -1)  { throw new InvalidOperationException($"{source} not available"); }

            var targetIndex = _availablePhysicalQuantities.IndexOf(target);

            if (targetIndex == -1) { throw new InvalidOperationException($"{target} not available"); }

            // Only forward integration is allowed. For a list [A, B, C], source A to target C
            // gives 2, while C to A throws.
            if (targetIndex < sourceIndex) { throw new InvalidOperationException($"{source} cannot be integrated to {target}"); }

            return targetIndex - sourceIndex;
        }

        /// <summary>
        /// Get the list of available physical quantities for a measurement for an integrable source physical quantity
        /// </summary>
        /// <param name="basePhysicalQuantity">The physical quantity of the measurement's source</param>
        /// <returns>Return the list of physical quantities</returns>
        public IEnumerable<PhysicalQuantity> GetPhysicalQuantities(PhysicalQuantity basePhysicalQuantity)
        {
            var sourceIndex = _availablePhysicalQuantities.IndexOf(basePhysicalQuantity);
            if (sourceIndex == -1) { throw new InvalidOperationException($"{basePhysicalQuantity} not available in provider"); }

            // Returns the source itself and every quantity after it, e.g. [B, C] for source B in
            // [A, B, C].
            return _availablePhysicalQuantities.Skip(sourceIndex).ToArray();
        }

        public abstract bool IsApplicable(PhysicalQuantity source, PhysicalQuantity target);

        public abstract bool IsApplicable(PhysicalQuantity physicalQuantity);
    }
}
