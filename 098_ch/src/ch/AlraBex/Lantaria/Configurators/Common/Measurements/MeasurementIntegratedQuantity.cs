/*
 * Pairs a physical quantity with an integration count, both set by the constructor and settable
 * later. The count is not range-checked.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements
{
    public class MeasurementIntegratedQuantity
    {
        public PhysicalQuantity PhysicalQuantity { get; set; }

        public int IntegrationCount { get; set; }

        public MeasurementIntegratedQuantity(int integrationCount, PhysicalQuantity physicalQuantity)
        {
            IntegrationCount = integrationCount;
            PhysicalQuantity = physicalQuantity;
        }
    }
}
