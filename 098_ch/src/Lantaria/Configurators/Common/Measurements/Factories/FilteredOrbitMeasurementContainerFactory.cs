using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Service;

namespace Lantaria.Configurators.Common.Measurements.Factories
{
    /// <summary>
    /// Defines a filtered orbit measurement container factory
    /// </summary>
    public class FilteredOrbitMeasurementContainerFactory : IMeasurementNodeFactory
    {
        /// <summary>
        /// Localized label shown for the action that adds this measurement.
        /// </summary>
        public string Name => ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.AddFilteredOrbitMeasurement;

        #region Public Methods

        /// <summary>
        /// Whether the given data entity is compatible or not with the filtered orbit measurement container
        /// </summary>
        /// <param name="dataEntity">The data entity to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToDataEntity(IDataEntity dataEntity)
        {
            // Only the data entity's type decides applicability; no domain check is made, unlike
            // the time and frequency domain factories.
            return dataEntity is IFilteredOrbitDataEntity;
        }

        /// <summary>
        /// Whether the given measurement type is compatible or not with the filtered orbit measurement container
        /// </summary>
        /// <param name="measurementTypeIdentifier">The measurement type to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToMeasurementType(MeasurementTypeIdentifier measurementTypeIdentifier)
        {
            // The factory is selected when the identifier equals the filtered orbit identifier
            // exactly.
            return MeasurementTypeIdentifierProvider.FilteredOrbitMeasurementIdentifier
                .Equals(measurementTypeIdentifier);
        }

        /// <summary>
        /// Tries to create a new <see cref="MeasurementContainer"/>
        /// </summary>
        /// <param name="dataEntity">The data entity associated to the built measurement container, optional</param>
        /// <param name="parent">The parent of the measurement container to created</param>
        /// <param name="measurementContainer">The built measurement container</param>
        /// <returns>True if the measurement container has been created, else false</returns>
        public bool TryCreateMeasurementContainer(IDataEntity dataEntity, IDataEntityOwner parent, out MeasurementContainer measurementContainer)
        {
            // Without a data entity a new filtered orbit entity is created for the parent, with no
            // creation parameters.
            if (dataEntity == null)
            {
                var service = PrismServiceProvider.Instance.GetService<IDataEntityFactoryService>();
                // The factory is looked up per parent, so the same output type can resolve to
                // different factories under different owners.
                var factory = service.GetFactory(DataAndOutputType.FilteredOrbit, parent);
                dataEntity = factory.CreateDataEntity(null);
                dataEntity.IsAutoNaming = true;
            }

            // This factory always succeeds, whether the entity was passed in or created.
            measurementContainer = new MeasurementContainer(dataEntity,
                MeasurementTypeIdentifierProvider.FilteredOrbitMeasurementIdentifier,
                parent);

            return true;
        }

        #endregion
    }
}
