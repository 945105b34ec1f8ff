/*
 * Describes a temperature-difference measurement as a scalar configuration entity. Its persistence
 * definition adds no properties of its own and defers to the static data entity's definition for
 * inherited ones. The entity exposes a single amplitude component. Its default display range comes
 * from the protection of the processing block, but only when that block is a delta quasi-static
 * temperature block; otherwise the range is null. Only the parameterless constructor adds the
 * bad-data-quality flag.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using DataEntities = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.TemperatureDifferenceDataEntity_Name))]
    public class Mpc4g2TemperatureDifferenceDataEntity : Mpc4g2StaticDataEntity, IMpc4g2ScalarDataEntity
    {
        /// <summary>
        /// The property list is empty, so all persisted properties come from the base definition
        /// passed last. The factory lambda uses the Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2TemperatureDifferenceDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2TemperatureDifferenceDataEntity>(
                EmbeddedStrings.GetString(294),
                new IPropertyDefinition<Mpc4g2TemperatureDifferenceDataEntity>[]
                {
                },
                id => new Mpc4g2TemperatureDifferenceDataEntity(id),
                Mpc4g2StaticDataEntity.PersistanceDefinition);

        /// <summary>
        /// The `as` cast yields null when the processing block is absent or of another type. The
        /// display-value properties below rely on this through null-conditional access.
        /// </summary>
        private Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock DeltaQuasiStaticTemperatureProcessingBlock => ProcessingBlock as Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock;

        public override DataType DataType { get; } = global::ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override PhysicalQuantity PhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.TemperatureDifference;

        public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents
        {
            get
            {
                // A new one-element array is built on every read, holding only the amplitude
                // component.
                return new[] {AmplitudeScalarComponent};
            }
        }

        /// <summary>
        /// Returns null when the block is not the delta type or has no Protection. The min call
        /// passes MeasuredDataRectifier and the max call does not; both request values without
        /// engineering-unit conversion.
        /// </summary>
        public override PhysicalValue DefaultMinFullDisplayValue => DeltaQuasiStaticTemperatureProcessingBlock?.Protection?.GetMinFullDisplayValue(this, MeasuredDataRectifier, convertToEngineeringUnit: false);

        public override PhysicalValue DefaultMaxFullDisplayValue => DeltaQuasiStaticTemperatureProcessingBlock?.Protection?.GetMaxFullDisplayValue(this, convertToEngineeringUnit: false);

        public Mpc4g2TemperatureDifferenceDataEntity() 
        {
            InitializeBooleanEntities();
        }

        /// <summary>
        /// The persistence factory uses this constructor, so entities created through it start
        /// without the flag entity that the parameterless constructor adds.
        /// </summary>
        internal Mpc4g2TemperatureDifferenceDataEntity(Guid id)
            : base(id)
        {
        }

        public override string GetDefaultName()
        {
            return global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.TemperatureDifferenceDataEntity_DefaultName;
        }

        private void InitializeBooleanEntities()
        {
            BooleanEntities.Add(new Mpc4g2BadDataQualityFlagBooleanEntity());
        }
    }
}
