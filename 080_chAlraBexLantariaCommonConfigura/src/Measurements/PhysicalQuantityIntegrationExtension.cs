using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;

namespace ch.AlraBex.Lantaria
{
    public static class PhysicalQuantityIntegrationExtension
    {
        public static int GetIntegrationCount(this PhysicalQuantity source, PhysicalQuantity target)
        {
            return IntegratedMeasurementProvider.GetIntegrationCount(source, target);
        }

        public static IEnumerable<PhysicalQuantity> GetMeasurementPossiblePhysicalQuantities(this PhysicalQuantity physicalQuantity)
        {
            return IntegratedMeasurementProvider.GetMeasurementPossiblePhysicalQuantities(physicalQuantity) ?? new[] { physicalQuantity };
        }
    }
}
