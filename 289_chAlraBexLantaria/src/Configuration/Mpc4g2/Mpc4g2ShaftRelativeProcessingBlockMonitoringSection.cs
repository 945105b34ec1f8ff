/*
 * Defines the monitoring part of a shaft-relative processing block, which is persisted through a
 * property table chained to the base definition. It covers averaging, a speed tracking range,
 * default measurement parameters for the frequency, time and DC (gap) domains, validation rules
 * and a starting set of five data entities. Both constructors call Initialize to set default
 * values, and only the constructor that takes a protection section also adds the default entities.
 * After a property changes, HandleAfterNewValueSet keeps PointCount and LineCount at a 2.56 ratio
 * and swaps Waveform and Spectrum entities in and out of DataEntities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Abstract, so only derived sections are created. It implements the single-channel monitoring
    /// contract and the order-tracked sampling owner contract, whose available points-per-rotation
    /// list comes from OrderTrackedAvailablePointsPerRotationValues.
    /// </summary>
    public abstract class Mpc4g2ShaftRelativeProcessingBlockMonitoringSection : Mpc4g2DynamicProcessingBlockMonitoringSection, IMpc4g2ShaftAbsoluteVibrationSingleChannelMonitoringSection, global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global.IMpc4g2OrderTrackedSamplingSettingsOwner
    {
        /// <summary>
        /// Upper bound on time-domain entities, handed to the base class through
        /// MaxTimeDomainDataEntities.
        /// </summary>
        private const int MAX_TIME_DOMAIN_DATA_ENTITIES = 4;

        /// <summary>
        /// Default bandwidth of 1.25 kHz, paired with the high-pass default when Initialize builds
        /// FrequencySpanParameters.
        /// </summary>
        private static readonly PhysicalValue _defaultBandwidth =
            new PhysicalValue(1.25F, SystemUnitsProvider.Units.Kilohertz, true);
        /// <summary>
        /// Default high-pass cut-off of 0.25 Hz, the first argument of the frequency span
        /// parameters built in Initialize.
        /// </summary>
        private static readonly PhysicalValue _defaultHighPassFrequency =
            new PhysicalValue(0.25F, SystemUnitsProvider.Units.Hertz, true);

        /// <summary>
        /// Maps the four properties this class adds to getter and setter pairs by name, and passes
        /// the base class definition last so inherited properties are handled by that table.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection>( nameof( Mpc4g2ShaftRelativeProcessingBlockMonitoringSection ),
                                                                                                 new IPropertyDefinition<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection>[]
                                                                                                 {
                                                                                                     new ObjectDefinition<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, int>(
                                                                                                         nameof( WaveformAverageNumber ),
                                                                                                         protectionSection => protectionSection.WaveformAverageNumber,
                                                                                                         ( protectionSection, waveformAverageNumber ) => protectionSection.WaveformAverageNumber =
                                                                                                             waveformAverageNumber, true ),
                                                                                                     new ObjectDefinition<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, int>(
                                                                                                         nameof( SpectrumAverageNumber ),
                                                                                                         protectionSection => protectionSection.SpectrumAverageNumber,
                                                                                                         ( protectionSection, spectrumAverageNumber ) => protectionSection.SpectrumAverageNumber =
                                                                                                             spectrumAverageNumber, true ),
                                                                                                     new ObjectDefinition<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, Mpc4g2SpectrumAveragingMethod>(
                                                                                                         nameof( SpectrumAveragingMethod ),
                                                                                                         protectionSection => protectionSection.SpectrumAveragingMethod,
                                                                                                         ( protectionSection, spectrumAveragingMethod ) => protectionSection.SpectrumAveragingMethod =
                                                                                                             spectrumAveragingMethod, true ),
                                                                                                     new ObjectDefinition<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, PhysicalValueRange>(
                                                                                                         nameof( SpeedLimit ),
                                                                                                         protectionSection => protectionSection.SpeedLimit,
                                                                                                         ( protectionSection, speedLimit ) => protectionSection.SpeedLimit = speedLimit, true )
                                                                                                 },
                                                                                                 Mpc4g2DynamicProcessingBlockMonitoringSection.PersistanceDefinition );


        #region Properties
        /// <summary>
        /// Identifies this section type to the configuration node system.
        /// </summary>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftRelativeProcessingBlockMonitoringSection;

        /// <summary>
        /// Returns the static definition above, so every instance persists through the same
        /// property table.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The name is fixed to a localized resource string, and the setter discards any assigned
        /// value, so renaming has no effect.
        /// </summary>
        public override string Name
        {
            get => ProcessingBlocks.MonitoringSectionName;
            set { }
        }

        /// <summary>
        /// Stored in the property bag under its own name. Initialize sets it to 300–6000 rpm
        /// converted to the default rotation-speed unit, and the validation rules check it only in
        /// order-tracked sampling.
        /// </summary>
        [LocalizedDisplayName(typeof (Base), nameof (Base.TrackingSpeedRange))]
        public PhysicalValueRange SpeedLimit
        {
            get => GetValue<PhysicalValueRange>(nameof(SpeedLimit));
            set => SetValue(value, nameof(SpeedLimit));
        }

        /// <summary>
        /// Rotation speed is the quantity whose default unit SpeedLimit is converted into during
        /// Initialize.
        /// </summary>
        public PhysicalQuantity SpeedLimitPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.RotationSpeed;

        #region IDataEntityDcDomainOwner

        /// <summary>
        /// DC-domain defaults are built with the gap quantity, as GetDefaultDcDomainParameters
        /// shows.
        /// </summary>
        public PhysicalQuantity DcDomainPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Gap;

        [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.DCMeasurements))]
        public IEnumerable<IDomainStaticDataEntity> DcDomainDataEntities =>
            DomainStaticDataEntities?.Where(e => e.DataEntityDomain == DataEntityDomain.Gap) ?? Enumerable.Empty<IDomainStaticDataEntity>();

        #endregion

        /// <summary>
        /// Rounds the sampling rate to an integer. Math.Round rounds midpoints to even by default,
        /// so 127.6 gives 128 and 128.5 gives 128.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.SamplesPerRotation))]
        public int PointsPerRotation => (int)Math.Round(Sampling.Rate);

        [LocalizedDisplayName(typeof(Base), nameof(Base.Waveform_Averages))]
        public int WaveformAverageNumber
        {
            get => GetValue<int>(nameof(WaveformAverageNumber));
            set => SetValue(value, nameof(WaveformAverageNumber));
        }

        /// <summary>
        /// Overrides the base property but stores its value in this section's property bag under
        /// the same name.
        /// </summary>
        [LocalizedDisplayName(typeof(Base), nameof(Base.Spectrum_Averages))]
        public override int SpectrumAverageNumber
        {
            get => GetValue<int>(nameof(SpectrumAverageNumber));
            set => SetValue(value, nameof(SpectrumAverageNumber));
        }

        [LocalizedDisplayName(typeof(Base), nameof(Base.Spectrum_Averaging_Method))]
        public override Mpc4g2SpectrumAveragingMethod SpectrumAveragingMethod
        {
            get => GetValue<Mpc4g2SpectrumAveragingMethod>(nameof(SpectrumAveragingMethod));
            set => SetValue(value, nameof(SpectrumAveragingMethod));
        }

        /// <summary>
        /// Supplies the limit of 4 time-domain entities to the base class.
        /// </summary>
        protected override int MaxTimeDomainDataEntities => MAX_TIME_DOMAIN_DATA_ENTITIES;

        /// <summary>
        /// This section offers time, frequency and DC domain measurements, in that order.
        /// </summary>
        public override IEnumerable<DataEntityDomain> Domains => new[] { DataEntityDomain.TimeDomain, DataEntityDomain.FrequencyDomain, DataEntityDomain.DcDomain };

        /// <summary>
        /// Passes the shared list of allowed points-per-rotation values through unchanged.
        /// </summary>
        public IEnumerable<float> OrderTrackedAvailablePointsPerRotationValues => Mpc4g2SamplingSettings.ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES;

        #endregion

        #region Ctors
        /// <summary>
        /// Starts from the protection section with band-RMS scaled peak-peak as the rectifier, sets
        /// defaults, then adds the five default entities. Initialize must run first because the
        /// entity parameters read FrequencySpanParameters.
        /// </summary>
        protected Mpc4g2ShaftRelativeProcessingBlockMonitoringSection( Mpc4g2ShaftRelativeProcessingBlockProtectionSection protectionSection )
            :
            base( protectionSection, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak )
        {
            Initialize();

            AddDefaultDataEntities();
        }

        /// <summary>
        /// Builds a section with a known id. It only sets default values and adds no default
        /// entities, unlike the other constructor.
        /// </summary>
        protected Mpc4g2ShaftRelativeProcessingBlockMonitoringSection( Guid id )
            :
            base( id )
        {
            Initialize();
        }
        #endregion

        #region Methods
        #region Frequency measurements

        /// <summary>
        /// Returns a fresh parameter object on every call, so callers may change it without
        /// touching other entities. The band cases read the current FrequencySpanParameters at call
        /// time, and any unlisted method throws.
        /// </summary>
        public override FrequencyDomainParameters GetDefaultFrequencyDomainParameters( FrequencyDomainCalculationMethod calculationMethod )
        {
            switch( calculationMethod )
            {
                // A single spectral line measured peak to peak. AddDefaultDataEntities casts the
                // result to FrequencyDomainFrequencyParameters, which holds only for this branch.
                case FrequencyDomainCalculationMethod.SingleFrequency:

                    return new FrequencyDomainFrequencyParameters( SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak )
                    {
                        Averaging = new Averaging()
                    };

                // Overall band and plain band get the same defaults. Both use the span's high-pass
                // cut-off and bandwidth, which after Initialize are 0.25 Hz and 1.25 kHz.
                case FrequencyDomainCalculationMethod.OverallBand:

                    return new FrequencyDomainBandsParameters( calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak, FrequencySpanParameters.HighPassCutOffFrequency,
                                                               FrequencySpanParameters.Bandwidth )
                    {
                        Averaging = new Averaging()
                    };

                case FrequencyDomainCalculationMethod.Band:

                    return new FrequencyDomainBandsParameters( calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak, FrequencySpanParameters.HighPassCutOffFrequency,
                                                               FrequencySpanParameters.Bandwidth )
                    {
                        Averaging = new Averaging()
                    };

                default:
                    throw new ArgumentOutOfRangeException( nameof( calculationMethod ), calculationMethod, null );
            }
        }

        /// <summary>
        /// Returns true for the domains this section has a default for and false otherwise. In both
        /// cases outputType is assigned, as an out parameter requires.
        /// </summary>
        public override bool TryGetDefaultOutputType( DataEntityDomain domain, out DataAndOutputType outputType )
        {
            switch( domain )
            {
                case DataEntityDomain.FrequencyDomain:
                    // Frequency-domain measurements default to the gap output type.
                    outputType = DataAndOutputType.Gap;

                    return true;

                case DataEntityDomain.Speed:
                case DataEntityDomain.Gap:
                    // Speed and gap entities are known domains but default to not available and
                    // not monitored.
                    outputType = DataAndOutputType.NotAvailableNotMonitored;

                    return true;

                default:
                    // Unknown domains get the same value but report false, so callers can tell an
                    // unsupported domain from a known one.
                    outputType = DataAndOutputType.NotAvailableNotMonitored;

                    return false;
            }
        }
        #endregion

        #region Hysteresis measurements

        /// <summary>
        /// DC defaults use the gap quantity with the mid-range gap enabled and a fresh averaging
        /// object. AddDefaultDataEntities uses this for the sensor gap entity.
        /// </summary>
        public DcDomainParameters GetDefaultDcDomainParameters()
        {
            return new DcDomainWithMidRangeParameters( DcDomainPhysicalQuantity )
                   {
                       UseMidRangeGap = true,
                       Averaging = new Averaging()
                   };
        }
        #endregion

        #region Time measurements

        /// <summary>
        /// Time-domain defaults use a true-RMS rectifier with RMS output and new averaging settings
        /// on every call.
        /// </summary>
        public override TimeDomainParameters GetDefaultTimeDomainParameters() =>
            new TimeDomainParameters
            {
                Averaging = new Averaging(),
                Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms
            };
        #endregion

        #region Validation

        /// <summary>
        /// Combines this section's rules with the base rules into one set keyed by the runtime
        /// type. Every rule added here is a warning rather than an error.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet baseRules = base.GetValidationRules();

            // First rule: at least one active gap entity. Next four rules, applied only in
            // order-tracked sampling: a speed reference must exist, both speed limits must be
            // above zero, and the maximum must exceed the minimum. For example, 300–6000 rpm
            // passes, while a minimum of 300 with a maximum of 200 warns. Last two rules keep both
            // average counts between 1 and 100.
            List<IValidationRule> standardRules = new List<IValidationRule>
                                                  {
                                                      new EnumerableCountValidationRule<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, IEnumerable<IDataEntity>>(ValidationResultLevel.Warning, _ => _.DcDomainDataEntities.Where( e => e.IsActive ), EnumerableCountValidationType.MinimumCount, 1, null, null, _ => _.DcDomainDataEntities ),
                                                      new IsNotNullValidationRule<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, IScalarDataEntity>( ValidationResultLevel.Warning, _ => _.SpeedReference, _ => ProcessingBlocks.SpeedMustBeEnabledIfAcquisitionModeIsOrderTracking, ps => ps.Sampling.Mode == SamplingMode.OrderTracked ),
                                                      new ValueComparisonValidationRule<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection>( ValidationResultLevel.Warning, _ => _.SpeedLimit.MinimumValue,
                                                                                                                                              _ => 0F, ValueComparisonType.Greater,
                                                                                                                                              _ => ProcessingBlocks.TrackingRangeLowerLimitMustGreaterThanZero, ps => ps.Sampling.Mode == SamplingMode.OrderTracked ),
                                                      new ValueComparisonValidationRule<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection>( ValidationResultLevel.Warning, _ => _.SpeedLimit.MaximumValue,
                                                                                                                                              _ => 0F, ValueComparisonType.Greater,
                                                                                                                                              _ => ProcessingBlocks.TrackingRangeUpperLimitMustGreaterThanZero, ps => ps.Sampling.Mode == SamplingMode.OrderTracked ),
                                                      new ValueComparisonValidationRule<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection>( ValidationResultLevel.Warning, _ => _.SpeedLimit.MaximumValue,
                                                                                                                                              _ => _.SpeedLimit.MinimumValue, ValueComparisonType.Greater,
                                                                                                                                              _ => ProcessingBlocks.TrackingRangeLowerLimitMustBeLessThanTheUpperValue,
                                                                                                                                              ps => ps.Sampling.Mode == SamplingMode.OrderTracked ),

                                                      new RangeValidationRule<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, int>( ValidationResultLevel.Warning,
                                                                                                                                         _ => _.WaveformAverageNumber,
                                                                                                                                         _ => 1, _ => 100 ),
                                                      new RangeValidationRule<Mpc4g2ShaftRelativeProcessingBlockMonitoringSection, int>( ValidationResultLevel.Warning,
                                                                                                                                         _ => _.SpectrumAverageNumber,
                                                                                                                                         _ => 1, _ => 100 )
                                                  };

            // Passing baseRules keeps inherited checks alongside the ones added here.
            return new ValidationRuleSet( GetType(), standardRules, baseRules );
        }
        #endregion

        #region EntityDefinition

        /// <summary>
        /// Chooses a quantity for each component dimension of an entity; the dataEntity argument is
        /// not consulted. Any dimension beyond scalar, phase and frequency throws
        /// NotSupportedException.
        /// </summary>
        public override PhysicalQuantity GetDefaultPhysicalQuantity( ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity )
        {
            switch( dimension )
            {
                case ScalarComponentDimension.Scalar:

                    // The scalar part uses the section's own physical quantity.
                    return PhysicalQuantity;

                case ScalarComponentDimension.Phase:

                    return SystemUnitsProvider.PhysicalQuantities.Phase;

                case ScalarComponentDimension.Frequency:

                    // Frequency depends on the sampling mode. If Sampling is null, the conditional
                    // access yields null instead of throwing.
                    return Sampling?.Mode.GetFrequencyPhysicalQuantity();

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Collects every entity of this section into the caller's dictionary keyed by Guid. This
        /// covers the static entities first, then Waveform and Spectrum, all through the shared
        /// AddEntityToDictionary helper.
        /// </summary>
        public override void GetEntities<TEntity>( Dictionary<Guid, TEntity> entities )
        {
            StaticDataEntities.ForEach( e => Mpc4g2ConfigurationSection.AddEntityToDictionary( entities, e ) );

            Mpc4g2ConfigurationSection.AddEntityToDictionary( entities, Waveform );
            Mpc4g2ConfigurationSection.AddEntityToDictionary( entities, Spectrum );
        }

        /// <summary>
        /// Leaves the list unchanged for every link.
        /// </summary>
        public override void GetLinkedDataEntities<T>( DataEntityLink link, List<T> entities )
        {
        }
        #endregion

        /// <summary>
        /// The base handler runs first, then the section reacts to the property named in
        /// propertyName.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>( string propertyName, T previousValue, T newValue )
        {
            base.HandleAfterNewValueSet( propertyName, previousValue, newValue );

            switch( propertyName )
            {
                // A new point count recomputes the line count.
                case nameof( PointCount ):
                {
                    UpdateLineCount();
                    break;
                }

                // A new line count recomputes the point count, so the two stay tied in either
                // direction.
                case nameof( LineCount ):
                {
                    UpdatePointCount();
                    break;
                }

                // Keeps DataEntities in step with the Waveform property: the old entity is removed
                // and the new one added. A null previous or new value fails the type test and is
                // skipped.
                case nameof( Waveform ):
                {
                    if( previousValue is Mpc4g2WaveformDataEntity existingWaveformDataEntity )
                    {
                        DataEntities.RemoveItem( existingWaveformDataEntity );
                    }

                    if( newValue is Mpc4g2WaveformDataEntity newDataEntity )
                    {
                        DataEntities.AddItem( newDataEntity );
                    }

                    break;
                }

                // Same handling as Waveform, for the spectrum entity.
                case nameof( Spectrum ):
                {
                    if( previousValue is Mpc4g2SpectrumDataEntity existingSpectrumDataEntity )
                    {
                        DataEntities.RemoveItem( existingSpectrumDataEntity );
                    }

                    if( newValue is Mpc4g2SpectrumDataEntity newDataEntity )
                    {
                        DataEntities.AddItem( newDataEntity );
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Sets every default that both constructors need. FrequencySpanParameters must be set
        /// before AddDefaultDataEntities, because the band defaults read it.
        /// </summary>
        private void Initialize()
        {
            FrequencySpanParameters = new Mpc4g2MonitoringFrequencySpanParameters( _defaultHighPassFrequency, _defaultBandwidth );
            // 300 to 6000 rpm, converted so the stored range is in the default unit of rotation
            // speed.
            SpeedLimit = new PhysicalValueRange( 300F, 6000F, SystemUnitsProvider.Units.RevolutionPerMinute )
                .ConvertTo( SpeedLimitPhysicalQuantity.DefaultUnit );

            WaveformAverageNumber = 3;
            SpectrumAverageNumber = 1;

            SpectrumAveragingMethod = Mpc4g2SpectrumAveragingMethod.RMS;

            // 4096 points and 1600 lines already match the 2.56 ratio, since 4096 / 2.56 = 1600.
            PointCount = 4096;
            LineCount = 1600;
        }

        private void AddDefaultDataEntities()
        {
            // Filtered Vector
            StaticDataEntities.Add( new Mpc4g2VectorDomainDataEntity( GetDefaultFrequencyDomainParameters( FrequencyDomainCalculationMethod.SingleFrequency ) )
                                    {
                                        IsAutoNaming = true,
                                        MeasurementOutputNumber = 0
                                    } );

            // 1x Vector
            FrequencyDomainFrequencyParameters oneXPeakParameters = ( FrequencyDomainFrequencyParameters )GetDefaultFrequencyDomainParameters( FrequencyDomainCalculationMethod.SingleFrequency );

            // Each entity gets its own parameter instance, because every call above returns a new
            // object, so setting Frequency here does not alter the filtered vector's parameters.
            oneXPeakParameters.Frequency = new PhysicalValue( 2f, oneXPeakParameters.Frequency.Unit, true );
            StaticDataEntities.Add( new Mpc4g2VectorDomainDataEntity( oneXPeakParameters )
                                    {
                                        IsAutoNaming = true,
                                        MeasurementOutputNumber = 1
                                    } );

            // 2x Vector
            FrequencyDomainFrequencyParameters twoXPeakParameters = ( FrequencyDomainFrequencyParameters )GetDefaultFrequencyDomainParameters( FrequencyDomainCalculationMethod.SingleFrequency );

            // Uses a fresh parameter object again, so the 2x entity's frequency does not overwrite
            // the 1x entity's.
            twoXPeakParameters.Frequency = new PhysicalValue( 3f, twoXPeakParameters.Frequency.Unit, true );

            StaticDataEntities.Add( new Mpc4g2VectorDomainDataEntity( twoXPeakParameters )
                                    {
                                        IsAutoNaming = true,
                                        MeasurementOutputNumber = 2
                                    } );

            // A scalar entity with output number 3, built from single-frequency parameters with
            // IsInverted set.
            FrequencyDomainFrequencyParameters tachoAndKeyphasorParameters = ( FrequencyDomainFrequencyParameters )GetDefaultFrequencyDomainParameters( FrequencyDomainCalculationMethod.SingleFrequency );

            // Changes only this instance, since it is a separate call result.
            tachoAndKeyphasorParameters.IsInverted = true;

            StaticDataEntities.Add( new Mpc4g2ScalarDomainDataEntity( tachoAndKeyphasorParameters )
                                    {
                                        IsAutoNaming = true,
                                        MeasurementOutputNumber = 3
                                    } );

            // Sensor gap
            DcDomainParameters dcDomainParameters = GetDefaultDcDomainParameters();

            // Last default entity, output number 4, using the gap DC parameters. The five output
            // numbers run from 0 to 4, one per entity.
            StaticDataEntities.Add( new Mpc4g2ScalarDomainDataEntity( dcDomainParameters )
                                    {
                                        IsAutoNaming = true,
                                        MeasurementOutputNumber = 4
                                    } );
        }

        /// <summary>
        /// Derives lines from points at 2.56 points per line, rounded. For example, 2048 points
        /// gives 800 lines.
        /// </summary>
        private void UpdateLineCount()
        {
            LineCount = (int)Math.Round(PointCount / 2.56F);
        }

        /// <summary>
        /// The inverse of UpdateLineCount: 800 lines gives 2048 points, and 1600 lines gives 4096
        /// points.
        /// </summary>
        private void UpdatePointCount()
        {
            PointCount = (int)Math.Round(LineCount * 2.56F);
        }
        #endregion
    }
}
