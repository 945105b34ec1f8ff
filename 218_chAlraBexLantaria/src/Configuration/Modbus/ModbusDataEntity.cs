/*
 * Configures one Modbus data point: where a scalar value sits on a device (memory space, address,
 * source type, byte swapping) and how it is scaled and shown (unit, physical quantity, rectifier,
 * range, full display limits, scale factor, offset). The static constructor registers the
 * persisted properties and a factory, so entities can be loaded by id and written back. Several
 * getters repair state as they read it: the physical quantity is derived from the unit, an
 * unsupported rectifier is dropped, and missing or mismatched display limits are replaced by zero
 * values. Validation checks the name within the parent processing block, the item count for the
 * memory space, the range order, the display limits and the scale factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public partial class ModbusDataEntity : DataEntity, IScalarDataEntity, IStaticDataEntity, IAlarmsOwner, IAlarmStateEntityOwner
    {
        /// <summary>
        /// Backing field for EntityPhysicalQuantity. While it is null, the getter derives it from
        /// Unit on the next read.
        /// </summary>
        private PhysicalQuantity _physicalQuantity;
        private PhysicalValue _maxFullDisplayValue;
        private PhysicalValue _minFullDisplayValue;
        /// <summary>
        /// The Rectifier getter may set this to null, so a rectifier that does not fit the quantity
        /// is lost for good, not just hidden.
        /// </summary>
        private Rectifier _rectifier;
        /// <summary>
        /// Created once in Initialize. It is the only item ScalarComponents returns.
        /// </summary>
        private ModbusScalarComponent _scalarComponent;

        /// <summary>
        /// Filled once in the static constructor from the phase rectifier provider.
        /// </summary>
        public static readonly IEnumerable<Rectifier> SupportedPhaseRectifiers;
        /// <summary>
        /// Hides DataEntity.PersistanceDefinition. The base definition is passed in as the parent
        /// when this one is built below.
        /// </summary>
        public new static readonly PersistedElementDefinition<ModbusDataEntity> PersistanceDefinition;

        static ModbusDataEntity()
        {
            SupportedPhaseRectifiers = SystemRectifierProvider.Phase.AllRectifiers();
            // Each entry pairs a persisted name with a getter and a setter. "PhysicalQuantity"
            // reads PhysicalQuantity but writes EntityPhysicalQuantity, and "DataType" maps to
            // SourceType. FullValueMax and FullValueMin are read through the prepared getters, so
            // the values saved are the repaired ones.
            var properties = new IPropertyDefinition<ModbusDataEntity>[]
            {
                new ObjectDefinition<ModbusDataEntity, Unit>(
                    "Unit", modbusDataEntity => modbusDataEntity.Unit, (modbusDataEntity, unit) => modbusDataEntity.Unit = unit, true),
                new ObjectDefinition<ModbusDataEntity, Rectifier>(
                    "Rectifier", modbusDataEntity => modbusDataEntity.Rectifier, (modbusDataEntity, rectifier) => modbusDataEntity.Rectifier = rectifier, true),
                new ObjectDefinition<ModbusDataEntity, PhysicalQuantity>(
                    "PhysicalQuantity", modbusDataEntity => modbusDataEntity.PhysicalQuantity, (modbusDataEntity, physicalQuantity) => modbusDataEntity.EntityPhysicalQuantity = physicalQuantity, true), 
                new ObjectDefinition<ModbusDataEntity, ModbusMemorySpace>(
                    "MemorySpace", modbusDataEntity => modbusDataEntity.MemorySpace, (modbusDataEntity, modbusFunction) => modbusDataEntity.MemorySpace = modbusFunction, true), 
                new ObjectDefinition<ModbusDataEntity, ushort>(
                    "Address", modbusDataEntity => modbusDataEntity.Address, (modbusDataEntity, address) => modbusDataEntity.Address = address, true), 
                new ObjectDefinition<ModbusDataEntity, ModbusType>(
                    "DataType", modbusDataEntity => modbusDataEntity.SourceType, (modbusDataEntity, modbusType) => modbusDataEntity.SourceType = modbusType, true), 
                new ObjectDefinition<ModbusDataEntity, ModbusSwapping>(
                    "Swapping", modbusDataEntity => modbusDataEntity.Swapping, (modbusDataEntity, swapping) => modbusDataEntity.Swapping = swapping, true), 
                new ObjectDefinition<ModbusDataEntity, bool>(
                    "RangeEnabled", modbusDataEntity => modbusDataEntity.RangeEnabled, (modbusDataEntity, rangeEnabled) => modbusDataEntity.RangeEnabled = rangeEnabled, true), 
                new ObjectDefinition<ModbusDataEntity, float>(
                    "RangeFrom", modbusDataEntity => modbusDataEntity.RangeFrom, (modbusDataEntity, rangeFrom) => modbusDataEntity.RangeFrom = rangeFrom, true), 
                new ObjectDefinition<ModbusDataEntity, float>(
                    "RangeTo", modbusDataEntity => modbusDataEntity.RangeTo, (modbusDataEntity, rangeTo) => modbusDataEntity.RangeTo = rangeTo, true), 
                new ObjectDefinition<ModbusDataEntity, PhysicalValue>(
                    "FullValueMax", modbusDataEntity => modbusDataEntity.MaxFullDisplayValue, (modbusDataEntity, maxFullDisplayValue) => modbusDataEntity.MaxFullDisplayValue = maxFullDisplayValue, true), 
                new ObjectDefinition<ModbusDataEntity, PhysicalValue>(
                    "FullValueMin", modbusDataEntity => modbusDataEntity.MinFullDisplayValue, (modbusDataEntity, minFullDisplayValue) => modbusDataEntity.MinFullDisplayValue = minFullDisplayValue, true),
                new ObjectDefinition<ModbusDataEntity, float>(
                    "ScaleFactor", modbusDataEntity => modbusDataEntity.ScaleFactor, (modbusDataEntity, scaleFactor) => modbusDataEntity.ScaleFactor = scaleFactor, true),
                new ObjectDefinition<ModbusDataEntity, float>(
                    "Offset", modbusDataEntity => modbusDataEntity.Offset, (modbusDataEntity, offset) => modbusDataEntity.Offset = offset, true)
            };
            // The factory uses the Guid constructor, which does not call CreateStateEntities.
            PersistanceDefinition = new PersistedElementDefinition<ModbusDataEntity>(
                "ModbusDataEntity", properties, id => new ModbusDataEntity(id), DataEntity.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Builds a new one-element array on every read.
        /// </summary>
        public IEnumerable<IScalarComponent> ScalarComponents => new[] {_scalarComponent};
        public override DataType DataType => DataType.Scalar;

        [DependsOnProperty("Parent")]
        public ModbusProcessingBlock ProcessingBlock => GetValue<ModbusProcessingBlock>("Parent");

        public Unit Unit { get; set; }

        public override Unit DefaultUnit
        {
            get
            {
                // With no explicit unit, the default unit of the physical quantity is used. If
                // there is no quantity either, this returns null.
                if (Unit == null)
                {
                    return PhysicalQuantity?.DefaultUnit;
                }
                return Unit;
            }
        }

        /// <summary>
        /// Goes through EntityPhysicalQuantity, so reading it may derive the quantity from Unit and
        /// cache it.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => EntityPhysicalQuantity;

        public override Rectifier MeasuredDataRectifier => Rectifier;

        public Rectifier Rectifier
        {
            get
            {
                // The check runs only when a quantity is known. With no quantity, the stored
                // rectifier is returned unchanged.
                if (PhysicalQuantity != null)
                {
                    if (_rectifier != null)
                    {
                        // A Phase quantity accepts only phase rectifiers, and every other quantity
                        // accepts only non-phase ones. For example, switching the quantity to
                        // Phase while a non-phase rectifier is set makes the next read clear the
                        // field and return null.
                        if (PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
                        {
                            if (!GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Contains(_rectifier))
                            {
                                _rectifier = null;
                            }
                        }
                        else if (!GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers.Contains(_rectifier))
                        {
                            _rectifier = null;
                        }
                    }
                }
                return _rectifier;
            }

            set => _rectifier = value;
        }

        public PhysicalQuantity EntityPhysicalQuantity
        {
            get
            {
                // Derived only while the field is empty: it takes the first physical quantity of
                // the unit's units group. Because the result is cached, a later change of Unit
                // does not update it until the field is set again.
                if (_physicalQuantity == null && Unit != null)
                {
                    if (Unit.UnitsGroup.PhysicalQuantities.Count > 0)
                    {
                        _physicalQuantity = Unit.UnitsGroup.PhysicalQuantities[0];
                    }
                }
                return _physicalQuantity;
            }

            set => _physicalQuantity = value;
        }

        public ModbusMemorySpace MemorySpace { get; set; }
        public ushort Address { get; set; }

        /// <summary>
        /// Counts Modbus items, not bytes. Register spaces count 16-bit registers and the coil and
        /// discrete spaces count single bits. For example, Int32 in HoldingRegisters gives 32/16 =
        /// 2, Double in CoilDiscretes gives 64/1 = 64, and Byte in InputRegisters gives 8/16 = 0,
        /// which is raised to 1.
        /// </summary>
        public ushort Length
        {
            get
            {
                ushort shift = 1;
                if (MemorySpace == ModbusMemorySpace.InputRegisters || MemorySpace == ModbusMemorySpace.HoldingRegisters)
                {
                    shift = 16;
                }
                ushort bitsSize;
                switch (SourceType)
                {
                    case ModbusType.Bit:
                        bitsSize = 1;
                        break;
                    case ModbusType.Byte:
                    case ModbusType.SByte:
                        bitsSize = 8;
                        break;
                    case ModbusType.Int16:
                    case ModbusType.UInt16:
                        bitsSize = 16;
                        break;
                    case ModbusType.Int32:
                    case ModbusType.UInt32:
                    case ModbusType.Single:
                        bitsSize = 32;
                        break;
                    case ModbusType.Int64:
                    case ModbusType.UInt64:
                    case ModbusType.Double:
                        bitsSize = 64;
                        break;
                    default:
                        // An unknown source type throws here, so the Length checks in ValidateNode
                        // throw as well.
                        throw new NotSupportedException("ModbusDataEntity.ModbusType is not supported");
                }
                bitsSize /= shift;
                if (bitsSize == 0)
                {
                    bitsSize = 1;
                }
                return bitsSize;
            }
        }

        public ModbusType SourceType { get; set; }
        public ModbusSwapping Swapping { get; set; }
        /// <summary>
        /// Range scaling is offered only for integer source types. It is not offered for Single,
        /// Double or Bit.
        /// </summary>
        public bool RangeAvailable => SourceType != ModbusType.Double && SourceType != ModbusType.Single && SourceType != ModbusType.Bit;
        public bool RangeEnabled { get; set; }
        public float RangeFrom { get; set; }
        public float RangeTo { get; set; }        

        public override DeviceType DeviceType => ModbusGlobalProvider.DeviceType;
        public override PackageIdentifier Package => ModbusGlobalProvider.PackageId;

        /// <summary>
        /// Returns the prepared value. That may be a new zero value which is not stored back in the
        /// field.
        /// </summary>
        public PhysicalValue MaxFullDisplayValue
        {
            get => GetPreparedFullDisplayValue(_maxFullDisplayValue);
            set => _maxFullDisplayValue = value;
        }

        public PhysicalValue MinFullDisplayValue
        {
            get => GetPreparedFullDisplayValue(_minFullDisplayValue);
            set => _minFullDisplayValue = value;
        }

        public float ScaleFactor { get; set; }
        public float Offset { get; set; }

        public override IPoint Point => ProcessingBlock;
        /// <summary>
        /// Without a parent block this yields zero, and so does UpdateRate.
        /// </summary>
        public override TimeSpan QuickestUpdateRate => ProcessingBlock?.UpdateRate ?? TimeSpan.Zero;
        public override TimeSpan UpdateRate => ProcessingBlock?.UpdateRate ?? TimeSpan.Zero;

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.ModbusDataEntity;

        /// <summary>
        /// Used for new entities. Initialize must run first so the scalar component exists, then
        /// the defaults are set, then the alarm state entity is added.
        /// </summary>
        public ModbusDataEntity()
        {
            Initialize();
            SetDefaultValues();
            CreateStateEntities();
        }

        /// <summary>
        /// Used by the persistence factory. It sets the same defaults as a new entity but adds no
        /// state entity.
        /// </summary>
        public ModbusDataEntity(Guid id) : base(id)
        {
            Initialize();
            SetDefaultValues();
        }

        public override void GetViews(List<ConfigurationView> views)
        {
            var hardware = ConfigurationView.Hardware;
            // The hardware view is added only once, even if this is called for many entities with
            // the same list.
            if (!views.Contains(hardware))
                views.Add(hardware);
        }

        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            var sourceEntities = new List<ILantariaEntity> {this};

            return sourceEntities;
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            return Alarms;
        }

        /// <summary>
        /// Keeps the current Id and puts it back after the copy when keepId is set, in case the
        /// copy replaces it.
        /// </summary>
        public void CopyFrom(ConfigurationNode sourceNode, bool keepId)
        {
            var savedId = Id;
            CopyFrom(sourceNode, new ConfigCloneManager(sourceNode.Type));
            if (keepId)
            {
                Id = savedId;
            }
        }

        public override bool IsSynchronizedWith(IDataEntity other)
        {
            // Server entities decide synchronization themselves, so the check is handed to the
            // other entity with this one as its argument.
            if (other != null && other.DeviceType.Equals(DeviceType.Server))
            {
                return other.IsSynchronizedWith(this);
            }
            // Otherwise two entities count as synchronized only if both are Modbus entities under
            // the same processing block.
            return other is ModbusDataEntity dataEntity && dataEntity.ProcessingBlock == ProcessingBlock;
        }
        
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // The name must be unique among the other entities of the same processing block, using
            // the IsActive predicate. The selector dereferences ProcessingBlock, so this check
            // needs a parent block.
            this.ValidateProperty(s => s.Name, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.ModbusEntityNameNotUnique, nameof(Name), new UniqueValidator<ModbusDataEntity, string>(
                e => e.ProcessingBlock.Entities.Where(ce => !ReferenceEquals(ce, this)), entity => entity.IsActive), results);
            
            this.ValidateProperty(e => e.Unit, ValidationResultLevel.Warning, nameof(Unit), Singleton<NotNullValidator<ModbusDataEntity, Unit>>.Instance, results);

            // Limits use the item counts from Length: 1 to 2000 bits for coils and discrete
            // inputs, and 1 to 125 registers for register spaces. For example, the default Int16
            // in HoldingRegisters gives 1 and passes. A memory space not listed here throws.
            switch (MemorySpace)
            {
                case ModbusMemorySpace.CoilDiscretes:
                    this.ValidateProperty(s => s.Length, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.CoilsCountOutOfRange, nameof(Length), 
                        new RangeValidator<ModbusDataEntity, int>(1, true, 2000, true), results);
                    break;
                case ModbusMemorySpace.InputDiscretes:
                    this.ValidateProperty(s => s.Length, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.DiscretesCountOutOfRange, nameof(Length), 
                        new RangeValidator<ModbusDataEntity, int>(1, true, 2000, true), results);
                    break;
                case ModbusMemorySpace.HoldingRegisters:
                    this.ValidateProperty(s => s.Length, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.HoldingRegsCountOutOfRange, nameof(Length), 
                        new RangeValidator<ModbusDataEntity, int>(1, true, 125, true), results);
                    break;
                case ModbusMemorySpace.InputRegisters:
                    this.ValidateProperty(s => s.Length, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.InputRegsCountOutOfRange, nameof(Length), 
                        new RangeValidator<ModbusDataEntity, int>(1, true, 125, true), results);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Only when range scaling is on, RangeTo must be strictly greater than RangeFrom. With
            // the defaults, 1 > 0 passes.
            if (RangeEnabled)
            {
                this.ValidateProperty(e => e.RangeTo, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.InvalidMeasurementRangeScalingRange, "RangeFrom, RangeTo", 
                new ComparisonWithValidator<ModbusDataEntity, float>(ComparisonOperator.Greater, e => e.RangeFrom, Strings.ModbusEntity_RangeFrom), results);
            }

            // Both sides come from the prepared getters. If both limits were replaced by zero
            // values, 0 is not greater than 0 and a warning is raised.
            this.ValidateProperty(e => e.MaxFullDisplayValue, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.InvalidFullDisplayRange, "FullValueMax",
                new ComparisonWithValidator<ModbusDataEntity, PhysicalValue>(ComparisonOperator.Greater, e => e.MinFullDisplayValue, "FullValueMin"), results);
            this.ValidateProperty(e => e.MaxFullDisplayValue, ValidationResultLevel.Warning, "FullValueMax", Singleton<NotNullValidator<ModbusDataEntity, PhysicalValue>>.Instance, results);
            this.ValidateProperty(e => e.MinFullDisplayValue, ValidationResultLevel.Warning, "FullValueMin", Singleton<NotNullValidator<ModbusDataEntity, PhysicalValue>>.Instance, results);

            // A scale factor of exactly 0 is flagged. Negative factors are allowed.
            this.ValidateProperty(e => e.ScaleFactor, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.ValueMultiplierNonZero, nameof(ScaleFactor),
                    new ComparisonValidator<ModbusDataEntity, float>(ComparisonOperator.NotEqual, 0), results);
        }

        protected override bool IsInView(ConfigurationView view)
        {
            return view.Equals(ConfigurationView.Hardware);
        }
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The params array is wrapped in a list only to call Contains on it.
            return new List<DeviceType>(devices).Contains(ModbusGlobalProvider.DeviceType);
        }

        /// <summary>
        /// The base copy runs first. Unit is copied before EntityPhysicalQuantity, and the source
        /// Rectifier is read through its checking getter, so an unsupported rectifier arrives as
        /// null. The display limits are cloned so the two entities do not share them, while Unit
        /// and the quantity are copied as references.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is ModbusDataEntity source)
            {
                Address = source.Address;
                MemorySpace = source.MemorySpace;
                RangeEnabled = source.RangeEnabled;
                RangeFrom = source.RangeFrom;
                RangeTo = source.RangeTo;
                SourceType = source.SourceType;
                Swapping = source.Swapping;
                Unit = source.Unit;
                EntityPhysicalQuantity = source.EntityPhysicalQuantity;
                Rectifier = source.Rectifier;
                ScaleFactor = source.ScaleFactor;
                Offset = source.Offset;
                MinFullDisplayValue = source.MinFullDisplayValue?.Clone();
                MaxFullDisplayValue = source.MaxFullDisplayValue?.Clone();
            }
        }
        protected override T GetProcessingBlock<T>()
        {
            return ProcessingBlock as T;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // The processing block is added even when it is null.
            parents.Add(ProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.Hardware))
            {
                return ProcessingBlock;
            }
            return base.GetParent(view);
        }

        protected override IScalarDataEntity GetSpeedReference()
        {
            // Modbus entities have no speed reference.
            return null;
        }
        private void Initialize()
        {
            // The component is given this entity as its owner.
            _scalarComponent = new ModbusScalarComponent(this);
        }
        private void SetDefaultValues()
        {
            // The field is set directly so that DefaultUnit, read while Unit is still null,
            // returns the Generic quantity's default unit. The display limits below are then built
            // in that unit.
            _physicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
            Unit = DefaultUnit;
            MinFullDisplayValue = new PhysicalValue(0f, Unit, true);
            MaxFullDisplayValue = new PhysicalValue(1f, Unit, true);
            RangeFrom = 0f;
            RangeTo = 1f;
            ScaleFactor = 1f;
            Offset = 0f;
            // With these defaults, Length is 16/16 = 1 register.
            MemorySpace = ModbusMemorySpace.HoldingRegisters;
            Swapping = ModbusSwapping.SwapBytes;
            SourceType = ModbusType.Int16;
        }
        private void CreateStateEntities()
        {
            // Adds the alarm state entity. This happens only for entities built by the
            // parameterless constructor.
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        /// <summary>
        /// Reads the _physicalQuantity field directly, so it never triggers the lazy derivation
        /// from Unit. A null value becomes 0 in Unit, or in DefaultUnit when only a quantity is
        /// known, and stays null when neither exists. A value whose unit belongs to a different
        /// units group than the quantity is replaced by 0 in the same way. A matching value is
        /// returned unchanged.
        /// </summary>
        private PhysicalValue GetPreparedFullDisplayValue(PhysicalValue originalValue)
        {
            if (originalValue == null)
            {
                if (Unit != null)
                {
                    return new PhysicalValue(0.0f, Unit, true);
                }
                if (_physicalQuantity != null)
                {
                    return new PhysicalValue(0.0f, DefaultUnit, true);
                }
                return null;
            }
            if (_physicalQuantity != null && !originalValue.Unit.UnitsGroup.Equals(_physicalQuantity.UnitsGroup))
            {
                if (Unit != null)
                {
                    return new PhysicalValue(0.0f, Unit, true);
                }
                return new PhysicalValue(0.0f, DefaultUnit, true);
            }
            return originalValue;
        }
    }
}
