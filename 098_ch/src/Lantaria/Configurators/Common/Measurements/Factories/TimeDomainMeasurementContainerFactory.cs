using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Common.Windows.Service;

namespace Lantaria.Configurators.Common.Measurements.Factories
{
    /// <summary>
    /// Defines a time domain measurement container factory
    /// </summary>
    public class TimeDomainMeasurementContainerFactory : IMeasurementNodeFactory
    {
        /// <summary>
        /// Localized label shown for the action that adds this measurement.
        /// </summary>
        public string Name => ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.AddTimeDomain;

        #region Public Methods

        /// <summary>
        /// Whether the given data entity is compatible or not with the time domain measurement container
        /// </summary>
        /// <param name="dataEntity">The data entity to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToDataEntity(IDataEntity dataEntity)
        {
            // Only static data entities in the time domain qualify.
            return dataEntity is IDomainStaticDataEntity staticDataEntity &&
                staticDataEntity.DataEntityDomain == DataEntityDomain.TimeDomain;
        }

        /// <summary>
        /// Whether the given measurement type is compatible or not with the time domain measurement container
        /// </summary>
        /// <param name="measurementTypeIdentifier">The measurement type to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToMeasurementType(MeasurementTypeIdentifier measurementTypeIdentifier)
        {
            return MeasurementTypeIdentifierProvider.TimeDomainIdentifier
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
            // A new entity is created only when none was passed in, and that needs a time-domain
            // owner with a default output type.
            if (dataEntity == null)
            {
                if (!(parent is IDataEntityTimeDomainOwner owner) ||
                    !owner.TryGetDefaultOutputType(DataEntityDomain.TimeDomain, out var defaultOutputType))
                {
                    // The out value is cleared on failure so callers never see a partly built
                    // container.
                    measurementContainer = null;
                    return false;
                }

                var service = PrismServiceProvider.Instance.GetService<IDataEntityFactoryService>();
                var factory = service.GetFactory(defaultOutputType, parent);
                
                // The owner supplies the default time domain parameters used to create the entity.
                var timeDomainParameters = owner.GetDefaultTimeDomainParameters();

                // The created entity is marked for auto-naming so it gets a generated name.
                dataEntity = factory.CreateDataEntity(timeDomainParameters);
                dataEntity.IsAutoNaming = true;
            }

            // An entity passed in is wrapped as is, without checking its domain here.
            measurementContainer = new MeasurementContainer(dataEntity,
                MeasurementTypeIdentifierProvider.TimeDomainIdentifier,
                parent);

            return true;
        }

        #endregion
    }
}
