/*
 * Defines an abstract monitoring section for a dynamic custom processing block. It holds a
 * speed-tracking range, waveform and spectrum averaging settings and an integrated physical
 * quantity, and declares these five for persistence alongside the base section's definition. Both
 * constructors run Initialize to seed defaults. Later property changes pass through
 * HandleAfterNewValueSet, which keeps point and line counts tied by a factor of 2.56, swaps
 * waveform and spectrum entities in DataEntities, and pushes the integrated quantity into
 * time-domain entity parameters. HandleParentChainChanged resets the integrated quantity when the
 * sensor chain cannot measure it, and GetValidationRules adds warnings on top of the inherited
 * rule set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global;
using DomainParameters = ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using IComparable = System.IComparable;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Represents a monitoring section for a MPC4 dynamic custom processing block.
	/// </summary>
	public abstract class Mpc4g2DynamicCustomProcessingBlockMonitoringSection : Mpc4g2DynamicProcessingBlockMonitoringSection,
		IMpc4g2ShaftAbsoluteVibrationSingleChannelMonitoringSection, IMpc4g2OrderTrackedSamplingSettingsOwner
	{
		#region Constant Fields

		/// <summary>
		/// Upper bound on time-domain data entities for this section, exposed through the
		/// MaxTimeDomainDataEntities override.
		/// </summary>
		private const Int32 MAX_TIME_DOMAIN_DATA_ENTITIES = 4;

		/// <summary>
		/// Default bandwidth of 1.25 kHz, combined with the high-pass default by Initialize to
		/// build the frequency span parameters.
		/// </summary>
		private static readonly PhysicalValue _defaultBandwidth = new PhysicalValue(1.25f, SystemUnitsProvider.Units.Kilohertz, true);

		/// <summary>
		/// Default high-pass cut-off of 0.25 Hz, used together with the bandwidth default in
		/// Initialize.
		/// </summary>
		private static readonly PhysicalValue _defaultHighPassFrequency = new PhysicalValue(0.25f, SystemUnitsProvider.Units.Hertz, true);

		/// <summary>
		/// Lists the five properties this section adds for persistence, each with a getter and a
		/// setter lambda, and passes the base section's definition as the last argument.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection>(
				nameof(Mpc4g2DynamicCustomProcessingBlockMonitoringSection),
				new IPropertyDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection>[]
				{
					new ObjectDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, Int32>(nameof(WaveformAverageNumber),
						monitoringSection => monitoringSection.WaveformAverageNumber, (monitoringSection, waveformAverageNumber) => monitoringSection.WaveformAverageNumber = waveformAverageNumber, true),
					new ObjectDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, Int32>(nameof(SpectrumAverageNumber),
						monitoringSection => monitoringSection.SpectrumAverageNumber, (monitoringSection, spectrumAverageNumber) => monitoringSection.SpectrumAverageNumber = spectrumAverageNumber, true),
					new ObjectDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, Mpc4g2SpectrumAveragingMethod>(nameof(SpectrumAveragingMethod),
						monitoringSection => monitoringSection.SpectrumAveragingMethod, (monitoringSection, spectrumAveragingMethod) => monitoringSection.SpectrumAveragingMethod = spectrumAveragingMethod, true),
					new ObjectDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, PhysicalValueRange>(nameof(SpeedLimit),
						monitoringSection => monitoringSection.SpeedLimit, (monitoringSection, speedLimit) => monitoringSection.SpeedLimit = speedLimit, true),
					new ObjectDefinition<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, PhysicalQuantity>(nameof(IntegratedPhysicalQuantity),
						monitoringSection => monitoringSection.IntegratedPhysicalQuantity, (monitoringSection, selectedPhysicalQuantity) => monitoringSection.IntegratedPhysicalQuantity = selectedPhysicalQuantity, true)
				},
				Mpc4g2DynamicProcessingBlockMonitoringSection.PersistanceDefinition);

		#endregion

		#region Properties

		/// <summary>
		/// Returns the constant 4 declared above.
		/// </summary>
		protected override Int32 MaxTimeDomainDataEntities => MAX_TIME_DOMAIN_DATA_ENTITIES;

		/// <summary>
		/// A new array is built on each read, listing time, frequency and DC as the domains this
		/// section offers.
		/// </summary>
		public override IEnumerable<DataEntityDomain> Domains => new[] { DataEntityDomain.TimeDomain, DataEntityDomain.FrequencyDomain, DataEntityDomain.DcDomain };

		/// <inheritdoc />
		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicCustomProcessingBlockMonitoringSection;

		/// <inheritdoc />
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <inheritdoc />
		public override String Name
		{
			// The name is always the localized monitoring-section text, so the empty setter
			// discards any assigned or loaded name.
			get => Localization.Packages.Vm600.ProcessingBlocks.MonitoringSectionName;
			set { }
		}

		/// <summary>
		/// Stored through GetValue/SetValue; Initialize sets it to 300–6000 rpm, converted to the
		/// rotation-speed default unit.
		/// </summary>
		[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.TrackingSpeedRange))]
		public PhysicalValueRange SpeedLimit { get => GetValue<PhysicalValueRange>(nameof(SpeedLimit)); set => SetValue(value, nameof(SpeedLimit)); }

		/// <inheritdoc />
		public PhysicalQuantity SpeedLimitPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.RotationSpeed;

		[LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), nameof(Localization.Packages.Common.Measurements.DCMeasurements))]
		public IEnumerable<IDomainStaticDataEntity> DcDomainDataEntities
		{
			get
			{
				// A null entity collection yields an empty sequence instead of an exception, which
				// the DC validation rule in GetValidationRules relies on.
				if (DomainStaticDataEntities != null)
				{
					// Filtering is deferred, so each enumeration reflects the current DcDomain
					// entities.
					return DomainStaticDataEntities.Where(e => e.DataEntityDomain == DataEntityDomain.DcDomain);
				}

				return Enumerable.Empty<IDomainStaticDataEntity>();
			}
		}

		/// <summary>
		/// Rounds the sampling rate to the nearest integer, e.g. 31.6 becomes 32; Math.Round rounds
		/// halves to even, so 2.5 gives 2.
		/// </summary>
		[LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), nameof(Localization.Packages.Vm600.ProcessingBlocks.SamplesPerRotation))]
		public Int32 PointsPerRotation => (Int32) Math.Round(Sampling.Rate);

		[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.Waveform_Averages))]
		public Int32 WaveformAverageNumber
		{
			get => GetValue<Int32>(nameof(WaveformAverageNumber));
			set => SetValue(value, nameof(WaveformAverageNumber));
		}

		[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.Spectrum_Averages))]
		public override Int32 SpectrumAverageNumber
		{
			get => GetValue<Int32>(nameof(SpectrumAverageNumber));
			set => SetValue(value, nameof(SpectrumAverageNumber));
		}

		[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.Spectrum_Averaging_Method))]
		public override Mpc4g2SpectrumAveragingMethod SpectrumAveragingMethod
		{
			get => GetValue<Mpc4g2SpectrumAveragingMethod>(nameof(SpectrumAveragingMethod));
			set => SetValue(value, nameof(SpectrumAveragingMethod));
		}

		/// <summary>
		/// The base PhysicalQuantity simply mirrors IntegratedPhysicalQuantity, and the attribute
		/// records that it changes with it.
		/// </summary>
		[DependsOnProperty(nameof(IntegratedPhysicalQuantity))]
		public override PhysicalQuantity PhysicalQuantity => IntegratedPhysicalQuantity;

		public PhysicalQuantity IntegratedPhysicalQuantity
		{
			get => GetValue<PhysicalQuantity>(nameof(IntegratedPhysicalQuantity));
			set => SetValue(value, nameof(IntegratedPhysicalQuantity));
		}

		/// <inheritdoc />
		public PhysicalQuantity DcDomainPhysicalQuantity => InputChannel?.PhysicalQuantity;

		/// <inheritdoc />
		public IEnumerable<Single> OrderTrackedAvailablePointsPerRotationValues => Mpc4g2SamplingSettings.ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES;

		#endregion

		#region Constructors

		/// <summary>
		/// Uses the band-RMS scaled peak-peak rectifier as the base default and then seeds this
		/// section's defaults.
		/// </summary>
		protected Mpc4g2DynamicCustomProcessingBlockMonitoringSection(Mpc4g2DynamicCustomProcessingBlockProtectionSection protectionSection)
			: base(protectionSection, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
		{
			Initialize();
		}

		/// <summary>
		/// The id-based constructor also runs Initialize, so the defaults are present before any
		/// other values are assigned.
		/// </summary>
		protected Mpc4g2DynamicCustomProcessingBlockMonitoringSection(Guid id)
			: base(id)
		{
			Initialize();
		}

		#endregion

		#region Methods

		/// <inheritdoc />
		public override FrequencyDomainParameters GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod calculationMethod)
		{
			// SingleFrequency gets a line-peak peak-peak rectifier. Band1x and TwelveLines share a
			// band-RMS scaled peak-peak rectifier together with the current span's high-pass
			// frequency and bandwidth. Every case gets a fresh Averaging object, and any other
			// method throws.
			switch (calculationMethod)
			{
				case FrequencyDomainCalculationMethod.SingleFrequency:
					return new FrequencyDomainFrequencyParameters(SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak) {Averaging = new DomainParameters.Averaging()};

				case FrequencyDomainCalculationMethod.Band1x:
					return new FrequencyDomainBandsParameters(calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
					                                          FrequencySpanParameters.HighPassCutOffFrequency, FrequencySpanParameters.Bandwidth) {Averaging = new DomainParameters.Averaging()};

				case FrequencyDomainCalculationMethod.TwelveLines:
					return new FrequencyDomainBandsParameters(calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak,
					                                          FrequencySpanParameters.HighPassCutOffFrequency, FrequencySpanParameters.Bandwidth) {Averaging = new DomainParameters.Averaging()};

				default:
					throw new ArgumentOutOfRangeException(nameof(calculationMethod), calculationMethod, null);
			}
		}

		/// <inheritdoc />
		public override Boolean TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType)
		{
			// Time domain maps to a dynamic time value, while time-filtered and DC map to a DC
			// average. Any other domain, frequency included, returns false with the default output
			// type.
			switch (domain)
			{
				case DataEntityDomain.TimeDomain:
					outputType = DataAndOutputType.DynamicTimeValue;
					return true;

				case DataEntityDomain.TimeFiltered:
				case DataEntityDomain.DcDomain:
					outputType = DataAndOutputType.DcAverage;
					return true;

				default:
					outputType = default;
					return false;
			}
		}

		/// <inheritdoc />
		public DcDomainParameters GetDefaultDcDomainParameters()
		{
			// Requires an input channel with a physical quantity, because its DefaultUnit is read
			// to build the zero default value.
			return new DcDomainParameters(DcDomainPhysicalQuantity, new PhysicalValue(0f, DcDomainPhysicalQuantity.DefaultUnit, true))
			{
				Averaging = new DomainParameters.Averaging()
			};
		}

		/// <inheritdoc />
		public override TimeDomainParameters GetDefaultTimeDomainParameters()
		{
			// Time-domain defaults use a true-RMS rectifier with fresh averaging.
			return new TimeDomainParameters {Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms, Averaging = new DomainParameters.Averaging()};
		}

		/// <inheritdoc />
		public override void HandleParentChainChanged()
		{
			// The base update runs first so that UpdateIntegratedPhysicalQuantity reads the input
			// channel and sensor chain of the new parent chain.
			base.HandleParentChainChanged();

			UpdateIntegratedPhysicalQuantity();
		}

		/// <inheritdoc />
		public override ValidationRuleSet GetValidationRules()
		{
			// The inherited rules are collected first and passed as the parent of the set built at
			// the end.
			ValidationRuleSet monitoringSectionValidationRuleSet = base.GetValidationRules();

			IList<IValidationRule> validationRuleList = new List<IValidationRule>();

			// Warns when fewer than one DC-domain entity is active.
			validationRuleList.Add(new EnumerableCountValidationRule<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, IEnumerable<IDataEntity>>(
				                       ValidationResultLevel.Warning,
				                       monitoringSection => monitoringSection.DcDomainDataEntities.Where(e => e.IsActive),
				                       EnumerableCountValidationType.MinimumCount, 1, null, null,
				                       monitoringSection => monitoringSection.DcDomainDataEntities));

			// The last lambda is the condition, so a missing speed reference is reported only in
			// order-tracked sampling mode.
			validationRuleList.Add(new IsNotNullValidationRule<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, IScalarDataEntity>(
				                       ValidationResultLevel.Warning,
				                       dynamicMonitoringSection => dynamicMonitoringSection.SpeedReference,
				                       _ => Localization.Packages.Vm600.ProcessingBlocks.SpeedMustBeEnabledIfAcquisitionModeIsOrderTracking,
				                       monitoringSection => monitoringSection.Sampling.Mode == SamplingMode.OrderTracked));

			// The three SpeedLimit checks also apply only in order-tracked mode; the default range
			// of 300 to 6000 rpm passes all of them.
			validationRuleList.Add(new ValueComparisonValidationRule<Mpc4g2DynamicCustomProcessingBlockMonitoringSection>(
				                       ValidationResultLevel.Warning,
				                       monitoringSection => monitoringSection.SpeedLimit.MinimumValue, _ => 0f, ValueComparisonType.Greater,
				                       _ => Localization.Packages.Vm600.ProcessingBlocks.TrackingRangeLowerLimitMustGreaterThanZero,
				                       monitoringSection => monitoringSection.Sampling.Mode == SamplingMode.OrderTracked));

			validationRuleList.Add(new ValueComparisonValidationRule<Mpc4g2DynamicCustomProcessingBlockMonitoringSection>(
				                       ValidationResultLevel.Warning,
				                       monitoringSection => monitoringSection.SpeedLimit.MaximumValue, _ => 0f, ValueComparisonType.Greater,
				                       _ => Localization.Packages.Vm600.ProcessingBlocks.TrackingRangeUpperLimitMustGreaterThanZero,
				                       monitoringSection => monitoringSection.Sampling.Mode == SamplingMode.OrderTracked));

			// Compares the maximum against the minimum, so a range such as 500..500 rpm fails
			// because the comparison is strictly greater.
			validationRuleList.Add(new ValueComparisonValidationRule<Mpc4g2DynamicCustomProcessingBlockMonitoringSection>(
				                       ValidationResultLevel.Warning,
				                       monitoringSection => monitoringSection.SpeedLimit.MaximumValue, monitoringSection => monitoringSection.SpeedLimit.MinimumValue, ValueComparisonType.Greater,
				                       _ => Localization.Packages.Vm600.ProcessingBlocks.TrackingRangeLowerLimitMustBeLessThanTheUpperValue,
				                       monitoringSection => monitoringSection.Sampling.Mode == SamplingMode.OrderTracked));

			// Waveform averages are checked against bounds of 1 and 100; the Initialize default of
			// 3 lies inside.
			validationRuleList.Add(new RangeValidationRule<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, Int32>(
				                       ValidationResultLevel.Warning,
				                       monitoringSection => monitoringSection.WaveformAverageNumber, monitoringSection => 1, _ => 100, true, true));

			// The same 1 to 100 bounds apply to spectrum averages, whose default is 1.
			validationRuleList.Add(new RangeValidationRule<Mpc4g2DynamicCustomProcessingBlockMonitoringSection, Int32>(
				                       ValidationResultLevel.Warning,
				                       monitoringSection => monitoringSection.SpectrumAverageNumber, monitoringSection => 1, _ => 100, true, true));

			return new ValidationRuleSet(GetType(), validationRuleList, monitoringSectionValidationRuleSet);
		}

		/// <inheritdoc />
		public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
		{
			// Phase is fixed, and frequency depends on the sampling mode, giving null when
			// Sampling is null. Amplitude is resolved from the entity's domain parameters, and any
			// other dimension throws.
			switch (dimension)
			{
				case ScalarComponentDimension.Amplitude:
					return GetAmplitudeDefaultPhysicalQuantity(dataEntity);

				case ScalarComponentDimension.Phase:
					return SystemUnitsProvider.PhysicalQuantities.Phase;

				case ScalarComponentDimension.Frequency:
					return Sampling?.Mode.GetFrequencyPhysicalQuantity();

				default:
					throw new NotSupportedException();
			}
		}

		/// <inheritdoc />
		public override Int32 IntegrationCount
		{
			get
			{
				// The result is 0 unless both the input channel's quantity and the integrated
				// quantity are set; otherwise the input quantity computes the count toward the
				// integrated one.
				PhysicalQuantity inputChannelPhysicalQuantity = InputChannel?.PhysicalQuantity;
				if (inputChannelPhysicalQuantity != null && IntegratedPhysicalQuantity != null)
				{
					return inputChannelPhysicalQuantity.GetIntegrationCount(IntegratedPhysicalQuantity);
				}

				return 0;
			}
		}

		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			// Collects static entities plus the single waveform and spectrum into the Guid-keyed
			// dictionary.
			StaticDataEntities.ForEach(e => AddEntityToDictionary(entities, e));
			AddEntityToDictionary(entities, Waveform);
			AddEntityToDictionary(entities, Spectrum);
		}

		public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
		{
		}

		protected override void HandleAfterNewValueSet<T>(String propertyName, T previousValue, T newValue)
		{
			// Base handling runs before the section-specific reactions below.
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			switch (propertyName)
			{
				// Each count is recomputed from the other with a factor of 2.56. PointCount 1000
				// gives LineCount 391, but 391 lines map back to 1001 points, so only matching
				// pairs such as 4096/1600 round-trip exactly.
				case nameof(PointCount):
					UpdateLineCount();
					break;

				case nameof(LineCount):
					UpdatePointCount();
					break;

				// Keeps DataEntities in step with the Waveform property: the old entity is removed
				// and the new one added, and the type checks skip nulls.
				case nameof(Waveform):
					if (previousValue is Mpc4g2WaveformDataEntity previousWaveformDataEntity)
					{
						DataEntities.RemoveItem(previousWaveformDataEntity);
					}

					if (newValue is Mpc4g2WaveformDataEntity newWaveformDataEntity)
					{
						DataEntities.AddItem(newWaveformDataEntity);
					}

					break;

				// Same swap for Spectrum, so each property change leaves one current spectrum in
				// DataEntities.
				case nameof(Spectrum):
					if (previousValue is Mpc4g2SpectrumDataEntity previousSpectrumDataEntity)
					{
						DataEntities.RemoveItem(previousSpectrumDataEntity);
					}

					if (newValue is Mpc4g2SpectrumDataEntity newSpectrumDataEntity)
					{
						DataEntities.AddItem(newSpectrumDataEntity);
					}

					break;

				// Propagates the new integrated quantity to the time-based entities' parameters.
				case nameof(IntegratedPhysicalQuantity):
					UpdateDomainParametersIntegratedPhysicalQuantity(newValue as PhysicalQuantity);
					break;
			}
		}

		private void Initialize()
		{
			// Frequency span defaults come from the two static fields.
			FrequencySpanParameters = new Mpc4g2MonitoringFrequencySpanParameters(_defaultHighPassFrequency, _defaultBandwidth);

			// Converting to the rotation-speed default unit stores the range in the same unit that
			// SpeedLimitPhysicalQuantity reports.
			SpeedLimit = new PhysicalValueRange(300f, 6000f, SystemUnitsProvider.Units.RevolutionPerMinute).ConvertTo(SpeedLimitPhysicalQuantity.DefaultUnit);

			WaveformAverageNumber = 3;
			SpectrumAverageNumber = 1;

			SpectrumAveragingMethod = Mpc4g2SpectrumAveragingMethod.RMS;

			// 4096 points and 1600 lines match the 2.56 factor exactly (4096 / 2.56 = 1600), so
			// either count reproduces the other.
			PointCount = 4096;
			LineCount = 1600;
		}

		private PhysicalQuantity GetAmplitudeDefaultPhysicalQuantity(IDataEntity dataEntity)
		{
			// Only domain static entities are inspected: single-frequency parameters take the
			// frequency-domain quantity and time-domain parameters take the time-domain quantity.
			// Other parameter types and other entities fall through.
			if (dataEntity is IDomainStaticDataEntity sDataEntity)
			{
				switch (sDataEntity.DomainParameters)
				{
					case FrequencyDomainFrequencyParameters _:
						return FrequencyDomainPhysicalQuantity;

					case TimeDomainParameters _:
						return TimeDomainPhysicalQuantity;
				}
			}

			// The fallback is the input channel's quantity, or null when there is no input
			// channel.
			return InputChannel?.PhysicalQuantity;
		}

		private void UpdateIntegratedPhysicalQuantity()
		{
			// Reads the sensor chain's quantity, not the input channel's own, to decide what the
			// integration can start from.
			PhysicalQuantity inputChannelPhysicalQuantity = InputChannel?.SensorChain?.PhysicalQuantity;

			// A null sensor chain leaves the value unchanged. Otherwise an integrated quantity the
			// sensor cannot measure is reset to the sensor's own quantity.
			if (inputChannelPhysicalQuantity != null && !inputChannelPhysicalQuantity.GetMeasurementPossiblePhysicalQuantities().Contains(IntegratedPhysicalQuantity))
			{
				IntegratedPhysicalQuantity = inputChannelPhysicalQuantity;
			}
		}

		private void UpdateDomainParametersIntegratedPhysicalQuantity(PhysicalQuantity integratedPhysicalQuantity)
		{
			// Only time-domain and time-filtered entities receive the quantity; frequency and DC
			// entities keep their own.
			foreach (IDomainStaticDataEntity dataEntity in GetDataEntities().OfType<IDomainStaticDataEntity>().Where(dataEntity =>
				                                                                                                        dataEntity.DataEntityDomain == DataEntityDomain.TimeDomain ||
				                                                                                                        dataEntity.DataEntityDomain == DataEntityDomain.TimeFiltered))
			{
				dataEntity.DomainParameters.PhysicalQuantity = integratedPhysicalQuantity;
			}

			// Re-running the parent-chain handling rechecks the new integrated quantity against
			// the sensor chain.
			HandleParentChainChanged();
		}

		private void UpdateLineCount()
		{
			// Lines are points divided by 2.56 and rounded, e.g. 2048 points give 800 lines.
			LineCount = (Int32) Math.Round(PointCount / 2.56f);
		}

		private void UpdatePointCount()
		{
			// Points are lines times 2.56 and rounded, e.g. 800 lines give 2048 points.
			PointCount = (Int32) Math.Round(LineCount * 2.56f);
		}

		#endregion
	}
}
