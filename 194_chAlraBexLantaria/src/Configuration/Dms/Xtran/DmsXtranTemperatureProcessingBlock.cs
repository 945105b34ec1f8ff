/*
 * Configures a temperature sensor processing block with a single scalar data entity, the
 * temperature digital card, and supplies its persisted layout, display ranges and output metadata
 * to the shared device processing block base. The card is stored through a private setter that
 * also files it in the DataEntities map under its resource id, so lookups by property name and by
 * resource id see the same instance. A new block creates its card in the parameterless
 * constructor, while blocks loaded through PersistanceDefinition are built with the id constructor
 * and receive their card through the same setter. Display limits are given in degrees Celsius and
 * converted to the temperature quantity's default unit, and only output number 0 is defined.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Processing block for <see cref="ModuleType.TemperatureSensor"/>.
    /// </summary>
    public class DmsXtranTemperatureProcessingBlock : DmsXtranDeviceProcessingBlock
    {
        /// <summary>
        /// Gets the resource id for the resource type <see cref="ModuleType.TemperatureSensor"/>.
        /// </summary>
        protected override Guid ResourceId
        {
            get { return DmsConfigurationNodeTypeProvider.TemperatureProcessingBlock; }
        }

        /// <inheritdoc />
        protected override string HardwareUserId
        {
            get { return Constants.DMS_HARDWARE_USER_ID; }
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition
        {
            // Returns the static PersistanceDefinition, which is built with the base block's
            // definition as its last argument.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Digital card output 0 - Temperature Sensor.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity TemperatureDigitalCard
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(nameof(TemperatureDigitalCard)); }
            private set
            {
                SetValue(value, nameof(TemperatureDigitalCard));
                // Keeping the map in step here matters because CopyFrom and the persistence setter
                // both assign through this property; a replaced card would otherwise leave the old
                // instance in DataEntities.
                DataEntities[DmsConfigurationNodeTypeProvider.TemperatureDigitalCard] = value;
            }
        }

        /// <inheritdoc/>
        protected override Dictionary<Guid, DmsXtranDeviceScalarDataEntity> DataEntities { get; } = new Dictionary<Guid, DmsXtranDeviceScalarDataEntity>();

        /// <summary>
        /// Initializes a new instance of <see cref="DmsXtranTemperatureProcessingBlock"/>.
        /// </summary>
        public DmsXtranTemperatureProcessingBlock()
        {
            // DataEntities is initialised by its field initializer before this body runs, so the
            // setter can write into it; the id constructor skips this and relies on the
            // persistence or copy path to supply the card.
            InitializeDataEntities();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DmsXtranTemperatureProcessingBlock"/>.
        /// </summary>
        /// <param name="id"> The node id.</param>
        public DmsXtranTemperatureProcessingBlock(Guid id)
                : base(id)
        {
        }

        /// <inheritdoc />
        internal override string GetElementName(DmsXtranDeviceScalarDataEntity dmsXtranDeviceScalarDataEntity)
        {
            // The name is looked up by the entity's resource id; only the temperature digital card
            // id is in SerializationNames, so any other id makes the dictionary indexer throw
            // KeyNotFoundException.
            return SerializationNames[GetDataEntityResourceId(dmsXtranDeviceScalarDataEntity)];
        }

        /// <inheritdoc />
        internal override PhysicalQuantity GetDataEntityPhysicalQuantity(DmsXtranDeviceScalarDataEntity entity)
        {
            return SystemUnitsProvider.PhysicalQuantities.Temperature;
        }


        /// <inheritdoc />
        internal override PhysicalValue GetMaxFullDisplayValue(DmsXtranDeviceScalarDataEntity dataEntity)
        {
            // For the temperature digital card this reads 150 from _maxFullScaleValues, builds 150
            // °C and converts it to the temperature default unit; an id missing from that table
            // throws KeyNotFoundException.
            return new PhysicalValue(_maxFullScaleValues[GetDataEntityResourceId(dataEntity)], SystemUnitsProvider.Units.Celsius, true)
                    .ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }

        /// <inheritdoc />
        internal override PhysicalValue GetMinFullDisplayValue(DmsXtranDeviceScalarDataEntity dataEntity)
        {
            // The lower bound is the same 0 °C for every entity, so the argument is not consulted.
            return new PhysicalValue(0, SystemUnitsProvider.Units.Celsius, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }

        /// <inheritdoc />
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            // A source of another type is not an error; only the state handled by the base copy is
            // taken over then.
            var sourceTemperatureProcessingBlock = sourceNode as DmsXtranTemperatureProcessingBlock;
            if (sourceTemperatureProcessingBlock != null)
            {
                // Assigning through the property rather than the backing value also replaces the
                // entry in DataEntities with the clone.
                TemperatureDigitalCard = cloneManager.GetClone(sourceTemperatureProcessingBlock.TemperatureDigitalCard);
            }
        }

        /// <inheritdoc/>
        public override string GetOutputNumberText(int outputNumberGetter)
        {
            // Unknown output numbers yield an empty string instead of throwing, unlike
            // GetPhysicalQuantity, which throws for them.
            switch (outputNumberGetter)
            {
                case 0: return Properties.Resources.DmsXtranTemperatureProcessingBlock_OutputText_Temperature;
                default:
                    return string.Empty;
            }
        }

        /// <inheritdoc/>
        public override PhysicalQuantity GetPhysicalQuantity(int outputNumber)
        {
            switch (outputNumber)
            {
                case 0: return SystemUnitsProvider.PhysicalQuantities.Temperature;
                default:
                    // Only output 0 exists, so any other number throws NotSupportedException.
                    throw new NotSupportedException();
            }
        }

        /// <inheritdoc/>
        public override PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber)
        {
            // The output number is ignored, so every output gets a default lower bound of 0 °C in
            // the default unit.
            return new PhysicalValue(0, SystemUnitsProvider.Units.Celsius, true)
                    .ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }

        /// <inheritdoc/>
        public override PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber)
        {
            // The output number is ignored here as well; the default upper bound is 200 °C,
            // separate from the 150 °C per-entity maximum in _maxFullScaleValues.
            return new PhysicalValue(200, SystemUnitsProvider.Units.Celsius, true)
                    .ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }

        private void InitializeDataEntities()
        {
            // Assigning through the property registers the new card in DataEntities along with the
            // stored value.
            TemperatureDigitalCard = new DmsXtranDeviceScalarDataEntity();
        }

        /// <summary>
        /// Gets the max full display values
        /// </summary>
        private static readonly Dictionary<Guid, float> _maxFullScaleValues = new Dictionary<Guid, float>
        {
            { DmsConfigurationNodeTypeProvider.TemperatureDigitalCard, 150 }
        };

        /// <summary>
        /// Gets the serialization names.
        /// </summary>
        public static readonly Dictionary<Guid, string> SerializationNames = new Dictionary<Guid, string>
        {
            { DmsConfigurationNodeTypeProvider.TemperatureDigitalCard, nameof(TemperatureDigitalCard) }
        };

        /// <summary>
        /// Gets the persistance definition for this node.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranTemperatureProcessingBlock> PersistanceDefinition =
                new PersistedElementDefinition<DmsXtranTemperatureProcessingBlock>(
                nameof(DmsXtranTemperatureProcessingBlock),
                new IPropertyDefinition<DmsXtranTemperatureProcessingBlock>[]
                {
                    new ObjectDefinition<DmsXtranTemperatureProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                            nameof(TemperatureDigitalCard),
                            processingBlock => processingBlock.TemperatureDigitalCard,
                            (processingBlock, temperatureDigitalCard) => processingBlock.TemperatureDigitalCard = temperatureDigitalCard,
                            true)
                },
                id => new DmsXtranTemperatureProcessingBlock(id),
                DmsXtranDeviceProcessingBlock.PersistanceDefinition);
    }
}
