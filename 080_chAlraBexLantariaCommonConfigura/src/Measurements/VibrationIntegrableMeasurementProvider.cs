/*
 * Integration provider for the vibration chain of physical quantities. Its list order defines how
 * many integration steps separate two quantities, and it applies only to quantities within that
 * list.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public class VibrationIntegrableMeasurementProvider : IntegrableMeasurementProvider
    {
        /// <summary>
        /// Fetched from SystemUnitsProvider on every access, including each IsApplicable call.
        /// </summary>
        private static IEnumerable<PhysicalQuantity> VibrationPhysicalQuantities => SystemUnitsProvider.PhysicalQuantities.IntegrablePhysicalQuantitiesVibration;

        public VibrationIntegrableMeasurementProvider()
            : base(VibrationPhysicalQuantities)
        {
        }

        public override bool IsApplicable(PhysicalQuantity source, PhysicalQuantity target)
        {
            return VibrationPhysicalQuantities.Contains(source) && VibrationPhysicalQuantities.Contains(target);
        }

        public override bool IsApplicable(PhysicalQuantity physicalQuantity)
        {
            return VibrationPhysicalQuantities.Contains(physicalQuantity);
        }

        /// <summary>
        /// Ties with the magnetic-flux provider, so on overlap the earlier registration wins in
        /// MaxBy.
        /// </summary>
        public override int Priority => 1024;
    }
}
