/*
 * Holds the shared monitoring configuration for a dynamic processing block: waveform and spectrum
 * data entities, a collection of static data entities split into time and frequency domains,
 * frequency span parameters, sampling settings, FFT window type, and speed reference. Both
 * constructors call Initialize, which creates the empty entity collection, sets the Hanning
 * default and creates the default sampling. The protection-section constructor then adds the
 * waveform and spectrum and copies window type and speed reference. Whenever
 * FrequencySpanParameters is replaced or edited in place, the fixed-frequency sampling bandwidth
 * is recomputed. GetValidationRules and the static persistence definition describe how subclasses
 * are checked and stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Represents a dynamic processing block monitoring section.
/// </summary>
public abstract class Mpc4g2DynamicProcessingBlockMonitoringSection : Mpc4g2StaticDataEntityMonitoringConfigurationSection, IMpc4g2MonitoringWaveformDataEntityOwner, IMpc4g2SpeedReferenceOwner, IMpc4g2MonitoringSpectrumDataEntityOwner, IDataEntityFrequencyDomainOwner, IDataEntityTimeDomainOwner
{
  #region Fields

  /// <summary>
  /// Upper limit on active frequency-domain entities, checked at Information level in
  /// GetValidationRules. For example, seven active frequency-domain entities break the rule, and
  /// six pass it.
  /// </summary>
  private const int MAXIMUM_FREQUENCY_DOMAIN_ENTITIES = 6;
  /// <summary>
  /// Assigned once in the static constructor. It is shared by every subclass through
  /// ElementDefinition.
  /// </summary>
  public static readonly PersistedElementDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection> PersistanceDefinition;

  #endregion

  #region Properties

  /// <summary>
  /// Gets the maximum time domain data entities.
  /// </summary>
  /// <value>
  /// The maximum time domain data entities.
  /// </value>
  protected abstract int MaxTimeDomainDataEntities { get; }

  /// <summary>
  /// Gets the domains.
  /// </summary>
  /// <value>
  /// The domains.
  /// </value>
  public abstract IEnumerable<DataEntityDomain> Domains { get; }

  /// <summary>
  /// Gets or sets the spectrum averaging method.
  /// </summary>
  /// <value>
  /// The spectrum averaging method.
  /// </value>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.Spectrum_Averaging_Method))]
  public abstract Mpc4g2SpectrumAveragingMethod SpectrumAveragingMethod { get; set; }

  /// <summary>
  /// Gets or sets the spectrum average number.
  /// </summary>
  /// <value>
  /// The spectrum average number.
  /// </value>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.Spectrum_Averages))]
  public abstract int SpectrumAverageNumber { get; set; }

  /// <summary>
  /// Tries the get default output type.
  /// </summary>
  /// <param name="domain">The domain.</param>
  /// <param name="outputType">Type of the output.</param>
  /// <returns></returns>
  public abstract bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType);

  /// <summary>
  /// Gets the default frequency domain parameters.
  /// </summary>
  /// <param name="calculationMethod">The calculation method.</param>
  /// <returns></returns>
  public abstract FrequencyDomainParameters GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod calculationMethod);

  /// <summary>
  /// Gets the default time domain parameters.
  /// </summary>
  /// <returns></returns>
  public abstract TimeDomainParameters GetDefaultTimeDomainParameters();

  #endregion

  #region IElementDescriptor Implementation

  /// <summary>
  /// Gets the element definition.
  /// </summary>
  /// <value>
  /// The element definition.
  /// </value>
  public override IElementDefinition ElementDefinition
  {
    // Every subclass returns this same static definition, so subclasses need their own override to
    // persist extra properties.
    get { return PersistanceDefinition; }
  }

  #endregion

  /// <summary>
  /// Gets the waveform.
  /// </summary>
  /// <value>
  /// The waveform.
  /// </value>
  public Mpc4g2WaveformDataEntity Waveform
  {
    // Stored in the base property store through GetValue and SetValue. The private setter is
    // reached only from the protection-section constructor and from the persistence definition's
    // setter.
    get { return GetValue<Mpc4g2WaveformDataEntity>(); }
    private set { SetValue(value); }
  }

  /// <summary>
  /// Gets or sets the number of points.
  /// </summary>
  /// <remarks>PointsCount is what we called Sample Number on the module</remarks>
  /// <value>The number of points.</value>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.Samples))]
  public int PointCount
  {
    // Neither constructor assigns this, so it holds the property store's default until it is set
    // or restored from persistence under the key "PointCount".
    get { return GetValue<int>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// Gets the spectrum.
  /// </summary>
  /// <value>The spectrum.</value>
  public Mpc4g2SpectrumDataEntity Spectrum
  {
    get { return GetValue<Mpc4g2SpectrumDataEntity>(); }
    private set { SetValue(value); }
  }

  /// <summary>
  /// Each of the explicit interface views returns the same Spectrum instance as the public
  /// property.
  /// </summary>
  ISpectrumDataEntity IMonitoringSpectrumDataEntityOwner.Spectrum
  {
    get { return Spectrum; }
  }

  IMpc4g2SpectrumDataEntity IMpc4g2MonitoringSpectrumDataEntityOwner.Spectrum
  {
    get { return Spectrum; }
  }

  /// <summary>
  /// Gets the spectrum.
  /// </summary>
  /// <value>The spectrum.</value>
  IMpc4g2SpectrumDataEntity IMpc4g2SpectrumDataEntityOwner.Spectrum
  {
    get { return Spectrum; }
  }

  /// <summary>
  /// Gets or sets the line count.
  /// </summary>
  /// <value>The line count.</value>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.Lines))]
  public int LineCount
  {
    get { return GetValue<int>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// Gets or sets the type of the window.
  /// </summary>
  /// <value>The type of the window.</value>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Vm600.DataEntities), nameof(Lantaria.Localization.Packages.Vm600.DataEntities.WindowType))]
  public Mpc4g2WindowType WindowType
  {
    // Initialize sets Hanning. The protection-section constructor then overwrites it with the
    // protection section's window type.
    get { return GetValue<Mpc4g2WindowType>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// Gets if line count available.
  /// </summary>
  /// <value>The line count available.</value>
  public bool LineCountAvailable => true;

  /// <summary>
  /// Gets if windows type available.
  /// </summary>
  /// <value>The windows type available.</value>
  public bool WindowTypeAvailable => true;

  /// <summary>
  /// Gets or sets the referenced speed.
  /// </summary>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Vm600.ProcessingBlocks), nameof(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.ReferenceSpeed))]
  public IMpc4g2ScalarDataEntity SpeedReference
  {
    // The validation rules require this to be active whenever it is set. It must also be set as
    // soon as any frequency-domain entity is calculated in orders.
    get { return GetValue<IMpc4g2ScalarDataEntity>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// Gets the MPC4G2 static data entities.
  /// </summary>
  /// <value>The MPC4G2 static data entities.</value>
  public override IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities
  {
    // Yields null, not an empty sequence, when StaticDataEntities is null. Callers other than the
    // two domain filters below must handle that.
    get { return StaticDataEntities?.OfType<IMpc4g2StaticDataEntity>(); }
  }

  /// <summary>
  /// Gets the domain static data entities.
  /// </summary>
  /// <value>The domain static data entities.</value>
  public IEnumerable<IDomainStaticDataEntity> DomainStaticDataEntities
  {
    // This is a lazy OfType filter, re-evaluated each time it is enumerated, so it reflects
    // entities added or removed later.
    get { return StaticDataEntities?.OfType<IDomainStaticDataEntity>(); }
  }

  /// <summary>
  /// Gets the time domain data entities.
  /// </summary>
  /// <value>The time domain data entities.</value>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Measurements), nameof(Lantaria.Localization.Packages.Common.Measurements.TimeDomainMeasurements))]
  public IEnumerable<IDomainStaticDataEntity> TimeDomainDataEntities
  {
    get
    {
      // Unlike DomainStaticDataEntities, this property returns an empty sequence rather than null
      // when there is no collection.
      if (DomainStaticDataEntities != null)
      {
        // Keeps only entities whose domain is TimeDomain. The filter is deferred, so the count
        // rule in GetValidationRules sees the collection's state at validation time.
        return DomainStaticDataEntities.Where(e => e.DataEntityDomain == Common.Configuration.DataEntities.DataEntityDomain.TimeDomain);
      }

      return Enumerable.Empty<IDomainStaticDataEntity>();
    }
  }

  /// <summary>
  /// Gets the frequency domain data entities.
  /// </summary>
  /// <value>The frequency domain data entities.</value>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Measurements), nameof(Lantaria.Localization.Packages.Common.Measurements.FrequencyDomainMeasurements))]
  public IEnumerable<IDomainStaticDataEntity> FrequencyDomainDataEntities
  {
    get
    {
      if (DomainStaticDataEntities != null)
      {
        // Same deferred filter as the time-domain property, selecting FrequencyDomain entities.
        // These are counted against MAXIMUM_FREQUENCY_DOMAIN_ENTITIES.
        return DomainStaticDataEntities.Where(e => e.DataEntityDomain == Common.Configuration.DataEntities.DataEntityDomain.FrequencyDomain);
      }

      return Enumerable.Empty<IDomainStaticDataEntity>();
    }
  }

  /// <summary>
  /// Gets the frequency span parameters.
  /// </summary>
  [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.FrequencySpan_Name))]
  public MonitoringFrequencySpanParameters FrequencySpanParameters
  {
    get { return GetValue<MonitoringFrequencySpanParameters>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// Gets the sampling.
  /// </summary>
  /// <value>The sampling.</value>
  public Mpc4g2SamplingSettings Sampling
  {
    get { return GetValue<Mpc4g2SamplingSettings>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// Exposes the same Mpc4g2SamplingSettings instance through the common sampling-settings
  /// interface.
  /// </summary>
  Common.Configuration.SamplingSettings.ISamplingSettings ISamplingSettingsOwner.Sampling
  {
    get { return Sampling; }
  }

  /// <summary>
  /// Gets the frequency span parameters validation values.
  /// </summary>
  /// <value>The frequency span parameters validation values.</value>
  public IMonitoringFrequencySpanParametersValidationValues FrequencySpanParametersValidationValues { get; } = new Mpc4g2MonitoringFrequencySpanParametersValidationValues();

  /// <summary>
  /// Throws ArgumentNullException before any state is built. The order matters: Initialize must run
  /// first so the collection and defaults exist, and the copy must run last so it overrides the
  /// Hanning default.
  /// </summary>
  internal Mpc4g2DynamicProcessingBlockMonitoringSection(Mpc4g2DynamicProcessingBlockProtectionSection protectionSection, Rectifier spectrumDefaultPreferredRectifier)
  {
    if (protectionSection == null)
    {
      throw new ArgumentNullException(nameof(protectionSection));
    }

    Initialize();
    // Auto naming is enabled on both new entities. The spectrum receives the preferred rectifier
    // passed in by the caller.
    Waveform = new Mpc4g2WaveformDataEntity() { IsAutoNaming = true };
    Spectrum = new Mpc4g2SpectrumDataEntity(spectrumDefaultPreferredRectifier) { IsAutoNaming = true };
    CopyPropertiesFromProtectionSection(protectionSection);
  }

  /// <summary>
  /// Only runs Initialize. Waveform, Spectrum, FrequencySpanParameters and the copied properties
  /// stay unset until something assigns them, for example the persistence setters.
  /// </summary>
  internal Mpc4g2DynamicProcessingBlockMonitoringSection(Guid id) : base(id)
  {
    Initialize();
  }

  /// <summary>
  /// Initializes this instance.
  /// </summary>
  private void Initialize()
  {
    // A fresh empty collection per instance. It is later registered with DataEntities and walked
    // by GetChildren.
    StaticDataEntities = [];
    WindowType = Mpc4g2WindowType.Hanning;
    // If FrequencySpanParameters is still null here, this creates FixedFrequency sampling with
    // 20000. If it is not null, the method reads Sampling.Mode, so a Sampling must already exist.
    UpdateSamplingSettings();

    // Registers the static entity collection with DataEntities, so entities added to
    // StaticDataEntities later are covered there too.
    DataEntities.AddCollection(StaticDataEntities);
  }

  /// <summary>
  /// Gets the validation rules.
  /// </summary>
  /// <returns></returns>
  public override ValidationRuleSet GetValidationRules()
  {
    // The base section's rules are not merged into the list. They are passed as the parent set
    // when the result is built at the end.
    var validationRuleSet = base.GetValidationRules();

    // Every rule here reports at Information level except the entity-count rule, which is a
    // SavingError. Only inactive time-domain or frequency-domain entities are ignored by the two
    // count rules, while the property chain override points the message at the whole domain
    // collection.
    var rules = new List<IValidationRule>
                {
                  new EnumerableCountValidationRule<Mpc4g2DynamicProcessingBlockMonitoringSection, IEnumerable<IDataEntity>>(
                    ValidationResultLevel.Information,
                    s => s.TimeDomainDataEntities.Where(e => e.IsActive),
                    EnumerableCountValidationType.MaximumCount,
                    MaxTimeDomainDataEntities,
                    propertyChainGetterOverride: pb => pb.TimeDomainDataEntities),
                  new EnumerableCountValidationRule<Mpc4g2DynamicProcessingBlockMonitoringSection, IEnumerable<IDataEntity>>(
                    ValidationResultLevel.Information,
                    s => s.FrequencyDomainDataEntities.Where(e => e.IsActive),
                    EnumerableCountValidationType.MaximumCount,
                    MAXIMUM_FREQUENCY_DOMAIN_ENTITIES,
                    propertyChainGetterOverride: pb => pb.FrequencyDomainDataEntities),
                  new PredicateValidationRule<Mpc4g2DynamicProcessingBlockMonitoringSection, IMpc4g2ScalarDataEntity>(
                    ValidationResultLevel.Information,
                    s => s.SpeedReference,
                    (_, s) => s.IsActive,
                    _ => Lantaria.Localization.Packages.Vm600.ProcessingBlocks.SpeedReferenceMustBeEnableIfItIsReferenced,
                    pb => pb.SpeedReference != null,
                    pb=>pb.SpeedReference),
                  new GenericRule<Mpc4g2DynamicProcessingBlockMonitoringSection, IMpc4g2ScalarDataEntity>(
                    ValidationResultLevel.Information,
                    _ => Lantaria.Localization.Packages.Vm600.ProcessingBlocks.TheSpeedReferenceMustBeSetWhenTheInputChannelContainsAFrequencyDomainMeasurementConfiguredInOrders,
                    s => s.SpeedReference,
                    (protectionSection, _) =>
                    {
                      // Passes at once when a speed reference is set. Otherwise it fails only if
                      // some frequency-domain entity uses the Orders calculation method.
                      if (protectionSection.SpeedReference != null)
                      {
                        return true;
                      }

                      // The && short-circuits, so the cast to FrequencyDomainParameters is applied
                      // only to frequency-domain entities. Their DomainParameters must be of that
                      // type, or the cast throws InvalidCastException.
                      return
                        !protectionSection.DomainStaticDataEntities.Any(
                          sde =>
                          sde.DataEntityDomain == Common.Configuration.DataEntities.DataEntityDomain.FrequencyDomain &&
                          ((FrequencyDomainParameters)sde.DomainParameters).CalculationMethod == FrequencyDomainCalculationMethod.Orders);
                    }),
                  new GenericRule<Mpc4g2DynamicProcessingBlockMonitoringSection, IEnumerable<IDomainStaticDataEntity>>(
                    ValidationResultLevel.Information,
                    ps => ProcessingBlockHelper.GetDomainEntitiesUnitsInvalidErrorMessage(ps.Sampling.Mode, ps.DomainStaticDataEntities),
                    pb => pb.DomainStaticDataEntities,
                    (section, entities) => ProcessingBlockHelper.AreDomainEntitiesUnitsValid(section.Sampling.Mode, entities),
                    p => p.Sampling.Mode == SamplingMode.OrderTracked,
                    propertyChainGetterOverride: pb => pb.FrequencyDomainDataEntities),
                  new GenericRule<Mpc4g2DynamicProcessingBlockMonitoringSection, IEnumerable<IDomainStaticDataEntity>>(
                    ValidationResultLevel.Information,
                    p => ProcessingBlockHelper.GetStaticDataEntitiesNotInRangeErrorMessage(p, false),
                    pb => pb.DomainStaticDataEntities,
                    (section, entities) => ProcessingBlockHelper.AreStaticDataEntitiesInFrequencySpanRange(section.FrequencySpanParameters, section.Sampling, entities, false)),
                  new ValueComparisonValidationRule<Mpc4g2DynamicProcessingBlockMonitoringSection>(
                    ValidationResultLevel.SavingError,
                    s=>s.StaticDataEntities.Count,
                    s=>1,
                    ValueComparisonType.GreaterOrEquals,
                    _ => Lantaria.Localization.Packages.Vm600.Base.NumberOfDataEntitiesGreaterOrEqual1,
                    propertyChainGetterOverride: pa => pa.StaticDataEntities),
                  new AllowedValuesValidationRule<Mpc4g2DynamicProcessingBlockMonitoringSection, float>(
                    ValidationResultLevel.Information,
                    s => s.Sampling.Rate,
                    _ => Mpc4g2SamplingSettings.ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES,
                    isApplicable: s => s.Sampling.Mode == SamplingMode.OrderTracked),
                  new GenericRule<Mpc4g2DynamicProcessingBlockMonitoringSection, MonitoringFrequencySpanParameters>(
                    ValidationResultLevel.Information,
                    _ => string.Format(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.CutOffFrequencyRatioTooBig, 1000, 1),
                    s => s.FrequencySpanParameters,
                    (_, f) => f is { HighPassCutOffFrequency: not null } && f.HighPassCutOffFrequency.ConvertToReference().Value > 0 && f.HighPassMaxValue is not null &&
                              f.HighPassMaxValue.ConvertToReference().Value/ f.HighPassCutOffFrequency.ConvertToReference().Value <= 1000,
                    p => p.IntegrationCount == 1 && p.Sampling.Mode == SamplingMode.FixedFrequency),
                  new GenericRule<Mpc4g2DynamicProcessingBlockMonitoringSection, MonitoringFrequencySpanParameters>(
                    ValidationResultLevel.Information,
                    _ => string.Format(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.CutOffFrequencyRatioTooBig, 100, 2),
                    s => s.FrequencySpanParameters,
                    (_, f) => f is { HighPassCutOffFrequency: not null } && f.HighPassCutOffFrequency.ConvertToReference().Value > 0 && f.HighPassMaxValue is not null &&
                              f.HighPassMaxValue.ConvertToReference().Value/ f.HighPassCutOffFrequency.ConvertToReference().Value <= 100,
                    p => p.IntegrationCount == 2 && p.Sampling.Mode == SamplingMode.FixedFrequency),
                  new ValueComparisonValidationRule<Mpc4g2DynamicProcessingBlockMonitoringSection>(ValidationResultLevel.Information, s => s.FrequencySpanParameters.HighPassCutOffFrequency, _ => 3f,
                    ValueComparisonType.GreaterOrEquals,
                    _ => Lantaria.Localization.Packages.Vm600.ProcessingBlocks.LowFrequencySpanMustGreaterThan3HzIfIntegration,
                    monitoringSection => monitoringSection.IntegrationCount > 0 && monitoringSection.Sampling.Mode == SamplingMode.FixedFrequency),
                  new EqualsConstantValidationRule<Mpc4g2DynamicProcessingBlockMonitoringSection, bool>(ValidationResultLevel.Information,
                    s => s.FrequencySpanParameters.HighPassEnabled,
                    true,
                    _ => Lantaria.Localization.Packages.Vm600.ProcessingBlocks.HighpassShouldBeEnabledIfMoreThanOneIntegration,
                    monitoringSection => monitoringSection.IntegrationCount > 0 && monitoringSection.Sampling.Mode == SamplingMode.FixedFrequency)
                };

    // Appends the frequency span parameter rules, typed for this section, to the same list before
    // the set is built.
    rules.AddRange(Mpc4g2MonitoringFrequencySpanParameters.GetValidationRules<Mpc4g2DynamicProcessingBlockMonitoringSection>());
    
    // The set is keyed by the runtime subclass type and chained to the base rules, so a subclass
    // sees both layers.
    return new ValidationRuleSet(GetType(), rules, validationRuleSet);
  }

  /// <summary>
  /// Gets the maximum full display value.
  /// </summary>
  /// <param name="dataEntity">The data entity.</param>
  /// <param name="useAcMeasurementRange">if set to <c>true</c> [use AC measurement range].</param>
  /// <param name="convertToEngineeringUnit">if set to <c>true</c> [convert to engineering unit].</param>
  /// <returns>The maximum full scale value.</returns>
  public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
  {
    // The result does not depend on dataEntity. It comes from the input channel given this
    // section's IntegrationCount and HighPassCutOffFrequency, and it is null when the channel is
    // not an IDynamicInputChannel.
    if (InputChannel is not IDynamicInputChannel dynamicInputChannel)
    {
      return null;
    }

    return dynamicInputChannel.GetMaxFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit);
  }

  /// <summary>
  /// Gets the minimum full display value.
  /// </summary>
  /// <param name="dataEntity">The data entity.</param>
  /// <param name="rectifier">The rectifier.</param>
  /// <param name="useAcMeasurementRange">if set to <c>true</c> [use AC measurement range].</param>
  /// <param name="convertToEngineeringUnit">if set to <c>true</c> [convert to engineering unit].</param>
  /// <returns>The minimum full scale value.</returns>
  public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
  {
    // Mirrors GetMaxFullDisplayValue and additionally forwards the rectifier. It returns null for
    // a non-dynamic input channel.
    if (InputChannel is not IDynamicInputChannel dynamicInputChannel)
    {
      return null;
    }

    return dynamicInputChannel.GetMinFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
  }

  /// <summary>
  /// Gets the physical quantity.
  /// </summary>
  /// <value>
  /// The physical quantity.
  /// </value>
  public override PhysicalQuantity PhysicalQuantity
  {
    get
    {
      // Reads the quantity through ProcessingBlock's input channel, unlike the display-value
      // methods, which use InputChannel directly. It returns null if either link is missing.
      var ipb = ProcessingBlock;
      return ipb?.InputChannel?.PhysicalQuantity;
    }
  }

  /// <summary>
  /// Gets the high pass cut off frequency.
  /// </summary>
  /// <value>
  /// The high pass cut off frequency.
  /// </value>
  public override PhysicalValue HighPassCutOffFrequency
  {
    // Null when no frequency span parameters are set. That null is passed as-is to the input
    // channel's display-value methods.
    get { return FrequencySpanParameters?.HighPassCutOffFrequency; }
  }

  /// <summary>
  /// Gets the time domain physical quantity.
  /// </summary>
  /// <value>
  /// The time domain physical quantity.
  /// </value>
  public PhysicalQuantity TimeDomainPhysicalQuantity
  {
    // Time and frequency domains report the same quantity as the section itself.
    get{ return PhysicalQuantity; }
  }

  /// <summary>
  /// Gets the frequency domain physical quantity.
  /// </summary>
  /// <value>
  /// The frequency domain physical quantity.
  /// </value>
  public PhysicalQuantity FrequencyDomainPhysicalQuantity
  {
    get{ return PhysicalQuantity; }
  }

  /// <summary>
  /// Gets a value indicating whether this instance is frequency domain bands parameters inversion supported.
  /// </summary>
  /// <value>
  ///   <c>true</c> if this instance is frequency domain bands parameters inversion supported; otherwise, <c>false</c>.
  /// </value>
  public bool IsFrequencyDomainBandsParametersInversionSupported
  {
    // Fixed at false for this section type.
    get { return false; }
  }

  #region GetFrequencyDomainApplicableOutputTypes

  /// <summary>
  /// Maps a calculation method to its single allowed output type. FftTotalAndBands gives Single
  /// when not inverted and Direct when inverted. FftSpectrum gives Direct regardless of isInverted.
  /// Orders gives PhaseOrder. Any other value throws ArgumentOutOfRangeException.
  /// </summary>
  public IEnumerable<DataAndOutputType> GetFrequencyDomainApplicableOutputTypes(FrequencyDomainCalculationMethod calculationMethod, bool isInverted)
  {
    switch (calculationMethod)
    {
      case FrequencyDomainCalculationMethod.FftTotalAndBands:
        if (!isInverted)
        {
          return new List<DataAndOutputType> { DataAndOutputType.Single };
        }
        return new List<DataAndOutputType> { DataAndOutputType.Direct };
      case FrequencyDomainCalculationMethod.FftSpectrum:
        return new List<DataAndOutputType> { DataAndOutputType.Direct };
      case FrequencyDomainCalculationMethod.Orders:
        return new List<DataAndOutputType> { DataAndOutputType.PhaseOrder };
      default:
        throw new ArgumentOutOfRangeException(nameof(calculationMethod), calculationMethod, null);
    }
  }

  /// <summary>
  /// The reverse view of the switch above, built anew on each call. Both methods must be changed
  /// together so the pairs listed here stay consistent with the switch.
  /// </summary>
  public Dictionary<DataAndOutputType, IEnumerable<(FrequencyDomainCalculationMethod CalculationMethod, bool IsInverted)>> GetOutputTypeAndCalculationMatrix()
  {
    return new Dictionary<DataAndOutputType, IEnumerable<(FrequencyDomainCalculationMethod CalculationMethod, bool IsInverted)>>
           {
             {
               // Direct is reached by FftSpectrum, and by FftTotalAndBands when inverted.
               DataAndOutputType.Direct,
               new List<(FrequencyDomainCalculationMethod CalculationMethod, bool IsInverted)>
               {
                 (FrequencyDomainCalculationMethod.FftSpectrum, false),
                 (FrequencyDomainCalculationMethod.FftTotalAndBands, true)
               }
             },
             {
               // Single is reached only by FftTotalAndBands when not inverted.
               DataAndOutputType.Single,
               new List<(FrequencyDomainCalculationMethod CalculationMethod, bool IsInverted)>
               {
                 (FrequencyDomainCalculationMethod.FftTotalAndBands, false)
               }
             },
             {
               // PhaseOrder is reached only by Orders, listed with isInverted false.
               DataAndOutputType.PhaseOrder,
               new List<(FrequencyDomainCalculationMethod CalculationMethod, bool IsInverted)>
               {
                 (FrequencyDomainCalculationMethod.Orders, false)
               }
             }
           };
  }

  #endregion

  #region GetChildren

  /// <summary>
  /// Gets the children. Override this method to implement child retrieval.
  /// </summary>
  /// <param name="children">The children.</param>
  protected override void GetChildren(List<IConfigurationNode> children)
  {
    // Children are listed in a fixed order: waveform, then spectrum, then each static data entity
    // in collection order.
    children.Add(Waveform);
    children.Add(Spectrum);

    StaticDataEntities.ForEach(children.Add);
  }

  #endregion

  /// <summary>
  /// Handles the after new value set.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <param name="propertyName">Name of the property.</param>
  /// <param name="previousValue">The previous value.</param>
  /// <param name="newValue">The new value.</param>
  protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
  {
    // The base handling runs first. The extra work below applies only to FrequencySpanParameters.
    base.HandleAfterNewValueSet<T>(propertyName, previousValue, newValue);

    if (propertyName == nameof(FrequencySpanParameters))
    {
      // Unsubscribing from the replaced instance stops its later edits from changing this
      // section's sampling.
      if (previousValue is MonitoringFrequencySpanParameters oldParameters)
      {
        oldParameters.PropertyChanged -= OnFrequencySpanParametersChanged;
      }

      if (newValue is MonitoringFrequencySpanParameters newParameters)
      {
        // Subscribing lets in-place edits of the new parameters, not just replacement, keep the
        // sampling bandwidth current.
        newParameters.PropertyChanged += OnFrequencySpanParametersChanged;
      }

      // Recomputes immediately for the new value. Assigning null here replaces Sampling with a new
      // FixedFrequency 20000 instance, discarding the previous mode.
      UpdateSamplingSettings();
    }
  }

  /// <summary>
  /// Updates the sampling settings.
  /// </summary>
  private void UpdateSamplingSettings()
  {
    // Without span parameters there is no bandwidth to copy, so a new default sampling object is
    // created instead of editing the existing one.
    if (FrequencySpanParameters is null)
    {
      Sampling = new Mpc4g2SamplingSettings(SamplingMode.FixedFrequency, 20000);
      return;
    }

    // Only fixed-frequency sampling follows the span. In OrderTracked mode Sampling is left
    // untouched. For example, a 2 kHz span bandwidth converts to Hertz and sets Bandwidth to 2000.
    if (Sampling.Mode == SamplingMode.FixedFrequency)
    {
      Sampling.Bandwidth = FrequencySpanParameters.Bandwidth.ConvertTo(SystemUnitsProvider.Units.Hertz).Value;
    }
  }

  /// <summary>
  /// Reacts to any property change on the parameters, without filtering by property name.
  /// </summary>
  private void OnFrequencySpanParametersChanged(object sender, PropertyChangedEventArgs e)
  {
    UpdateSamplingSettings();
  }

  /// <summary>
  /// Copies only the window type and speed reference. Other protection-section settings are not
  /// taken over.
  /// </summary>
  private void CopyPropertiesFromProtectionSection(Mpc4g2DynamicProcessingBlockProtectionSection protectionSection)
  {
    WindowType = protectionSection.WindowType;
    SpeedReference = protectionSection.SpeedReference;
  }

  /// <summary>
  /// Subclasses override this. With the base value of 0, the two cut-off ratio rules, the 3 Hz
  /// minimum and the high-pass-enabled rule never apply.
  /// </summary>
  public virtual int IntegrationCount => 0;

  /// <summary>
  /// Runs once for the type and builds the definition that ElementDefinition returns. The custom
  /// object type comes from the name of Mpc4g2DynamicProcessingBlockProtectionSection.
  /// </summary>
  static Mpc4g2DynamicProcessingBlockMonitoringSection()
  {
    string customObjectType = new CustomObjectTypeAttribute(nameof(Mpc4g2DynamicProcessingBlockProtectionSection)).CustomObjectType;

    // Persisted keys come either from nameof, so renaming those properties changes the stored
    // keys, or from literals. WindowType is stored as "FFTWindowType", and the collection is
    // restored by adding and removing entities one at a time.
    IPropertyDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection>[] propertyDefinitions = new IPropertyDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection>[]
                          {
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, Mpc4g2WaveformDataEntity>(
                              nameof(Waveform),
                              pb => pb.Waveform,
                              (pb, w) => { pb.Waveform = w; }),
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, Mpc4g2SpectrumDataEntity>(
                              nameof(Spectrum),
                              pb => pb.Spectrum,
                              (pb, s) => { pb.Spectrum = s; }),
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, Mpc4g2SamplingSettings>(
                              nameof(Sampling),
                              pb => pb.Sampling,
                              (pb, s) => { pb.Sampling = s; }),
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, IMpc4g2ScalarDataEntity>(
                              nameof(SpeedReference),
                              pb => pb.SpeedReference,
                              (pb, speedReference) => { pb.SpeedReference = speedReference; },
                              false),
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, MonitoringFrequencySpanParameters>(
                              nameof(FrequencySpanParameters),
                              pb => pb.FrequencySpanParameters,
                              (pb, frequencySpanParameters) => { pb.FrequencySpanParameters = frequencySpanParameters; }),
                            new CollectionDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, IDataEntity>(
                              "StaticDataEntities",
                              pb => pb.StaticDataEntities,
                              (pb, v) => { pb.StaticDataEntities.Add(v); },
                              (n, v) => { n.StaticDataEntities.Remove(v); }),
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, Mpc4g2WindowType>(
                              "FFTWindowType",
                              protectionSection => protectionSection.WindowType,
                              (protectionSection, fftWindowType) => { protectionSection.WindowType = fftWindowType; }),
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, int>("PointCount", protectionSection => protectionSection.PointCount, (protectionSection, pointCount) => { protectionSection.PointCount = pointCount; }),
                            new ObjectDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection, int>("LineCount", protectionSection => protectionSection.LineCount, (protectionSection, lineCount) => { protectionSection.LineCount = lineCount; })
                          };

    // Chains the base section's persistence definition as the parent, so inherited properties are
    // stored alongside the ones listed here.
    PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DynamicProcessingBlockMonitoringSection>(
      customObjectType,
      propertyDefinitions,
      Mpc4g2StaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);
  }
}
