/*
 * Defines the shared configuration of a combustion-dynamics processing block's monitoring section,
 * layered on the dynamic monitoring section base. The static constructor builds the default
 * frequency span values and the persistence definition before any instance exists. Each
 * constructor then applies instance defaults through Initialize; only the protection-section
 * constructor also seeds the six default static data entities. Later, HandleAfterNewValueSet keeps
 * PointCount and LineCount linked by a 2.56 ratio and keeps DataEntities in step with the current
 * Waveform and Spectrum. Validation adds four activation-level rules on top of the base rule set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.DataTypes;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
  public abstract class Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection : Mpc4g2DynamicProcessingBlockMonitoringSection, IMpc4g2OrderTrackedSamplingSettingsOwner, ISpeedReferenceOwner
  {
    /// <summary>
    /// Cap on time-domain data entities, exposed to the base class through
    /// MaxTimeDomainDataEntities.
    /// </summary>
    private const int MAX_TIME_DOMAIN_DATA_ENTITIES = 4;
    /// <summary>
    /// Set once in the static constructor to 1.25 kHz and handed to every new frequency span in
    /// Initialize.
    /// </summary>
    private static readonly PhysicalValue _defaultBandwidth; 
    private static readonly PhysicalValue _defaultHighPassFrequency;

    /// <summary>
    /// Built in the static constructor from this class's four property definitions plus the base
    /// section's definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection> PersistanceDefinition;
    
    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The getter always returns the same localized monitoring-section name, and the setter
    /// discards any value, so assigning Name has no effect.
    /// </summary>
    public override string Name
    {
      get => Packages.Vm600.ProcessingBlocks.MonitoringSectionName;
      set { }
    }

    [LocalizedDisplayName(typeof(Packages.Common.Base), nameof(Packages.Common.Base.TrackingSpeedRange))]
    public PhysicalValueRange SpeedLimit
    {
      get => GetValue<PhysicalValueRange>(nameof(SpeedLimit));
      set => SetValue(value, nameof(SpeedLimit));
    }

    /// <summary>
    /// Rotation speed is the quantity whose default unit Initialize converts the 300–6000 rpm speed
    /// range into.
    /// </summary>
    public PhysicalQuantity SpeedLimitPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
    
    /// <summary>
    /// Picks the DC-domain entries out of DomainStaticDataEntities; when that collection is null an
    /// empty sequence is returned, so the count validation rule never sees null.
    /// </summary>
    [LocalizedDisplayName(typeof(Packages.Common.Measurements), nameof(Packages.Common.Measurements.DCMeasurements))]
    public IEnumerable<IDomainStaticDataEntity> DcDomainDataEntities => DomainStaticDataEntities?.Where(e => e.DataEntityDomain == DataEntityDomain.DcDomain) ?? Enumerable.Empty<IDomainStaticDataEntity>();

    /// <summary>
    /// These three domains are exactly the ones for which TryGetDefaultOutputType reports true.
    /// </summary>
    public override IEnumerable<DataEntityDomain> Domains => new[] { DataEntityDomain.Rf, DataEntityDomain.AccelerationEnvelope, DataEntityDomain.DcDomain };

    /// <summary>
    /// Rounds the sampling rate to the nearest integer, for example 127.6 gives 128; Math.Round
    /// sends exact halves to the even neighbour, so 2.5 gives 2.
    /// </summary>
    [LocalizedDisplayName(typeof(Packages.Vm600.ProcessingBlocks), nameof(Packages.Vm600.ProcessingBlocks.SamplesPerRotation))]
    public int PointsPerRotation => (int)Math.Round(Sampling.Rate);

    [LocalizedDisplayName(typeof(Packages.Common.Base), nameof(Packages.Common.Base.Waveform_Averages))]
    public int WaveformAverageNumber
    {
      get => GetValue<int>(nameof(WaveformAverageNumber));
      set => SetValue(value, nameof(WaveformAverageNumber));
    }

    [LocalizedDisplayName(typeof(Packages.Common.Base), nameof(Packages.Common.Base.Spectrum_Averages))]
    public override int SpectrumAverageNumber
    {
      get => GetValue<int>(nameof(SpectrumAverageNumber));
      set => SetValue(value, nameof(SpectrumAverageNumber));
    }

    [LocalizedDisplayName(typeof(Packages.Common.Base), nameof(Packages.Common.Base.Spectrum_Averaging_Method))]
    public override Mpc4g2SpectrumAveragingMethod SpectrumAveragingMethod
    {
      get => GetValue<Mpc4g2SpectrumAveragingMethod>(nameof(SpectrumAveragingMethod));
      set => SetValue<Mpc4g2SpectrumAveragingMethod>(value, nameof(SpectrumAveragingMethod));
    }

    protected override int MaxTimeDomainDataEntities => MAX_TIME_DOMAIN_DATA_ENTITIES;

    public IEnumerable<float> OrderTrackedAvailablePointsPerRotationValues => Mpc4g2SamplingSettings.ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES;

    /// <summary>
    /// Sets up a newly created section: the base gets the band RMS rectifier, Initialize applies
    /// the property defaults, and only then are the default data entities added.
    /// </summary>
    protected Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection(Mpc4g2CombustionDynamicsProcessingBlockProtectionSection protectionSection)
        : base(protectionSection, SystemRectifierProvider.FrequencyDomain.BandRms.Rms)
    {
      Initialize();
      AddDefaultDataEntities();
    }

    /// <summary>
    /// Id-based construction applies the same property defaults as the other constructor but adds
    /// no default data entities.
    /// </summary>
    protected Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection(Guid id)
      : base(id)
    {
      Initialize();
    }

    /// <summary>
    /// Returns a fresh parameter object on each call, so callers such as AddDefaultDataEntities can
    /// change it without touching other entities. Band and OverallBands are built identically
    /// except for the method passed in, and both read the section's current FrequencySpanParameters
    /// instead of the static defaults. Any other method throws ArgumentOutOfRangeException.
    /// </summary>
    public override FrequencyDomainParameters GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod calculationMethod)
    {
      switch (calculationMethod)
      {
        case FrequencyDomainCalculationMethod.SingleFrequency:
          // Single-frequency measurements use the line-peak peak-to-peak rectifier with a new
          // Averaging and no span values.
          var linePeakParameters = new FrequencyDomainFrequencyParameters(SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak);
          linePeakParameters.Averaging = new Averaging();
          return linePeakParameters;
        case FrequencyDomainCalculationMethod.Band:
          var bandsParameters = new FrequencyDomainBandsParameters(
                                          calculationMethod,
                                       SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
                                       FrequencySpanParameters.HighPassCutOffFrequency,
                                       FrequencySpanParameters.Bandwidth);
           bandsParameters.Averaging = new Averaging();
          return bandsParameters;
        case FrequencyDomainCalculationMethod.OverallBands:
          var overallBandsParameters = new FrequencyDomainBandsParameters(
                                          calculationMethod,
                                          SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
                                          FrequencySpanParameters.HighPassCutOffFrequency,
                                          FrequencySpanParameters.Bandwidth);
          overallBandsParameters.Averaging = new Averaging();
          return overallBandsParameters;
        default:
          throw new ArgumentOutOfRangeException(nameof(calculationMethod), calculationMethod, null);
      }
    }

    /// <summary>
    /// Rf defaults to G output; AccelerationEnvelope and DcDomain succeed with an Empty output
    /// type; any other domain also yields Empty but returns false, so callers must check the
    /// result.
    /// </summary>
    public override bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType)
    {
      switch (domain)
      {
        case DataEntityDomain.Rf:
          outputType = DataAndOutputType.G;
          return true;
        case DataEntityDomain.AccelerationEnvelope:
        case DataEntityDomain.DcDomain:
          outputType = DataAndOutputType.Empty;
          return true;
        default:
          outputType = DataAndOutputType.Empty;
          return false;
      }
    }

    /// <summary>
    /// Each call creates a new true-RMS parameter set with its own Averaging instance.
    /// </summary>
    public override TimeDomainParameters GetDefaultTimeDomainParameters()
    {
      return new TimeDomainParameters
      {
        Averaging = new Averaging(),
        Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms
      };
    }

    /// <summary>
    /// Starts from the base rules and adds four activation-error rules. The first counts active
    /// DC-domain entities against 1 using the NotEquals count type, with the last selector pointing
    /// at DcDomainDataEntities. The second compares the sampling mode with HighSpeed. The last two
    /// bound the waveform and spectrum average numbers between 1 and 100, with both flags set to
    /// true.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
      var baseRules = base.GetValidationRules();

      var ruleList = new List<IValidationRule>
      {
        new EnumerableCountValidationRule<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection,
            IEnumerable<IDataEntity>>(
                                    ValidationResultLevel.ActivationError, 
                                    p => p.DcDomainDataEntities.Where(e => e.IsActive), 
                                    EnumerableCountValidationType.NotEquals, 
                                    1,
                                    null,
                                    null, 
                                    p => p.DcDomainDataEntities),
        new EqualsValidationRule<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection, SamplingMode>(
                                    ValidationResultLevel.ActivationError, 
                                    p => p.Sampling.Mode,
                                    p => SamplingMode.HighSpeed),
        new RangeValidationRule<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection, int>(
                                    ValidationResultLevel.ActivationError, 
                                    p => p.WaveformAverageNumber, 
                                    p => 1, 
                                    p => 100,
                                    true,
                                    true),
        new RangeValidationRule<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection, int>(
                                    ValidationResultLevel.ActivationError, 
                                    p => p.SpectrumAverageNumber, 
                                    p => 1,
                                    p => 100,
                                    true,
                                    true),
      };

      // The base rules are handed in alongside this type's own list so the returned set carries
      // both.
      return new ValidationRuleSet(GetType(), ruleList, baseRules);
    }

    /// <summary>
    /// Amplitude uses the section's own physical quantity and phase uses the system phase quantity.
    /// Frequency depends on the sampling mode and is null when Sampling is null. Any other
    /// dimension throws NotSupportedException.
    /// </summary>
    public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
    {
      switch (dimension)
      {
        case ScalarComponentDimension.Amplitude:
          return PhysicalQuantity;
        case ScalarComponentDimension.Phase:
          return SystemUnitsProvider.PhysicalQuantities.Phase;
        case ScalarComponentDimension.Frequency:
          return Sampling?.Mode.GetFrequencyPhysicalQuantity();
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Adds every static data entity and then the Waveform and Spectrum entities to the caller's
    /// dictionary, which is keyed by Guid.
    /// </summary>
    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
      StaticDataEntities.ForEach(e => AddEntityToDictionary(entities, e));
      AddEntityToDictionary(entities, Waveform);
      AddEntityToDictionary(entities, Spectrum);
    }

    public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
    {
    }

    /// <summary>
    /// Runs the base handling first, then reacts to particular properties. Setting PointCount to
    /// 1000 gives LineCount round(390.625) = 391, and 391 × 2.56 = 1000.96 rounds to 1001, so the
    /// two values are not always exact inverses of each other.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
      base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

      switch (propertyName)
      {
        case nameof(PointCount):
          UpdateLineCount();
          break;
        case nameof(LineCount):
          UpdatePointCount();
          break;
        // Swapping the waveform removes the old entity from DataEntities and adds the new one; a
        // null new value only removes, so DataEntities never keeps a waveform that is no longer
        // assigned.
        case nameof(Waveform):
          if (previousValue is Mpc4g2WaveformDataEntity previousWaveform)
          {
            DataEntities.RemoveItem(previousWaveform);
          }
          if (newValue is Mpc4g2WaveformDataEntity waveform)
          {
            DataEntities.AddItem(waveform);
          }
          break;
        // Same swap logic as the waveform case, applied to the spectrum entity.
        case nameof(Spectrum):
          if (previousValue is Mpc4g2SpectrumDataEntity previousSpectrum)
          {
            DataEntities.RemoveItem(previousSpectrum);
          }
          if (newValue is Mpc4g2SpectrumDataEntity spectrum)
          {
            DataEntities.AddItem(spectrum);
          }
          break;
      }
    }

    /// <summary>
    /// Relies on the static default fields, which the static constructor has already filled before
    /// any instance constructor runs.
    /// </summary>
    private void Initialize()
    {
      FrequencySpanParameters = new Mpc4g2MonitoringFrequencySpanParameters(_defaultHighPassFrequency, _defaultBandwidth);
      // The range is given in rpm and then converted, so it is stored in the rotation-speed
      // default unit.
      SpeedLimit = new PhysicalValueRange(300, 6000, SystemUnitsProvider.Units.RevolutionPerMinute).ConvertTo(SpeedLimitPhysicalQuantity.DefaultUnit);
      WaveformAverageNumber = 3;
      SpectrumAverageNumber = 1;
      SpectrumAveragingMethod = Mpc4g2SpectrumAveragingMethod.RMS;
      // 4096 / 2.56 is exactly 1600, so this pair matches the ratio kept by UpdateLineCount and
      // UpdatePointCount.
      PointCount = 4096;
      LineCount = 1600;
    }

    /// <summary>
    /// Seeds six static entities with output numbers 0 to 5. They are, in order: overall
    /// peak-to-peak, overall RMS, three auto-named single-frequency vectors, and an inverted
    /// single-frequency scalar. The first two have fixed names built from the localized overall
    /// label.
    /// </summary>
    private void AddDefaultDataEntities()
    {
      var pkPkTimeParameters = new TimeDomainParameters
      {
        Averaging = new Averaging(),
        Rectifier = SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak
      };

      StaticDataEntities.Add(new Mpc4g2ScalarDomainDataEntity(pkPkTimeParameters)
      {
        IsAutoNaming = false,
        Name = Packages.Common.Measurements.NamingOverall + " Pk-Pk",
        MeasurementOutputNumber = 0
      });

      var timeParameters = new TimeDomainParameters
      {
        Averaging = new Averaging(),
        Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms
      };

      StaticDataEntities.Add(new Mpc4g2ScalarDomainDataEntity(timeParameters)
      {
        IsAutoNaming = false,
        Name = Packages.Common.Measurements.NamingOverall + " RMS",
        MeasurementOutputNumber = 1
      });

      // This first vector keeps whatever frequency the default single-frequency parameters carry.
      StaticDataEntities.Add(new Mpc4g2VectorDomainDataEntity(GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency))
      {
        IsAutoNaming = true,
        MeasurementOutputNumber = 2
      });

      var secondFrequencyParameters = (FrequencyDomainFrequencyParameters)GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency);
      // Replaces only the numeric value with 2 and keeps the default parameters' unit; the cast
      // holds because SingleFrequency always returns FrequencyDomainFrequencyParameters.
      secondFrequencyParameters.Frequency = new PhysicalValue(2f, secondFrequencyParameters.Frequency.Unit, useNiceValue: true);

      StaticDataEntities.Add(new Mpc4g2VectorDomainDataEntity(secondFrequencyParameters)
      {
        IsAutoNaming = true,
        MeasurementOutputNumber = 3,
      });

      var thirdFrequencyParameters = (FrequencyDomainFrequencyParameters)GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency);
      // Same as the second vector, but with a frequency value of 3.
      thirdFrequencyParameters.Frequency = new PhysicalValue(3f, thirdFrequencyParameters.Frequency.Unit, useNiceValue: true);

      StaticDataEntities.Add(new Mpc4g2VectorDomainDataEntity(thirdFrequencyParameters)
      {
        IsAutoNaming = true,
        MeasurementOutputNumber = 4
      });

      var invertedFrequencyParameters = (FrequencyDomainFrequencyParameters)GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.SingleFrequency);
      // Same default single-frequency parameters with IsInverted set, stored as a scalar entity
      // instead of a vector.
      invertedFrequencyParameters.IsInverted = true;

      StaticDataEntities.Add(new Mpc4g2ScalarDomainDataEntity(invertedFrequencyParameters)
      {
        IsAutoNaming = true,
        MeasurementOutputNumber = 5
      });
    }

    /// <summary>
    /// Lines are points divided by 2.56, rounded: 4096 points give 1600 lines.
    /// </summary>
    private void UpdateLineCount()
    {
      LineCount = (int)Math.Round(PointCount / 2.56f);
    }

    /// <summary>
    /// Points are lines times 2.56, rounded: 1600 lines give 4096 points, and 800 lines give 2048
    /// points.
    /// </summary>
    private void UpdatePointCount()
    {
      PointCount = (int)Math.Round(LineCount * 2.56f);
    }

    /// <summary>
    /// Runs once before any instance exists, setting the span defaults of 0.25 Hz high-pass and
    /// 1.25 kHz bandwidth. It then lists getter/setter definitions for the two average numbers, the
    /// averaging method and SpeedLimit, each with the flag true.
    /// </summary>
    static Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection()
    {
      _defaultBandwidth = new PhysicalValue(1.25f, SystemUnitsProvider.Units.Kilohertz, useNiceValue: true);
      _defaultHighPassFrequency = new PhysicalValue(0.25f, SystemUnitsProvider.Units.Hertz, useNiceValue: true);

      var propertyDefinitions = new IPropertyDefinition<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection>[]
      {
        new ObjectDefinition<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection, int>(
                                                                                      nameof(WaveformAverageNumber),
                                                                                      p => p.WaveformAverageNumber,
                                                                                      (p, v) => p.WaveformAverageNumber = v,
                                                                                      true),
        new ObjectDefinition<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection, int>(
                                                                                      nameof(SpectrumAverageNumber),
                                                                                      p => p.SpectrumAverageNumber,
                                                                                      (p, v) => p.SpectrumAverageNumber = v,
                                                                                      true),
        new ObjectDefinition<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection, Mpc4g2SpectrumAveragingMethod>(
                                                                                      nameof(SpectrumAveragingMethod),
                                                                                      p => p.SpectrumAveragingMethod,
                                                                                      (p, v) => p.SpectrumAveragingMethod = v,
                                                                                      true),
        new ObjectDefinition<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection, PhysicalValueRange>(
                                                                                      nameof(SpeedLimit),
                                                                                      p => p.SpeedLimit,
                                                                                      (p, v) => p.SpeedLimit = v,
                                                                                      true),
      };

      // The element name passed to the definition differs from the class name; changing this
      // string changes the name the persistence definition carries.
      const string elementName = "Mpc4g2BurnerOutMonitoringSection";
      PersistanceDefinition = new PersistedElementDefinition<Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection>(
        elementName,
        propertyDefinitions,
        Mpc4g2DynamicProcessingBlockMonitoringSection.PersistanceDefinition);

    }
  }
}
