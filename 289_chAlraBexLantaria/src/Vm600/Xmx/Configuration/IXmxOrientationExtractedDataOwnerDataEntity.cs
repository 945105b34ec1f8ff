/*
 * Extends no interface and groups the scalar component, physical quantity and preferred rectifier
 * for orientation data.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxOrientationExtractedDataOwnerDataEntity
{
    XmxScalarComponent OrientationScalarComponent { get; }

    PhysicalQuantity OrientationPhysicalQuantity { get; }

    Rectifier OrientationPreferredRectifier { get; }
}
