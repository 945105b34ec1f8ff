/*
 * Extends no interface and pairs a frequency scalar component with its physical quantity.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxFrequencyExtractedDataOwnerDataEntity
{
    XmxScalarComponent FrequencyScalarComponent { get; }

    PhysicalQuantity FrequencyPhysicalQuantity { get; }
}
