/*
 * Defines the configuration of a static OPC UA measured value: its physical quantity, unit,
 * rectifier, minimum and maximum display bounds, and an amplitude fixed-limits alarm. The static
 * constructor builds a persistence definition that extends OpcUaDataEntity's. Its entries read and
 * write the bounds through the full-display wrappers, so saving stores the substitute from
 * GetSafeFullDisplayValue rather than a null or mismatched bound. The parameterless constructor
 * seeds defaults for a new entity, while the Guid constructor leaves them unset. Changing the
 * quantity later corrects Rectifier, and validation adds its own rules on top of the base rule
 * set.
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
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa;

public abstract class OpcUaStaticDataEntity : OpcUaDataEntity, IAlarmStaticDataEntity
{
    /// <summary>
    /// Built once by the static constructor and returned by ElementDefinition.
    /// </summary>
    public static readonly PersistedElementDefinition<OpcUaStaticDataEntity> PersistanceDefinition;

    public abstract IEnumerable<IScalarComponent> ScalarComponents { get; }
    
    protected override ConfigurationNodeType NodeType => OpcUaConfigurationNodeTypeProvider.OpcUaStaticDataEntity;

    protected OpcUaAmplitudeScalarComponent AmplitudeScalarComponent
    {
        get => GetValue<OpcUaAmplitudeScalarComponent>(nameof(AmplitudeScalarComponent));
        private set => SetValue(value, nameof(AmplitudeScalarComponent));
    }
    
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    [NotNullValidation("EAC25021-C4A2-4CBB-A0E3-7AACC8BF1DFB", Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
    [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.Unit))]
    public virtual Unit Unit
    {
        get => GetValue<Unit>();
        set => SetValue(value);
    }
    
    [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.Quantity))]
    [NotNullValidation("B2016FE1-F51F-400A-960E-94F04B10864E", Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
    public PhysicalQuantity EntityPhysicalQuantity
    {
        get => GetValue<PhysicalQuantity>();
        set => SetValue(value); 
    }

    /// <summary>
    /// The base quantity is the user-editable EntityPhysicalQuantity, so the alarm update in
    /// HandleParentChainChanged uses whatever was last chosen.
    /// </summary>
    public override PhysicalQuantity PhysicalQuantity => EntityPhysicalQuantity;

    /// <summary>
    /// The attribute ties this read-only mirror to Rectifier, whose value it simply returns.
    /// </summary>
    [DependsOnProperty(nameof(Rectifier))]
    public override Rectifier MeasuredDataRectifier => Rectifier;
    
    [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.Qualifier))]
    public Rectifier Rectifier
    {
        get => GetValue<Rectifier>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Because this is Unit, it can be null, which is why GetSafeFullDisplayValue falls back to the
    /// quantity's own default unit.
    /// </summary>
    public override Unit DefaultUnit => Unit;

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    [FullDisplayRangeValidation("9C217A7F-18FD-4d31-93E0-187DB39433A4", Level = ValidationResultLevel.ActivationError)]
    [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.MaximumValue))]
    public PhysicalValue MaximumValue
    {
        get => GetValue<PhysicalValue>();
        set => SetValue(value);
    }

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    [FullDisplayRangeValidation("9C217A7F-18FD-4d31-93E0-187DB39433A4", Level = ValidationResultLevel.ActivationError)]
    [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.MinimumValue))]
    public PhysicalValue MinimumValue
    {
        get => GetValue<PhysicalValue>();
        set => SetValue(value);
    }

    /// <summary>
    /// The getter hides a null or wrong-group bound behind a 0.0 substitute, but the setter writes
    /// straight into MaximumValue with no conversion. Persistence, validation and CopyFrom all go
    /// through this wrapper.
    /// </summary>
    public PhysicalValue MaxFullDisplayValue
    {
        get => GetSafeFullDisplayValue(MaximumValue);
        set => MaximumValue = value;
    }

    public PhysicalValue MinFullDisplayValue
    {
        get => GetSafeFullDisplayValue(MinimumValue);
        set => MinimumValue = value;
    }

    public ServerFixedLimitsAlarm AmplitudeFixedLimitsAlarm
    {
        get => GetValue<ServerFixedLimitsAlarm>();
        set => SetValue(value);
    }

    /// <summary>
    /// The setter casts with as, so assigning an alarm of any other implementation stores null and
    /// removes the alarm.
    /// </summary>
    IAmplitudeFixedLimitsAlarm IAlarmStaticDataEntity.AmplitudeFixedLimitsAlarm
    {
        get => AmplitudeFixedLimitsAlarm;
        set => AmplitudeFixedLimitsAlarm = value as ServerFixedLimitsAlarm;
    }

    /// <summary>
    /// Union drops duplicates, so if the base list already holds this alarm it still appears only
    /// once. A null alarm leaves the base list unchanged.
    /// </summary>
    public override IEnumerable<IAlarm> Alarms => AmplitudeFixedLimitsAlarm == null
        ? base.Alarms
        : base.Alarms.Union(new[] { AmplitudeFixedLimitsAlarm });

    static OpcUaStaticDataEntity()
    {
        IPropertyDefinition<OpcUaStaticDataEntity>[] propertyDefinitions =
        {
            new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<OpcUaStaticDataEntity, PhysicalQuantity>(
                nameof(EntityPhysicalQuantity),
                entity => entity.EntityPhysicalQuantity,
                (entity, v) => entity.EntityPhysicalQuantity = v,
                true),
            new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<OpcUaStaticDataEntity, Rectifier>(
                nameof(Rectifier),
                entity => entity.Rectifier,
                (entity, v) => entity.Rectifier = v,
                true),
            new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<OpcUaStaticDataEntity, Unit>(
                nameof(Unit),
                entity => entity.Unit,
                (entity, v) => entity.Unit = v,
                true),
            new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<OpcUaStaticDataEntity, PhysicalValue>(
                nameof(MaximumValue),
                entity => entity.MaxFullDisplayValue,
                (entity, v) => entity.MaxFullDisplayValue = v,
                true),
            new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<OpcUaStaticDataEntity, PhysicalValue>(
                nameof(MinimumValue),
                entity => entity.MinFullDisplayValue,
                (entity, v) => entity.MinFullDisplayValue = v,
                true),
            new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<OpcUaStaticDataEntity, ServerFixedLimitsAlarm>(
                nameof(AmplitudeFixedLimitsAlarm),
                entity => entity.AmplitudeFixedLimitsAlarm,
                (entity, v) => entity.AmplitudeFixedLimitsAlarm = v,
                true),
            new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<OpcUaStaticDataEntity, OpcUaAmplitudeScalarComponent>(
                nameof(AmplitudeScalarComponent),
                entity => entity.AmplitudeScalarComponent,
                (entity, scalarComponent) => entity.AmplitudeScalarComponent = scalarComponent,
                true)
        };

        // The base definition is passed as parent, so base properties are persisted alongside
        // these seven entries.
        PersistanceDefinition = new PersistedElementDefinition<OpcUaStaticDataEntity>(
            nameof(OpcUaStaticDataEntity), propertyDefinitions, OpcUaDataEntity.PersistanceDefinition, null);
    }

    /// <summary>
    /// Only quantity, alarm, scalar component and state entity get defaults. Unit and both bounds
    /// stay null, so the not-null rules report activation errors until they are set.
    /// </summary>
    protected OpcUaStaticDataEntity()
    {
        EntityPhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
        // The alarm exists from the start but is disabled until the user enables it.
        AmplitudeFixedLimitsAlarm = new ServerFixedLimitsAlarm() { IsDisabled = true };
        AmplitudeScalarComponent = new OpcUaAmplitudeScalarComponent();
        CreateStateEntities();
    }

    /// <summary>
    /// Sets none of this class's defaults and adds no state entity, unlike the parameterless
    /// constructor.
    /// </summary>
    protected OpcUaStaticDataEntity(Guid id) : base(id)
    {
    }

    public override void HandleParentChainChanged()
    {
        // The alarm is brought in line with the current quantity before the base class runs its
        // own handling. The null check covers an entity with no alarm.
        AmplitudeFixedLimitsAlarm?.Update(PhysicalQuantity);
        
        base.HandleParentChainChanged();
    }

    public override ValidationRuleSet GetValidationRules()
    {
        var baseRules = base.GetValidationRules();

        // The comparison rule only runs when both bounds are non-null. Because the getters
        // substitute 0.0, a new entity with a Unit but no stored bounds compares 0.0 to 0.0.
        // Greater then fails, so the user must widen the range.
        List<IValidationRule> rules = new()
        {
            new IsNotNullValidationRule<OpcUaStaticDataEntity, PhysicalQuantity>(
                ValidationResultLevel.ActivationError, e => e.EntityPhysicalQuantity, null, null, null),
            new IsNotNullValidationRule<OpcUaStaticDataEntity, Unit>(ValidationResultLevel.ActivationError, e => e.Unit, null, null, null),    
            new IsNotNullValidationRule<OpcUaStaticDataEntity, PhysicalValue>(
                ValidationResultLevel.ActivationError, e => e.MaxFullDisplayValue, null, null, null),
            new IsNotNullValidationRule<OpcUaStaticDataEntity, PhysicalValue>(
                ValidationResultLevel.ActivationError, e => e.MinFullDisplayValue, null, null, null),
            new ValueComparisonValidationRule<OpcUaStaticDataEntity>(
                ValidationResultLevel.ActivationError,
                e => e.MaxFullDisplayValue, e => e.MinFullDisplayValue,
                ValueComparisonType.Greater,
                _ => Measurements.MaxValueGreaterThanMinValue, e => e.MaxFullDisplayValue != null && e.MinFullDisplayValue != null,
                null)
        };

        // Combines these rules with the base set under the concrete runtime type.
        return new ValidationRuleSet(GetType(), rules, baseRules);
    }

    public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
    {
        // The entity is its own single alarm source.
        return new List<ILantariaEntity> { this };
    }

    public IEnumerable<IAlarm> GetSourceAlarms()
    {
        return Alarms;
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // The base handling runs first, and only then is the rectifier adjusted for a quantity
        // change.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == nameof(EntityPhysicalQuantity))
        {
            // The pattern match skips a null new quantity, leaving Rectifier as it was.
            if (newValue is PhysicalQuantity physicalQuantity)
            {
                if (physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
                {
                    // For Phase, Rectifier must be a supported phase rectifier. A null or
                    // unsupported one is replaced by the first entry of that list.
                    if (Rectifier == null || !GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Contains(Rectifier))
                    {
                        Rectifier = GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.First();
                    }
                }
                else
                {
                    // For any other quantity, an unsupported rectifier is cleared, but a null one
                    // stays null. The phase branch instead fills in a value.
                    if (Rectifier != null && !GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers.Contains(Rectifier))
                    {
                        Rectifier = null;
                    }
                }
            }
        }
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is OpcUaStaticDataEntity opcUaStaticDataEntity)
        {
            // Assigning the quantity first lets the rectifier correction run before the source's
            // Rectifier overwrites it.
            EntityPhysicalQuantity = opcUaStaticDataEntity.EntityPhysicalQuantity;
            Rectifier = opcUaStaticDataEntity.Rectifier;
            Unit = opcUaStaticDataEntity.Unit;
            // Copies the source's full-display values, so a null or mismatched source bound
            // arrives here as a 0.0 substitute. Clone keeps the two entities from sharing one
            // bound instance. The alarm and scalar component are not copied here.
            MinFullDisplayValue = opcUaStaticDataEntity.MinFullDisplayValue?.Clone();
            MaxFullDisplayValue = opcUaStaticDataEntity.MaxFullDisplayValue?.Clone();
        }
    }

    /// <summary>
    /// Returns a usable range bound instead of the stored one when the stored one is null or
    /// belongs to another units group. The substitute is always 0.0 in Unit, or in the quantity's
    /// default unit if Unit is null, and it is not written back, so the stored value stays
    /// unchanged until something sets it.
    /// </summary>
    private PhysicalValue GetSafeFullDisplayValue(PhysicalValue originalValue)
    {
        // Example: with Unit null and quantity Generic, a missing bound becomes 0.0 in Generic's
        // default unit. Null comes back only when both Unit and the quantity are null.
        if (originalValue == null)
        {
            if (Unit != null)
            {
                return new PhysicalValue(0.0F, Unit, true);
            }

            // DefaultUnit returns Unit, which is null here, so the quantity's default unit is used.
            if (EntityPhysicalQuantity != null)
            {
                return new PhysicalValue(0.0F, EntityPhysicalQuantity.DefaultUnit, true);
            }

            return null;
        }

        //Check if we the originalValue is consistent with the EntityPhysicalQuantity
        if (EntityPhysicalQuantity != null && !originalValue.Unit.UnitsGroup.Equals(EntityPhysicalQuantity.UnitsGroup))
        {
            // The fallback order matches the null case: Unit when set, otherwise the quantity's
            // default unit.
            if (Unit == null)
            {
                return new PhysicalValue(0.0F, EntityPhysicalQuantity.DefaultUnit, true);
            }

            return new PhysicalValue(0.0F, Unit, true);
        }

        return originalValue;
    }

    private void CreateStateEntities()
    {
        // Called only from the parameterless constructor, so a new entity starts with one alarm
        // state entity.
        StateEntities.Add(new LantariaAlarmStateEntity());
    }
}
