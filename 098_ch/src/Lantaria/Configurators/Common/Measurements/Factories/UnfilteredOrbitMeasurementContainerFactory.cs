using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Common.Windows.Service;

namespace Lantaria.Configurators.Common.Measurements.Factories
{
    /// <summary>
    /// Defines an unfiltered orbit measurement container factory
    /// </summary>
    public class UnfilteredOrbitMeasurementContainerFactory : IMeasurementNodeFactory
    {
        /// <summary>
        /// Localized label shown for the action that adds this measurement.
        /// </summary>
        public string Name => ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.AddUnfilteredOrbitMeasurement;

        #region Public Methods

        /// <summary>
        /// Whether the given data entity is compatible or not with the unfiltered orbit measurement container
        /// </summary>
        /// <param name="dataEntity">The data entity to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToDataEntity(IDataEntity dataEntity)
        {
            // Only the data entity's type decides applicability.
            return dataEntity is IUnfilteredOrbitDataEntity;
        }

        /// <summary>
        /// Whether the given measurement type is compatible or not with the unfiltered orbit measurement container
        /// </summary>
        /// <param name="measurementTypeIdentifier">The measurement type to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToMeasurementType(MeasurementTypeIdentifier measurementTypeIdentifier)
        {
            // The factory is selected when the identifier equals the unfiltered orbit identifier
            // exactly.
            return MeasurementTypeIdentifierProvider.UnfilteredOrbitMeasurementIdentifier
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
            // Without a data entity a new unfiltered orbit entity is created for the parent, with
            // no creation parameters.
            if (dataEntity == null)
            {
                var service = PrismServiceProvider.Instance.GetService<IDataEntityFactoryService>();
                var factory = service.GetFactory(DataAndOutputType.UnfilteredOrbit, parent);
                
                dataEntity = factory.CreateDataEntity(null);
                dataEntity.IsAutoNaming = true;
            }

            // This factory always succeeds, whether the entity was passed in or created.
            measurementContainer = new MeasurementContainer(dataEntity,
                MeasurementTypeIdentifierProvider.UnfilteredOrbitMeasurementIdentifier,
                parent);

            return true;
        }

        #endregion
    }
}
