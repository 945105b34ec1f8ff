/*
 * Integration provider for the magnetic-flux chain of physical quantities. The base class takes
 * the list's order as the integration order, and this class applies only when the given quantities
 * all belong to that list.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public class MagneticFluxIntegrableMeasurementProvider : IntegrableMeasurementProvider
    {
        /// <summary>
        /// Read from SystemUnitsProvider on every access, both for the base constructor and for
        /// each IsApplicable call.
        /// </summary>
        private static IEnumerable<PhysicalQuantity> MagneticFluxPhysicalQuantities => SystemUnitsProvider.PhysicalQuantities.IntegrablePhysicalQuantitiesMagneticFlux;

        public MagneticFluxIntegrableMeasurementProvider()
            : base(MagneticFluxPhysicalQuantities)
        {
        }

        public override bool IsApplicable(PhysicalQuantity source, PhysicalQuantity target)
        {
            return MagneticFluxPhysicalQuantities.Contains(source) && MagneticFluxPhysicalQuantities.Contains(target);
        }

        public override bool IsApplicable(PhysicalQuantity physicalQuantity)
        {
            return MagneticFluxPhysicalQuantities.Contains(physicalQuantity);
        }

        /// <summary>
        /// Equal to the vibration provider's priority, so on a tie MaxBy keeps the first registered
        /// provider.
        /// </summary>
        public override int Priority => 1024;
    }
}
