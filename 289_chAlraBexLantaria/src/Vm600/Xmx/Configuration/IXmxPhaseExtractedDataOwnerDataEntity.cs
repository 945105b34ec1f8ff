/*
 * Same shape as the orientation contract, but for phase: component, quantity and preferred
 * rectifier.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxPhaseExtractedDataOwnerDataEntity
{
    XmxScalarComponent PhaseScalarComponent { get; }

    PhysicalQuantity PhasePhysicalQuantity { get; }

    Rectifier PhasePreferredRectifier { get; }
}
