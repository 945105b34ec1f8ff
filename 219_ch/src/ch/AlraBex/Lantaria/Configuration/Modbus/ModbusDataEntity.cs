using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Modbus {
    /// <summary>
    /// Data entity for Modbus data source
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class ModbusDataEntity : DataEntity, IScalarDataEntity, INotifyPropertyChanged {
        #region PersistanceDefinition

        /// <summary>Non-phase rectifiers supported by modbus</summary>
        public static readonly IEnumerable<Rectifier> SupportedNonPhaseRectifiers;
        /// <summary>Phase rectifiers supported by modbus</summary>
        public static readonly IEnumerable<Rectifier> SupportedPhaseRectifiers;


        /// <summary>
        /// Definition used for persistence
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<ModbusDataEntity>(
                "ModbusEntity",
                new IPropertyDefinition<ModbusDataEntity>[]
                {
                    // At first the unit and rectifier
                    new ObjectDefinition<ModbusDataEntity, Unit>(
                        "UnitProperty",
                        entity => entity.Unit,
                        (entity, unit) => entity.Unit = unit,
                        true),
                    new ObjectDefinition<ModbusDataEntity, Rectifier>(
                        "Rectifier",
                        entity => entity.Rectifier,
                        (entity, rectifier) => entity.Rectifier = rectifier,
                        true),
                    new ObjectDefinition<ModbusDataEntity, PhysicalQuantity>(
                        "PhysicalQuantityProperty",
                        entity => entity.PhysicalQuantity,
                        (entity, physicalQuantity) => entity.EntityPhysicalQuantity = physicalQuantity,
                        true),

                    // ModbusDataEntity specific
                    new ObjectDefinition<ModbusDataEntity, ModbusFunction>(
                        "Function",
                        entity => entity.Function,
                        (entity, modbusFunction) => entity.Function = modbusFunction,
                        true),
                    new ObjectDefinition<ModbusDataEntity, ushort>(
                        "Address",
                        entity => entity.Address,
                        (entity, address) => entity.Address = address,
                        true),
                    new ObjectDefinition<ModbusDataEntity, ModbusType>(
                        "Type",
                        entity => entity.SourceType,
                        (entity, modbusType) => entity.SourceType = modbusType,
                        true),
                    new ObjectDefinition<ModbusDataEntity, ModbusSwapping>(
                        "Swapping",
                        entity => entity.Swapping,
                        (entity, swapping) => entity.Swapping = swapping,
                        true),

                    new ObjectDefinition<ModbusDataEntity, bool>(
                        "RangeEnabled",
                        entity => entity.RangeEnabled,
                        (entity, rangeEnabled) => entity.RangeEnabled = rangeEnabled,
                        true),
                    new ObjectDefinition<ModbusDataEntity, float>(
                        "ScalingRangeFrom",
                        entity => entity.RangeFrom,
                        (entity, rangeFrom) => entity.RangeFrom = rangeFrom,
                        true),
                    new ObjectDefinition<ModbusDataEntity, float>(
                        "ScalingRangeTo",
                        entity => entity.RangeTo,
                        (entity, rangeTo) => entity.RangeTo = rangeTo,
                        true),

                    new ObjectDefinition<ModbusDataEntity, PhysicalValue>(
                        "MaxFullDisplayValue",
                        entity => entity.MaxFullDisplayValue,
                        (entity, maxFullDisplayValue) => entity.MaxFullDisplayValue = maxFullDisplayValue,
                        true),
                    new ObjectDefinition<ModbusDataEntity, PhysicalValue>(
                        "MinFullDisplayValue",
                        entity => entity.MinFullDisplayValue,
                        (entity, minFullDisplayValue) => entity.MinFullDisplayValue = minFullDisplayValue,
                        true),

                    new ObjectDefinition<ModbusDataEntity, float>(
                        "ScaleFactor",
                        entity => entity.ScaleFactor,
                        (entity, scaleFactor) => entity.ScaleFactor = scaleFactor,
                        true),
                    new ObjectDefinition<ModbusDataEntity, float>(
                        "Offset",
                        entity => entity.Offset,
                        (entity, offset) => entity.Offset = offset,
                        true),
                },
                id => new ModbusDataEntity(id),
                DataEntity.PersistanceDefinition);

        #endregion

        #region ctor etc

        /// <summary>
        /// The static fields are filled here, after the field initializers. The Rectifier getter,
        /// however, checks GenericSupportedRectifiersHelper and not these lists.
        /// </summary>
        static ModbusDataEntity() {
            SupportedNonPhaseRectifiers = SystemRectifierProvider.FrequencyDomain.LinePeak.AllRectifiers().Concat(new[] {
                                                                                                ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain.Maximum,
                                                                                                ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain.Minimum,
                                                                                            });
            SupportedPhaseRectifiers = SystemRectifierProvider.Phase.AllRectifiers();
        }

        /// <summary>
        /// ctor to support deserialization. Using this initialization might result in a ModbusDataEntity which still
        /// needs to be completed without any IProcessingBlock assigned!
        /// </summary>
        protected ModbusDataEntity() {
            // The deserialisation constructor does not set defaults, so that stored values are not
            // overwritten. Parent and the other properties remain unset until they are filled.
            Initialize();
        }


        /// <summary>
        /// Ctor for unknown IProcessingBlock
        /// </summary>
        /// <param name="idProvider"></param>
        public ModbusDataEntity(IIdProvider idProvider)
            : base(idProvider) {
            Initialize();
            SetDefaultValues();
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="id"></param>
        public ModbusDataEntity(Guid id)
            : base(id) {
            Initialize();
            SetDefaultValues();
        }

        /// <summary>
        /// CopyFrom method copying the source configuration node, much like a copy constructor
        /// </summary>
        /// <param name="sourceNode"> The source from which to copy from.</param>
        /// <param name="keepId"> Indicates if the ID should be copied as well</param>
        public void CopyFrom(ConfigurationNode sourceNode, bool keepId)
        {
            // The base copy overwrites Id, so it is saved first and put back when keepId asks to
            // keep this entity's own identity.
            Guid id = Id;
            this.CopyFrom(sourceNode, new ConfigCloneManager(sourceNode.Type));
            if (keepId)
            {
                Id = id;
            }
        }
        #endregion

        /// <summary>
        /// Serialized values
        /// </summary>
        [ProtoMember(1)]
        private PhysicalQuantity _physicalQuantity;

        [ProtoMember(2)]
        private PhysicalValue _maxFullDisplayValue;

        [ProtoMember(3)]
        private PhysicalValue _minFullDisplayValue;

        [ProtoMember(4)]
        private Rectifier _rectifier;

        [ProtoIgnore]
        private ModbusScalarComponent _scalarComponent;

        [ProtoIgnore]
        private ModbusProcessingBlock _processingBlock;

        #region Properties implementing Interfaces of DataEntity

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeBase.Parent"/>
        public override IConfigurationNode Parent {
            get { return ProcessingBlock; }
            // The cast throws if the parent is not a ModbusProcessingBlock.
            set { ProcessingBlock = (ModbusProcessingBlock) value; }
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity.ElementDefinition"/>
        public override IElementDefinition ElementDefinition {
            get { return PersistanceDefinition; }
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IScalarDataEntity.ScalarComponents"/>
        public IEnumerable<IScalarComponent> ScalarComponents {
            // There is always one component, made in Initialize, so every constructor path has it
            // before use.
            get { return new[] {_scalarComponent}; }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets the type of the data
        /// </summary>
        public override DataType DataType {
            get { return DataType.Scalar; }
        }


        /// <summary>
        /// Gets or sets the IProcessingBlock, the parent of this measured data item.
        /// </summary>
        public ModbusProcessingBlock ProcessingBlock {
            get { return _processingBlock; }
            internal set { _processingBlock = value; }
        }

        /// <summary>
        /// The measurement unit of this ModbusDataEntity
        /// </summary>
        [ProtoMember(5)]
        public Unit Unit { get; set; }

        /// <summary>
        /// Gets the default unit of the phyical quantity that is globally available from the system.
        /// </summary>
        /// <value>
        /// A unit object from the system.
        /// </value>
        public override Unit DefaultUnit {
            get {
                // An explicit unit takes priority, so SetDefaultValues sees a null Unit and takes
                // the quantity's unit.
                return this.Unit != null ? this.Unit : this.PhysicalQuantity?.DefaultUnit;
            }
        }

        /// <summary>
        /// Gets or sets the physical quantity of the Measured data item. The Quantity defines the unit group.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        public override PhysicalQuantity PhysicalQuantity {
            get { return EntityPhysicalQuantity; }
        }

        /// <summary>
        /// Gets the measured data rectifier
        /// </summary>
        public override Rectifier MeasuredDataRectifier {
            get { return Rectifier; }
        }

        /// <summary>
        /// Gets or sets the rectifier of the measured data item. A rectifier that is not supported for the
        /// physical quantity is reset to null.
        /// </summary>
        /// <value>
        /// The type of the rectifier.
        /// </value>
        public Rectifier Rectifier {
            set { _rectifier = value; }
            get {
                // This getter changes state: a rectifier that the current quantity does not allow
                // is cleared on first read and stays cleared even if the quantity changes back. A
                // Phase quantity accepts only phase rectifiers, and any other quantity accepts
                // only non-phase ones.
                if (PhysicalQuantity != null && _rectifier != null) {
                    if (PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)) {
                        if (!GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Contains(_rectifier)) {
                            _rectifier = null;
                        }
                    }
                    else {
                        if (!GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers.Contains(_rectifier)) {
                            _rectifier = null;
                        }
                    }
                }
                return _rectifier;
            }
        }

        /// <summary>
        /// Gets or sets the EntityPhysicalQuantity.
        /// </summary>
        public PhysicalQuantity EntityPhysicalQuantity {
            set { _physicalQuantity = value; }
            get {
                // When no quantity is stored, the first quantity of the unit's group is taken and
                // kept, so later Unit changes no longer affect it.
                if (_physicalQuantity == null &&
                    Unit != null &&
                    Unit.UnitsGroup.PhysicalQuantities.Count > 0) {
                    _physicalQuantity = Unit.UnitsGroup.PhysicalQuantities[0];
                }
                return _physicalQuantity;
            }
        }

        /// <summary>
        /// The Modbus function of this ModbusDataEntity
        /// </summary>
        [ProtoMember(6)]
        public ModbusFunction Function { get; set; }

        /// <summary>
        /// The Modbus address of this ModbusDataEntity
        /// </summary>
        [ProtoMember(7)]
        public ushort Address { get; set; }

        /// <summary>
        /// Then length in member of registers/coils/ of the modbus data.
        /// </summary>
        /// <remarks>
        /// with small coil or register based measured data or even floating type measured data case (16-Bits),
        /// this value is always 1 as it refers to member and not to bytes. this value is the number of first
        /// dimesion in the accessible data.
        /// </remarks>
        public ushort Length {
            get {
                ushort divider = 1; // Each "iteration" means one bit
                // Coils and discrete inputs count in bits, so the width stays as is; holding and
                // input registers are 16 bits each, so the width is divided by 16. This relies on
                // the enum order placing both register functions at or after HoldingRegisters.
                if (Function >= ModbusFunction.HoldingRegisters) {
                    divider = 16; // Each "iteration" means one register
                }

                ushort length;
                switch (SourceType) {
                    case ModbusType.FloatingPoint:
                        length = 32;
                        break;
                    case ModbusType.Long:
                    case ModbusType.ULong:
                        length = 32;
                        break;
                    case ModbusType.Short:
                    case ModbusType.UShort:
                    case ModbusType.BufferAscii:
                        length = 16;
                        break;
                    case ModbusType.DoubleFloatingPoint:
                    case ModbusType.LongLong:
                    case ModbusType.ULongLong:
                        length = 64;
                        break;
                    case ModbusType.BufferUnicode16:
                    case ModbusType.Bit:
                        length = 8;
                        break;
                    case ModbusType.Boolean:
                        length = 1;
                        break;
                    default:
                        // An unknown SourceType makes Length throw, and the Length validators in
                        // ValidateNode read it, so validation throws as well.
                        throw new NotSupportedException("Used type of modbus data is not supported in ModbusDataEntity");
                }

                // Divide it by
                length /= divider;
                // A type narrower than one register (Bit at 8, Boolean at 1) divides to 0 when
                // read from registers; at least one register is still read. Example: Bit on
                // HoldingRegisters gives 8 / 16 = 0, which becomes 1; LongLong gives 64 / 16 = 4.
                if (length == 0) {
                    length = 1;
                }
                return length;
            }
        }

        /// <summary>
        /// The source type of this ModbusDataEntity
        /// </summary>
        [ProtoMember(8)]
        public ModbusType SourceType { get; set; }

        /// <summary>
        /// The swapping of this ModbusDataEntity
        /// </summary>
        [ProtoMember(9)]
        public ModbusSwapping Swapping { get; set; }

        /// <summary>
        /// Gets a value indicating whether the scaling range or also called the measurement range is available
        /// </summary>
        public bool RangeAvailable {
            // Floating point and boolean values need no raw-to-engineering scaling range; only the
            // integer and buffer types offer one.
            get {
                return SourceType != ModbusType.FloatingPoint &&
                       SourceType != ModbusType.DoubleFloatingPoint &&
                       SourceType != ModbusType.Boolean;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Range is enabled
        /// </summary>
        [ProtoMember(10)]
        public bool RangeEnabled { get; set; }

        /// <summary>
        /// Gets or sets the from-value of the range 
        /// </summary>
        [ProtoMember(11)]
        public float RangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the to-value of the range 
        /// </summary>
        [ProtoMember(12)]
        public float RangeTo { get; set; }

        #endregion


        #region IConfigurationNode

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode.DeviceType"/>
        public override DeviceType DeviceType {
            get { return ModbusGlobalProvider.DeviceType; }
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode.Package"/>
        public override PackageIdentifier Package {
            get { return ModbusGlobalProvider.PackageId; }
        }

        #endregion


        /// <summary>
        /// Gets or sets the maximum full display value
        /// </summary>
        /// <value>
        /// A value object with quantity pecialization
        /// </value>
        public PhysicalValue MaxFullDisplayValue {
            get { return GetPreparedFullDisplayValue(this._maxFullDisplayValue); }
            set { _maxFullDisplayValue = value; }
        }

        /// <summary>
        /// Gets or sets the minimum full display value
        /// </summary>
        /// <value>
        /// A value object with quantity pecialization
        /// </value>
        public PhysicalValue MinFullDisplayValue {
            get { return GetPreparedFullDisplayValue(this._minFullDisplayValue); }
            set { _minFullDisplayValue = value; }
        }

        /// <summary>
        /// Scale factor for values received
        /// </summary>
        [ProtoMember(13)]
        public float ScaleFactor { get; set; }

        /// <summary>
        /// Offset for values received
        /// </summary>
        [ProtoMember(14)]
        public float Offset { get; set; }
        #region IConfigurationNode

        /// <see cref="IConfigurationNode.Point"/>
        public override IPoint Point {
            get { return ProcessingBlock; }
        }

        /// <see cref="ILantariaEntity.QuickestUpdateRate"/>
        public override TimeSpan QuickestUpdateRate {
            // This is zero when no block is assigned, and so is UpdateRate below.
            get { return ProcessingBlock?.UpdateRate ?? TimeSpan.Zero; }
        }

        /// <see cref="ILantariaEntity.UpdateRate"/>
        public override TimeSpan UpdateRate {
            get { return ProcessingBlock?.UpdateRate ?? TimeSpan.Zero; }
        }
        #endregion

        /// <summary>
        /// Gets the <see cref="ConfigurationNodeType" /> of this node.
        /// </summary>
        protected override ConfigurationNodeType NodeType {
            get { return ModbusConfigurationNodeTypeProvider.ModbusDataEntity; }
        }

        #region LantariaEntity region
        /// <see cref="DataEntity.ValidateNode"/>
        protected override void ValidateNode(ValidationResultCollection results) {
            base.ValidateNode(results);

            // Name uniqueness counts only active siblings in the same processing block. This needs
            // ProcessingBlock to be set, or validation throws.
            this.ValidateProperty(
                s => s.Name,
                ValidationResultLevel.ActivationError,
                ModbusValidationResultMessageProvider.ModbusEntityNameNotUnique,
                global::StringTable.Get(19627),
                new UniqueValidator<ModbusDataEntity, string>(e => e.ProcessingBlock.Entities.Where(ce => ce != this), e => e.IsActive),
                results);

            this.ValidateProperty(
                e => e.Unit,
                ValidationResultLevel.Warning,
                global::StringTable.Get(19638),
                NotNullValidator<ModbusDataEntity, Unit>.Instance,
                results);


            // Read size limits per request: 2000 bits for coils and discrete inputs, 125 registers
            // for register functions. Any other function throws during validation.
            switch (Function) {
                case ModbusFunction.Coils:
                    this.ValidateProperty(
                        s => s.Length,
                        ValidationResultLevel.Warning,
                        ModbusValidationResultMessageProvider.CoilsCountOutOfRange,
                        global::StringTable.Get(19633),
                        new RangeValidator<ModbusDataEntity, int>(1, true, 2000, true),
                        results);
                    break;
                case ModbusFunction.DiscreteInputs:
                    this.ValidateProperty(
                        s => s.Length,
                        ValidationResultLevel.Warning,
                        ModbusValidationResultMessageProvider.DiscretesCountOutOfRange,
                        global::StringTable.Get(19633),
                        new RangeValidator<ModbusDataEntity, int>(1, true, 2000, true),
                        results);
                    break;
                case ModbusFunction.HoldingRegisters:
                    this.ValidateProperty(
                        s => s.Length,
                        ValidationResultLevel.Warning,
                        ModbusValidationResultMessageProvider.HoldingRegsCountOutOfRange,
                        global::StringTable.Get(19633),
                        new RangeValidator<ModbusDataEntity, int>(1, true, 125, true),
                        results);
                    break;
                case ModbusFunction.InputRegisters:
                    this.ValidateProperty(
                        s => s.Length,
                        ValidationResultLevel.Warning,
                        ModbusValidationResultMessageProvider.InputRegsCountOutOfRange,
                        global::StringTable.Get(19633),
                        new RangeValidator<ModbusDataEntity, int>(1, true, 125, true),
                        results);
                    break;
                default:
                    throw new NotSupportedException();
            }


            // The range order is checked only while scaling is on; a disabled range may hold any
            // values.
            if (RangeEnabled) {
                this.ValidateProperty(
                    e => e.RangeTo,
                    ValidationResultLevel.Warning,
                    ModbusValidationResultMessageProvider.InvalidMeasurementRangeScalingRange,
                    global::StringTable.Get(19642),
                    new ComparisonWithValidator<ModbusDataEntity, float>(ComparisonOperator.GreaterThan, e => e.RangeFrom, global::StringTable.Get(19586)),
                    results);
            }


            this.ValidateProperty(
                e => e.MaxFullDisplayValue,
                ValidationResultLevel.Warning,
                ModbusValidationResultMessageProvider.InvalidFullDisplayRange,
                global::StringTable.Get(19592),
                new ComparisonWithValidator<ModbusDataEntity, PhysicalValue>(ComparisonOperator.GreaterThan, e => e.MinFullDisplayValue, global::StringTable.Get(19684)),
                results);

            this.ValidateProperty(
                e => e.MaxFullDisplayValue,
                ValidationResultLevel.Warning,
                global::StringTable.Get(19592),
                NotNullValidator<ModbusDataEntity, PhysicalValue>.Instance,
                results);

            this.ValidateProperty(
                e => e.MinFullDisplayValue,
                ValidationResultLevel.Warning,
                global::StringTable.Get(19684),
                NotNullValidator<ModbusDataEntity, PhysicalValue>.Instance,
                results);

            // A zero factor would map every received value to the offset.
            this.ValidateProperty(
                e => e.ScaleFactor,
                ValidationResultLevel.Warning,
                ModbusValidationResultMessageProvider.ValueMultiplierNonZero,
                global::StringTable.Get(19696),
                new ComparisonValidator<ModbusDataEntity, float>(ComparisonOperator.NotEqual, 0),
                results);
        }
        #endregion

        #region Private and Protected Methods

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode.IsInView"/>
        protected override bool IsInView(ConfigurationView view) {
            return view.Equals(ConfigurationView.Hardware);
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode.GetViews"/>
        public override void GetViews(List<ConfigurationView> views) {
            // The check keeps the view list free of duplicates when several nodes add to it.
            if (!views.Contains(ConfigurationView.Hardware)) {
                views.Add(ConfigurationView.Hardware);
            }
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeBase.IsInvolvedInDevice"/>
        public override bool IsInvolvedInDevice(params DeviceType[] devices) {
            return new List<DeviceType>(devices).Contains(ModbusGlobalProvider.DeviceType);
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DataEntity.IsSynchronizedWith"/>
        public override bool IsSynchronizedWith( IDataEntity other ) {
            // Server entities decide synchronisation themselves, so the check is handed to them.
            // Otherwise two Modbus entities count as synchronised when they have the same
            // processing block.
            if (other != null && other.DeviceType.Equals( DeviceType.Server )){
                return other.IsSynchronizedWith( this );                
            }
            var otherEntity = other as ModbusDataEntity;
            return (otherEntity != null && otherEntity.ProcessingBlock == this.ProcessingBlock );
        }

        /// <summary>
        /// CopyFrom method for specialized classes
        /// </summary>
        /// <param name="sourceNode">the source configuration node</param>
        /// <param name="cloneManager">the clone manager forming the context of the copy  operation</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Unit and EntityPhysicalQuantity are copied before Rectifier, because the Rectifier
            // getter checks against the quantity. The display limits are cloned so the copy does
            // not share mutable values with the source. Unit and quantity are shared references.
            base.CopyFrom(sourceNode, cloneManager);

            ModbusDataEntity sourceData = sourceNode as ModbusDataEntity;
            if (sourceData != null)
            {
                this.Address = sourceData.Address;
                this.Function = sourceData.Function;
                this.RangeEnabled = sourceData.RangeEnabled;
                this.RangeFrom = sourceData.RangeFrom;
                this.RangeTo = sourceData.RangeTo;
                this.SourceType = sourceData.SourceType;
                this.Swapping = sourceData.Swapping;
                this.Unit = sourceData.Unit;
                this.EntityPhysicalQuantity = sourceData.EntityPhysicalQuantity;
                this.Rectifier = sourceData.Rectifier;
                this.ScaleFactor = sourceData.ScaleFactor;
                this.Offset = sourceData.Offset;
                this.MinFullDisplayValue = sourceData.MinFullDisplayValue?.Clone();
                this.MaxFullDisplayValue = sourceData.MaxFullDisplayValue?.Clone();
            }
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode.GetProcessingBlock{T}"/>
        protected override T GetProcessingBlock<T>() {
            return ProcessingBlock as T;
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode.GetParents"/>
        protected override void GetParents(List<IConfigurationNode> parents) {
            base.GetParents(parents);
            // ProcessingBlock is added even when it is null.
            parents.Add(ProcessingBlock);
        }


        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeBase.GetParent"/>
        public override IConfigurationNode GetParent(ConfigurationView view) {
            if (view.Equals(ConfigurationView.Hardware)) {
                return ProcessingBlock;
            }
            return base.GetParent(view);
        }

        /// <see cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DataEntity.GetSpeedReference"/>
        protected override IScalarDataEntity GetSpeedReference() {
            return null;
        }

        /// <summary>
        /// Initializes this entity.
        /// </summary>
        private void Initialize() {
            this._scalarComponent = new ModbusScalarComponent(this);
            this.SetStateEntities();
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        private void SetDefaultValues()
        {
            // The quantity is set before Unit because DefaultUnit falls back to the quantity while
            // Unit is still null. The display limits then need Unit to exist. With defaults the
            // range is 0 to 1 and the factor is 1, so no scaling is applied.
            _physicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
            Unit = DefaultUnit;
            MinFullDisplayValue = new PhysicalValue(0, Unit, true);
            MaxFullDisplayValue = new PhysicalValue(1, Unit, true);
            RangeFrom = 0;
            RangeTo = 1;
            ScaleFactor = 1;
            Offset = 0;

            // These defaults give a one-register read: Short is 16 bits, and 16 / 16 = 1 for
            // HoldingRegisters.
            Function = ModbusFunction.HoldingRegisters;
            Swapping = ModbusSwapping.Nothing;
            SourceType = ModbusType.Short;
        }

        /// <summary>
        /// LantariaState entity creation
        /// </summary>
        private void SetStateEntities() {
            AddStateEntity(                
                new LantariaStateEntity(StatesDefinitionProvider.AlarmState.Definition, this,
                    () => new[] { this }));
        }

        /// <summary>
        /// Checks given value if it has proper quantity, otherwise sets the default one. 
        /// </summary>
        /// <remarks>
        /// The physical quantity has to be set earlier in order for this method to give right results
        /// </remarks>
        private PhysicalValue GetPreparedFullDisplayValue(PhysicalValue originalValue) {
            // A null stored limit is shown as 0 in the current unit so the validators and the UI
            // get a value. It stays null only when neither a unit nor a quantity is known.
            if (originalValue == null) {
                if (Unit != null) {
                    return new PhysicalValue(0, Unit, true);
                }
                // The field is read here rather than PhysicalQuantity, so a quantity is not
                // inferred from the unit as a side effect of reading a display limit.
                if (this._physicalQuantity != null) {
                    return new PhysicalValue(0, DefaultUnit, true);
                }
                return null;
            }
            // A stored value whose unit belongs to a different units group than the quantity is
            // not converted. It is replaced by 0 in the current unit, or in the default unit when
            // none is set, so a changed quantity resets both display limits to 0.
            if (this._physicalQuantity != null && !originalValue.Unit.UnitsGroup.Equals(this._physicalQuantity.UnitsGroup)) {
                if (Unit != null) {
                    return new PhysicalValue(0, Unit, true);
                }
                return new PhysicalValue(0, DefaultUnit, true);
            }
            return originalValue;
        }
        #endregion
    }
}
