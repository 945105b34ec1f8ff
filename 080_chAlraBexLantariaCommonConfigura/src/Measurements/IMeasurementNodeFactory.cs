/*
 * Contract for a named factory that says whether it handles a given data entity or measurement
 * type, and uses a try-pattern to build a measurement container for an entity under a parent
 * owner.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public interface IMeasurementNodeFactory
    {
        string Name { get; }

        bool IsApplicableToDataEntity(IDataEntity dataEntity);

        bool IsApplicableToMeasurementType(MeasurementTypeIdentifier measurementTypeIdentifier);

        bool TryCreateMeasurementContainer(IDataEntity dataEntity, IDataEntityOwner parent, out MeasurementContainer measurementContainer);
    }
}
