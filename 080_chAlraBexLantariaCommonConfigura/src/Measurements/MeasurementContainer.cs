/*
 * Bindable holder that ties a data entity to its measurement type identifier and to the owner it
 * belongs to. DataEntity and MeasurementTypeIdentifier are read and written through the Bindable
 * GetValue/SetValue store and can be replaced later. Parent is fixed at construction.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public class MeasurementContainer : Bindable
    {
        public IDataEntity DataEntity
        {
            get => GetValue<IDataEntity>();
            set => SetValue(value);
        }

        public MeasurementTypeIdentifier MeasurementTypeIdentifier
        {
            get => GetValue<MeasurementTypeIdentifier>();
            set => SetValue(value);
        }

        public IDataEntityOwner Parent { get; }

        public MeasurementContainer(IDataEntity dataEntity, MeasurementTypeIdentifier measurementTypeIdentifier, IDataEntityOwner parent)
        {
            DataEntity = dataEntity;
            MeasurementTypeIdentifier = measurementTypeIdentifier;
            Parent = parent;
        }
    }
}
