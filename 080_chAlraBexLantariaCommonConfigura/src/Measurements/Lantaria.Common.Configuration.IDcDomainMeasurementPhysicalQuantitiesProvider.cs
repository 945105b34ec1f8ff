using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

    /// <summary>
    /// Provides means to obtain a list of <see cref="PhysicalQuantity"/> compatible for DC Domain measurement.
    /// </summary>
    public interface IDcDomainMeasurementPhysicalQuantitiesProvider
    {
        /// <summary>
        /// The order in which provider should be applied. Higher priority should override default ones.
        /// default priority is 0.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Must return the Voltage physical quantity representing Voltage.
        /// </summary>
        PhysicalQuantity PhysicalQuantityRepresentingVoltage { get; }

        /// <summary>
        /// Must return the Current physical quantity representing Current.
        /// </summary>
        PhysicalQuantity PhysicalQuantityRepresentingCurrent { get; }

        /// <summary>
        /// Indicates if the provider can be applied to the given input data.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        bool IsApplicable(IDomainStaticDataEntityWithInputProvider dataEntity);

        /// <summary>
        /// Returns the list of compatible physical quantity for a the given data entity.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        IEnumerable<PhysicalQuantity> GetCompatiblePhysicalQuantities(IDomainStaticDataEntityWithInputProvider dataEntity);
    }
