/*
 * Models one voltage-monitoring node of a device configuration, exposing 24 voltage readings as
 * scalar data entities and supplying their unit and display range. Each reading lives in the
 * inherited DataEntities map, keyed by a resource id from the node type provider, and every
 * property reads or writes that map by its id. The public constructor registers all ids from
 * _entityResourceIds up front, while the persistence definition rebuilds an instance through the
 * id constructor and then fills each entity through the property setters. Display scaling goes
 * from a data entity to its resource id, then to _maxFullScaleValues, and yields a volt range
 * starting at zero.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;


namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Voltage
{
    /// <summary>
    /// Voltage processing block whose 24 entities all report in the voltage quantity; the base
    /// class holds the entity map and calls the internal overrides below.
    /// </summary>
    public class XmxVoltagesProcessingBlock : XmxDeviceProcessingBlock
    {
        #region types and constants
        /// <summary>
        /// Ids of the 24 voltage entities, passed as a whole to InitializeDataEntities by the
        /// public constructor, so adding a reading here also needs a matching property, persistence
        /// entry and _maxFullScaleValues key. The FPGAVCCINT and FPGAVCCAUX rails each carry three
        /// ids (current, min and max); every other rail has only a current value.
        /// </summary>
        private static readonly System.Guid[] _entityResourceIds = new System.Guid[]
		{
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VDBP,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VD,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VD,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue25VD,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VD,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue12VD,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDPPC,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDDDR2,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDARM,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDFPGA,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCINT,
			XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCINT,
			XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCINT,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCAUX,
			XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCAUX,
			XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCAUX,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0108,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0916,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0108,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0916,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue53VA,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VA,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VA,
			XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VA
		};

        /// <summary>
        /// Upper end of the display range in volts, per entity resource id, read by
        /// GetMaxFullDisplayValue through the indexer, so an entity whose id is missing here throws
        /// KeyNotFoundException there. Each id in _entityResourceIds has an entry. The min and max
        /// entities of a rail share the rail's value: all three FPGAVCCINT ids map to 1.3 and all
        /// three FPGAVCCAUX ids map to 3.2. The integer literal 5 for CurrentValue33VA is widened
        /// to 5.0f by the float dictionary type.
        /// </summary>
        private static readonly Dictionary<System.Guid, float> _maxFullScaleValues = new Dictionary<System.Guid, float>
		{
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VDBP, 6.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VD, 6.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VD, 4.2f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue25VD, 3.2f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VD, 2.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue12VD, 1.6f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDPPC, 1.6f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDDDR2, 2.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDARM, 1.8f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDFPGA, 1.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCINT, 1.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCINT, 1.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCINT, 1.3f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCAUX, 3.2f },
			{  XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCAUX, 3.2f },
			{  XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCAUX, 3.2f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0108, 7.5f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0916, 7.5f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0108, 7.5f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0916, 7.5f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue53VA, 7.5f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VA, 7.5f },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VA, 5 },
			{  XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VA, 2.5f }
		};

        /// <summary>
        /// Persistence description stored under the name "MeasurementDataCatalog", with one
        /// ObjectDefinition per voltage property (24 in all). Each has a getter and setter lambda
        /// that go through the private property setters, which code inside the class can reach.
        /// Loading creates the object via the factory id =&gt; new XmxVoltagesProcessingBlock(id),
        /// then assigns each stored entity through its setter, which calls SetDataEntity. The base
        /// class's PersistanceDefinition is chained in so inherited state is handled by that
        /// definition. A property added to the class is not stored unless it also gets an entry in
        /// this array.
        /// </summary>
        public static readonly Persistance.Definitions.PersistedElementDefinition<XmxVoltagesProcessingBlock> PersistanceDefinition =
            new Persistance.Definitions.PersistedElementDefinition<XmxVoltagesProcessingBlock>(
                "MeasurementDataCatalog",
                new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmxVoltagesProcessingBlock>[]
                {
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue50VDBP",
                        n => n.CurrentValue50VDBP,
                        (n, v) => n.CurrentValue50VDBP = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue50VD",
                        n => n.CurrentValue50VD,
                        (n, v) => n.CurrentValue50VD = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue33VD",
                        n => n.CurrentValue33VD,
                        (n, v) => n.CurrentValue33VD = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue25VD",
                        n => n.CurrentValue25VD,
                        (n, v) => n.CurrentValue25VD = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue18VD",
                        n => n.CurrentValue18VD,
                        (n, v) => n.CurrentValue18VD = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue12VD",
                        n => n.CurrentValue12VD,
                        (n, v) => n.CurrentValue12VD = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVDDPPC",
                        n => n.CurrentValueVDDPPC,
                        (n, v) => n.CurrentValueVDDPPC = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVDDDDR2",
                        n => n.CurrentValueVDDDDR2,
                        (n, v) => n.CurrentValueVDDDDR2 = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVDDARM",
                        n => n.CurrentValueVDDARM,
                        (n, v) => n.CurrentValueVDDARM = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVDDFPGA",
                        n => n.CurrentValueVDDFPGA,
                        (n, v) => n.CurrentValueVDDFPGA = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueFPGAVCCINT",
                        n => n.CurrentValueFPGAVCCINT,
                        (n, v) => n.CurrentValueFPGAVCCINT = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "MinValueFPGAVCCINT",
                        n => n.MinValueFPGAVCCINT,
                        (n, v) => n.MinValueFPGAVCCINT = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "MaxValueFPGAVCCINT",
                        n => n.MaxValueFPGAVCCINT,
                        (n, v) => n.MaxValueFPGAVCCINT = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueFPGAVCCAUX",
                        n => n.CurrentValueFPGAVCCAUX,
                        (n, v) => n.CurrentValueFPGAVCCAUX = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "MinValueFPGAVCCAUX",
                        n => n.MinValueFPGAVCCAUX,
                        (n, v) => n.MinValueFPGAVCCAUX = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "MaxValueFPGAVCCAUX",
                        n => n.MaxValueFPGAVCCAUX,
                        (n, v) => n.MaxValueFPGAVCCAUX = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVCCA0108",
                        n => n.CurrentValueVCCA0108,
                        (n, v) => n.CurrentValueVCCA0108 = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVCCA0916",
                        n => n.CurrentValueVCCA0916,
                        (n, v) => n.CurrentValueVCCA0916 = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVREF0108",
                        n => n.CurrentValueVREF0108,
                        (n, v) => n.CurrentValueVREF0108 = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValueVREF0916",
                        n => n.CurrentValueVREF0916,
                        (n, v) => n.CurrentValueVREF0916 = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue53VA",
                        n => n.CurrentValue53VA,
                        (n, v) => n.CurrentValue53VA = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue50VA",
                        n => n.CurrentValue50VA,
                        (n, v) => n.CurrentValue50VA = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue33VA",
                        n => n.CurrentValue33VA,
                        (n, v) => n.CurrentValue33VA = v,
                        true),
                    new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxVoltagesProcessingBlock, XmxDeviceScalarDataEntity>(
                        "CurrentValue18VA",
                        n => n.CurrentValue18VA,
                        (n, v) => n.CurrentValue18VA = v,
                        true)
                },
                id => new XmxVoltagesProcessingBlock(id),
                XmxDeviceProcessingBlock.PersistanceDefinition,
                null);
        
        #endregion

        #region Public Properties
        /// <summary>
        /// Fixed resource id for this block, distinct from the ids of the entities it holds.
        /// </summary>
        protected override Guid ResourceId
        {
            get { return XmxConfigurationNodeTypeProvider.VoltagesProcessingBlock; }
        }

        /// <summary>
        /// Configuration node type reported for every instance; it comes from
        /// XmxVoltageProcessingBlock on the provider, not from the VoltagesProcessingBlock id used
        /// in ResourceId.
        /// </summary>
        public override ConfigurationNodeType Type
        {
            get { return XmxConfigurationNodeTypeProvider.XmxVoltageProcessingBlock; }
        }

        /// <summary>
        /// Constant hardware identifier returned for every instance of this block.
        /// </summary>
        protected override string HardwareUserId
        {
            get { return "VoltageSensor"; }
        }

        /// <summary>
        /// Returning None means no position options are offered for this node.
        /// </summary>
        public override ch.AlraBex.Lantaria.Common.Configuration.Hardware.SensorPositionOption PossibleSensorPositionOptions
        {
            // Note: No extended position, because the node exists only once per 
            // connected device instead of for each Gather/Hybrid/Acquisition card!
            get { return ch.AlraBex.Lantaria.Common.Configuration.Hardware.SensorPositionOption.None; }
        }

        
        /// <summary>
        /// Returns the static PersistanceDefinition, so every instance shares one definition
        /// object.
        /// </summary>
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Getter pattern shared by all 24 properties: TryGetValue on DataEntities with the
        /// property's resource id, giving null instead of throwing when the id is not registered. A
        /// missing id can occur on an instance built by the id constructor before persistence has
        /// assigned that entity.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue50VDBP
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VDBP, out entity) ? entity : null;
            }
            // Private setter pattern shared by all properties: only code in this class, including
            // the persistence lambdas, can replace the entity, and the replacement always goes
            // through SetDataEntity under the fixed id.
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VDBP, value);
            }
        }

        /// <summary>
        /// Same lookup as CurrentValue50VDBP under its own id; both have a full-scale value of 6.3
        /// V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue50VD
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VD, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VD, value);
            }
        }

        /// <summary>
        /// Display range tops out at 4.2 V via _maxFullScaleValues.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue33VD
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VD, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VD, value);
            }
        }

        /// <summary>
        /// Full-scale value is 3.2 V, the same figure used for the three FPGAVCCAUX entities.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue25VD
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue25VD, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue25VD, value);
            }
        }

        /// <summary>
        /// Full-scale value is 2.3 V, shared with CurrentValueVDDDDR2.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue18VD
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VD, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VD, value);
            }
        }

        /// <summary>
        /// Full-scale value is 1.6 V, shared with CurrentValueVDDPPC.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue12VD
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue12VD, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue12VD, value);
            }
        }

        /// <summary>
        /// Reads its entity under the VDDPPC id; display maximum 1.6 V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVDDPPC
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDPPC, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDPPC, value);
            }
        }

        /// <summary>
        /// Reads its entity under the VDDDDR2 id; display maximum 2.3 V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVDDDDR2
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDDDR2, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDDDR2, value);
            }
        }

        /// <summary>
        /// Its 1.8 V maximum appears for no other entity in the table.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVDDARM
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDARM, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDARM, value);
            }
        }

        /// <summary>
        /// Display maximum 1.3 V, equal to the three FPGAVCCINT entities.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVDDFPGA
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDFPGA, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVDDFPGA, value);
            }
        }

        /// <summary>
        /// First of the three FPGAVCCINT entities; current, min and max are stored as separate
        /// entities under separate ids, not derived from each other.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueFPGAVCCINT
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCINT, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCINT, value);
            }
        }

        /// <summary>
        /// Minimum for the FPGAVCCINT rail, held as its own entity and persisted independently; its
        /// display range is still 0 to 1.3 V like the current value.
        /// </summary>
        public XmxDeviceScalarDataEntity MinValueFPGAVCCINT
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCINT, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCINT, value);
            }
        }

        /// <summary>
        /// Maximum for the FPGAVCCINT rail; nothing in this class computes it from the current
        /// value.
        /// </summary>
        public XmxDeviceScalarDataEntity MaxValueFPGAVCCINT
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCINT, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCINT, value);
            }
        }

        /// <summary>
        /// First of the three FPGAVCCAUX entities; all three share a 0 to 3.2 V display range.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueFPGAVCCAUX
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCAUX, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCAUX, value);
            }
        }

        /// <summary>
        /// Minimum for the FPGAVCCAUX rail, stored under its own id.
        /// </summary>
        public XmxDeviceScalarDataEntity MinValueFPGAVCCAUX
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCAUX, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCAUX, value);
            }
        }

        /// <summary>
        /// Maximum for the FPGAVCCAUX rail, stored under its own id.
        /// </summary>
        public XmxDeviceScalarDataEntity MaxValueFPGAVCCAUX
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCAUX, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCAUX, value);
            }
        }

        /// <summary>
        /// One of six entities with a 7.5 V full scale (both VCCA, both VREF, 53VA and 50VA).
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVCCA0108
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0108, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0108, value);
            }
        }

        /// <summary>
        /// Same 7.5 V display maximum as CurrentValueVCCA0108, under a separate id.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVCCA0916
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0916, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0916, value);
            }
        }

        /// <summary>
        /// Reads its entity under the VREF0108 id; display maximum 7.5 V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVREF0108
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0108, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0108, value);
            }
        }

        /// <summary>
        /// Reads its entity under the VREF0916 id; display maximum 7.5 V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValueVREF0916
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0916, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValueVREF0916, value);
            }
        }

        /// <summary>
        /// Display maximum 7.5 V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue53VA
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue53VA, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue53VA, value);
            }
        }

        /// <summary>
        /// Display maximum 7.5 V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue50VA
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VA, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue50VA, value);
            }
        }

        /// <summary>
        /// Display maximum 5 V, written as an integer literal in _maxFullScaleValues.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue33VA
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VA, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue33VA, value);
            }
        }

        /// <summary>
        /// Last entity in every list; display maximum 2.5 V.
        /// </summary>
        public XmxDeviceScalarDataEntity CurrentValue18VA
        {
            get
            {
                XmxDeviceScalarDataEntity entity = null;
                return DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VA, out entity) ? entity : null;
            }
            private set
            {
                this.SetDataEntity(XmxConfigurationNodeTypeProvider.VoltageCurrentValue18VA, value);
            }
        }

        #endregion

        #region construction 
        /// <summary>
        /// Registers all 24 entity ids so every property getter finds an entity on a freshly
        /// created block.
        /// </summary>
        public XmxVoltagesProcessingBlock()
        {
            // Without this call the getters would return null until the setters had assigned
            // entities.
            InitializeDataEntities(_entityResourceIds);
        }

        /// <summary>
        /// Creates a voltages processing block with the given id.
        /// </summary>
        /// <param name="id"></param>
        private XmxVoltagesProcessingBlock(System.Guid id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Resolves the quantity for a component dimension. Only ScalarComponentDimension.X is
        /// accepted, and any other dimension throws NotSupportedException. The entity is cast to
        /// XmxDeviceScalarDataEntity, so an IXmxStaticDataEntity of another type fails with
        /// InvalidCastException.
        /// </summary>
        public override ch.AlraBex.Lantaria.PhysicalQuantity GetDefaultPhysicalQuantity(ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity)
        {
            PhysicalQuantity ret;
            // Scalar voltage entities have one component, so X is the only dimension handled here.
            if (dimension == ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ScalarComponentDimension.X)
            {
                // Delegates to GetDataEntityPhysicalQuantity, which yields Voltage whatever the
                // entity is.
                ret = this.GetDataEntityPhysicalQuantity((XmxDeviceScalarDataEntity)dataEntity);
            }
            else
            {
                throw new NotSupportedException();
            }
            return ret;
        }

        /// <summary>
        /// Ignores the entity and always returns Voltage, because every entity in this block is a
        /// voltage reading.
        /// </summary>
        internal override ch.AlraBex.Lantaria.PhysicalQuantity GetDataEntityPhysicalQuantity(XmxDeviceScalarDataEntity entity)
        {
            return SystemUnitsProvider.PhysicalQuantities.Voltage;
        }

        /// <summary>
        /// Maps the entity to its resource id through GetDataEntityResourceId, then reads the
        /// full-scale float from _maxFullScaleValues. It builds the value in volts and converts it
        /// to the default unit of the Voltage quantity. For example, CurrentValueVDDARM gives 1.8,
        /// so the result is 1.8 V expressed in that default unit. An entity whose id is not in the
        /// table throws KeyNotFoundException.
        /// </summary>
        internal override ch.AlraBex.Lantaria.PhysicalValue GetMaxFullDisplayValue(XmxDeviceScalarDataEntity dataEntity)
        {
            // Building the value in volts first and converting afterwards keeps the table in volts
            // even if the default voltage unit differs.
            return new ch.AlraBex.Lantaria.PhysicalValue(XmxVoltagesProcessingBlock._maxFullScaleValues[this.GetDataEntityResourceId(dataEntity)], SystemUnitsProvider.Units.Volt, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Voltage.DefaultUnit);
        }

        /// <summary>
        /// Lower display bound is 0 V for every entity, including the min and max FPGA entities, so
        /// each display range runs from 0 to the table value.
        /// </summary>
        internal override ch.AlraBex.Lantaria.PhysicalValue GetMinFullDisplayValue(XmxDeviceScalarDataEntity dataEntity)
        {
            // Same volt-then-convert step as the maximum, so both bounds end up in the same unit.
            return new ch.AlraBex.Lantaria.PhysicalValue(0f, SystemUnitsProvider.Units.Volt, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Voltage.DefaultUnit);
        }

    }
}
