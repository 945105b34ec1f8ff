/*
 * Configures an abstract air-gap protection section. It holds a scalar minimum-gap data entity, a
 * waveform entity, the sensor thickness, the observation period, sampling settings and
 * frequency-span parameters, each stored under its property name through GetValue and SetValue.
 * The protected constructor fills in defaults through Initialize, while the Guid constructor
 * leaves every value unset. Whenever Waveform or MinGapDataEntity changes, HandleAfterNewValueSet
 * swaps the old entity for the new one in DataEntities. GetValidationRules adds sensor-thickness
 * and observation-period checks on top of the base section's rules.
 */
#nullable enable
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using FrequencySpanParameters = ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.FrequencySpanParameters;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Represents the configuration of an Mpc4g2 protection using the airgap function.
/// </summary>
public abstract class Mpc4g2AirGapProcessingBlockProtectionSection
    : Mpc4g2StaticDataEntityProtectionConfigurationSection, IMpc4g2WaveformDataEntityOwner
{
    #region Members

    /// <summary>
    /// Default low-pass cut-off of 20000 Hz, used by Initialize both for the frequency span and for
    /// the sampling settings.
    /// </summary>
    private static readonly PhysicalValue _defaultLowPassFrequency = new(20000, SystemUnitsProvider.Units.Hertz, true);
    /// <summary>
    /// Default high-pass cut-off of 2 Hz, used only by Initialize when it builds the frequency-span
    /// parameters.
    /// </summary>
    private static readonly PhysicalValue _defaultHighPassFrequency = new(2.0f, SystemUnitsProvider.Units.Hertz, true);

    /// <summary>
    /// Expression-bodied, so every read builds a new array. Each entry pairs a property name with a
    /// getter and a setter lambda, which lets the persistence layer read and write these six
    /// values. Constant members such as PointCount and the ObservationPeriod limits are not listed
    /// here.
    /// </summary>
    private static IPropertyDefinition<Mpc4g2AirGapProcessingBlockProtectionSection>[] persistedProperties => new IPropertyDefinition<Mpc4g2AirGapProcessingBlockProtectionSection>[]
    {
        new ObjectDefinition<Mpc4g2AirGapProcessingBlockProtectionSection, Mpc4g2ScalarDomainDataEntity>(nameof(MinGapDataEntity), section => section.MinGapDataEntity, (section, dataEntity) => section.MinGapDataEntity = dataEntity),
        new ObjectDefinition<Mpc4g2AirGapProcessingBlockProtectionSection, PhysicalValue>(nameof(SensorThickness), section => section.SensorThickness, (section, physicalValue) => section.SensorThickness = physicalValue),
        new ObjectDefinition<Mpc4g2AirGapProcessingBlockProtectionSection, Mpc4g2WaveformDataEntity>(nameof(Waveform), section => section.Waveform, (section, waveform) => section.Waveform = waveform),
        new ObjectDefinition<Mpc4g2AirGapProcessingBlockProtectionSection, Mpc4g2SamplingSettings>(nameof(Sampling), section => section.Sampling, (section, sampling) => section.Sampling = sampling),
        new ObjectDefinition<Mpc4g2AirGapProcessingBlockProtectionSection, FrequencySpanParameters>(nameof(FrequencySpanParameters), section => section.FrequencySpanParameters, (section, frequencySpanParameters) => section.FrequencySpanParameters = frequencySpanParameters),
        new ObjectDefinition<Mpc4g2AirGapProcessingBlockProtectionSection, PhysicalValue>(nameof(ObservationPeriod), section => section.ObservationPeriod, (section, observationPeriod) => section.ObservationPeriod = observationPeriod)
    };

    /// <summary>
    /// Passes the base section's definition as the parent, so the base section's persisted members
    /// are combined with the six listed above.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2AirGapProcessingBlockProtectionSection> PersistanceDefinition = new(nameof(Mpc4g2AirGapProcessingBlockProtectionSection), persistedProperties, Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);

    #endregion

    #region Properties data entities

    protected override ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AirGapProcessingBlockProtectionSection;

    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The setter ignores its value, so the name is always the localized protection resource
    /// string.
    /// </summary>
    public override string Name { get => Lantaria.Vm600.Properties.Resources.Protection; set { } }

    public Mpc4g2ScalarDomainDataEntity? MinGapDataEntity { get => GetValue<Mpc4g2ScalarDomainDataEntity>(nameof(MinGapDataEntity)); set => SetValue(value, nameof(MinGapDataEntity)); }

    [LocalizedDisplayName(
        typeof(ProcessingBlocks),
        nameof(ProcessingBlocks.SensorThickness_Name))]
    public PhysicalValue? SensorThickness
    {
        get => GetValue<PhysicalValue>(nameof(SensorThickness));
        set => SetValue(value, nameof(SensorThickness));
    }

    /// <inheritdoc />
    public override LantariaObservableCollection<IDataEntity>? StaticDataEntities
    {
        // Builds a new collection on every read, so adding to or removing from the returned
        // collection does not change the section.
        get
        {
            if (MinGapDataEntity is null)
            {
                // With no minimum-gap entity the result is an empty collection, never null.
                return [];
            }

            LantariaObservableCollection<IDataEntity> dataEntities = [];
            dataEntities.Add(MinGapDataEntity);

            return dataEntities;
        }
        // Keeps only the first scalar-domain entity in the assigned collection. A null collection,
        // or one with no such entity, sets MinGapDataEntity to null.
        set => MinGapDataEntity = value?.OfType<Mpc4g2ScalarDomainDataEntity>().FirstOrDefault();
    }

    /// <summary>
    ///     Gets the list of units the measured value can retrieve.
    /// </summary>
    public Unit[] GapPossibleUnits
    {
        get
        {
            // Keeps each air-gap unit whose single unit is at most 10 mm. Millimeter passes
            // because 1 ≤ 10, while a unit worth 25.4 mm would be dropped.
            return SystemUnitsProvider.PhysicalQuantities.Airgap.Units.Where(unit =>
                unit.ConvertToAnotherUnit(1, SystemUnitsProvider.Units.Millimeter) <= 10).ToArray();
        }
    }

    /// <summary>
    /// Derived from StaticDataEntities, so it holds at most the minimum-gap entity.
    /// </summary>
    public IEnumerable<IDomainStaticDataEntity>? DomainStaticDataEntities =>
        StaticDataEntities?.OfType<IDomainStaticDataEntity>();

    /// <inheritDoc />
    public int MaxIntegrationCount => 0;

    /// <inheritDoc />
    public int PointCount => 800;

    /// <inheritDoc />
    public bool FrequencySpanIso2954CompatibleAvailable => false;

    /// <inheritDoc />
    public bool FrequencySpanNotchFilterAvailable => false;

    /// <inheritDoc />
    public bool FrequencySpanHighPassAvailable => false;

    /// <summary>
    /// The setter is private, so only code inside this class, such as Initialize and the
    /// persistence setter lambda, can replace the waveform.
    /// </summary>
    public Mpc4g2WaveformDataEntity? Waveform
    {
        get => GetValue<Mpc4g2WaveformDataEntity>(nameof(Waveform));
        private set => SetValue(value, nameof(Waveform));
    }

    /// <inheritDoc />
    public Mpc4g2SamplingSettings Sampling { get => GetValue<Mpc4g2SamplingSettings>(nameof(Sampling)); set => SetValue(value, nameof(Sampling)); }

    /// <summary>
    /// Explicit interface implementation that exposes the concrete Sampling value as
    /// ISamplingSettings.
    /// </summary>
    ISamplingSettings? ISamplingSettingsOwner.Sampling => Sampling;

    public FrequencySpanParameters FrequencySpanParameters
    {
        get => GetValue<FrequencySpanParameters>(nameof(FrequencySpanParameters));
        set => SetValue(value, nameof(FrequencySpanParameters));
    }
   
    [LocalizedDisplayName(
        typeof(ProcessingBlocks),
        nameof(ProcessingBlocks.ObservationPeriod))]
    public PhysicalValue? ObservationPeriod
    {
        get => GetValue<PhysicalValue>(nameof(ObservationPeriod));
        set => SetValue(value, nameof(ObservationPeriod));
    }

    /// <summary>
    /// Instance field initializers run before any constructor body, so this default is already set
    /// when the protected constructor calls Initialize.
    /// </summary>
    private readonly PhysicalValue OBSERVATION_PERIOD_DEFAULT_VALUE = new PhysicalValue(2f, SystemUnitsProvider.Units.Second, true); // By default, an observation period of 2 seconds is used.
    /// <summary>
    /// The lower and upper bounds are passed to the observation-period range rule in
    /// GetValidationRules.
    /// </summary>
    public readonly PhysicalValue OBSERVATION_PERIOD_MIN_VALUE = new PhysicalValue(0.1f, SystemUnitsProvider.Units.Second, true);
    public readonly PhysicalValue OBSERVATION_PERIOD_MAX_VALUE = new PhysicalValue(14f, SystemUnitsProvider.Units.Second, true);

    #endregion

    /// <inheritdoc cref="IConfigurationNode.GetValidationRules" />
    public override ValidationRuleSet GetValidationRules()
    {
        // The base rules are fetched first and passed as the parent set, so the rules defined here
        // extend those rules and do not replace them.
        var parentRules = base.GetValidationRules();

        // Physical value range for sensor thickness
        var sensorThicknessMinValue = new PhysicalValue(0.0f, SystemUnitsProvider.Units.Millimeter, useNiceValue: true);
        // Both bounds and the measured thickness are converted to reference units before
        // comparison. A thickness entered in any unit is therefore checked against the same 0 mm
        // and 20 mm limits.
        var sensorThicknessMaxValue = new PhysicalValue(20, SystemUnitsProvider.Units.Millimeter, useNiceValue: true);
        // The two thickness comparison rules only run while SensorThickness is not null, which
        // makes the null-forgiving access safe. A null thickness is reported only by the IsNotNull
        // rule.
        var rules = new List<IValidationRule>
        {
            // sensor thickness not null
            new IsNotNullValidationRule<Mpc4g2AirGapProcessingBlockProtectionSection, PhysicalValue>
            (
                 ValidationResultLevel.ActivationError,
                prop=> prop.SensorThickness
            ),
            // sensor thickness min
            new ValueComparisonValidationRule<Mpc4g2AirGapProcessingBlockProtectionSection>
            (
                ValidationResultLevel.ActivationError,
                prop => prop.SensorThickness!.ConvertToReference().Value,
                _ => sensorThicknessMinValue.ConvertToReference().Value,
                ValueComparisonType.Greater,
                _ =>
                    string.Format(
                        ProcessingBlocks.SensorThicknessBelowMin,
                        sensorThicknessMinValue),
                protectionSection => protectionSection.SensorThickness != null,
                null
            ),
            // sensor thickness max
            new ValueComparisonValidationRule<Mpc4g2AirGapProcessingBlockProtectionSection>
            (
                ValidationResultLevel.ActivationError,
                prop => prop.SensorThickness!.ConvertToReference().Value,
                _ => sensorThicknessMaxValue.ConvertToReference().Value,
                ValueComparisonType.Less,
                _ =>
                    string.Format(
                        ProcessingBlocks.SensorThicknessAboveMax,
                        sensorThicknessMaxValue),
                protectionSection => protectionSection.SensorThickness != null,
                null
            ),
            // Observation period
            new RangeValidationRule<Mpc4g2AirGapProcessingBlockProtectionSection, PhysicalValue>(
                ValidationResultLevel.ActivationError,
                protectionSection => protectionSection.ObservationPeriod!,
                OBSERVATION_PERIOD_MIN_VALUE,
                OBSERVATION_PERIOD_MAX_VALUE,
                true,
                true)
        };

        // Tags the combined rule set with the runtime type, so derived classes get their own set.
        return new(GetType(), rules, parentRules);
    }

    #region Methods

    /// <inheritdoc />
    public override PhysicalQuantity GetDefaultPhysicalQuantity(
        ScalarComponentDimension dimension,
        IMpc4g2StaticDataEntity dataEntity)
    {
        // Only the default dimension is supported. Any other dimension throws
        // NotSupportedException.
        return dimension == ScalarComponentDimension.Default ? PhysicalQuantity : throw new NotSupportedException();
    }

    /// <inheritdoc />
    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
        // Registers both owned entities in the caller's dictionary, keyed by Guid.
        AddEntityToDictionary(entities, MinGapDataEntity);
        AddEntityToDictionary(entities, Waveform);
    }

    /// <summary>
    /// Intentionally empty, so no linked data entities are ever added.
    /// </summary>
    public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
    {
    }

    /// <inheritdoc />
    public override PhysicalValue? GetMaxFullDisplayValue(
        IDataEntity dataEntity,
        bool useAcMeasurementRange = true,
        bool convertToEngineeringUnit = true)
    {
        // The dataEntity argument is ignored. If InputChannel is not an IDynamicInputChannel, the
        // result is null.
        return (InputChannel as IDynamicInputChannel)?.GetMaxFullDisplayValue(
            IntegrationCount,
            HighPassCutOffFrequency,
            useAcMeasurementRange,
            convertToEngineeringUnit);
    }

    /// <inheritdoc />
    public override PhysicalValue? GetMinFullDisplayValue(
        IDataEntity dataEntity,
        Rectifier? rectifier,
        bool useAcMeasurementRange = true,
        bool convertToEngineeringUnit = true)
    {
        // Same delegation as the maximum, additionally passing the rectifier through. The result
        // is null for a non-dynamic channel.
        return (InputChannel as IDynamicInputChannel)?.GetMinFullDisplayValue(
            IntegrationCount,
            HighPassCutOffFrequency,
            rectifier,
            useAcMeasurementRange,
            convertToEngineeringUnit);
    }

    /// <summary>
    /// The only domain offered is the time domain.
    /// </summary>
    public IEnumerable<DataEntityDomain> Domains { get; } =
    [
        DataEntityDomain.TimeDomain
    ];

    /// <inheritdoc />
    public bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType)
    {
        // Always throws, so callers cannot get a default output type from this section.
        throw new NotSupportedException();
    }

    public IProtectionFrequencySpanParametersValidationValues FrequencySpanParametersValidationValues { get; } 
        = new Mpc4g2ProtectionFrequencySpanParametersValidationValues();

    #endregion

    #region Constructors and destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2AirGapProcessingBlockProtectionSection"/> class.
    /// </summary>
    protected Mpc4g2AirGapProcessingBlockProtectionSection()
        => Initialize();

    /// <summary>
    /// Skips Initialize, so every property stays unset until a caller assigns it.
    /// </summary>
    internal Mpc4g2AirGapProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    #endregion

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Only the two owned entities are children. A null entity is skipped.
        MinGapDataEntity.DoIfNotNull(children.Add);
        Waveform.DoIfNotNull(children.Add);
    }

    /// <inheritdoc />
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // Runs the base handling before the data-entity list is adjusted.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == nameof(Waveform))
        {
            // Removes the replaced waveform before adding the new one, so DataEntities never holds
            // both.
            if (previousValue  is Mpc4g2WaveformDataEntity waveforms)
            {
                DataEntities!.RemoveItem(waveforms);
            }

            if (newValue is Mpc4g2WaveformDataEntity newWaveforms)
            {
                DataEntities!.AddItem(newWaveforms);
            }
        }
        else if (propertyName == nameof(MinGapDataEntity))
        {
            // Same swap for the minimum-gap entity. Assigning null only removes the old entity.
            if (previousValue is Mpc4g2ScalarDomainDataEntity entityScalarDomain)
            {         
                DataEntities!.RemoveItem(entityScalarDomain);
            }

            if (newValue is Mpc4g2ScalarDomainDataEntity entityScalarDomainNew)
            {                
                DataEntities!.AddItem(entityScalarDomainNew);               
            }
        }
    }
   

    private void Initialize()
    {
        // The defaults are a 2 s observation period and a 5 mm sensor thickness.
        this.ObservationPeriod = OBSERVATION_PERIOD_DEFAULT_VALUE;

        this.SensorThickness = new PhysicalValue(5, SystemUnitsProvider.Units.Millimeter, true);

        // The minimum-gap entity is time-domain, with no rectifier and measurement output number
        // 0.
        this.MinGapDataEntity = new Mpc4g2ScalarDomainDataEntity(
            new TimeDomainParameters { Rectifier = null })
            {
                IsAutoNaming = true,
                MeasurementOutputNumber = 0
            };

        // Enables high-pass at 2 Hz and low-pass at 20000 Hz. The attenuation is the first
        // possible value, or the type default if the list is empty. No notch filter is set.
        this.FrequencySpanParameters = new Mpc4g2FrequencySpanParameters
        (
            highPassCutOffFrequency: _defaultHighPassFrequency,
            highPassEnabled: true,
            lowPassEnabled: true,
            lowPassCutOffFrequency: _defaultLowPassFrequency,
            transitionBandwidthSlope: Mpc4g2BandFiltering.DefaultFilterSlope,
            cutOffFrequencyAttenuation: 
                Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation.FirstOrDefault(),
            notchFilterFrequency: null
        );

        // Must run after FrequencySpanParameters is assigned, because it reads the low-pass
        // cut-off (20000 Hz by default) from that object.
        this.Sampling = new(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.LowPass, this.FrequencySpanParameters.LowPassCutOffFrequency.Value);

        // Assigned last through the private setter. The waveform gets the localized default
        // protection-waveform name.
        this.Waveform =
            new Mpc4g2WaveformDataEntity
            {
                Name = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_WaveformProtection
            };
    }
}
