/*
 * Describes a voltage processing block holding fourteen scalar data entities: three DC inputs,
 * nine power-supply rails and two dynamic-channel CMV values. It supplies their units, display
 * ranges, serialization names and persistence layout. Each entity is kept twice: it is passed to
 * SetValue, and it is stored in the DataEntities dictionary under its node-type Guid. That same
 * Guid is the key of the static full-scale and serialization-name tables. The parameterless
 * constructor creates all entities, while the Guid constructor leaves them to the persistence
 * setters or CopyFrom. Display limits first use GetDataEntityPhysicalQuantity, which reads the
 * transmission mode of the module's active input channels to choose voltage or current, and then
 * the matching full-scale table, giving a range symmetric about zero.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	using ch.AlraBex.Lantaria.Persistance.Definitions;
	using Common.Configuration.CloneManager;
	using ObjectDefinition.PropertyDefinition;
	using Properties;

	using System;
	using System.Collections.Generic;
	using System.Linq;

    /// <summary>
    /// Encapsulates the configuration settings of the DMS Xtran voltage processing block.
    /// </summary>
    public class DmsXtranVoltageProcessingBlock : DmsXtranDeviceProcessingBlock
    {
        #region Fields: static scope

        /// <summary>
        /// Voltage full-scale limits keyed by node-type Guid, with one entry for each of the
        /// fourteen entities. GetMaxFullDisplayValue uses the number as is and
        /// GetMinFullDisplayValue negates it. So DCCh1 in voltage mode spans −50 to 50, and the
        /// dynamic CMV entries span −30 to 30, in the voltage reference unit before conversion.
        /// </summary>
        private static readonly Dictionary<Guid, float> _maxFullScaleValues = new Dictionary<Guid, float>
        {
            { DmsConfigurationNodeTypeProvider.DCCh1, 50 },
            { DmsConfigurationNodeTypeProvider.DcCh2, 50 },
            { DmsConfigurationNodeTypeProvider.DCAux, 50 },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_1V2, 50 },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_2V5, 50 },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_3V3, 50 },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_5V3, 50 },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_5V0, 50 },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_1V0, 50 },
            { DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_1V8, 50 },
            { DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_3V3, 50 },
            { DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_5V0, 50 },
            { DmsConfigurationNodeTypeProvider.DynamicChannel1_CMV, 30 },
            { DmsConfigurationNodeTypeProvider.DynamicChannel2_CMV, 30 },
        };

        /// <summary>
        /// Current full-scale limits exist only for the three DC entries, because
        /// GetDataEntityPhysicalQuantity reports Current only for DCCh1, DCCh2 and DCAux. Any
        /// entity that can report Current needs a key here, or the dictionary indexer in the
        /// display-value methods throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Guid, float> _maxCurrentFullScaleValues = new Dictionary<Guid, float>
        {
            { DmsConfigurationNodeTypeProvider.DCCh1, 0.15f },
            { DmsConfigurationNodeTypeProvider.DcCh2, 0.15f }, 
            { DmsConfigurationNodeTypeProvider.DCAux, 0.15f },
        };

        /// <summary>
        /// Element names returned by GetElementName. Each string equals the name given to the
        /// matching ObjectDefinition in PersistanceDefinition, so a rename in one place has to be
        /// repeated in the other to keep the two aligned.
        /// </summary>
        public static readonly Dictionary<Guid, string> SerializationNames = new Dictionary<Guid, string>
        {
            { DmsConfigurationNodeTypeProvider.DCCh1, "DCCh1" },
            { DmsConfigurationNodeTypeProvider.DcCh2, "DCCh2" },
            { DmsConfigurationNodeTypeProvider.DCAux, "DCAux" },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_1V2, "DigPsu1V2" },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_2V5, "DigPsu2V5" },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_3V3, "DigPsu3V3" },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_5V3, "DigPsu5V3" },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_5V0, "DigPsu5V0" },
            { DmsConfigurationNodeTypeProvider.DigitalPowerSupply_1V0, "DigPsu1V0" },
            { DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_1V8, "AnaPsu1V8" },
            { DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_3V3, "AnaPsu3V3" },
            { DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_5V0, "AnaPsu5V0" },
            { DmsConfigurationNodeTypeProvider.DynamicChannel1_CMV, "Dyn1_CMV" },
            { DmsConfigurationNodeTypeProvider.DynamicChannel2_CMV, "Dyn2_CMV" },
        };

        #endregion

        protected override Guid ResourceId
        {
            // Identifies the block by a node-type Guid from the same provider that supplies the
            // keys of the entity tables above.
            get { return DmsConfigurationNodeTypeProvider.DmsXtranVoltageProcessingBlock; }
        }

        protected override string HardwareUserId
        {
            // Fixed identifier string, the same for every instance of this block.
            get { return "_VOLTAGE"; }
        }

        #region DataEntities

        /// <summary>
        /// Written only by the private setters below, each under its own node-type Guid. Assigning
        /// again replaces the entry, so there is at most one entity per Guid. The initializer runs
        /// before any constructor body, so InitializeDataEntities can rely on the dictionary
        /// existing.
        /// </summary>
        protected override Dictionary<Guid, DmsXtranDeviceScalarDataEntity> DataEntities { get; } = new Dictionary<Guid, DmsXtranDeviceScalarDataEntity>();

        /// <summary>
        /// DC channel 1.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DCCh1
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                // The entity is both passed to SetValue and recorded in DataEntities under the
                // DCCh1 Guid. Both steps must stay together, because the getter reads through
                // GetValue while the Guid-keyed dictionary is what the DataEntities override
                // exposes.
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DCCh1] = value;
            }
        }

        /// <summary>
        /// DC channel 2.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DCCh2
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                // The provider key is spelled DcCh2, while the property and the serialization name
                // use DCCh2; all three point at the same second DC channel.
                DataEntities[DmsConfigurationNodeTypeProvider.DcCh2] = value;
            }
        }

        /// <summary>
        /// DC auxiliaries.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DCAux
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                // DCAux is the only entity whose quantity can follow a DC or tacho input channel
                // rather than a dynamic one.
                DataEntities[DmsConfigurationNodeTypeProvider.DCAux] = value;
            }
        }

        /// <summary>
        /// Digital power supply 1V2.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DigitalPowerSupply1V2
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DigitalPowerSupply_1V2] = value;
            }
        }

        /// <summary>
        /// Digital power supply 2V5.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DigitalPowerSupply2V5
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DigitalPowerSupply_2V5] = value;
            }
        }

        /// <summary>
        /// Digital power supply 3V3.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DigitalPowerSupply3V3
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DigitalPowerSupply_3V3] = value;
            }
        }
        
        /// <summary>
        /// Digital power supply 5V3.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DigitalPowerSupply5V3
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DigitalPowerSupply_5V3] = value;
            }
        }
        
        /// <summary>
        /// Digital power supply 5V0.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DigitalPowerSupply5V0
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DigitalPowerSupply_5V0] = value;
            }
        }

        /// <summary>
        /// Digital power supply 1V0.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DigitalPowerSupply1V0
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DigitalPowerSupply_1V0] = value;
            }
        }

        /// <summary>
        /// Analogue power supply 1V8.
        /// </summary>
        public virtual DmsXtranDeviceScalarDataEntity AnaloguePowerSupply1V8
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                // Like the other setters, this keeps the property store and DataEntities in step
                // even though the property itself is virtual.
                DataEntities[DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_1V8] = value;
            }
        }

        /// <summary>
        /// Analogue power supply 3V3.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity AnaloguePowerSupply3V3
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_3V3] = value;
            }
        }

        /// <summary>
        /// Analogue power supply 5V0.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity AnaloguePowerSupply5V0
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.AnaloguePowerSupply_5V0] = value;
            }
        }

        /// <summary>
        /// Dynamic channel 1 CMV.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DynamicChannel1CMV
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                // The CMV entries always report Voltage, so their range comes only from the 30
                // entries in the voltage table.
                DataEntities[DmsConfigurationNodeTypeProvider.DynamicChannel1_CMV] = value;
            }
        }

        /// <summary>
        /// Dynamic channel 2 CMV.
        /// </summary>
        public DmsXtranDeviceScalarDataEntity DynamicChannel2CMV
        {
            get { return GetValue<DmsXtranDeviceScalarDataEntity>(); }
            private set
            {
                SetValue(value);
                DataEntities[DmsConfigurationNodeTypeProvider.DynamicChannel2_CMV] = value;
            }
        }
        #endregion DataEntities

        #region Instance members

        /// <summary>
        /// Initializes new instances of <see cref="DmsXtranVoltageProcessingBlock"/> type.
        /// </summary>
        public DmsXtranVoltageProcessingBlock()
        {
            // Creates all fourteen entities so a block built from scratch has a full DataEntities
            // dictionary. The Guid constructor skips this, leaving the entities unset until they
            // are loaded or copied.
            this.InitializeDataEntities();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DmsXtranVoltageProcessingBlock"/> type.
        /// </summary>
        /// <param name="id">ID to be assigned to this new element.</param>
        public DmsXtranVoltageProcessingBlock(Guid id)
            : base(id)
        {
        }

        #endregion

        #region Properties: public scope

        public override IElementDefinition ElementDefinition
        {
            // Returns the static persistence layout declared at the end of the class, shared by
            // every instance.
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Methods: protected scope

        internal override string GetElementName(DmsXtranDeviceScalarDataEntity dmsXtranDeviceScalarDataEntity)
        {
            // Resolves the name in two lookups: GetDataEntityResourceId gives the entity's
            // node-type Guid, then SerializationNames gives the string. A Guid missing from the
            // table makes the indexer throw KeyNotFoundException.
            return SerializationNames[this.GetDataEntityResourceId(dmsXtranDeviceScalarDataEntity)];
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Chooses Voltage or Current for an entity. DCCh1 and DCCh2 follow their dynamic input
        /// channel, DCAux follows a DC or tacho channel, and everything else is Voltage. In every
        /// branch, only a transmission mode equal to Current yields Current.
        /// </summary>
        internal override PhysicalQuantity GetDataEntityPhysicalQuantity(DmsXtranDeviceScalarDataEntity entity)
        {
            // Only active channels count. The query is lazy, so each OfType search below
            // enumerates the module's channel list afresh.
            var inputs = entity.DeviceProcessingBlock.Module.InputChannels
                .Where(i => i.IsActive);
            // The entity is matched with == against this block's own DCCh1 and DCCh2 properties.
            if (entity == DCCh1 || entity == DCCh2)
            {
                // DCCh1 looks for input 0 and DCCh2 for input 1. InputId is cast to int for the
                // comparison, and the first active dynamic channel with that number is used.
                var dynInput = inputs.OfType<DmsXtranDynamicInputChannel>().FirstOrDefault(i => (int)i.InputId == (entity == DCCh1 ? 0 : 1));
                // Without a matching active dynamic channel, control falls through to the final
                // Voltage return.
                if (dynInput != null)
                {
                    // Any mode other than Current, Unknown included, yields Voltage.
                    if (dynInput.SignalTransmissionMode != ch.AlraBex.Lantaria.Common.Configuration.SignalTransmissionMode.Current)
                        return SystemUnitsProvider.PhysicalQuantities.Voltage;
                    return SystemUnitsProvider.PhysicalQuantities.Current;
                }
            }
            else if (entity == DCAux)
            {
                // DCAux takes its mode from the first active DC input channel. It falls back to
                // the first active tacho channel only when no DC channel is active.
                var dcInput = inputs.OfType<DmsXtranDcInputChannel>().FirstOrDefault();
                // Unknown and found set to false stand for the case where neither channel type is
                // active.
                var dcTransmissionMode = Common.Configuration.SignalTransmissionMode.Unknown;
                var found = false;
                if (dcInput != null)
                {
                    dcTransmissionMode = dcInput.SignalTransmissionMode;
                    found = true;
                }
                else
                {
                    var tachoInput = inputs.OfType<DmsXtranTachoInputChannel>().FirstOrDefault();
                    if (tachoInput != null)
                    {
                        dcTransmissionMode = tachoInput.SignalTransmissionMode;
                        found = true;
                    }
                }

                // When no channel was found, control reaches the final return and the result is
                // Voltage.
                if (found)
                {
                    if (dcTransmissionMode != Common.Configuration.SignalTransmissionMode.Current)
                        return SystemUnitsProvider.PhysicalQuantities.Voltage;
                    return SystemUnitsProvider.PhysicalQuantities.Current;
                }
            }

            // Power-supply rails, CMV values and unmatched DC cases all end here with Voltage.
            return SystemUnitsProvider.PhysicalQuantities.Voltage;
        }

        /// <summary>
        /// Builds the upper display limit. The entity's quantity picks the table and its node-type
        /// Guid picks the entry. For example, DCAux with an active DC channel in Current mode gives
        /// 0.15 from the current table, while the same channel in any other mode gives 50 from the
        /// voltage table.
        /// </summary>
        internal override PhysicalValue GetMaxFullDisplayValue(DmsXtranDeviceScalarDataEntity dataEntity)
        {
            var physicalQuantity = this.GetDataEntityPhysicalQuantity(dataEntity);
            // Despite its name, this holds the entity's node-type Guid, which is the key of both
            // full-scale tables.
            var physicalQuantityId = this.GetDataEntityResourceId(dataEntity);

            float maxValue;
            // Only Voltage and Current have tables. This class's GetDataEntityPhysicalQuantity
            // returns nothing else, and any other quantity raises NotSupportedException.
            if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Voltage)
                maxValue = _maxFullScaleValues[physicalQuantityId];
            else if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Current)
                maxValue = _maxCurrentFullScaleValues[physicalQuantityId];
            else
                throw new NotSupportedException("Physical quantity not supported.");

            // The number is taken in the quantity's reference unit and then converted to its
            // default unit, so the caller gets the limit in the unit normally shown.
            return new PhysicalValue(maxValue, physicalQuantity.ReferenceUnit, true).ConvertTo(physicalQuantity.DefaultUnit);
        }

        /// <summary>
        /// Mirrors GetMaxFullDisplayValue with the same two lookups and then negates the number, so
        /// every range is symmetric about zero. For example, DCCh1 in current mode spans −0.15 to
        /// 0.15 before conversion.
        /// </summary>
        internal override PhysicalValue GetMinFullDisplayValue(DmsXtranDeviceScalarDataEntity dataEntity)
        {
            var physicalQuantity = this.GetDataEntityPhysicalQuantity(dataEntity);
            var physicalQuantityId = this.GetDataEntityResourceId(dataEntity);

            float minValue;
            // minValue is read from the max tables; the minus sign is applied only when the
            // PhysicalValue is built below.
            if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Voltage)
                minValue = _maxFullScaleValues[physicalQuantityId];
            else if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Current)
                minValue = _maxCurrentFullScaleValues[physicalQuantityId];
            else
                throw new NotSupportedException("Physical quantity not supported.");

            // Negation happens before conversion, in the reference unit, so the converted minimum
            // stays the exact opposite of the converted maximum whenever the conversion is a plain
            // scale factor.
            return new PhysicalValue(-minValue, physicalQuantity.ReferenceUnit, true).ConvertTo(physicalQuantity.DefaultUnit);
        }

        #endregion

        #region XtranDeviceProcessingBlock overrides

        protected override void CopyFrom(Common.Configuration.ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base copy runs first; the entity cloning below follows it.
            base.CopyFrom(sourceNode, cloneManager);

            // as yields null when the source is another node type. In that case only the base copy
            // applies and the current entities stay as they are.
            DmsXtranVoltageProcessingBlock sourceBlock = sourceNode as DmsXtranVoltageProcessingBlock;

            if (sourceBlock != null)
            {
                // Each assignment goes through the private setter, so DataEntities is refreshed
                // with the clone manager's copies. Any entries created earlier by the
                // parameterless constructor are replaced.
                this.DCCh1 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DCCh1);
                this.DCCh2 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DCCh2);
                this.DCAux = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DCAux);
                
                // The power-supply, analogue and CMV entities are copied the same way, one
                // property per clone, covering all fourteen entities.
                this.DigitalPowerSupply1V2 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DigitalPowerSupply1V2);
                this.DigitalPowerSupply2V5 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DigitalPowerSupply2V5);
                this.DigitalPowerSupply3V3 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DigitalPowerSupply3V3);
                this.DigitalPowerSupply5V3 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DigitalPowerSupply5V3);
                this.DigitalPowerSupply5V0 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DigitalPowerSupply5V0);
                this.DigitalPowerSupply1V0 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DigitalPowerSupply1V0);

                this.AnaloguePowerSupply1V8 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.AnaloguePowerSupply1V8);
                this.AnaloguePowerSupply3V3 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.AnaloguePowerSupply3V3);
                this.AnaloguePowerSupply5V0 = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.AnaloguePowerSupply5V0);
                
                this.DynamicChannel1CMV = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DynamicChannel1CMV);
                this.DynamicChannel2CMV = cloneManager.GetClone<DmsXtranDeviceScalarDataEntity>(sourceBlock.DynamicChannel2CMV);
            }
        }

        #endregion
        
        /// <summary>
        /// Returns a string identifying a given channel available voltage processing block output.
        /// </summary>
        /// <param name="outputNumberGetter">Index of the channel available voltage processing block output.</param>
        public override string GetOutputNumberText(int outputNumberGetter)
        {
            // Only output 0 is defined, and it gets a localized resource text. Any other index
            // returns an empty string rather than throwing.
            switch (outputNumberGetter)
            {
                case 0:
                    return Properties.Resources.DmsXtranVoltageProcessingBlock_OutputText_Voltage;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the physical quantity of the channel available voltage processing block output.
        /// </summary>
        /// <param name="outputNumber">Index of the channel available voltage processing block output.</param>
        public override PhysicalQuantity GetPhysicalQuantity(int outputNumber)
        {
            // Output 0 is always Voltage. Any other index throws NotSupportedException, unlike
            // GetOutputNumberText, which returns empty text for the same index.
            switch (outputNumber)
            {
                case 0:
                    return SystemUnitsProvider.PhysicalQuantities.Voltage;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the default value to use for the minimum full scale display value for a given channel voltage processing block output.
        /// </summary>
        /// <param name="outputNumber">Index of the channel voltage processing block output.</param>
        public override PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber)
        {
            // outputNumber is not read: every output gets −30 volts, converted to the default
            // voltage unit.
            return new PhysicalValue(
                -30f, SystemUnitsProvider.Units.Volt, true)
                .ConvertTo(SystemUnitsProvider.PhysicalQuantities.Voltage.DefaultUnit);
        }

        /// <summary>
        /// Gets the default value to use for the maximum full scale display value for a given channel voltage processing block output.
        /// </summary>
        /// <param name="outputNumber">Index of the channel voltage processing block output.</param>
        public override PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber)
        {
            // Counterpart of the default minimum. It returns 30 volts for every output,
            // independent of the per-entity limits in the full-scale tables.
            return new PhysicalValue(
                30f, SystemUnitsProvider.Units.Volt, true)
                .ConvertTo(SystemUnitsProvider.PhysicalQuantities.Voltage.DefaultUnit);
        }

        private void InitializeDataEntities()
        {
            // Each assignment goes through a private setter, so DataEntities ends with fourteen
            // entries, matching the keys of _maxFullScaleValues and SerializationNames one for
            // one.
            this.DCCh1 = new DmsXtranDeviceScalarDataEntity();
            this.DCCh2 = new DmsXtranDeviceScalarDataEntity();
            this.DCAux = new DmsXtranDeviceScalarDataEntity();
            
            this.DigitalPowerSupply1V2 = new DmsXtranDeviceScalarDataEntity();
            this.DigitalPowerSupply2V5 = new DmsXtranDeviceScalarDataEntity();
            this.DigitalPowerSupply3V3 = new DmsXtranDeviceScalarDataEntity();
            this.DigitalPowerSupply5V3 = new DmsXtranDeviceScalarDataEntity();
            this.DigitalPowerSupply5V0 = new DmsXtranDeviceScalarDataEntity();
            this.DigitalPowerSupply1V0 = new DmsXtranDeviceScalarDataEntity();

            this.AnaloguePowerSupply1V8 = new DmsXtranDeviceScalarDataEntity();
            this.AnaloguePowerSupply3V3 = new DmsXtranDeviceScalarDataEntity();
            this.AnaloguePowerSupply5V0 = new DmsXtranDeviceScalarDataEntity();

            this.DynamicChannel1CMV = new DmsXtranDeviceScalarDataEntity();
            this.DynamicChannel2CMV = new DmsXtranDeviceScalarDataEntity();
        }

        /// <summary>
        /// Persistence layout stored under the element name VoltageConfigItems, with one
        /// ObjectDefinition per entity. Each setter lambda goes through the private property setter
        /// and so also refreshes DataEntities. Every entry is marked isPrimaryObject. New instances
        /// come from the Guid constructor, which creates no entities, so these setters supply them.
        /// The base class's definition is passed as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranVoltageProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<DmsXtranVoltageProcessingBlock>(
            "VoltageConfigItems",
            new IPropertyDefinition<DmsXtranVoltageProcessingBlock>[] {
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DCCh1", processingBlock => processingBlock.DCCh1, (processingBlock, dcCh1) => processingBlock.DCCh1 = dcCh1, isPrimaryObject: true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DCCh2", processingBlock => processingBlock.DCCh2, (processingBlock, dcCh2) => processingBlock.DCCh2 = dcCh2, isPrimaryObject: true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DCAux", processingBlock => processingBlock.DCAux, (processingBlock, dcAux) => processingBlock.DCAux = dcAux, isPrimaryObject: true),

                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DigPsu1V2",processingBlock=>processingBlock.DigitalPowerSupply1V2,(processingBlock,digitalPowerSupply1V2)=>processingBlock.DigitalPowerSupply1V2=digitalPowerSupply1V2,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DigPsu2V5",processingBlock=>processingBlock.DigitalPowerSupply2V5,(processingBlock,digitalPowerSupply2V5)=>processingBlock.DigitalPowerSupply2V5=digitalPowerSupply2V5,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DigPsu3V3",processingBlock=>processingBlock.DigitalPowerSupply3V3,(processingBlock,digitalPowerSupply3V3)=>processingBlock.DigitalPowerSupply3V3=digitalPowerSupply3V3,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DigPsu5V3",processingBlock=>processingBlock.DigitalPowerSupply5V3,(processingBlock,digitalPowerSupply5V3)=>processingBlock.DigitalPowerSupply5V3=digitalPowerSupply5V3,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DigPsu5V0",processingBlock=>processingBlock.DigitalPowerSupply5V0,(processingBlock,digitalPowerSupply5V0)=>processingBlock.DigitalPowerSupply5V0=digitalPowerSupply5V0,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "DigPsu1V0",processingBlock=>processingBlock.DigitalPowerSupply1V0,(processingBlock,digitalPowerSupply1V0)=>processingBlock.DigitalPowerSupply1V0=digitalPowerSupply1V0,isPrimaryObject:true),

                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "AnaPsu1V8",processingBlock=>processingBlock.AnaloguePowerSupply1V8,(processingBlock,analoguePowerSupply1V8)=>processingBlock.AnaloguePowerSupply1V8=analoguePowerSupply1V8,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "AnaPsu3V3",processingBlock=>processingBlock.AnaloguePowerSupply3V3,(processingBlock,analoguePowerSupply3V3)=>processingBlock.AnaloguePowerSupply3V3=analoguePowerSupply3V3,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "AnaPsu5V0",processingBlock=>processingBlock.AnaloguePowerSupply5V0,(processingBlock,analoguePowerSupply5V0)=>processingBlock.AnaloguePowerSupply5V0=analoguePowerSupply5V0,isPrimaryObject:true),

                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "Dyn1_CMV",processingBlock=>processingBlock.DynamicChannel1CMV,(processingBlock,dynamicChannel1Cmv)=>processingBlock.DynamicChannel1CMV=dynamicChannel1Cmv,isPrimaryObject:true),
                new ObjectDefinition<DmsXtranVoltageProcessingBlock, DmsXtranDeviceScalarDataEntity>(
                    "Dyn2_CMV",processingBlock=>processingBlock.DynamicChannel2CMV,(processingBlock,dynamicChannel2Cmv)=>processingBlock.DynamicChannel2CMV=dynamicChannel2Cmv,isPrimaryObject:true),
            },
            id => new DmsXtranVoltageProcessingBlock(id),
            DmsXtranDeviceProcessingBlock.PersistanceDefinition);
    }
}
