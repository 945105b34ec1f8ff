/*
 * Models a voltage processing block as 24 voltage data entities, each held in its own property,
 * each mirrored into a fixed-size array, and each paired by position with a resource id. The
 * public constructor builds a fresh entity for every slot. The private constructor takes a Guid
 * and is used by the persistence definition, which then fills the slots through the private
 * setters. Every setter writes into the entity array only after SetValue succeeds, so the array
 * must exist before any property is assigned. CopyFrom uses the same setters to take clones of
 * another block's entities. The display-range overrides report every entity as a voltage, with a
 * lower bound of 0 V and an upper bound looked up per resource id in a static table.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Represents the voltage processing block of an XMC device.
    /// </summary>
    public class XmcVoltageProcessingBlock : XmcDeviceProcessingBlock
    {
        /// <summary>
        /// Number of voltage entities in this block; it sizes _entities and matches the 24 entries
        /// in _entityResourceIds, the 24 entries in _maxFullScaleValues and the setter indices 0 to
        /// 23.
        /// </summary>
        private const int VOLTAGE_COUNT = 24;

        /// <summary>
        /// Per-instance mirror of the 24 entity properties, indexed in the same order as
        /// _entityResourceIds; each property setter writes its own slot, and slots stay null until
        /// their property has been set.
        /// </summary>
        private XmcDeviceScalarDataEntity[] _entities;

        /// <summary>
        /// PersistenceDefinition describing all the properties that should be stored in the configuration files.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcVoltageProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcVoltageProcessingBlock"/> class.
        /// </summary>
        public XmcVoltageProcessingBlock() :
            base()
        {
            // Must run before the property assignments below, because each private setter writes
            // into _entities and would hit a null array otherwise.
            this.InitializeEntitiesArray();

            // Each new entity goes through its private setter, which stores it with SetValue and,
            // when that returns true, also places it at the matching index of _entities.
            this.CurrentValue50VDBP = new XmcDeviceScalarDataEntity();
            this.CurrentValue50VD = new XmcDeviceScalarDataEntity();
            this.CurrentValue33VD = new XmcDeviceScalarDataEntity();
            this.CurrentValue25VD = new XmcDeviceScalarDataEntity();
            this.CurrentValue18VD = new XmcDeviceScalarDataEntity();
            this.CurrentValue12VD = new XmcDeviceScalarDataEntity();
            this.CurrentValueVDDPPC = new XmcDeviceScalarDataEntity();
            this.CurrentValueVDDDDR2 = new XmcDeviceScalarDataEntity();
            this.CurrentValueVDDARM = new XmcDeviceScalarDataEntity();
            this.CurrentValueVDDFPGA = new XmcDeviceScalarDataEntity();
            this.CurrentValueFPGAVCCINT = new XmcDeviceScalarDataEntity();
            // Min and Max entities for FPGAVCCINT and FPGAVCCAUX are separate slots (11, 12, 14
            // and 15) with their own resource ids, not values derived from the current-value
            // entities.
            this.MinValueFPGAVCCINT = new XmcDeviceScalarDataEntity();
            this.MaxValueFPGAVCCINT = new XmcDeviceScalarDataEntity();
            this.CurrentValueFPGAVCCAUX = new XmcDeviceScalarDataEntity();
            this.MinValueFPGAVCCAUX = new XmcDeviceScalarDataEntity();
            this.MaxValueFPGAVCCAUX = new XmcDeviceScalarDataEntity();
            this.CurrentValueVCCA0108 = new XmcDeviceScalarDataEntity();
            this.CurrentValueVCCA0916 = new XmcDeviceScalarDataEntity();
            this.CurrentValueVREF0108 = new XmcDeviceScalarDataEntity();
            this.CurrentValueVREF0916 = new XmcDeviceScalarDataEntity();
            this.CurrentValue53VA = new XmcDeviceScalarDataEntity();
            this.CurrentValue50VA = new XmcDeviceScalarDataEntity();
            this.CurrentValue33VA = new XmcDeviceScalarDataEntity();
            this.CurrentValue18VA = new XmcDeviceScalarDataEntity();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcVoltageProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        private XmcVoltageProcessingBlock(Guid id) :
            base(id)
        {
            // Only allocates the empty entity array and creates no entities; the persistence
            // factory calls this constructor and then fills each slot through the property
            // setters, so entities read from a file replace nothing built here.
            this.InitializeEntitiesArray();
        }

        /// <summary>
        /// Copies the specified node to this instance.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="cloneManager">Manages the cloned nodes of a clone operations</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            // The base class copies its own state first; the entity slots of this class are then
            // overwritten below.
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another node type gives null here, and then only the base-class state is
            // copied.
            XmcVoltageProcessingBlock source = sourceNode as XmcVoltageProcessingBlock;

            if (source != null)
            {
                // Each slot is set to the object the clone manager returns for the matching source
                // entity; assigning through the private setter keeps _entities in step with the
                // stored property values, in the same index order as the constructor.
                this.CurrentValue50VDBP = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue50VDBP);
                this.CurrentValue50VD = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue50VD);
                this.CurrentValue33VD = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue33VD);
                this.CurrentValue25VD = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue25VD);
                this.CurrentValue18VD = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue18VD);
                this.CurrentValue12VD = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue12VD);
                this.CurrentValueVDDPPC = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVDDPPC);
                this.CurrentValueVDDDDR2 = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVDDDDR2);
                this.CurrentValueVDDARM = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVDDARM);
                this.CurrentValueVDDFPGA = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVDDFPGA);
                this.CurrentValueFPGAVCCINT = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueFPGAVCCINT);
                this.MinValueFPGAVCCINT = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.MinValueFPGAVCCINT);
                this.MaxValueFPGAVCCINT = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.MaxValueFPGAVCCINT);
                this.CurrentValueFPGAVCCAUX = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueFPGAVCCAUX);
                this.MinValueFPGAVCCAUX = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.MinValueFPGAVCCAUX);
                this.MaxValueFPGAVCCAUX = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.MaxValueFPGAVCCAUX);
                this.CurrentValueVCCA0108 = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVCCA0108);
                this.CurrentValueVCCA0916 = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVCCA0916);
                this.CurrentValueVREF0108 = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVREF0108);
                this.CurrentValueVREF0916 = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValueVREF0916);
                this.CurrentValue53VA = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue53VA);
                this.CurrentValue50VA = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue50VA);
                this.CurrentValue33VA = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue33VA);
                this.CurrentValue18VA = cloneManager.GetClone<XmcDeviceScalarDataEntity>(source.CurrentValue18VA);
            }
        }

        /// <summary>
        /// Gets the PersistedElementDefinition describing all the properties that should be stored in the configuration files.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                // Returns the static definition built in the static constructor, so all instances
                // share one property list for persistence.
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Gets the resource ID of this node
        /// </summary>
        protected override Guid ResourceId
        {
            get
            {
                // Identifies this node type to the configuration framework; every instance returns
                // the same id.
                return XmcConfigurationNodeTypeProvider.VoltageProcessingBlock;
            }
        }

        /// <summary>
        /// Gets the array of all DataEntity of this processing block.
        /// </summary>
        protected override XmcDeviceScalarDataEntity[] Entities
        {
            get
            {
                // Exposes the live array rather than a copy, so the base class sees each entity as
                // soon as a setter fills its slot.
                return _entities;
            }
        }

        /// <summary>
        /// Gets the array of all resource ids that define the childentities in the constructor of this class.
        /// </summary>
        protected override Guid[] EntityResourceIds
        {
            get
            {
                // Position i of this array belongs to position i of Entities; for example, index 2
                // is the VoltageCurrentValue33VD id and the CurrentValue33VD entity.
                return _entityResourceIds;
            }
        }

        /// <summary>
        /// Gets the hardware user identifier
        /// </summary>
        protected override string HardwareUserId
        {
            get
            {
                // Fixed identifier for this block; it is the same for every instance.
                return "VOL";
            }
        }

        /// <inheritdoc />
        internal override PhysicalQuantity GetDataEntityPhysicalQuantity(XmcDeviceScalarDataEntity entity)
        {
            // Ignores the argument: every entity of this block, including the Min and Max slots,
            // is reported as a voltage.
            return SystemUnitsProvider.PhysicalQuantities.Voltage;
        }

        /// <inheritdoc />
        internal override PhysicalValue GetMaxFullDisplayValue(XmcDeviceScalarDataEntity dataEntity)
        {
            // Maps the entity to its resource id, which is then used as the key into
            // _maxFullScaleValues.
            Guid dataEntityId = GetDataEntityResourceId(dataEntity);
            // Builds the bound in volts and converts it to the default voltage unit; for example,
            // CurrentValue33VD maps to 4.2 V and CurrentValueVDDFPGA maps to 1.3 V. A resource id
            // that is not a key in the table makes the Dictionary indexer throw
            // KeyNotFoundException.
            return new PhysicalValue(_maxFullScaleValues[dataEntityId], SystemUnitsProvider.Units.Volt, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Voltage.DefaultUnit);
        }

        /// <inheritdoc />
        internal override PhysicalValue GetMinFullDisplayValue(XmcDeviceScalarDataEntity dataEntity)
        {
            // The lower display bound is 0 V for every entity, expressed in the default voltage
            // unit.
            return new PhysicalValue(0.0f, SystemUnitsProvider.Units.Volt, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Voltage.DefaultUnit);
        }

        /// <summary>
        /// Shared by both constructors so that _entities always holds VOLTAGE_COUNT slots before
        /// any setter runs.
        /// </summary>
        private void InitializeEntitiesArray()
        {
            _entities = new XmcDeviceScalarDataEntity[VOLTAGE_COUNT];
        }

        /// <summary>
        /// Static and read-only, so this field is initialized before the static constructor body
        /// runs; the order of entries must stay aligned with the setter indices in the Properties
        /// region and with the assignments in the constructor and CopyFrom.
        /// </summary>
        private static readonly Guid[] _entityResourceIds = new Guid[]
            {
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue50VDBP,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue50VD,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue33VD,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue25VD,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue18VD,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue12VD,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDPPC,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDDDR2,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDARM,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDFPGA,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCINT,
                XmcConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCINT,
                XmcConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCINT,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCAUX,
                XmcConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCAUX,
                XmcConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCAUX,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0108,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0916,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVREF0108,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValueVREF0916,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue53VA,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue50VA,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue33VA,
                XmcConfigurationNodeTypeProvider.VoltageCurrentValue18VA,
             };

        /// <summary>
        /// Upper full-scale bound in volts for each resource id, read by GetMaxFullDisplayValue; it
        /// has one key for each of the 24 ids in _entityResourceIds. The Min and Max ids of
        /// FPGAVCCINT and FPGAVCCAUX share the bound of their current-value id (1.3 and 3.2).
        /// </summary>
        private static readonly Dictionary<Guid, float> _maxFullScaleValues = new Dictionary<Guid, float>()
        {
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue50VDBP, 6.3f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue50VD, 6.3f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue33VD, 4.2f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue25VD, 3.2f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue18VD, 2.3f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue12VD, 1.6f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDPPC, 1.6f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDDDR2, 2.3f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDARM, 1.8f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVDDFPGA, 1.3f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCINT, 1.3f },
                { XmcConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCINT, 1.3f },
                { XmcConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCINT, 1.3f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueFPGAVCCAUX, 3.2f },
                { XmcConfigurationNodeTypeProvider.VoltageMinValueFPGAVCCAUX, 3.2f },
                { XmcConfigurationNodeTypeProvider.VoltageMaxValueFPGAVCCAUX, 3.2f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0108, 7.5f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVCCA0916, 7.5f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVREF0108, 7.5f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValueVREF0916, 7.5f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue53VA, 7.5f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue50VA, 7.5f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue33VA, 5f },
                { XmcConfigurationNodeTypeProvider.VoltageCurrentValue18VA, 2.5f },
        };

        /// <summary>
        /// Initializes the persistence definition of the <see cref="XmcVoltageProcessingBlock"/> class.
        /// </summary>
        static XmcVoltageProcessingBlock()
        {
            // One persistence entry per entity property, keyed by the property name via nameof,
            // with a getter and a setter lambda; the setter lambdas go through the private
            // setters, so loading a block also fills _entities.
            IPropertyDefinition<XmcVoltageProcessingBlock>[] properties = new IPropertyDefinition<XmcVoltageProcessingBlock>[]
            {
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue50VDBP), n => n.CurrentValue50VDBP, (n, v) => n.CurrentValue50VDBP = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue50VD), n => n.CurrentValue50VD, (n, v) => n.CurrentValue50VD = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue33VD), n => n.CurrentValue33VD, (n, v) => n.CurrentValue33VD = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue25VD), n => n.CurrentValue25VD, (n, v) => n.CurrentValue25VD = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue18VD), n => n.CurrentValue18VD, (n, v) => n.CurrentValue18VD = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue12VD), n => n.CurrentValue12VD, (n, v) => n.CurrentValue12VD = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVDDPPC), n => n.CurrentValueVDDPPC, (n, v) => n.CurrentValueVDDPPC = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVDDDDR2), n => n.CurrentValueVDDDDR2, (n, v) => n.CurrentValueVDDDDR2 = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVDDARM), n => n.CurrentValueVDDARM, (n, v) => n.CurrentValueVDDARM = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVDDFPGA), n => n.CurrentValueVDDFPGA, (n, v) => n.CurrentValueVDDFPGA = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueFPGAVCCINT), n => n.CurrentValueFPGAVCCINT, (n, v) => n.CurrentValueFPGAVCCINT = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(MinValueFPGAVCCINT), n => n.MinValueFPGAVCCINT, (n, v) => n.MinValueFPGAVCCINT = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(MaxValueFPGAVCCINT), n => n.MaxValueFPGAVCCINT, (n, v) => n.MaxValueFPGAVCCINT = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueFPGAVCCAUX), n => n.CurrentValueFPGAVCCAUX, (n, v) => n.CurrentValueFPGAVCCAUX = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(MinValueFPGAVCCAUX), n => n.MinValueFPGAVCCAUX, (n, v) => n.MinValueFPGAVCCAUX = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(MaxValueFPGAVCCAUX), n => n.MaxValueFPGAVCCAUX, (n, v) => n.MaxValueFPGAVCCAUX = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVCCA0108), n => n.CurrentValueVCCA0108, (n, v) => n.CurrentValueVCCA0108 = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVCCA0916), n => n.CurrentValueVCCA0916, (n, v) => n.CurrentValueVCCA0916 = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVREF0108), n => n.CurrentValueVREF0108, (n, v) => n.CurrentValueVREF0108 = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValueVREF0916), n => n.CurrentValueVREF0916, (n, v) => n.CurrentValueVREF0916 = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue53VA), n => n.CurrentValue53VA, (n, v) => n.CurrentValue53VA = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue50VA), n => n.CurrentValue50VA, (n, v) => n.CurrentValue50VA = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue33VA), n => n.CurrentValue33VA, (n, v) => n.CurrentValue33VA = v, true),
                new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcVoltageProcessingBlock, XmcDeviceScalarDataEntity>(nameof(CurrentValue18VA), n => n.CurrentValue18VA, (n, v) => n.CurrentValue18VA = v, true),
            };

            // The definition names the element after the class, lists the 24 properties, creates
            // instances through the private Guid constructor, and passes
            // XmcDeviceProcessingBlock.PersistanceDefinition as the base definition; the last
            // argument is null.
            PersistanceDefinition = new PersistedElementDefinition<XmcVoltageProcessingBlock>(
                nameof(XmcVoltageProcessingBlock),
                properties,
                id => new XmcVoltageProcessingBlock(id),
                XmcDeviceProcessingBlock.PersistanceDefinition,
                null);
        }

        #region Properties
        /// <summary>
        /// Gets or sets the CurrentValue50VDBP.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue50VDBP
        {
            // Reads the stored value; the getter does not consult _entities.
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            // The slot in _entities is updated only when SetValue returns true; when it returns
            // false, the array keeps its previous entry for index 0.
            private set { if (this.SetValue(value)) _entities[0] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue50VD.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue50VD
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            // Index 1, matching VoltageCurrentValue50VD in _entityResourceIds; the same
            // SetValue-then-array pattern applies to every property below.
            private set { if (this.SetValue(value)) _entities[1] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue33VD.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue33VD
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[2] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue25VD.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue25VD
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[3] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue18VD.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue18VD
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[4] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue12VD.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue12VD
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[5] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVDDPPC.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVDDPPC
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[6] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVDDDDR2.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVDDDDR2
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[7] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVDDARM.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVDDARM
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[8] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVDDFPGA.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVDDFPGA
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[9] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueFPGAVCCINT.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueFPGAVCCINT
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            // Index 10, matching VoltageCurrentValueFPGAVCCINT; the next two properties, at
            // indices 11 and 12, hold the Min and Max entities for the same supply.
            private set { if (this.SetValue(value)) _entities[10] = value; }
        }

        /// <summary>
        /// Gets or sets the MinValueFPGAVCCINT.
        /// </summary>
        public XmcDeviceScalarDataEntity MinValueFPGAVCCINT
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[11] = value; }
        }

        /// <summary>
        /// Gets or sets the MaxValueFPGAVCCINT.
        /// </summary>
        public XmcDeviceScalarDataEntity MaxValueFPGAVCCINT
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[12] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueFPGAVCCAUX.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueFPGAVCCAUX
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            // Index 13, matching VoltageCurrentValueFPGAVCCAUX; its Min and Max entities follow at
            // indices 14 and 15.
            private set { if (this.SetValue(value)) _entities[13] = value; }
        }

        /// <summary>
        /// Gets or sets the MinValueFPGAVCCAUX.
        /// </summary>
        public XmcDeviceScalarDataEntity MinValueFPGAVCCAUX
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[14] = value; }
        }

        /// <summary>
        /// Gets or sets the MaxValueFPGAVCCAUX.
        /// </summary>
        public XmcDeviceScalarDataEntity MaxValueFPGAVCCAUX
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[15] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVCCA0108.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVCCA0108
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            // Index 16, matching VoltageCurrentValueVCCA0108, whose full-scale bound in
            // _maxFullScaleValues is 7.5 V.
            private set { if (this.SetValue(value)) _entities[16] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVCCA0916.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVCCA0916
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[17] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVREF0108.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVREF0108
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[18] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValueVREF0916.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValueVREF0916
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[19] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue53VA.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue53VA
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            // Index 20, matching VoltageCurrentValue53VA; changing any index here also requires
            // reordering _entityResourceIds so that both arrays keep pairing the same entity and
            // id.
            private set { if (this.SetValue(value)) _entities[20] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue50VA.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue50VA
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[21] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue33VA.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue33VA
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            private set { if (this.SetValue(value)) _entities[22] = value; }
        }

        /// <summary>
        /// Gets or sets the CurrentValue18VA.
        /// </summary>
        public XmcDeviceScalarDataEntity CurrentValue18VA
        {
            get { return this.GetValue<XmcDeviceScalarDataEntity>(); }
            // Index 23 is the last slot, VOLTAGE_COUNT - 1; adding an entity means raising
            // VOLTAGE_COUNT and extending _entityResourceIds, _maxFullScaleValues, the
            // constructor, CopyFrom and the persistence list together.
            private set { if (this.SetValue(value)) _entities[23] = value; }
        }
        #endregion
    }
}
