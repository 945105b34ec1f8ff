using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration;

namespace Lantaria.Configurators.Common.Measurements.Factories
{
    /// <summary>
    /// Defines a frequency domain measurement container factory
    /// </summary>
    public class FrequencyDomainMeasurementContainerFactory : IMeasurementNodeFactory
    {
        /// <summary>
        /// Localized label shown for the action that adds this measurement.
        /// </summary>
        public string Name => ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.AddFrequencyDomain;

        #region Public Methods

        /// <summary>
        /// Whether the given data entity is compatible or not with the frequency domain measurement container
        /// </summary>
        /// <param name="dataEntity">The data entity to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToDataEntity(IDataEntity dataEntity)
        {
            // Only static data entities in the frequency domain qualify; time-domain static
            // entities go to the time domain factory.
            return dataEntity is IDomainStaticDataEntity staticDataEntity &&
                staticDataEntity.DataEntityDomain == DataEntityDomain.FrequencyDomain;
        }

        /// <summary>
        /// Whether the given measurement type is compatible or not with the frequency domain measurement container
        /// </summary>
        /// <param name="measurementTypeIdentifier">The measurement type to test</param>
        /// <returns>True if compatible, else false</returns>
        public bool IsApplicableToMeasurementType(MeasurementTypeIdentifier measurementTypeIdentifier)
        {
            return MeasurementTypeIdentifierProvider.FrequencyDomainIdentifier.Equals(measurementTypeIdentifier);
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
            // A new entity is created only when none was passed in, and that needs a
            // frequency-domain owner with a default output type.
            if (dataEntity == null)
            {
                if (!(parent is IDataEntityFrequencyDomainOwner owner) ||
                    !owner.TryGetDefaultOutputType(DataEntityDomain.FrequencyDomain, out var defaultOutputType))
                {
                    // The out value is cleared on failure so callers never see a partly built
                    // container.
                    measurementContainer = null;
                    return false;
                }

                var service = PrismServiceProvider.Instance.GetService<IDataEntityFactoryService>();
                var factory = service.GetFactory(defaultOutputType, parent);

                // Default parameters use the absolute calculation method.
                var fftParameters = owner.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.AbsoluteLinePeak);

                // The created entity is marked for auto-naming so it gets a generated name.
                dataEntity = factory.CreateDataEntity(fftParameters);
                dataEntity.IsAutoNaming = true;
            }

            // An entity passed in is wrapped as is, without checking its domain here.
            measurementContainer = new MeasurementContainer(dataEntity,
                MeasurementTypeIdentifierProvider.FrequencyDomainIdentifier,
                parent);

            return true;
        }

        #endregion
    }
}
