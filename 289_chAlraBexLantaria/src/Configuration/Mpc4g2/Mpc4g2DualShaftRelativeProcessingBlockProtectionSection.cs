/*
 * Configures protection for a dual-channel shaft relative processing block, drawing its data from
 * the X and Y single-channel processing blocks it combines. The owning processing block's channel
 * is cast to a dual channel, and its X and Y slots supply the two single blocks. The other members
 * read those blocks' input channels, frequency spans, speed references and measurement ranges. One
 * SMax static data entity is held in SElteToEntity and mirrored into the inherited DataEntities
 * collection whenever that property changes; StaticDataEntities, GetEntities and GetChildren each
 * expose it. The validation rules added here raise warnings when either single block is missing or
 * the two disagree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Abstract base for the dual-channel protection section, and the speed reference owner for both
/// interfaces through the SpeedReference property.
/// </summary>
public abstract class
    Mpc4g2DualShaftRelativeProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection,
    IMpc4g2SpeedReferenceOwner, ISpeedReferenceOwner
{
    /// <summary>
    /// Persists Method, SElteToEntity and SensorNotOkCheckBooleanEntity under the class name, on
    /// top of the property definitions of the base section's persistence definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection>
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection>(
            nameof(Mpc4g2DualShaftRelativeProcessingBlockProtectionSection),
            new IPropertyDefinition<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection>[]
            {
                new ObjectDefinition<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, Mpc4g2SMaxMethod>(
                    nameof(Method),
                    entity => entity.Method,
                    (entity, method) => entity.Method = method,
                    true),
                new ObjectDefinition<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, Mpc4g2SMaxStaticDataEntity>(
                    nameof(SElteToEntity),
                    section => section.SElteToEntity,
                    (section, sElteToEntity) => section.SElteToEntity = sElteToEntity,
                    true),
                new ObjectDefinition<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, Mpc4g2DualSensorNokCheckBooleanEntity>(
                    nameof(SensorNotOkCheckBooleanEntity),
                    section => section.SensorNotOkCheckBooleanEntity,
                    (section, dualSensorNotOkCheckBooleanEntity) =>
                        section.SensorNotOkCheckBooleanEntity = dualSensorNotOkCheckBooleanEntity,
                    true)
            },
            Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition,
            null);

    /// <summary>
    /// Builds the defaults for a new section: the SMax measurement method, a factory-made SElteTo
    /// entity with auto naming and output number 0, and a fresh sensor-not-ok check entity.
    /// </summary>
    protected Mpc4g2DualShaftRelativeProcessingBlockProtectionSection()
    {
        Method = Mpc4g2SMaxMethod.MeasurementOfSmax;
        SElteToEntity = new MeasurementOfSelteToEntityFactory().CreateEntity();
        SElteToEntity.IsAutoNaming = true;
        SElteToEntity.MeasurementOutputNumber = 0;

        SensorNotOkCheckBooleanEntity = new Mpc4g2DualSensorNokCheckBooleanEntity();
    }

    /// <summary>
    /// Sets none of the properties, so they stay unset until persistence loading or a caller
    /// assigns them.
    /// </summary>
    protected Mpc4g2DualShaftRelativeProcessingBlockProtectionSection(Guid id) : base(id)
    {
    }

    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftRelativeProcessingBlockProtectionSection;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The name is always the localized protection resource, and the setter discards the value, so
    /// renaming the section has no effect.
    /// </summary>
    public override string Name
    {
        get => Lantaria.Vm600.Properties.Resources.Protection;
        // ReSharper disable once ValueParameterNotUsed
        set { }
    }

    public Mpc4g2SMaxMethod Method
    {
        get => GetValue<Mpc4g2SMaxMethod>();
        set => SetValue(value);
    }

    /// <summary>
    /// Assigning this property goes through HandleAfterNewValueSet, which swaps the old and new
    /// entity in DataEntities.
    /// </summary>
    public Mpc4g2SMaxStaticDataEntity SElteToEntity
    {
        get => GetValue<Mpc4g2SMaxStaticDataEntity>();
        set => SetValue(value);
    }

    public Mpc4g2DualSensorNokCheckBooleanEntity SensorNotOkCheckBooleanEntity
    {
        get => GetValue<Mpc4g2DualSensorNokCheckBooleanEntity>();
        set => SetValue(value);
    }

    /// <summary>
    /// Yields null when there is no processing block, its channel is not a dual channel, the X slot
    /// or its object is empty, or the X block is not a shaft relative block; YProcessingBlock
    /// follows the same chain through the Y slot.
    /// </summary>
    public Mpc4g2ShaftRelativeProcessingBlock XProcessingBlock => (ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2ShaftRelativeProcessingBlock;
    public Mpc4g2ShaftRelativeProcessingBlock YProcessingBlock => (ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2ShaftRelativeProcessingBlock;

    /// <summary>
    /// Absolute angle between the X and Y sensor mountings, used by the 30-degree validation rule;
    /// for example, mountings at 45° and 135° give 90, which passes.
    /// </summary>
    public float SensorOrientationDeltaInDegrees
    {
        get
        {
            IMpc4g2InputChannel xProcessingBlockInputChannel = XProcessingBlock?.InputChannel;
            IMpc4g2InputChannel yProcessingBlockInputChannel = YProcessingBlock?.InputChannel;
            // A missing input channel on either side yields 0 rather than null, so callers always
            // get a number.
            if (xProcessingBlockInputChannel is null || yProcessingBlockInputChannel is null)
            {
                return 0;
            }

            // Both orientations are brought to the same reference convention and then to degrees
            // before their raw values are compared, so channels stored in different conventions or
            // units still compare correctly.
            AngleValue xMountOrientation = xProcessingBlockInputChannel.SensorOrientation.ConvertTo(
                AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
            AngleValue yMountOrientation = yProcessingBlockInputChannel.SensorOrientation.ConvertTo(
                AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);

            return LantariaMath.CalculateAbsoluteDifferenceBetweenAnglesInDegrees(
                xMountOrientation.Value, yMountOrientation.Value);
        }
    }

    /// <summary>
    /// Marks this collection as derived from SElteToEntity, since the getter builds it from that
    /// property alone.
    /// </summary>
    [DependsOnProperty(nameof(SElteToEntity))]
    public override LantariaObservableCollection<IDataEntity> StaticDataEntities
    {
        get => GetStaticDataEntities();
        // Keeps only the first SMax entity of the assigned collection; a null or empty collection
        // sets SElteToEntity to null, and other entity types are dropped.
        set => SElteToEntity = value?.OfType<Mpc4g2SMaxStaticDataEntity>().FirstOrDefault();
    }

    /// <summary>
    /// The local rules are combined with the base rule set, so base validation still applies.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        ValidationRuleSet baseValidationRuleSet = base.GetValidationRules();

        // The rules that compare X and Y values dereference both blocks, so each carries a
        // condition that skips it unless both exist; missing blocks are reported only by the two
        // null checks that come first. The two sampling-mode rules are checked separately, each
        // only when that block's input channel exists.
        List<IValidationRule> validationRules = new()
        {
            new IsNotNullValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection,
                Mpc4g2ShaftRelativeProcessingBlock>(ValidationResultLevel.Warning,
                valueGetter: protectionSection => protectionSection.XProcessingBlock),
            new IsNotNullValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection,
                Mpc4g2ShaftRelativeProcessingBlock>(ValidationResultLevel.Warning,
                valueGetter: protectionSection => protectionSection.YProcessingBlock),
            new EqualsValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, Guid>(
                ValidationResultLevel.Warning,
                protectionSection => protectionSection.XProcessingBlock.Device.Id,
                protectionSection => protectionSection.YProcessingBlock.Device.Id,
                _ => Localization.Packages.Vm600.Base
                    .ProcessingBlocksMustResideOnSameModuleValidation,
                s => s.XProcessingBlock != null && s.YProcessingBlock != null),

            new EqualsValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, FrequencySpanParameters>(
                ValidationResultLevel.Warning,
                protectionSection => protectionSection.XProcessingBlock.Protection.FrequencySpanParameters,
                protectionSection => protectionSection.YProcessingBlock.Protection.FrequencySpanParameters,
                _ => Localization.Packages.Vm600.Base
                    .ProcessingBlocksMustHaveSameFilterSettingsValidation,
                s => s.XProcessingBlock != null && s.YProcessingBlock != null),

            new EqualsValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, PhysicalQuantity>(
                ValidationResultLevel.Warning,
                protectionSection => protectionSection.XProcessingBlock.PhysicalQuantity,
                protectionSection => protectionSection.YProcessingBlock.PhysicalQuantity,
                _ => Localization.Packages.Vm600.Base
                    .ProcessingBlocksMustHaveSamePhysicalQuantityValidation,
                s => s.XProcessingBlock != null && s.YProcessingBlock != null),

            new ValueComparisonValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection>(
                ValidationResultLevel.Warning, protectionSection => protectionSection.SensorOrientationDeltaInDegrees,
                _ => 30f,
                ValueComparisonType.GreaterOrEquals,
                _ => Localization.Packages.Vm600.Base
                    .XandYSensorOrientations30DegreesValidation,
                s => s.XProcessingBlock != null && s.YProcessingBlock != null),

            new EqualsValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, IScalarDataEntity>(
                ValidationResultLevel.Warning,
                protectionSection => protectionSection.XProcessingBlock.Protection.SpeedReference,
                protectionSection => protectionSection.YProcessingBlock.Protection.SpeedReference,
                _ => Localization.Packages.Vm600.Base.ProcessingBlocksMustHaveSameTachoReferenceValidation,
                s => s.XProcessingBlock != null && s.YProcessingBlock != null),

            new EqualsConstantValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, SamplingMode>(
                ValidationResultLevel.Warning,
                protectionSection => protectionSection.XProcessingBlock.Protection.Sampling.Mode, SamplingMode.FixedFrequency,
                _ => Localization.Packages.Vm600.Base
                    .SingleProcessingBlockInDualShaftRelativeProcessingBlockMustBeInFixedFrequency,
                protectionSection => protectionSection?.XProcessingBlock?.InputChannel is not null),
            new EqualsConstantValidationRule<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, SamplingMode>(
                ValidationResultLevel.Warning,
                protectionSection => protectionSection.YProcessingBlock.Protection.Sampling.Mode, SamplingMode.FixedFrequency,
                _ => Localization.Packages.Vm600.Base
                    .SingleProcessingBlockInDualShaftRelativeProcessingBlockMustBeInFixedFrequency,
                protectionSection => protectionSection?.YProcessingBlock?.InputChannel is not null)
        };

        // GetType ties the rule set to the concrete subclass, not to this abstract type.
        return new ValidationRuleSet(GetType(), validationRules, baseValidationRuleSet);
    }

    /// <summary>
    /// Precondition: both X and Y blocks must exist, since neither is null-checked. X is updated
    /// before Y, so a missing Y leaves X already changed. The existing parameter objects are
    /// updated via CopyFrom, not replaced by the argument.
    /// </summary>
    public void SetFrequencySpanParametersToSingleChannels(FrequencySpanParameters frequencySpanParameters)
    {
        XProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(frequencySpanParameters);
        YProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(frequencySpanParameters);
    }

    public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension,
        IMpc4g2StaticDataEntity dataEntity)
    {
        // Primary takes X's physical quantity and falls back to Y's only when X is missing.
        // Setpoints returns a value only when SElteToEntity is the vector subtype, and every other
        // dimension yields null.
        return dimension switch
        {
            ScalarComponentDimension.Primary => XProcessingBlock is not null
                ? XProcessingBlock.PhysicalQuantity
                : YProcessingBlock?.PhysicalQuantity,
            ScalarComponentDimension.Setpoints => (SElteToEntity as Mpc4g2SMaxVectorDataEntity)
                ?.OrientationPhysicalQuantity,
            _ => null
        };
    }

    /// <summary>
    /// Only the SMax entity is contributed; the sensor-not-ok check entity is not added to the
    /// dictionary.
    /// </summary>
    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
        AddEntityToDictionary(entities, SElteToEntity);
    }

    public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
    {
        //None of the DataEntities of this section can be linked
    }

    /// <summary>
    /// Returns null unless both blocks have dynamic input channels whose AC ranges have units in
    /// the same units group. Otherwise it returns the larger of the two range maxima, for example
    /// 500 when the X maximum is 200 and the Y maximum is 500 in the same group.
    /// </summary>
    public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true,
        bool convertToEngineeringUnit = true)
    {
        PhysicalValueRange xInputAcRange = (XProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)
            ?.EngineeringAcMeasurementRange;
        PhysicalValueRange yInputAcRange = (YProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)
            ?.EngineeringAcMeasurementRange;
        if (xInputAcRange?.Unit is null || yInputAcRange?.Unit is null ||
            !xInputAcRange.Unit.UnitsGroup.Equals(yInputAcRange.Unit.UnitsGroup))
        {
            return null;
        }

        return PhysicalValue.Max(xInputAcRange.MaximumPhysicalValue, yInputAcRange.MaximumPhysicalValue);
    }

    /// <summary>
    /// Uses the same gate as the maximum. When both ranges qualify, the minimum is always zero,
    /// expressed in the unit of X's range minimum.
    /// </summary>
    public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier,
        bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
    {
        PhysicalValueRange xInputAcRange = (XProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)
            ?.EngineeringAcMeasurementRange;
        PhysicalValueRange yInputAcRange = (YProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)
            ?.EngineeringAcMeasurementRange;
        if (xInputAcRange?.Unit is null || yInputAcRange?.Unit is null ||
            !xInputAcRange.Unit.UnitsGroup.Equals(yInputAcRange.Unit.UnitsGroup))
        {
            return null;
        }

        return new PhysicalValue(0, xInputAcRange.MinimumPhysicalValue.Unit, true);
    }

    /// <summary>
    /// X's speed reference is preferred, Y's is used when X is missing or has none, and the result
    /// is null when neither gives a value.
    /// </summary>
    public IMpc4g2ScalarDataEntity SpeedReference =>
        XProcessingBlock?.Protection.SpeedReference ?? YProcessingBlock?.Protection.SpeedReference;

    /// <summary>
    /// Builds a new collection on each call, holding the SMax entity or nothing. Editing the
    /// returned collection does not change the section; the StaticDataEntities setter is the way to
    /// replace the entity.
    /// </summary>
    private LantariaObservableCollection<IDataEntity> GetStaticDataEntities()
    {
        if (SElteToEntity == null)
        {
            return new LantariaObservableCollection<IDataEntity>();
        }

        return new() { SElteToEntity };
    }

    /// <summary>
    /// Child order is the SMax entity, when present, then the sensor-not-ok check entity. The check
    /// entity is added without a null check.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        if (SElteToEntity != null)
        {
            children.Add(SElteToEntity);
        }

        children.Add(SensorNotOkCheckBooleanEntity);
    }

    /// <summary>
    /// The base handling runs first. For SElteToEntity the previous entity is then removed from
    /// DataEntities and the new one added, so DataEntities holds only the current entity; for
    /// example, replacing A with B removes A and adds B. The type patterns skip nulls, so setting
    /// null only removes and clearing an empty value adds nothing.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(SElteToEntity))
        {
            if (previousValue is Mpc4g2SMaxStaticDataEntity previousEntity)
            {
                DataEntities.RemoveItem(previousEntity);
            }

            if (newValue is Mpc4g2SMaxStaticDataEntity newEntity)
            {
                DataEntities.AddItem(newEntity);
            }
        }
    }
}
