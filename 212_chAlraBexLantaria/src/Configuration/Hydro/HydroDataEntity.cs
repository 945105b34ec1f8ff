/*
 * Represents an abstract hydro measurement data entity that is persisted, validated and cloned
 * inside the configuration tree. The static constructor registers the properties to be persisted.
 * The properties resolve display ranges and user ids by falling back from custom values to
 * computed defaults. Parent-dependent data such as the point, the processing block and the speed
 * reference are all reached through ConcreteParent. Validation is expressed twice: as direct
 * property checks in ValidateNode and as a declarative rule set in GetValidationRules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.DataEntities.PhysicalQuantityProvider;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using HydroResources = ch.AlraBex.Lantaria.Localization.Packages.Hydro.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public abstract class HydroDataEntity : DataEntity
{
    #region PersistantDefinition

    static HydroDataEntity()
    {
        // The key carries the current serialization version, so this element definition is
        // registered under a version-specific name.
        var elementKey = "HydroDataEntity_" + SerializationFactory.CurrentSerializationVersion;
        // The display-range entries read and write the backing fields directly. Persisting
        // therefore stores the raw custom values, not the fallback results that the public getters
        // return.
        var propertyDefinitions = new IPropertyDefinition<HydroDataEntity>[]
        {
            new ObjectDefinition<HydroDataEntity, bool>(
                "UseCustomFullDisplayValues",
                n => n.UseCustomFullDisplayValues,
                (n, v) => n.UseCustomFullDisplayValues = v, true),

            new ObjectDefinition<HydroDataEntity, PhysicalValue>(
                "MaxFullDisplayValue",
                n => n._maxFullDisplayValue,
                (n, v) => n._maxFullDisplayValue = v, true),

            new ObjectDefinition<HydroDataEntity, PhysicalValue>(
                "MinFullDisplayValue",
                n => n._minFullDisplayValue,
                (n, v) => n._minFullDisplayValue = v, true),

            new ObjectDefinition<HydroDataEntity, Guid>(
                nameof(MeasurementIdentifier),
                n => n.MeasurementIdentifier,
                (n, v) => n.MeasurementIdentifier = v, true),
                
            new ObjectDefinition<HydroDataEntity, bool>(
                nameof(UseAutoUserId),
                n => n.UseAutoUserId,
                (n, v) => n.UseAutoUserId = v, true),

            new ObjectDefinition<HydroDataEntity, string>(
                nameof(CustomUserId),
                n => n.CustomUserId,
                (n, v) => n.CustomUserId = v, true),
        };

        // Chaining to DataEntity.PersistanceDefinition makes the base class's persisted properties
        // part of this element as well.
        PersistanceDefinition = new PersistedElementDefinition<HydroDataEntity>(
            elementKey,
            propertyDefinitions,
            DataEntity.PersistanceDefinition);
    }

    public static readonly PersistedElementDefinition<HydroDataEntity> PersistanceDefinition;

    #endregion

    #region Fields

    /// <summary>
    /// Null means no custom id is set; CustomUserId then falls back to AutoUserId.
    /// </summary>
    private string _customUserId;
    private PhysicalValue _minFullDisplayValue;
    private PhysicalValue _maxFullDisplayValue;

    private Guid _measurementIdentifier;

    #endregion

    #region Properties

    public abstract string AutoUserId { get; }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public virtual bool UseCustomFullDisplayValues { get; set; }
    
    public virtual PhysicalValue CustomMaxFullDisplayValue
    {
        // Passes the stored custom maximum, the current PhysicalQuantity and a fallback that
        // yields DefaultMaxFullDisplayValue to GetMatchingPhysicalValue, so the getter's result
        // can differ from the raw field.
        get => GetMatchingPhysicalValue(_maxFullDisplayValue, PhysicalQuantity, _ => DefaultMaxFullDisplayValue);
        set => _maxFullDisplayValue = value;
    }

    public virtual PhysicalValue CustomMinFullDisplayValue
    {
        get => GetMatchingPhysicalValue(_minFullDisplayValue, PhysicalQuantity, _ => DefaultMinFullDisplayValue);
        set => _minFullDisplayValue = value;
    }

    public MeasurementType MeasurementType => HydroGlobalProvider.GetMeasurementType(MeasurementIdentifier);

    /// <summary>
    /// Activation depends on this node's disabled flag, its parent and the point taken from
    /// ConcreteParent.
    /// </summary>
    public override ActivationState ActivationState => ConfigurationNode.DetermineActivationState(IsDisabled, Parent, Point);

    [LocalizedDisplayName(typeof(HydroResources), nameof(HydroResources.HydroDataEntity_MaxFullDisplayValue))]
    public PhysicalValue MaxFullDisplayValue
    {
        get
        {
            // Custom values win only when the flag is set and the custom getter returns non-null.
            // For example, with the flag set but a null custom result, the default computed by
            // FdrResolver is returned.
            if (UseCustomFullDisplayValues)
            {
                var customMaxFullDisplayValue = CustomMaxFullDisplayValue;
                if (customMaxFullDisplayValue != null) return customMaxFullDisplayValue;
            }

            return DefaultMaxFullDisplayValue;
        }
    }

    [LocalizedDisplayName(typeof(HydroResources), nameof(HydroResources.HydroDataEntity_MinFullDisplayValue))]
    public PhysicalValue MinFullDisplayValue
    {
        get
        {
            if (UseCustomFullDisplayValues)
            {
                var customMinFullDisplayValue = CustomMinFullDisplayValue;
                if (customMinFullDisplayValue != null) return customMinFullDisplayValue;
            }

            return DefaultMinFullDisplayValue;
        }
    }

    /// <summary>
    /// Recomputed by FdrResolver on every read; nothing is cached here.
    /// </summary>
    public virtual PhysicalValue DefaultMinFullDisplayValue => FdrResolver.Instance.ComputeDefaultMinFdr(this);

    public virtual PhysicalValue DefaultMaxFullDisplayValue => FdrResolver.Instance.ComputeDefaultMaxFdr(this);

    public virtual Guid MeasurementIdentifier
    {
        get => _measurementIdentifier;
        set => _measurementIdentifier = value;
    }

    /// <summary>
    /// Measurement identifiers missing from the sort-order map sort at index 0.
    /// </summary>
    public int SortIndex => HydroGlobalProvider.DataEntitiesSortOrder.TryGetValue(MeasurementIdentifier, out var i) ? i : 0;

    public override TimeSpan QuickestUpdateRate => TimeSpan.Zero;

    /// <summary>
    /// Requires ProcessingBlock to be a ServerProcessingBlock; the explicit cast throws
    /// InvalidCastException otherwise.
    /// </summary>
    public override TimeSpan UpdateRate => ((ServerProcessingBlock)ProcessingBlock).UpdateRate;

    public override PhysicalQuantity PhysicalQuantity => PhysicalQuantityProvider.Instance.GetPhysicalQuantity(MeasurementIdentifier);

    public override Common.Configuration.Machinery.IPoint Point => ConcreteParent?.Point;

    [DependsOnProperty(nameof(Parent))]
    public virtual IHydroDataEntityParent ConcreteParent => GetValue<IHydroDataEntityParent>(nameof(ConcreteParent));

    public override DeviceType DeviceType => HydroGlobalProvider.DeviceType;

    public override Rectifier MeasuredDataRectifier => QualifierProvider.Instance.GetQualifier(this);

    public override PackageIdentifier Package => HydroGlobalProvider.PackageId;

    [DefaultValue(true)]
    public virtual bool UseAutoUserId { get; set; } = true;

    public virtual string CustomUserId
    {
        // Assigning null restores the fallback to AutoUserId.
        get => _customUserId ?? AutoUserId;
        set => _customUserId = value;
    }

    public override IEnumerable<ILantariaEntity> SourceEntities
    {
        get
        {
            // Without a concrete parent there are no sources, so an empty sequence is returned
            // instead of null.
            if (ConcreteParent == null)
                return Enumerable.Empty<ILantariaEntity>();

            return ConcreteParent.SourcesEntities;
        }
    }

    #endregion


    #region Constructors

    /// <summary>
    /// New entities take their measurement id from the type identifier and switch on auto naming.
    /// Description is set last because GetDefaultDescription reads MeasurementIdentifier.
    /// </summary>
    protected HydroDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
    {
        _measurementIdentifier = measurementTypeIdentifier.MeasurementTypeId;
        IsAutoNaming = true;
        Description = GetDefaultDescription();
    }

    /// <summary>
    /// The given Guid is used both as the base id and as the measurement identifier. Auto naming
    /// and the description are not set on this path.
    /// </summary>
    protected HydroDataEntity(Guid id)
        : base(id)
    {
        _measurementIdentifier = id;
    }

    #endregion

    #region Methods

    public override string GetDefaultName()
    {
        return GetDefaultName(MeasurementIdentifier);
    }

    /// <summary>
    /// Two hydro entities count as synchronized only when both resolve a processing block and the
    /// two blocks compare equal with ==. A missing block on either side, or a non-hydro entity,
    /// gives false.
    /// </summary>
    public override bool IsSynchronizedWith(IDataEntity other)
    {
        if (other is HydroDataEntity e)
        {
            var otherProcessingBlock = e.GetProcessingBlock<HydroProcessingBlockBase>();
            var thisProcessingBlock = GetProcessingBlock<HydroProcessingBlockBase>();
            return otherProcessingBlock != null && thisProcessingBlock != null && otherProcessingBlock == thisProcessingBlock;
        }
        return false;
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        // Only the Machinery view uses the base class's parent resolution; every other view
        // returns Parent directly.
        if (!view.Equals(ConfigurationView.Machinery))
            return Parent;
        return base.GetParent(view);
    }

    public override void GetViews(List<ConfigurationView> views)
    {
        // Adds Hardware at most once, and leaves any views already present in the list untouched.
        if (!views.Contains(ConfigurationView.Hardware))
            views.Add(ConfigurationView.Hardware);
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);
        this.ValidateProperty(e => e.PhysicalQuantity, ValidationResultLevel.ActivationError, nameof(PhysicalQuantity), Singleton<NotNullValidator<HydroDataEntity, PhysicalQuantity>>.Instance, results);
        this.ValidateProperty(e => e.MinFullDisplayValue, ValidationResultLevel.ActivationError, nameof(MinFullDisplayValue), Singleton<NotNullValidator<HydroDataEntity, PhysicalValue>>.Instance, results);
        this.ValidateProperty(e => e.MaxFullDisplayValue, ValidationResultLevel.ActivationError, nameof(MaxFullDisplayValue), Singleton<NotNullValidator<HydroDataEntity, PhysicalValue>>.Instance, results);

        // The comparison is strict, so equal limits fail. For example, min 0 and max 0 reports an
        // activation error on MaxFullDisplayValue.
        this.ValidateProperty(e => e.MaxFullDisplayValue, ValidationResultLevel.ActivationError, nameof(MaxFullDisplayValue),
            new ComparisonWithValidator<HydroDataEntity, PhysicalValue>(
                ComparisonOperator.Greater,
                e => e.MinFullDisplayValue,
                nameof(MinFullDisplayValue)),
            results);

        // Flux probe and layer flux measurements additionally require the processing block's flux
        // probe to be active.
        if (MeasurementType == MeasurementType.FluxProbeMeasurement || MeasurementType == MeasurementType.LayerFluxMeasurement)
        {
            this.ValidateProperty(n => GetProcessingBlock<HydroProcessingBlockBase>().FluxProbe.IsActive, ValidationResultLevel.ActivationError,
                HydroValidationResultMessageProvider.FluxProbeDisabled, nameof(MeasurementIdentifier),
                new EquatableValidator<HydroDataEntity, bool>(true), results);
        }
    }

    public override ValidationRuleSet GetValidationRules()
    {
        ValidationRuleSet systemValidationRuleSet = base.GetValidationRules();

        // Both null checks on the display range apply only while this entity is active and at
        // least one source entity is active. The max-greater-than-min rule applies only when both
        // values are non-null, so a missing value is reported once, by the null rule.
        List<IValidationRule> ruleSet = new()
        {
            new IsNotNullValidationRule<HydroDataEntity, PhysicalQuantity
                >(ValidationResultLevel.ActivationError, e => e.PhysicalQuantity),
            new IsNotNullValidationRule<HydroDataEntity, PhysicalValue
                >(ValidationResultLevel.ActivationError, e => e.MinFullDisplayValue, hydroDataEntity => hydroDataEntity.IsEntityActive && hydroDataEntity.SourceEntities.Any(entity => entity.IsEntityActive)),
            new IsNotNullValidationRule<HydroDataEntity, PhysicalValue>(ValidationResultLevel.ActivationError, e => e.MaxFullDisplayValue, hydroDataEntity => hydroDataEntity.IsEntityActive && hydroDataEntity.SourceEntities.Any(entity => entity.IsEntityActive)),
            new ValueComparisonValidationRule<HydroDataEntity>(
                ValidationResultLevel.ActivationError,
                dataEntity => dataEntity.MaxFullDisplayValue,
                dataEntity => dataEntity.MinFullDisplayValue,
                ValueComparisonType.Greater,
                _ => Measurements.MaxValueGreaterThanMinValue,
                e => e.MaxFullDisplayValue != null && e.MinFullDisplayValue != null),
            new ValueComparisonValidationRule<HydroDataEntity>(
                ValidationResultLevel.ActivationError,
                dataEntity => dataEntity.GetProcessingBlock<HydroProcessingBlockBase>().FluxProbe.IsActive,
                _ => true,
                ValueComparisonType.Equals,
                isApplicable: dataEntity => dataEntity.MeasurementType == MeasurementType.FluxProbeMeasurement || dataEntity.MeasurementType == MeasurementType.LayerFluxMeasurement
            ),
        };

        // The rule set is keyed by the runtime type and wraps the base set returned by
        // base.GetValidationRules.
        return new ValidationRuleSet(GetType(), ruleSet, systemValidationRuleSet);
    }

    #endregion

    #region Visitor

    protected override T GetProcessingBlock<T>()
    {
        // Returns null when there is no concrete parent or when the parent's block is not a T.
        return ConcreteParent?.GetProcessingBlock() as T;
    }

    protected override IScalarDataEntity GetSpeedReference()
    {
        return ConcreteParent?.GetSpeedReference();
    }

    #endregion

    #region Clone

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        // The base state is copied first; the hydro-specific properties are then layered on top
        // when the source is a HydroDataEntity.
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is HydroDataEntity source)
        {
            UseCustomFullDisplayValues = source.UseCustomFullDisplayValues;
            // Reads go through the public getter, so the copied value is the getter's result
            // rather than the raw field, and it is cloned. A null result skips the assignment,
            // leaving this node's own field as it was.
            if (source.CustomMaxFullDisplayValue != null)
            {
                CustomMaxFullDisplayValue = source.CustomMaxFullDisplayValue.Clone();
            }
            if (source.CustomMinFullDisplayValue != null)
            {
                CustomMinFullDisplayValue = source.CustomMinFullDisplayValue.Clone();
            }

            UseAutoUserId = source.UseAutoUserId;
            // This copies the effective id: when the source has no custom id, the source's
            // AutoUserId is stored here as a fixed custom value.
            CustomUserId = source.CustomUserId;
            MeasurementIdentifier = source.MeasurementIdentifier;
        }
    }

    #endregion

    #region DefaultDescriptionAndName

    protected string GetDefaultDescription()
    {
        // Looks up "Description_" followed by the upper-cased Guid string in the resources
        // associated with HydroGlobalProvider. A new ResourceManager is created on every call.
        return new ResourceManager(typeof(HydroGlobalProvider)).GetString("Description_" +
                                                                               MeasurementIdentifier.ToString()
                                                                                   .ToUpper() + "");
    }

    private static string GetDefaultName(Guid measurementIdentifier)
    {
        // Builds its key the same way with a "Name_" prefix. It is static, so the instance
        // overload passes MeasurementIdentifier in explicitly.
        return new ResourceManager(typeof(HydroGlobalProvider)).GetString("Name_" +
                                                                               measurementIdentifier.ToString()
                                                                                   .ToUpper() + "");
    }

    #endregion
}
