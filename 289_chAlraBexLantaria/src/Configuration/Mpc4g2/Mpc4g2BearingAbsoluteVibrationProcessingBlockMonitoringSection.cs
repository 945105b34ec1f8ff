/*
 * Configures an abstract monitoring section for a processing block that measures bearing absolute
 * vibration from a velocity or acceleration input. Both constructors run Initialize to set the
 * default frequency span, speed range, averaging and point/line counts. Only the constructor
 * taking a protection section also adds four default static data entities. HandleAfterNewValueSet
 * keeps PointCount and LineCount tied by a factor of 2.56 and keeps DataEntities in step with the
 * Waveform and Spectrum properties. The section also supplies default domain parameters, output
 * types, validation rules and a persistence definition built on the base class definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary> Class Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection. </summary>
    public abstract class Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection
        : Mpc4g2DynamicProcessingBlockMonitoringSection, IMpc4g2ShaftAbsoluteVibrationSingleChannelMonitoringSection, global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global.IMpc4g2OrderTrackedSamplingSettingsOwner
    {
        #region Constants and Fields

        /// <summary>
        /// Upper limit on time-domain data entities, handed to the base class through the
        /// MaxTimeDomainDataEntities override.
        /// </summary>
        private const int MAX_TIME_DOMAIN_DATA_ENTITIES = 4;

        #endregion

        #region  Static members 

        /// <summary>
        /// Assigned once in the static constructor (1.25 kHz bandwidth, 0.25 Hz high-pass) and used
        /// by Initialize to build the default FrequencySpanParameters.
        /// </summary>
        private static readonly PhysicalValue _defaultBandwidth;
        private static readonly PhysicalValue _defaultHighPassFrequency;

        #endregion Static members

        #region Public Methods

        /// <summary>
        /// Built in the static constructor, so it exists before any instance is created;
        /// ElementDefinition returns it for every instance.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection> PersistanceDefinition;

        #endregion

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection;

        #region Public Properties

        public override global::ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The getter always returns the localized monitoring section name, and the setter discards
        /// assignments, so the name cannot be changed per instance.
        /// </summary>
        public override string Name
        {
            get => ProcessingBlocks.MonitoringSectionName;
            set { }
        }

        /// <summary>
        /// RPM range where this monitoring section is valid
        /// </summary>
        [LocalizedDisplayName(typeof(Base), "TrackingSpeedRange")]
        public PhysicalValueRange SpeedLimit
        {
            // Stored through the property bag; Initialize sets it to 300 to 6000 rpm, and
            // GetValidationRules checks its limits only when sampling is order tracked.
            get => GetValue<PhysicalValueRange>();
            set => SetValue(value);
        }

        /// <summary>
        /// RPM physical quantity
        /// </summary>
        public PhysicalQuantity SpeedLimitPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.RotationSpeed;

        /// <summary>
        /// Keeps only the static entities whose domain is DcDomain; a null DomainStaticDataEntities
        /// yields an empty sequence instead of throwing, so the validation rule on DC entities can
        /// always enumerate it.
        /// </summary>
        [LocalizedDisplayName(typeof(Measurements), "DCMeasurements")]
        public IEnumerable<IDomainStaticDataEntity> DcDomainDataEntities => DomainStaticDataEntities?.Where(e => e.DataEntityDomain == DataEntityDomain.DcDomain) ?? Enumerable.Empty<IDomainStaticDataEntity>();

        public override IEnumerable<DataEntityDomain> Domains => new[] { DataEntityDomain.FrequencyDomain, DataEntityDomain.MeasurementAc, DataEntityDomain.DcDomain };

        /// <summary>
        /// Derived from the sampling rate rounded to an integer, e.g. a rate of 128.0 gives 128
        /// samples per rotation.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlocks), "SamplesPerRotation")]
        public int PointsPerRotation => Sampling.Rate.RoundToInt();

        [LocalizedDisplayName(typeof(Base), "Waveform_Averages")]
        public int WaveformAverageNumber
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        [LocalizedDisplayName(typeof(Base), "Spectrum_Averages")]
        public override int SpectrumAverageNumber
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        /// <summary> Gets the type of the average. </summary>
        /// <value> Type of the average. </value>
        [LocalizedDisplayName(typeof(Base), "Spectrum_Averaging_Method")]
        public override Mpc4g2SpectrumAveragingMethod SpectrumAveragingMethod
        {
            get => GetValue<Mpc4g2SpectrumAveragingMethod>();
            set => SetValue(value);
        }

        /// <summary>
        /// Returns the constant limit of 4 to the base class.
        /// </summary>
        protected override int MaxTimeDomainDataEntities => MAX_TIME_DOMAIN_DATA_ENTITIES;

        /// <summary>
        /// A velocity input needs no integration (0) and an acceleration input needs one (1) to
        /// reach the Velocity quantity this section reports; any other input quantity throws
        /// NotSupportedException.
        /// </summary>
        public override int IntegrationCount => InputChannel.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Velocity) ? 0 : InputChannel.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Acceleration) ? 1 : throw new NotSupportedException();

        public IEnumerable<float> OrderTrackedAvailablePointsPerRotationValues => Mpc4g2SamplingSettings.ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES;

        /// <summary>
        /// Fixed to velocity; GetDefaultPhysicalQuantity returns it for the amplitude dimension.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity { get; } = SystemUnitsProvider.PhysicalQuantities.Velocity;

        #endregion

        /// <summary>
        /// Passes the band RMS scaled-peak rectifier to the base constructor, then sets defaults
        /// before adding the four default entities, so the entities are created on a section that
        /// already holds its default values.
        /// </summary>
        protected Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection(Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection protectionSection)
            : base(protectionSection, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak)
        {
            Initialize();
            AddDefaultDataEntities();
        }

        /// <summary>
        /// Runs Initialize only and adds no default data entities, unlike the protection-section
        /// constructor.
        /// </summary>
        protected Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// Each call builds a new parameter object with its own Averaging, so callers such as
        /// AddDefaultDataEntities can change the result without affecting other entities. Band and
        /// FilteredOverall produce the same scaled peak-to-peak band parameters and differ only in
        /// the method passed on. Both read the high-pass and bandwidth values from the current
        /// FrequencySpanParameters, which must already be set. Any other method throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override FrequencyDomainParameters GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod calculationMethod)
        {
            switch (calculationMethod)
            {
                case FrequencyDomainCalculationMethod.AmplitudeFactor:
                    return new FrequencyDomainFrequencyParameters(SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak)
                    {
                        Averaging = new Averaging()
                    };

                case FrequencyDomainCalculationMethod.Band:
                    return new FrequencyDomainBandsParameters(calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
                        FrequencySpanParameters.HighPassCutOffFrequency, FrequencySpanParameters.Bandwidth)
                    {
                        Averaging = new Averaging()
                    };

                case FrequencyDomainCalculationMethod.FilteredOverall:
                    return new FrequencyDomainBandsParameters(calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
                        FrequencySpanParameters.HighPassCutOffFrequency, FrequencySpanParameters.Bandwidth)
                    {
                        Averaging = new Averaging()
                    };
                default:
                    throw new ArgumentOutOfRangeException(nameof(calculationMethod), calculationMethod, null);
            }
        }


        /// <summary>
        /// Returns true for the three domains listed in Domains: frequency spectrum for
        /// FrequencyDomain and scalar amplitude for DC and AC. For any other domain it still sets
        /// ScalarAmplitude, so the out value is always assigned, but it returns false.
        /// </summary>
        public override bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType)
        {
            switch (domain)
            {
                case DataEntityDomain.FrequencyDomain:
                    outputType = DataAndOutputType.FrequencySpectrum;
                    return true;

                case DataEntityDomain.DcDomain:
                case DataEntityDomain.MeasurementAc:
                    outputType = DataAndOutputType.ScalarAmplitude;
                    return true;

                default:
                    outputType = DataAndOutputType.ScalarAmplitude;
                    return false;
            }
        }

        /// <summary>
        /// Default time-domain entities use a true RMS rectifier with a new Averaging instance per
        /// call.
        /// </summary>
        public override TimeDomainParameters GetDefaultTimeDomainParameters()
        {
            var timeDomainParameter = new TimeDomainParameters
            {
                Averaging = new Averaging(),
                Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms
            };
            return timeDomainParameter;
        }

        /// <summary>
        /// Starts from the base rule set and wraps it with this class's own rules, every one at
        /// warning level.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var ruleSet = base.GetValidationRules();

            // The rules warn when no DC-domain entity is active, require a speed reference and
            // limits above zero with maximum greater than minimum, but only in order-tracked
            // sampling mode, and keep both average counts within 1 to 100.
            var rules = new List<IValidationRule>
            {
                new EnumerableCountValidationRule<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, IEnumerable<IDataEntity>>(
                    ValidationResultLevel.Warning,
                    e => e.DcDomainDataEntities.Where(e => e.IsActive),
                    EnumerableCountValidationType.MinimumCount,
                    1,
                    null,
                    null,
                    e => e.DcDomainDataEntities),
                new IsNotNullValidationRule<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, IScalarDataEntity>(ValidationResultLevel.Warning, e => e.SpeedReference,
                    _ => ProcessingBlocks.SpeedMustBeEnabledIfAcquisitionModeIsOrderTracking,
                    ps => ps.Sampling.Mode == SamplingMode.OrderTracked),
                new ValueComparisonValidationRule<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection>(ValidationResultLevel.Warning, e => e.SpeedLimit.MinimumValue,
                    _ => 0f, ValueComparisonType.Greater,
                    _ => ProcessingBlocks.TrackingRangeLowerLimitMustGreaterThanZero,
                    ps => ps.Sampling.Mode == SamplingMode.OrderTracked),
                new ValueComparisonValidationRule<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection>(ValidationResultLevel.Warning, e => e.SpeedLimit.MaximumValue,
                    _ => 0f, ValueComparisonType.Greater,
                    _ => ProcessingBlocks.TrackingRangeUpperLimitMustGreaterThanZero,
                    ps => ps.Sampling.Mode == SamplingMode.OrderTracked),
                new ValueComparisonValidationRule<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection>(ValidationResultLevel.Warning, e=>e.SpeedLimit.MaximumValue,
                    e=>e.SpeedLimit.MinimumValue, ValueComparisonType.Greater,
                    _ => ProcessingBlocks.TrackingRangeLowerLimitMustBeLessThanTheUpperValue,
                    ps=>ps.Sampling.Mode == SamplingMode.OrderTracked),
                new RangeValidationRule<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, int>(ValidationResultLevel.Warning, e=>e.WaveformAverageNumber, _=>1,
                    _=>100),
                new RangeValidationRule<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, int>(ValidationResultLevel.Warning, e=>e.SpectrumAverageNumber, _=>1,
                    _=>100),
            };

            // Passing the base rule set into the new set keeps the inherited rules alongside the
            // ones defined here.
            return new ValidationRuleSet(GetType(), rules, ruleSet);
        }

        /// <summary>
        /// Amplitude uses the section's Velocity quantity and phase uses the phase quantity.
        /// Frequency depends on the sampling mode and becomes null when Sampling is null. Any other
        /// dimension throws NotSupportedException.
        /// </summary>
        public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
            => dimension switch
            {
                ScalarComponentDimension.Amplitude => PhysicalQuantity,
                ScalarComponentDimension.Phase => SystemUnitsProvider.PhysicalQuantities.Phase,
                ScalarComponentDimension.Frequency => Sampling?.Mode.GetFrequencyPhysicalQuantity(),
                _ => throw new NotSupportedException()
            };

        /// <summary>
        /// Collects every static data entity plus the current Waveform and Spectrum into the
        /// caller's dictionary keyed by Guid.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            StaticDataEntities.ForEach(e => AddEntityToDictionary(entities, e));
            AddEntityToDictionary(entities, Waveform);
            AddEntityToDictionary(entities, Spectrum);
        }

        public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
        { }

        #region Private Methods

        /// <summary>
        /// Base handling runs first; then the property name selects the follow-up work for this
        /// class.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName)
            {
                // Changing PointCount recomputes LineCount and changing LineCount recomputes
                // PointCount, e.g. 4096 points give 1600 lines and 1600 lines give 4096 points.
                case nameof(PointCount):
                    {
                        UpdateLineCount();
                        break;
                    }
                case nameof(LineCount):
                    {
                        UpdatePointCount();
                        break;
                    }
                // Removes the replaced waveform from DataEntities and adds the new one; a null old
                // or new value skips its step, so clearing the property only removes.
                case nameof(Waveform):
                    {
                        if (previousValue is Mpc4g2WaveformDataEntity previousWaveform)
                        {
                            DataEntities.RemoveItem(previousWaveform);
                        }
                        if (newValue is Mpc4g2WaveformDataEntity newWaveform)
                        {
                            DataEntities.AddItem(newWaveform);
                        }
                        break;
                    }
                // Same replacement logic as Waveform, keeping DataEntities holding at most the
                // current spectrum entity.
                case nameof(Spectrum):
                    {
                        if (previousValue is Mpc4g2SpectrumDataEntity previousSpectrum)
                        {
                            DataEntities.RemoveItem(previousSpectrum);
                        }
                        if (newValue is Mpc4g2SpectrumDataEntity newSpectrum)
                        {
                            DataEntities.AddItem(newSpectrum);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the defaults shared by both constructors; every assignment goes through SetValue
        /// and so through HandleAfterNewValueSet.
        /// </summary>
        private void Initialize()
        {
            // Relies on the static defaults being set first, which the static constructor
            // guarantees.
            FrequencySpanParameters = new Mpc4g2MonitoringFrequencySpanParameters(_defaultHighPassFrequency, _defaultBandwidth);

            // The range is given in rpm and then converted to the default unit of the
            // rotation-speed quantity, so it is stored in that unit.
            SpeedLimit = new PhysicalValueRange(300.0f, 6000.0f, SystemUnitsProvider.Units.RevolutionPerMinute).ConvertTo(SpeedLimitPhysicalQuantity.DefaultUnit);
            WaveformAverageNumber = 3;
            SpectrumAverageNumber = 1;
            SpectrumAveragingMethod = Mpc4g2SpectrumAveragingMethod.RMS;
            // Setting PointCount to 4096 already derives LineCount 1600 through
            // HandleAfterNewValueSet, and the explicit 1600 that follows matches it (1600 × 2.56 =
            // 4096).
            PointCount = 4096;
            LineCount = 1600;
        }

        /// <summary>
        /// Adds four entities with measurement output numbers 0 to 3, each built from a fresh set
        /// of amplitude-factor frequency parameters with auto naming enabled.
        /// </summary>
        private void AddDefaultDataEntities()
        {
            // Output 0 keeps the default frequency of the parameters unchanged.
            StaticDataEntities.Add(new Mpc4g2VectorDomainDataEntity(GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.AmplitudeFactor)) { IsAutoNaming = true, MeasurementOutputNumber = 0 });
            
            var xAmplitudeFrequencyParameters = (FrequencyDomainFrequencyParameters)GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.AmplitudeFactor);
            // Keeps the unit of the default frequency and replaces only its value with 2; the next
            // entity does the same with 3.
            xAmplitudeFrequencyParameters.Frequency = new PhysicalValue(2F, xAmplitudeFrequencyParameters.Frequency.Unit);
            StaticDataEntities.Add(new Mpc4g2VectorDomainDataEntity(xAmplitudeFrequencyParameters) { IsAutoNaming = true, MeasurementOutputNumber = 1 });
            
            var yAmplitudeFrequencyParameters = (FrequencyDomainFrequencyParameters)GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.AmplitudeFactor);
            yAmplitudeFrequencyParameters.Frequency = new PhysicalValue(3F, yAmplitudeFrequencyParameters.Frequency.Unit);
            StaticDataEntities.Add(new Mpc4g2VectorDomainDataEntity(yAmplitudeFrequencyParameters) { IsAutoNaming = true, MeasurementOutputNumber = 2 });
            
            var xPhaseFrequencyParameters = (FrequencyDomainFrequencyParameters)GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.AmplitudeFactor);
            // Output 3 is a scalar entity rather than a vector entity, and its parameters are
            // marked inverted.
            xPhaseFrequencyParameters.IsInverted = true;
            StaticDataEntities.Add(new Mpc4g2ScalarDomainDataEntity(xPhaseFrequencyParameters) { IsAutoNaming = true, MeasurementOutputNumber = 3 });
        }

        private void UpdateLineCount()
        {
            // Lines are points divided by 2.56, rounded to an integer, e.g. 4096 / 2.56 = 1600.
            LineCount = (PointCount / 2.56f).RoundToInt();
        }

        private void UpdatePointCount()
        {
            // Inverse of UpdateLineCount, e.g. 1600 × 2.56 = 4096.
            PointCount = (LineCount * 2.56f).RoundToInt();
        }

        #endregion Private Methods

        #region Construction

        /// <summary>
        /// Sets the static defaults before building the persistence definition.
        /// </summary>
        static Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection()
        {
            _defaultBandwidth = new PhysicalValue(1.25F, SystemUnitsProvider.Units.Kilohertz);
            _defaultHighPassFrequency = new PhysicalValue(.25F, SystemUnitsProvider.Units.Hertz);

            // Persists the two averaging counts, the averaging method and the speed range through
            // getter and setter lambdas, and passes the base class definition along so the
            // inherited definition is attached as well.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection>(nameof(Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection),
                 new IPropertyDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection>[]
                {
                    new ObjectDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, int>(nameof(WaveformAverageNumber),
                        protectionSection => protectionSection.WaveformAverageNumber,
                        (protectionSection, waveformAverageNumber) => protectionSection.WaveformAverageNumber = waveformAverageNumber, true),
                    new ObjectDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, int>(nameof(SpectrumAverageNumber),
                        protectionSection => protectionSection.SpectrumAverageNumber,
                        (protectionSection, spectrumAverageNumber) => protectionSection.SpectrumAverageNumber = spectrumAverageNumber, true),
                    new ObjectDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, Mpc4g2SpectrumAveragingMethod>(nameof(SpectrumAveragingMethod),
                        protectionSection => protectionSection.SpectrumAveragingMethod,
                        (protectionSection, spectrumAveragingMethod) => protectionSection.SpectrumAveragingMethod = spectrumAveragingMethod, true),
                    new ObjectDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection, PhysicalValueRange>(nameof(SpeedLimit), protectionSection => protectionSection.SpeedLimit,
                         (protectionSection, speedLimit) => protectionSection.SpeedLimit = speedLimit, true),

                },
                Mpc4g2DynamicProcessingBlockMonitoringSection.PersistanceDefinition);
        }

        #endregion
    }
}
