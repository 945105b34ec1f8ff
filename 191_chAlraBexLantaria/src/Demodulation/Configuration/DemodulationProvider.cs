/*
 * Configures envelope demodulation of a signal taken from a demodulation source: it holds a
 * demodulated waveform, a spectrum, static data entities and condition indicator entities, plus
 * the demodulation method, its parameters and the cutoff frequencies. Stored properties go through
 * GetValue/SetValue, and HandleAfterNewValueSet reacts afterwards: a new method replaces the
 * method parameters, a new Waveform or Spectrum is swapped into the DataEntities aggregation, and
 * a new source is subscribed to so its PhysicalQuantity changes are forwarded. Many values, such
 * as the input channel, sampling, update rate and high-pass cutoff, are read through the source,
 * with null or a default returned while no source is set. Both constructors run Initialize, so the
 * collections exist before persistence or callers add items.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using CommonStrings = ch.AlraBex.Lantaria.Localization.Clients.Common.Common;
using DemodulationStrings = ch.AlraBex.Lantaria.Localization.Packages.Demodulation.Demodulation;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
  public class DemodulationProvider : ConfigurationNode, IDataEntityDomainOwnerDemodulationProvider, IDataEntityFrequencyDomainOwner, IDataEntityTimeDomainOwner
  {
    /// <summary>
    /// Limit checked against the count of domain static entities by the second validation rule and
    /// shown in its error message.
    /// </summary>
    private const int MAX_DEMODULATION_DATA_ENTITIES = 20;
    public static new readonly PersistedElementDefinition<DemodulationProvider> PersistanceDefinition;

    static DemodulationProvider()
    {
      // Seven persisted properties. The two collections are restored one item at a time through
      // the Add/Remove lambdas, which works only because the Guid constructor used as the factory
      // has already created them in Initialize. DemodulationSource is not among these properties.
      PersistanceDefinition = new PersistedElementDefinition<DemodulationProvider>(nameof (DemodulationProvider), new IPropertyDefinition<DemodulationProvider>[7]
      {
        new ObjectDefinition<DemodulationProvider, DemodulationWaveformDataEntity>(nameof (Waveform), provider => provider.Waveform, (provider, value) => provider.Waveform = value, true),
        new ObjectDefinition<DemodulationProvider, DemodulationSpectrumDataEntity>(nameof (Spectrum), provider => provider.Spectrum, (provider, value) => provider.Spectrum = value, true),
        new CollectionDefinition<DemodulationProvider, IDataEntity>(nameof (StaticDataEntities), provider => provider.StaticDataEntities, (provider, value) =>  provider.StaticDataEntities.Add(value), (provider, value) =>  provider.StaticDataEntities.Remove(value), true),
        new CollectionDefinition<DemodulationProvider, IDemodulationConditionIndicatorDataEntity>(nameof (ConditionIndicatorDataEntities), provider => provider.ConditionIndicatorDataEntities, (provider, value) => provider.ConditionIndicatorDataEntities.Add(value), (provider, value) => provider.ConditionIndicatorDataEntities.Remove(value), true),
        new ObjectDefinition<DemodulationProvider, CutoffFrequenciesParameters>(nameof (CutoffFrequencies), provider => provider.CutoffFrequencies, (provider, value) => provider.CutoffFrequencies = value, true),
        new ObjectDefinition<DemodulationProvider, DemodulationMethod>(nameof (DemodulationMethod), provider => provider.DemodulationMethod, (provider, value) => provider.DemodulationMethod = value, true),
        new ObjectDefinition<DemodulationProvider, IDemodulationMethodParameters>(nameof (DemodulationMethodParameters), provider => provider.DemodulationMethodParameters, (provider, value) => provider.DemodulationMethodParameters = value, true)
      }, id => new DemodulationProvider(id), ConfigurationNode.PersistanceDefinition, null);
    }

    /// <summary>
    /// A null source throws at once. The order matters: the source is set first, so the
    /// HandleAfterNewValueSet subscription is made, and setting Waveform and Spectrum adds them to
    /// DataEntities, which already exists as a field initializer.
    /// </summary>
    public DemodulationProvider(IDemodulationSource demodulationSource)
    {
      DemodulationSource = demodulationSource ?? throw new ArgumentNullException(nameof (demodulationSource));
      DemodulationMethod = DemodulationMethod.HilbertTransform;
      DemodulationMethodParameters = new HilbertTransformParameters();
      Waveform = new DemodulationWaveformDataEntity();
      Spectrum = new DemodulationSpectrumDataEntity();
      CutoffFrequencies = new CutoffFrequenciesParameters(true, new PhysicalValue(2f, SystemUnitsProvider.Units.Kilohertz, true), false, new PhysicalValue(10f, SystemUnitsProvider.Units.Kilohertz, true));
      Initialize();
    }

    /// <summary>
    /// Used by the persistence factory. The source is left unset here, so it stays null until
    /// assigned, and members that read through it return null, zero or defaults in that state.
    /// </summary>
    public DemodulationProvider(Guid id)
      : base(id)
    {
      Initialize();
    }

    protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationProvider;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The name is always the localized demodulation label, and assignments are ignored.
    /// </summary>
    public override string Name
    {
      get => Xmx.Demodulation;
      set
      {
      }
    }

    public IDemodulationSource DemodulationSource
    {
      get => GetValue<IDemodulationSource>(nameof (DemodulationSource));
      set => SetValue(value, nameof (DemodulationSource));
    }

    /// <summary>
    /// The source must also implement IInputChannelOwner: a non-null source that does not makes
    /// this cast throw, while a null source gives null.
    /// </summary>
    public IInputChannel InputChannel => ((IInputChannelOwner) DemodulationSource)?.InputChannel;

    /// <summary>
    /// The inverse view of the base IsDisabled flag. DependsOnProperty ties its change
    /// notifications to that flag.
    /// </summary>
    [LocalizedDisplayName(typeof (CommonStrings), "Enabled")]
    [DependsOnProperty("IsDisabled")]
    public bool IsEnabled
    {
      get => !IsDisabled;
      set => IsDisabled = !value;
    }

    public IWaveformDataEntity SourceWaveform => DemodulationSource?.Waveform;

    public IScalarDataEntity SpeedReference => DemodulationSource?.SpeedReference;

    public ProcessingBlock ProcessingBlock => DemodulationSource?.ProcessingBlock;

    public DemodulationWaveformDataEntity Waveform
    {
      get => GetValue<DemodulationWaveformDataEntity>(nameof (Waveform));
      set => SetValue(value, nameof (Waveform));
    }

    public DemodulationSpectrumDataEntity Spectrum
    {
      get => GetValue<DemodulationSpectrumDataEntity>(nameof (Spectrum));
      set => SetValue(value, nameof (Spectrum));
    }

    /// <summary>
    /// Only static entities of the extraction scalar type are returned. Other static entities are
    /// filtered out.
    /// </summary>
    IEnumerable<DemodulationExtractionScalarDataEntity> IDemodulationProvider.ExtractedDataEntities => StaticDataEntities.OfType<DemodulationExtractionScalarDataEntity>();

    public ItemCollection<IDemodulationConditionIndicatorDataEntity> ConditionIndicatorDataEntities
    {
      get => GetValue<ItemCollection<IDemodulationConditionIndicatorDataEntity>>(nameof (ConditionIndicatorDataEntities));
      set => SetValue(value, nameof (ConditionIndicatorDataEntities));
    }

    /// <summary>
    /// Union drops duplicates and yields the static entities first, then Spectrum and Waveform.
    /// </summary>
    public IEnumerable<IDataEntity> DemodulationDataEntities => StaticDataEntities.Union(new IDataEntity[] { Spectrum, Waveform });

    /// <summary>
    /// Adds the condition indicators to the demodulation entities. A duplicate reference would
    /// appear only once.
    /// </summary>
    IEnumerable<IDataEntity> IDemodulationProvider.AllDataEntities => DemodulationDataEntities.Union(ConditionIndicatorDataEntities);

    [LocalizedDisplayName(typeof (DemodulationStrings), "DemodulationMethod")]
    public DemodulationMethod DemodulationMethod
    {
      get => GetValue<DemodulationMethod>(nameof (DemodulationMethod));
      set => SetValue(value, nameof (DemodulationMethod));
    }

    public IDemodulationMethodParameters DemodulationMethodParameters
    {
      get => GetValue<IDemodulationMethodParameters>(nameof (DemodulationMethodParameters));
      set => SetValue(value, nameof (DemodulationMethodParameters));
    }

    public CutoffFrequenciesParameters CutoffFrequencies
    {
      get => GetValue<CutoffFrequenciesParameters>(nameof (CutoffFrequencies));
      set => SetValue(value, nameof (CutoffFrequencies));
    }

    /// <summary>
    /// A dynamic-pressure source maps to enveloping dynamic pressure. Any other quantity, or no
    /// source at all, maps to enveloping acceleration.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity => DemodulationSource?.PhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.DynamicPressure ? SystemUnitsProvider.PhysicalQuantities.EnvelopingDynamicPressure : SystemUnitsProvider.PhysicalQuantities.EnvelopingAcceleration;

    /// <summary>
    /// Zero when there is no source.
    /// </summary>
    public TimeSpan UpdateRate => DemodulationSource?.UpdateRate ?? TimeSpan.Zero;

    /// <summary>
    /// Uses both range flags set to true, the same as the public overload's defaults.
    /// </summary>
    public PhysicalValue MaxFullDisplayValue => GetMaxFullDisplayValue(true, true);

    /// <summary>
    /// Returns the same collection instance as StaticDataEntities, not a filtered copy.
    /// </summary>
    public LantariaObservableCollection<IDataEntity> DemodulationExtractedDataEntities => StaticDataEntities;

    public LantariaObservableCollection<IDataEntity> StaticDataEntities
    {
      get => GetValue<LantariaObservableCollection<IDataEntity>>(nameof (StaticDataEntities));
      set => SetValue(value, nameof (StaticDataEntities));
    }

    /// <summary>
    /// Gives 0 Hz when there is no source, when its span parameters are null, or when its high-pass
    /// is disabled. Otherwise it gives the source's cutoff. This value feeds the display-range
    /// calculations and the band defaults.
    /// </summary>
    public PhysicalValue HighPassCutOffFrequency
    {
      get
      {
        MonitoringFrequencySpanParameters frequencySpanParameters = DemodulationSource?.FrequencySpanParameters;
        if (frequencySpanParameters == null || !frequencySpanParameters.HighPassEnabled)
          return new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, true);
        return DemodulationSource.FrequencySpanParameters.HighPassCutOffFrequency;
      }
    }

    public bool IsAlarmAdaptiveMonitoringSupported => false;

    public bool IsAlarmLatchingSupported => false;

    /// <summary>
    /// StaticDataEntities is created in Initialize, so the null check matters only if the
    /// collection is later set to null. Only entities that carry domain parameters pass the filter.
    /// </summary>
    public IEnumerable<IDomainStaticDataEntity> DomainStaticDataEntities => StaticDataEntities?.OfType<IDomainStaticDataEntity>();

    public IEnumerable<DataEntityDomain> Domains => new DataEntityDomain[]
    {
      DataEntityDomain.TimeDomain,
      DataEntityDomain.FrequencyDomain
    };

    /// <summary>
    /// Both domains default to scalar amplitude. Any other domain returns false, and the out value
    /// is still assigned because C# requires it.
    /// </summary>
    public bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType)
    {
      switch (domain)
      {
        case DataEntityDomain.TimeDomain:
          outputType = DataAndOutputType.ScalarAmplitude;
          return true;
        case DataEntityDomain.FrequencyDomain:
          outputType = DataAndOutputType.ScalarAmplitude;
          return true;
        default:
          outputType = DataAndOutputType.ScalarAmplitude;
          return false;
      }
    }

    /// <summary>
    /// Same cast rule as InputChannel: the source must implement ISamplingSettingsOwner.
    /// </summary>
    public ISamplingSettings Sampling => ((ISamplingSettingsOwner) DemodulationSource)?.Sampling;

    public bool IsFrequencyDomainBandsParametersInversionSupported => true;

    PhysicalQuantity IDataEntityFrequencyDomainOwner.FrequencyDomainPhysicalQuantity => PhysicalQuantity;

    PhysicalQuantity IDataEntityTimeDomainOwner.TimeDomainPhysicalQuantity => PhysicalQuantity;

    /// <summary>
    /// Combines the static entity collection, registered in Initialize, with Waveform and Spectrum,
    /// which HandleAfterNewValueSet adds and removes one by one. Condition indicators are not part
    /// of it.
    /// </summary>
    public ObservableCollectionsAggregation<IDataEntity> DataEntities { get; } = new ObservableCollectionsAggregation<IDataEntity>();

    /// <summary>
    /// Returns null if the channel is not dynamic. The channel's minimum for index 0, given the
    /// current high-pass cutoff, is converted to its reference unit. Only that number is kept and
    /// reinterpreted in this provider's reference unit, then converted to the default unit and
    /// rounded. For example, a channel result of 50 in its reference unit becomes 50 in the
    /// enveloping quantity's reference unit before conversion.
    /// </summary>
    public PhysicalValue GetMinFullDisplayValue(
      IDataEntity dataEntity,
      Rectifier rectifier,
      bool useAcMeasurementRange = true,
      bool convertToEngineeringUnit = true)
    {
      if (!(InputChannel is IDynamicInputChannel inputChannel) || PhysicalQuantity == null)
        return null;
      PhysicalValue valueReferenceUnit = inputChannel.GetMinFullDisplayValue(0, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit).ConvertToReference();
      Unit defaultUnit = PhysicalQuantity.DefaultUnit;
      Unit referenceUnit = PhysicalQuantity.ReferenceUnit;
      return new PhysicalValue(valueReferenceUnit.Value, referenceUnit, true).ConvertTo(defaultUnit).RoundSignificantDigits();
    }

    /// <summary>
    /// Delegates to the private overload with the same flags.
    /// </summary>
    public PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true) => GetMaxFullDisplayValue(useAcMeasurementRange, convertToEngineeringUnit);

    /// <summary>
    /// The four rules below are combined with the base class rules, and each raises an activation
    /// error. They check the following: a speed reference is set when order-based frequency
    /// entities exist; the domain entity count is compared with the limit; entities lie inside the
    /// source's frequency span for the current sampling; and, only when enabled with
    /// fixed-frequency sampling and high-pass on, the source bandwidth is compared with the
    /// high-pass cutoff.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
      ValidationRuleSet validationRules = base.GetValidationRules();
      return new ValidationRuleSet(GetType(), new List<IValidationRule>()
            {
                 new GenericRule<DemodulationProvider, IScalarDataEntity>(
                    ValidationResultLevel.ActivationError,
                    _ => ProcessingBlocks.TheSpeedReferenceMustBeSetWhenTheInputChannelContainsAFrequencyDomainMeasurementConfiguredInOrders,
                    p1 => p1.SpeedReference,
                    (dp, _) => !dp.DomainStaticDataEntities.Any(sde =>
                    {
                      // For example, a single-frequency entity whose frequency is in the
                      // tracked-frequency unit group makes Any true, so the rule passes only when
                      // SpeedReference is non-null. Bands, harmonics and time-domain entities
                      // return false below and never require it.
                      if (sde.DomainParameters is FrequencyDomainFrequencyParameters domainParameters)
                        return domainParameters.Frequency.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency);
                      return false;
                    }) || dp.SpeedReference != null,
                    null,
                    null),
                 new ValueComparisonValidationRule<DemodulationProvider>(ValidationResultLevel.ActivationError, dp =>  dp.DomainStaticDataEntities.Count(), _ =>  MAX_DEMODULATION_DATA_ENTITIES, ValueComparisonType.GreaterOrEquals, _ => string.Format(Base.NumberOfDataEntitiesShouldBeLessOrEqualTo,  MAX_DEMODULATION_DATA_ENTITIES), null, p1 => p1.StaticDataEntities),
                 new GenericRule<DemodulationProvider, IEnumerable<IDomainStaticDataEntity>>(ValidationResultLevel.ActivationError, dp => ProcessingBlockHelper.GetStaticDataEntitiesNotInRangeErrorMessage( dp.DemodulationSource.FrequencySpanParameters, dp.Sampling, dp.DomainStaticDataEntities, false), p1 => p1.DomainStaticDataEntities, (dp, entities) => ProcessingBlockHelper.AreStaticDataEntitiesInFrequencySpanRange( dp.DemodulationSource.FrequencySpanParameters, dp.Sampling, entities, false), null, p1 => p1.StaticDataEntities),
                 new ValueComparisonValidationRule<DemodulationProvider>(ValidationResultLevel.ActivationError, p1 => p1.SourceWaveform.Sampling.BandwidthPhysicalValue, p1 => p1.CutoffFrequencies.HighPassCutOffFrequency, ValueComparisonType.LessOrEquals, _ => DemodulationStrings.ErrorInputWaveformTooLow, dp => dp.IsEnabled && dp.SourceWaveform.Sampling.Mode == SamplingMode.FixedFrequency && dp.CutoffFrequencies.HighPassEnabled, p1 => p1.CutoffFrequencies)
            }, validationRules);
    }

    /// <summary>
    /// Offers every entity to the dictionary keyed by Guid, in this order: condition indicators,
    /// static entities, Waveform, Spectrum.
    /// </summary>
    public void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
    {
      ConditionIndicatorDataEntities.ForEach<IDemodulationConditionIndicatorDataEntity>(e => entities.AddIdentifiableDefinedObjectToDictionary<TEntity>(e));
      StaticDataEntities.ForEach<IDataEntity>(e => entities.AddIdentifiableDefinedObjectToDictionary<TEntity>(e));
      entities.AddIdentifiableDefinedObjectToDictionary<TEntity>(Waveform);
      entities.AddIdentifiableDefinedObjectToDictionary<TEntity>(Spectrum);
    }

    /// <summary>
    /// Each case builds a new parameter object with its own new Averaging instance. Band and
    /// HighestPeak read DemodulationSource.FrequencySpanParameters directly, so they need a source
    /// with span parameters. They pass the current high-pass cutoff, which is 0 Hz when disabled,
    /// and the source bandwidth. An unknown method throws.
    /// </summary>
    public FrequencyDomainParameters GetDefaultFrequencyDomainParameters(
      FrequencyDomainCalculationMethod calculationMethod)
    {
      switch (calculationMethod)
      {
        case FrequencyDomainCalculationMethod.SingleFrequency:
          return new FrequencyDomainFrequencyParameters(SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak)
          {
            Averaging = new Averaging()
          };
        case FrequencyDomainCalculationMethod.Band:
          return new FrequencyDomainBandsParameters(calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak, HighPassCutOffFrequency, DemodulationSource.FrequencySpanParameters.Bandwidth)
          {
            Averaging = new Averaging()
          };
        case FrequencyDomainCalculationMethod.HighestPeak:
          return new FrequencyDomainBandsParameters(calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak, HighPassCutOffFrequency, DemodulationSource.FrequencySpanParameters.Bandwidth)
          {
            Averaging = new Averaging()
          };
        case FrequencyDomainCalculationMethod.Harmonics:
          return new FrequencyDomainHarmonicsParameters(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
          {
            Averaging = new Averaging()
          };
        default:
          throw new ArgumentOutOfRangeException(nameof (calculationMethod), calculationMethod, null);
      }
    }

    /// <summary>
    /// All four methods give only scalar amplitude, whatever the value of isInverted.
    /// </summary>
    public IEnumerable<DataAndOutputType> GetFrequencyDomainApplicableOutputTypes(
      FrequencyDomainCalculationMethod calculationMethod,
      bool isInverted)
    {
      switch (calculationMethod)
      {
        case FrequencyDomainCalculationMethod.SingleFrequency:
        case FrequencyDomainCalculationMethod.Band:
        case FrequencyDomainCalculationMethod.HighestPeak:
        case FrequencyDomainCalculationMethod.Harmonics:
          return new List<DataAndOutputType>()
                {
                    DataAndOutputType.ScalarAmplitude
                };
        default:
          throw new ArgumentOutOfRangeException(nameof (calculationMethod), calculationMethod, null);
      }
    }

    /// <summary>
    /// A new dictionary is built on each call. Only SingleFrequency and Band appear with inversion
    /// set to true, and Harmonics and HighestPeak appear only non-inverted.
    /// </summary>
    public Dictionary<DataAndOutputType, IEnumerable<(FrequencyDomainCalculationMethod CalculationMethod, bool IsInverted)>> GetOutputTypeAndCalculationMatrix() => new Dictionary<DataAndOutputType, IEnumerable<(FrequencyDomainCalculationMethod, bool)>>()
        {
            {
                DataAndOutputType.ScalarAmplitude,
                 new List<(FrequencyDomainCalculationMethod, bool)>()
                {
                    (FrequencyDomainCalculationMethod.SingleFrequency, true),
                    (FrequencyDomainCalculationMethod.SingleFrequency, false),
                    (FrequencyDomainCalculationMethod.Harmonics, false),
                    (FrequencyDomainCalculationMethod.Band, true),
                    (FrequencyDomainCalculationMethod.Band, false),
                    (FrequencyDomainCalculationMethod.HighestPeak, false)
                }
            }
        };

    /// <summary>
    /// Time-domain entities default to true RMS with a new Averaging.
    /// </summary>
    public TimeDomainParameters GetDefaultTimeDomainParameters() => new TimeDomainParameters()
    {
      Averaging = new Averaging(),
      Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms
    };

    /// <summary>
    /// The base handler runs first. Cases are matched by property name, so a renamed property has
    /// to be renamed here too.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
      base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
      switch (propertyName)
      {
        case nameof (DemodulationMethod):
          UpdateDemodulationMethodParameters();
          break;
        case nameof (DemodulationSource):
          // The subscription lets PhysicalQuantity notifications from the source reach this
          // provider's listeners.
          if (newValue is IDemodulationSource demodulationSource)
                        demodulationSource.PropertyChanged += OnDemodulationSourcePropertyChanged;
          break;
        case nameof (Waveform):
          // The previous entity is removed before the new one is added, so DataEntities holds only
          // the current Waveform. A null on either side is skipped.
          if (previousValue is DemodulationWaveformDataEntity previousWaveform)
            DataEntities.RemoveItem(previousWaveform);
          if (newValue is DemodulationWaveformDataEntity newWaveform)
            DataEntities.AddItem(newWaveform);
          break;
        case nameof (Spectrum):
          if (previousValue is DemodulationSpectrumDataEntity previousSpectrum)
            DataEntities.RemoveItem(previousSpectrum);
          if (newValue is DemodulationSpectrumDataEntity newSpectrum)
            DataEntities.AddItem(newSpectrum);
          break;
      }
    }

    /// <summary>
    /// Children are listed in this order: Waveform, Spectrum, static entities, condition
    /// indicators.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
      children.Add(Waveform);
      children.Add(Spectrum);
      StaticDataEntities.ForEach<IDataEntity>(children.Add);
      ConditionIndicatorDataEntities.ForEach<IDemodulationConditionIndicatorDataEntity>(children.Add);
    }

    /// <summary>
    /// Shared by both constructors. It creates empty collections and registers the static
    /// collection instance with the DataEntities aggregation.
    /// </summary>
    private void Initialize()
    {
      StaticDataEntities = new LantariaObservableCollection<IDataEntity>();
      ConditionIndicatorDataEntities = new ItemCollection<IDemodulationConditionIndicatorDataEntity>();
      DataEntities.AddCollection(StaticDataEntities);
    }

    /// <summary>
    /// Only HilbertTransform and MovingRms get new default parameters. Any other method leaves the
    /// current parameters in place.
    /// </summary>
    private void UpdateDemodulationMethodParameters()
    {
      switch (DemodulationMethod)
      {
        case DemodulationMethod.HilbertTransform:
          DemodulationMethodParameters = new HilbertTransformParameters();
          break;
        case DemodulationMethod.MovingRms:
          DemodulationMethodParameters = new MovingRmsParameters();
          break;
      }
    }

    /// <summary>
    /// Only PhysicalQuantity is forwarded, because this provider's PhysicalQuantity is derived from
    /// the source's.
    /// </summary>
    private void OnDemodulationSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof (PhysicalQuantity))
        RaisePropertyChanged(nameof (PhysicalQuantity));
    }

    /// <summary>
    /// Works like GetMinFullDisplayValue but takes no rectifier. It returns null when the channel
    /// is not dynamic, and otherwise reinterprets the channel's reference-unit number in this
    /// provider's quantity, then converts it to the default unit and rounds it.
    /// </summary>
    private PhysicalValue GetMaxFullDisplayValue(
      bool useAcMeasurementRange = true,
      bool convertToEngineeringUnit = true)
    {
      if (!(InputChannel is IDynamicInputChannel inputChannel) || PhysicalQuantity == null)
        return null;
      PhysicalValue valueReferenceUnit = inputChannel.GetMaxFullDisplayValue(0, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit).ConvertToReference();
      Unit defaultUnit = PhysicalQuantity.DefaultUnit;
      Unit referenceUnit = PhysicalQuantity.ReferenceUnit;
      return new PhysicalValue(valueReferenceUnit.Value, referenceUnit, true).ConvertTo(defaultUnit).RoundSignificantDigits();
    }
  }
}
