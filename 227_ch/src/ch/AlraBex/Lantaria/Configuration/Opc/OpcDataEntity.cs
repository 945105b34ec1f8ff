using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.XPath;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Opc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Opc;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Opc
{
    /// <summary>
    /// Data entity holding a scalar value read from an OPC tag.
    /// </summary>
    [UniqueValidationClass("ProcessingBlock", "Name",
     "492E49DB-D685-410F-9CC8-4DA4AD472516",
        Level = ValidationResultLevel.ActivationError)]
    [LocalizedDisplayName( typeof(Localization.Packages.Opc.Opc),nameof(Localization.Packages.Opc.Opc.DefaultDataEntityName))]
    public class OpcDataEntity : DataEntity, IScalarDataEntity, IAlarmStaticDataEntity, IAlarmStateEntityOwner
    {
        #region Persistence

        /// <summary>
        /// Built once in the static constructor and returned by ElementDefinition for every
        /// instance.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcDataEntity> PersistanceDefinition;

        #endregion Persistence

        #region Properties

        /// <summary>
        /// This the type as it will be present in an IDataEntity
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            // Node type comes from the OPC node type provider rather than a generic data entity
            // type.
            get { return OpcConfigurationNodeTypeProvider.OpcDataEntity; }
        }

        /// <summary>
        /// The persistence definition of this element
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Scalar data or complex data
        /// </summary>
        public override DataType DataType
        {
            get { return DataType.Scalar; }
        }

        /// <summary>
        /// The device that measured the raw signal
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return OpcGlobalProvider.DeviceType; }
        }

        /// <summary>
        /// The package this entity belongs to.
        /// </summary>
        public override PackageIdentifier Package
        {
            get { return OpcGlobalProvider.PackageId; }
        }

        /// <summary>
        /// The physicalquantity corresponding to this DataEntity
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity
        {
            // Returns the editable EntityPhysicalQuantity, so a null quantity here means none has
            // been chosen yet.
            get { return EntityPhysicalQuantity; }
        }

        /// <summary>
        /// The rectifier that corresponds to this DataEntity
        /// </summary>
        [DependsOnProperty(nameof(Rectifier))]
        public override Rectifier MeasuredDataRectifier
        {
            // Mirrors Rectifier; the DependsOnProperty attribute ties this read-only view to
            // changes of Rectifier.
            get { return Rectifier; }
        }

        /// <summary>
        /// The OPC processing block that translates raw data into an OpcDataEntity value
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public OpcProcessingBlock ProcessingBlock
        {
            // Read-only here; the value comes from the store under this property's name, and the
            // attribute links it to Parent changes.
            get { return GetValue<OpcProcessingBlock>(); }
        }

        /// <summary>
        /// Physical quantity corresponding to this DataEntity
        /// </summary>
        [NotNullValidation("59B2ECB2-7FCA-4692-BFE4-BD7209990099", ValidationResultLevel.Warning)]
        [LocalizedDisplayName(typeof(Measurements), nameof(Localization.Packages.Common.Measurements.Quantity))]
        public PhysicalQuantity EntityPhysicalQuantity
        {
            // Changes to this property are handled in HandleAfterNewValueSet, which may replace or
            // clear Rectifier to match the new quantity.
            get { return GetValue<PhysicalQuantity>(); }
            set
            {
                SetValue(value);
            }
        }


        /// <summary>
        /// The Rectifier that corresponds to this dataEntity
        /// </summary>
        [LocalizedDisplayName(typeof(Measurements), nameof(Localization.Packages.Common.Measurements.Qualifier))]
        public Rectifier Rectifier
        {
            // HandleAfterNewValueSet can overwrite this when EntityPhysicalQuantity changes, so
            // set the quantity before the rectifier.
            get { return GetValue<Rectifier>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Unit in which the data presented to the user are expressed
        /// </summary>
        [NotNullValidation("6EB7E244-DE1D-4F63-B3A7-E3B57EF389D4", ValidationResultLevel.Warning)]
        [LocalizedDisplayName(typeof(Measurements), nameof(Localization.Packages.Common.Measurements.Unit))]
        public Unit Unit
        {
            // Also serves as DefaultUnit and as the first choice of unit when
            // GetPreparedFullDisplayValue builds a zero value.
            get { return GetValue<Unit>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets the default unit.
        /// </summary>
        public override Unit DefaultUnit
        {
            get { return Unit; }
        }

        /// <summary>
        /// The name of the OPC tag associated to this data entity
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Opc.Opc), nameof(Localization.Packages.Opc.Opc.OpcTag))]
        public string OpcTagName
        {
            // When null or empty, GetDefaultName falls back to an indexed name; a change raises
            // Name if auto-naming is on.
            get { return GetValue<string>(); }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// The maximum value that can be measured.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        [FullDisplayRangeValidation("9C217A7F-18FD-4d31-93E0-187DB39433A4", Level = ValidationResultLevel.ActivationError)]
        [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.MaximumValue))]
        public PhysicalValue MaximumValue
        {
            // Raw stored maximum; MaxFullDisplayValue reads it back normalized and writes to it
            // unchanged.
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// The minimum value that can be measured.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        [FullDisplayRangeValidation("9C217A7F-18FD-4d31-93E0-187DB39433A4", Level = ValidationResultLevel.ActivationError)]
        [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.MinimumValue))]
        public PhysicalValue MinimumValue
        {
            // Raw stored minimum; MinFullDisplayValue is the normalized view over this value.
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Max value for fulldisplay
        /// </summary>
        public PhysicalValue MaxFullDisplayValue
        {
            // The getter never stores its fallback: with MaximumValue null and Unit set, it
            // returns a fresh 0 in Unit each time while MaximumValue stays null.
            get { return GetPreparedFullDisplayValue(MaximumValue); }
            set { MaximumValue = value; }
        }

        /// <summary>
        /// Min value for fulldisplay
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        [FullDisplayRangeValidation("9C217A7F-18FD-4d31-93E0-187DB39433A4", Level = ValidationResultLevel.ActivationError)]
        [LocalizedDisplayName( typeof(Measurements), nameof(Measurements.MinimumValue))]
        public PhysicalValue MinFullDisplayValue
        {
            // Same normalization as MaxFullDisplayValue, applied to MinimumValue; the setter
            // stores the given value as is.
            get { return GetPreparedFullDisplayValue(MinimumValue); }
            set { MinimumValue = value; }
        }

        /// <summary>
        /// Scalar component associated with the amplitude
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public OpcScalarComponent AmplitudeScalarComponent
        {
            // The private setter is only used inside this class: by defaults, by CopyFrom and by
            // the persistence setter.
            get { return GetValue<OpcScalarComponent>(); }
            private set { SetValue(value); }
        }

        /// <summary>
        /// Collection of ScalarComponent associated with this DataEntity
        /// </summary>
        public IEnumerable<IScalarComponent> ScalarComponents
        {
            get
            {
                // Always a one-element array; the element is null if AmplitudeScalarComponent is
                // unset.
                return new[] {
                     AmplitudeScalarComponent
              };
            }
        }

        /// <summary>
        /// Conversion factor to go from the unit provided by the OPC tag
        /// to this entitiy's unit.
        /// </summary>
        [ComparisonValidation(0f, LogicalOperation.NotEqual, "DBAB8F21-FF27-4F2E-B3C1-531751CEA9D3", ValidationResultLevel.ActivationError)]
        [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.ScaleFactor))]
        public float ScaleFactor
        {
            // Zero is rejected both by the ComparisonValidation attribute and by a rule in
            // GetValidationRules.
            get { return GetValue<float>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Conversion offset to convert the current value to the row value.
        /// </summary>
        [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.Offset))]
        public float Offset
        {
            get { return GetValue<float>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// The point in the machine where this DataEntity is applied
        /// </summary>
        public override IPoint Point
        {
            // The processing block is the point, so this is null while the entity has no block.
            get { return ProcessingBlock; }
        }

        /// <summary>
        /// Gets the update rate of the parent processing block, or zero if there is none.
        /// </summary>
        public override TimeSpan QuickestUpdateRate
        {
            get
            {
                // Null-safe: with no processing block the rate is TimeSpan.Zero.
                return ProcessingBlock?.SynchronousUpdateRate ?? TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Gets the DataEntity update rate.
        /// </summary>
        public override TimeSpan UpdateRate
        {
            // Requires a ProcessingBlock; unlike QuickestUpdateRate there is no zero fallback.
            get { return ProcessingBlock.SynchronousUpdateRate; }
        }

        /// <summary>
        /// Amplitude fixed limits alarm.
        /// </summary>
        public ServerFixedLimitsAlarm AmplitudeFixedLimitsAlarm
        {
            get
            {
                return GetValue<ServerFixedLimitsAlarm>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// Amplitude fixed limits alarm.
        /// </summary>
        IAmplitudeFixedLimitsAlarm IAlarmStaticDataEntity.AmplitudeFixedLimitsAlarm
        {
            get { return AmplitudeFixedLimitsAlarm; }
            // The as cast means any alarm that is not a ServerFixedLimitsAlarm is stored as null.
            set { AmplitudeFixedLimitsAlarm = value as ServerFixedLimitsAlarm; }
        }

        /// <summary>
        /// The alarms
        /// </summary>
        public override IEnumerable<IAlarm> Alarms
        {
            get
            {
                // Union removes duplicates, so if the base list already holds this alarm it
                // appears once; a null alarm yields the base list alone.
                return AmplitudeFixedLimitsAlarm == null
                    ? base.Alarms
                    : base.Alarms.Union(new[] {
                        AmplitudeFixedLimitsAlarm
                });
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Standard OpcDataEntity constructor
        /// </summary>
        public OpcDataEntity()
        {
            // Defaults first, then the alarm state entity; the Guid constructor skips both so
            // loaded values are not mixed with defaults.
            SetDefaultValues();
            CreateStateEntities();
        }

        /// <summary>
        /// OpcDataEntity constructor with an id
        /// </summary>
        /// <param name="id"></param>
        public OpcDataEntity(Guid id):base(id)
        {
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Gets the views.
        /// </summary>
        /// <param name="views">The views.</param>
        public override void GetViews(List<ConfigurationView> views)
        {
            // Idempotent: Hardware is added at most once, and other views already in the list are
            // kept.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        /// <summary>
        /// Gets the alarm source entities.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // The entity itself is the sole alarm source.
            return  new List<ILantariaEntity>(1) { this };
        }

        /// <summary>
        /// Gets the source alarms.
        /// </summary>
        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            // Same sequence as Alarms, including the amplitude alarm when it is set.
            return Alarms;
        }
        /// <summary>
        /// Copies the properties of the source node, optionally keeping the current id.
        /// </summary>
        /// <param name="sourceNode"></param>
        /// <param name="keepId"></param>
        public void CopyFrom(ConfigurationNode sourceNode, bool keepId)
        {
            // The current Id is captured before copying so it can be restored when keepId is true;
            // otherwise whatever Id the copy leaves stays.
            var recordId = Id;

            // A fresh clone manager keyed on the source node type drives the protected copy below.
            CopyFrom(sourceNode, new ConfigCloneManager(sourceNode.Type));

            if (keepId)
            {
                Id = recordId;
            }
        }

        /// <summary>
        /// Tell if the other DataEntity is synchronized with the current DataEntity
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool IsSynchronizedWith(IDataEntity other)
        {
            // Entities on a Server device decide synchronization themselves, so the check is
            // delegated to them.
            if (other != null && other.DeviceType.Equals(DeviceType.Server))
                return other.IsSynchronizedWith(this);

            // Otherwise only another OpcDataEntity under the same ProcessingBlock counts; two OPC
            // entities whose blocks are both null also compare equal here.
            return other is OpcDataEntity otherEntity && otherEntity.ProcessingBlock == ProcessingBlock;
        }

        /// <summary>
        /// Give a default name to this DataEntity is needed.
        /// Control did shows preferentially the tag name. Otherwise an index should be shown instead.
        /// </summary>
        /// <returns></returns>
        public override string GetDefaultName()
        {
            // A non-empty tag name wins: tag "FT101" gives "FT101".
            if (!string.IsNullOrEmpty(OpcTagName))
            {
                return OpcTagName;
            }
            // Without a tag, the position in the block's Entities list gives a one-based index:
            // the third entity (index 2) yields the localized tag word followed by 3, and no block
            // yields 1.
            var index = ProcessingBlock == null ? 0 : ProcessingBlock.Entities.IndexOf(this);
            return $"{Localization.Packages.Opc.Opc.Tag} {index + 1}";
        }

        /// <summary>
        /// Will get fired for every property, when the parent chain of this object changed.
        /// </summary>
        public override void HandleParentChainChanged()
        {
            // Ensure limits mismatch is generated
            AmplitudeFixedLimitsAlarm?.Update(this.PhysicalQuantity);
            // The alarm is updated with the current physical quantity before the base handler
            // runs.
            base.HandleParentChainChanged();
        }

        /// <summary>
        /// The as cast returns null when T does not match OpcProcessingBlock or there is no block.
        /// </summary>
        protected override T GetProcessingBlock<T>() => ProcessingBlock as T;

        protected override bool IsInView(ConfigurationView view)
        {
            // Only the Hardware view contains this entity, matching GetViews and GetParent.
            return Equals(view, ConfigurationView.Hardware);
        }


        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only if the OPC device type is among the arguments; with no arguments the list
            // is empty and the result is false.
            return new List<DeviceType>(devices).Contains(OpcGlobalProvider.DeviceType);


        }

        #endregion Public methods

        #region Non-public methods
        /// <summary>
        /// Copies  the fields specific to that level, for their corresponding property down in the tree
        /// </summary>
        /// <param name="sourceNode">Node from wich to copy properties</param>
        ///  <param name="cloneManager">A clone manager</param>
        protected override void CopyFrom(ConfigurationNode sourceNode,
          ConfigCloneManager cloneManager)
        {
            // Base fields are copied first; a source that is not an OpcDataEntity contributes only
            // those.
            base.CopyFrom(sourceNode, cloneManager);
            var source = sourceNode as OpcDataEntity;

            if (source != null)
            {
                //persistent
                EntityPhysicalQuantity = source.EntityPhysicalQuantity;
                OpcTagName = source.OpcTagName;
                Rectifier = source.Rectifier;
                Unit = source.Unit;
                ScaleFactor = source.ScaleFactor;
                Offset = source.Offset;
                // Reading through the full display getters copies normalized values, so a null or
                // mismatched source range arrives as a zero PhysicalValue; Clone gives this entity
                // its own instances.
                MinFullDisplayValue = source.MinFullDisplayValue?.Clone();
                MaxFullDisplayValue = source.MaxFullDisplayValue?.Clone();
                // The scalar component goes through the clone manager instead of being assigned
                // directly.
                AmplitudeScalarComponent = cloneManager.GetClone(source.AmplitudeScalarComponent);
            }
        }

        public override void RenewIds()
        {
            // Ids are renewed on the entity first, then on its scalar component if one exists.
            base.RenewIds();
            AmplitudeScalarComponent.DoIfNotNull(scalarComponent => scalarComponent .RenewIds());
        }

        /// <summary>
        /// Builds the parents ..
        /// </summary>
        /// <param name="parents">the nodes to be kept.</param>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // The processing block is appended after the parents the base class supplies.
            base.GetParents(parents);
            parents.Add(ProcessingBlock);
        }

        /// <summary>
        /// Gets the parent for a particular view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>The parent</returns>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the Hardware view the processing block is the parent; every other view uses the
            // base lookup.
            return !view.Equals(ConfigurationView.Hardware) ? base.GetParent(view) : ProcessingBlock;
        }

        protected override IScalarDataEntity GetSpeedReference()
        {
            // OPC data entities have no speed reference.
            return null;
        }

        /// <summary>
        /// All the things done after a value was assigned
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Base handling runs before the quantity and tag reactions below.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName)
            {
                case nameof(EntityPhysicalQuantity):
                    {
                        // Only non-null PhysicalQuantity values are handled, so clearing the
                        // quantity leaves Rectifier untouched.
                        if (newValue is PhysicalQuantity newPhysicalQuantity)
                        {
                            // Force correct rectifier.
                            if (newPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
                            {
                                // For Phase, a missing or unsupported rectifier is replaced by the
                                // first supported phase rectifier; a supported one is kept.
                                if (Rectifier == null || !GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Contains(Rectifier))
                                {
                                    Rectifier = GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.First();
                                }
                            }
                            else
                            {
                                // For any other quantity, a rectifier not in the non-phase list is
                                // cleared to null, while null stays null.
                                if (Rectifier != null && !GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers.Contains(Rectifier))
                                {
                                    Rectifier = null;
                                }
                            }
                        }

                        break;
                    }
                case nameof(OpcTagName):
                    {
                        // Form the display name, if necessary
                        if (IsAutoNaming)
                        {
                            RaisePropertyChanged(nameof(Name));
                        }

                        break;
                    }
            }
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The rules built here are combined with the base class's rules in one set for this
            // runtime type.
            var baseRules = base.GetValidationRules();

            // The null checks on the display range use the normalized getters, so they fail only
            // when no unit or quantity is available to build a zero value.
            return new ValidationRuleSet(GetType(),
                new List<IValidationRule>
                {
                    new IsNotNullValidationRule<OpcDataEntity, PhysicalQuantity>(ValidationResultLevel.ActivationError, entity => entity.EntityPhysicalQuantity),
                    new IsNotNullValidationRule<OpcDataEntity, Unit>(ValidationResultLevel.ActivationError, entity => entity.Unit),
                    new IsNotNullValidationRule<OpcDataEntity, PhysicalValue>(ValidationResultLevel.ActivationError, entity => entity.MaxFullDisplayValue),
                    new IsNotNullValidationRule<OpcDataEntity, PhysicalValue>(ValidationResultLevel.ActivationError, entity => entity.MinFullDisplayValue),

                    new ValueComparisonValidationRule<OpcDataEntity>(
                        ValidationResultLevel.ActivationError,
                        entity => entity.MaxFullDisplayValue,
                        entity => entity.MinFullDisplayValue,
                        ValueComparisonType.Less,
                        _ => Measurements.MaxValueGreaterThanMinValue,
                        entity => entity.MaxFullDisplayValue != null && entity.MinFullDisplayValue != null),

                    new ValueComparisonValidationRule<OpcDataEntity>(
                        ValidationResultLevel.ActivationError, 
                        entity => entity.ScaleFactor,
                        _ => 0f,
                        ValueComparisonType.NotEquals,
                        _ => Measurements.ScaleFactorDifferentFromZero),

                    new EnumerableComparisonValidationRule<OpcDataEntity>(
                        ValidationResultLevel.ActivationError,
                        entity=> new [] { entity.Name },
                        entity => entity.ProcessingBlock.GetDataEntities().Select(de => de.Name),
                        EnumerableComparisonType.DoNotContains,
                        de => string.Format(Localization.Packages.Opc.Opc.TagNameMustBeUniqueValidation, de.Name),
                        null,
                        entity => entity.ProcessingBlock)
                },
                baseRules);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            // The amplitude alarm is a child node only when it is set.
            AmplitudeFixedLimitsAlarm.DoIfNotNull(children.Add);
        }

        private void CreateStateEntities()
        {
            // Each entity built with the parameterless constructor gets one alarm state entity.
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        private void SetDefaultValues()
        {
            // Order matters: Unit is read from the quantity just set, and the range values use
            // that Unit.
            IsAutoNaming = true; //default name
            // Generic is not Phase, so the change handler leaves Rectifier null here.
            EntityPhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
            Unit = EntityPhysicalQuantity.DefaultUnit;
            // Goes through MaxFullDisplayValue's setter, which stores the value in MaximumValue;
            // the default range is 0 to 1.
            MaxFullDisplayValue = new PhysicalValue(1, Unit, true);
            MinFullDisplayValue = new PhysicalValue(0, Unit, true);
            // ScaleFactor 1 and Offset 0 leave the tag value unchanged and satisfy the non-zero
            // rule.
            ScaleFactor = 1;
            Offset = 0;

            // The alarm starts disabled, with event generation left enabled and its limits
            // expressed in the entity's unit.
            AmplitudeFixedLimitsAlarm = new ServerFixedLimitsAlarm
            {
                IsDisabled = true,
                FixedLimitsAlarmsLimitsUnit = Unit,
                IsEventGenerationDisabled = false
            };

            AmplitudeScalarComponent = new OpcScalarComponent();
        }

        private PhysicalValue GetPreparedFullDisplayValue(PhysicalValue originalValue)
        {
            // A missing value becomes a zero in Unit, else in DefaultUnit if a quantity exists;
            // with neither, null is returned and the NotNull rules report it.
            if (originalValue == null)
            {
                if (Unit != null)
                {
                    return new PhysicalValue(0, Unit, true);
                }
                if (EntityPhysicalQuantity != null)
                {
                    return new PhysicalValue(0, DefaultUnit, true);
                }
                return null;
            }

            // A value whose unit belongs to another units group than the current quantity is
            // hidden: after switching the quantity, a stored maximum of 1 in the old group reads
            // as 0 in Unit until a new value is set.
            if (EntityPhysicalQuantity != null && !originalValue.Unit.UnitsGroup.Equals(EntityPhysicalQuantity.UnitsGroup))
            {
                return Unit == null
                    ? new PhysicalValue(0, DefaultUnit, true)
                    : new PhysicalValue(0, Unit, true);
            }
            // A value whose unit matches the quantity's group, or any value when no quantity is
            // set, is returned unchanged.
            return originalValue;
        }

        #endregion Non-public methods

        static OpcDataEntity()
        {
            // Maps saved names to accessors; MaximumValue and MinimumValue are saved and loaded
            // through the full display properties, so stored ranges are normalized. The factory
            // uses the Guid constructor, which skips defaults, and inherited properties come from
            // DataEntity's definition.
            PersistanceDefinition = new PersistedElementDefinition<OpcDataEntity>(nameof(OpcDataEntity),
                new IPropertyDefinition<OpcDataEntity>[]
                {
                    new ObjectDefinition<OpcDataEntity, PhysicalQuantity>(nameof(EntityPhysicalQuantity),
                        entity => entity.EntityPhysicalQuantity,
                        (entity, v) => entity.EntityPhysicalQuantity = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, Rectifier>(nameof(Rectifier),
                        entity => entity.Rectifier,
                        (entity, v) => entity.Rectifier = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, Unit>(nameof(Unit),
                        entity => entity.Unit,
                        (entity, v) => entity.Unit = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, string>(nameof(OpcTagName),
                        entity => entity.OpcTagName,
                        (entity, v) => entity.OpcTagName = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, PhysicalValue>(nameof(MaximumValue),
                        entity => entity.MaxFullDisplayValue,
                        (entity, v) => entity.MaxFullDisplayValue = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, PhysicalValue>(nameof(MinimumValue),
                        entity => entity.MinFullDisplayValue,
                        (entity, v) => entity.MinFullDisplayValue = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, float>(nameof(ScaleFactor),
                        entity => entity.ScaleFactor,
                        (entity, v) => entity.ScaleFactor = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, float>(nameof(Offset),
                        entity => entity.Offset,
                        (entity, v) => entity.Offset = v,
                        true),
                    new ObjectDefinition<OpcDataEntity, ServerFixedLimitsAlarm>(nameof(AmplitudeFixedLimitsAlarm),
                        entity=> entity.AmplitudeFixedLimitsAlarm,
                        (entity,v)=> entity.AmplitudeFixedLimitsAlarm=v,
                        true),
                    new ObjectDefinition<OpcDataEntity, OpcScalarComponent>(nameof(AmplitudeScalarComponent),
                        entity => entity.AmplitudeScalarComponent,
                        (entity, scalarComponent) => entity.AmplitudeScalarComponent = scalarComponent,
                        true)
                },
                id => new OpcDataEntity(id),
                DataEntity.PersistanceDefinition);
        }
    }
}
