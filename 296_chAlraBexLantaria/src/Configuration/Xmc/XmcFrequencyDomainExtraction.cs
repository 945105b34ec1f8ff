/*
 * Describes one frequency-domain extraction in the configuration tree: the band to extract (start
 * and stop in hertz or orders), the rectifier and line selection to use, and three outputs for
 * amplitude, phase and frequency, addressed by the fixed indices 0, 1 and 2. Both constructors set
 * the default rectifier and then create the three outputs, and CopyFrom rebuilds those outputs so
 * that the copy owns them. The per-output queries for physical quantity, default display range and
 * rectifiers dispatch on the output index. Several of them delegate to the parent processing
 * block, which may be absent, so they return null rather than fail. ValidateNode adds warnings
 * that depend on the parent block type and the chosen rectifier.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public class XmcFrequencyDomainExtraction : XmcExtractionProcessing
	{
		/// <summary>
		/// Nominal rotational speed in Hz. Set to 50.
		/// </summary>
		private const float NOMINAL_ROTATION_SPEED_HZ = 50;

		/// <summary>
		/// These values serve as the Index of each output created in SetOutputs and as the switch
		/// labels in the display and rectifier methods, while GetPhysicalQuantity compares against
		/// the outputs' stored Index instead, so the two must stay equal.
		/// </summary>
		public const int AMPLITUDE_OUTPUT_INDEX = 0x00;
		public const int PHASE_OUTPUT_INDEX = 0x01;
		public const int FREQUENCY_OUTPUT_INDEX = 0x02;

		/// <summary>
		/// Created by SetOutputs during construction and replaced in CopyFrom. They are exposed
		/// only through getters, so callers cannot swap them.
		/// </summary>
		private XmcExtractionOutput _outputAmplitude;
		private XmcExtractionOutput _outputPhase;
		private XmcExtractionOutput _outputFrequency;

        /// <summary>
        /// Lists the persisted properties, each as a name with a getter and a setter.
        /// FrequencyLinesSelection and Rectifier are stored as XML id references rather than
        /// inline. The factory rebuilds nodes through the private constructor with their saved id,
        /// and the base definition is passed last, so the inherited properties are persisted too.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcFrequencyDomainExtraction> PersistanceDefinition = new PersistedElementDefinition<XmcFrequencyDomainExtraction>(nameof(XmcFrequencyDomainExtraction),
																																 new IPropertyDefinition<XmcFrequencyDomainExtraction>[] {
																																 new ObjectDefinition<XmcFrequencyDomainExtraction, XmcFrequencyLinesSelection>(nameof(FrequencyLinesSelection),
                                                                                                                                                                 n => n.FrequencyLinesSelection,
                                                                                                                                                                 (n, v) => n.FrequencyLinesSelection = v, true)
                                                                                                    { IsXmlIdReference = true },
                                                                                                 new ObjectDefinition<XmcFrequencyDomainExtraction, Rectifier>(nameof(Rectifier),
                                                                                                                                                               n => n.Rectifier,
                                                                                                                                                               (n, v) => n.Rectifier = v, true)
                                                                                                    { IsXmlIdReference = true },
                                                                                                 new ObjectDefinition<XmcFrequencyDomainExtraction, XmcFrequencyBandUnit>(nameof(BandUnit),
                                                                                                                                                                          n => n.BandUnit,
                                                                                                                                                                          (n, v) => n.BandUnit = v, true),
                                                                                                 new ObjectDefinition<XmcFrequencyDomainExtraction, float>(nameof(BandStart), 
                                                                                                                                                           n => n.BandStart, 
                                                                                                                                                           (n, v) => n.BandStart = v, true),
                                                                                                 new ObjectDefinition<XmcFrequencyDomainExtraction, float>(nameof(BandStop), 
                                                                                                                                                           n => n.BandStop, 
                                                                                                                                                           (n, v) => n.BandStop = v, true),
                                                                                                 new ObjectDefinition<XmcFrequencyDomainExtraction, bool>(nameof(AddSidebands), 
                                                                                                                                                        n => n.AddSidebands, 
                                                                                                                                                        (n, v) => n.AddSidebands = v, true),
                                                                                                 new ObjectDefinition<XmcFrequencyDomainExtraction, bool>(nameof(Residual), 
                                                                                                                                                        n => n.Residual, 
                                                                                                                                                        (n, v) => n.Residual = v, true),
                                                                                                 new ObjectDefinition<XmcFrequencyDomainExtraction, bool>(nameof(ApplyQualityToBandInterpolatedPeak),
                                                                                                                                                        n => n.ApplyQualityToBandInterpolatedPeak,
                                                                                                                                                        (n, v) => n.ApplyQualityToBandInterpolatedPeak = v, true),
                                                                                                 },
                                                                                                 id => new XmcFrequencyDomainExtraction(id),
                                                                                                 XmcExtractionProcessing.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType
		{
			get { return XmcConfigurationNodeTypeProvider.XmcFrequencyDomainExtraction; }
		}

		public override IElementDefinition ElementDefinition
		{
            get { return PersistanceDefinition; }
		}

		public override XmcExtractionType ExtractionType
		{
			get { return XmcExtractionType.FrequencyDomain; }
		}

		/// <summary>
		/// Reads the stored "Parent" value as a frequency-domain processing block. The methods
		/// below guard it with null checks before use.
		/// </summary>
		[DependsOnProperty("Parent")]
		public IXmcFrequencyDomainProcessingBlock ProcessingBlock
		{
			get { return GetValue<IXmcFrequencyDomainProcessingBlock>("Parent"); }
		}

		public XmcFrequencyLinesSelection FrequencyLinesSelection { get; set; }

		/// <summary>
		/// These attributes declare per-device checks on the chosen rectifier. A null rectifier
		/// only raises a warning, which is why GetDefaultMaxFullDisplayValue checks the preferred
		/// rectifier for null.
		/// </summary>
		[RectifierFeatureValidation("7E46D378-A600-4230-84A0-C342B4DE8DB4", FeatureValidator.Device.Xmv16, FeatureValidator.Right.Prohibited, "FrequencyDomainLineBandPeakBandPeak")]
		[RectifierFeatureValidation("7E46D378-A600-4230-84A0-C342B4DE8DB4", FeatureValidator.Device.Xmvs16, FeatureValidator.Right.Prohibited, "FrequencyDomainLineBandPeakBandPeak")]
		[PafraRectifierValidation("BB0FF830-5404-4F0A-BFD8-2B15A0211427", FeatureValidator.Device.Xmc16)]
		[PafraRectifierValidation("BB0FF830-5404-4F0A-BFD8-2B15A0211427", FeatureValidator.Device.Xmv16)]
		[PafraRectifierValidation("BB0FF830-5404-4F0A-BFD8-2B15A0211427", FeatureValidator.Device.Xmvs16)]
		[NotNullValidation(ValidationResultLevel.Warning)]
		public Rectifier Rectifier { get; set; }
		/// <summary>
		/// Selects how BandStart and BandStop are read: as orders when set to Order, and as hertz
		/// otherwise (see the frequency cases of the display-value methods).
		/// </summary>
		public XmcFrequencyBandUnit BandUnit { get; set; }

		/// <summary>
		/// The range validation is attached to BandStart only. BandStop carries no attribute of its
		/// own.
		/// </summary>
		[ExtractionBandRangeValidation("A309F909-D6C0-4afe-AECD-E743F567D164")]
		public float BandStart { get; set; }
		public float BandStop { get; set; }

		/// <summary>
		/// A failed sidebands check is reported at ActivationError level rather than as a warning.
		/// </summary>
		[SideBandValidation("9E41694F-97D4-4060-9C5D-FC0DBB591918", Level = ValidationResultLevel.ActivationError)]
		public bool AddSidebands { get; set; }

		public bool Residual { get; set; }

		public XmcExtractionOutput OutputAmplitude
		{
			get { return _outputAmplitude; }
		}

		public XmcExtractionOutput OutputPhase
		{
			get { return _outputPhase; }
		}

		public XmcExtractionOutput OutputFrequency
		{
			get { return _outputFrequency; }
		}

		public override ReadOnlyCollection<XmcExtractionOutput> Outputs
		{
			// Builds a new read-only list on each call, always in the order amplitude, phase,
			// frequency, which matches indices 0, 1 and 2 as set up in SetOutputs.
			get { return (new[] { OutputAmplitude, OutputPhase, OutputFrequency }).ToList().AsReadOnly(); }
		}

		public static Rectifier[] SupportedRectifiers
		{
			get
			{
				// Returns a new array of five rectifiers on each call. The first of them, band
				// RMS, is also the default that the constructors assign.
				return new[]
					   {
                           SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
                           SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak,
                           SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak,
                           SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
                           SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak
					   };
			}
		}

		public bool ApplyQualityToBandInterpolatedPeak { get; set; }

		/// <summary>
		/// Rectifier is assigned before Initialize, so a newly created node already has the band
		/// RMS rectifier when its outputs are built.
		/// </summary>
		public XmcFrequencyDomainExtraction()
		{
			Rectifier = SystemRectifierProvider.FrequencyDomain.BandRms.Rms;
			Initialize();
		}

		/// <summary>
		/// Used by the persistence factory to rebuild a node under its saved id. It applies the
		/// same defaults, which the loaded property values then overwrite.
		/// </summary>
		private XmcFrequencyDomainExtraction(Guid id)
			: base(id)
		{
			Rectifier = SystemRectifierProvider.FrequencyDomain.BandRms.Rms;
			Initialize();
		}

		/// <summary>
		/// Copies the base state first. When the source is of a different type, only that base copy
		/// happens.
		/// </summary>
		protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			var xmcFrequencyDomainExtraction = sourceNode as XmcFrequencyDomainExtraction;
			if (xmcFrequencyDomainExtraction != null)
			{
				AddSidebands = xmcFrequencyDomainExtraction.AddSidebands;
				BandStart = xmcFrequencyDomainExtraction.BandStart;
				BandStop = xmcFrequencyDomainExtraction.BandStop;
				BandUnit = xmcFrequencyDomainExtraction.BandUnit;
				Rectifier = xmcFrequencyDomainExtraction.Rectifier;
				FrequencyLinesSelection = xmcFrequencyDomainExtraction.FrequencyLinesSelection;
				Residual = xmcFrequencyDomainExtraction.Residual;
				ApplyQualityToBandInterpolatedPeak = xmcFrequencyDomainExtraction.ApplyQualityToBandInterpolatedPeak;

				// Each output is rebuilt with this node as owner while keeping the source's index.
				// If a source output were null, the output created by this node's constructor
				// would stay in place.
				if (xmcFrequencyDomainExtraction.OutputAmplitude != null)
				{
					_outputAmplitude = new XmcExtractionOutput(this, xmcFrequencyDomainExtraction.OutputAmplitude.Index);
				}
				if (xmcFrequencyDomainExtraction.OutputFrequency != null)
				{
					_outputFrequency = new XmcExtractionOutput(this, xmcFrequencyDomainExtraction.OutputFrequency.Index);
				}
				if (xmcFrequencyDomainExtraction.OutputPhase != null)
				{
					_outputPhase = new XmcExtractionOutput(this, xmcFrequencyDomainExtraction.OutputPhase.Index);
				}
			}
		}

		/// <summary>
		/// Runs the base checks, then adds warnings that depend on the parent block type and the
		/// chosen rectifier.
		/// </summary>
		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);

			// For a dynamic parent block with the band interpolated peak rectifier, the window
			// type is checked twice, once per comparison. A window of either Hanning256 or
			// Hanning128 therefore produces its own BandInterpolatedPeakNotValidWindows warning.
			if (ProcessingBlock is XmcDynamicProcessingBlock && SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak.Equals(Rectifier))
			{
				this.ValidateProperty(e => ((XmcDynamicProcessingBlock)e.ProcessingBlock).PrincipalProcessing.WindowType, ValidationResultLevel.Warning, XmcValidationResultMessageProvider.BandInterpolatedPeakNotValidWindows, validator: new ComparisonValidator<XmcFrequencyDomainExtraction, XmcDynamicProcessingWindowType>(ComparisonOperator.NotEqual, XmcDynamicProcessingWindowType.Hanning256), results: results);
				this.ValidateProperty(e => ((XmcDynamicProcessingBlock)e.ProcessingBlock).PrincipalProcessing.WindowType, ValidationResultLevel.Warning, XmcValidationResultMessageProvider.BandInterpolatedPeakNotValidWindows, validator: new ComparisonValidator<XmcFrequencyDomainExtraction, XmcDynamicProcessingWindowType>(ComparisonOperator.NotEqual, XmcDynamicProcessingWindowType.Hanning128), results: results);
			}

			// For dual-shaft absolute and one-second spectral aggregation parents, Rectifier is
			// validated against band interpolated peak and reported with the
			// BandInterpolatedPeakNotValidProcessingBlock warning.
			if (ProcessingBlock is XmcDualShaftAbsoluteProcessingBlock ||
				ProcessingBlock is XmcOneSecondSpectralDataAggregationProcessingBlock)
			{
				this.ValidateProperty(e => e.Rectifier, ValidationResultLevel.Warning, XmcValidationResultMessageProvider.BandInterpolatedPeakNotValidProcessingBlock, validator: new EquatableWithValidator<XmcFrequencyDomainExtraction, Rectifier>(e => SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak, nameof(SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak), false), results: results);
			}
		}

		/// <summary>
		/// Matches outputIndex against each output's stored Index. An index that matches none of
		/// them throws ArgumentOutOfRangeException, whereas the switch-based methods below throw
		/// NotSupportedException.
		/// </summary>
		internal override PhysicalQuantity GetPhysicalQuantity(int outputIndex)
		{
			if (outputIndex == OutputAmplitude.Index)
			{
				// The amplitude quantity comes from the parent block in principal measurement mode
				// and is null when there is no parent.
				return ProcessingBlock?.GetFrequencyDomainPhysicalQuantity(XmcMeasurementMode.Principal);
			}

			if (outputIndex == OutputPhase.Index)
			{
				return SystemUnitsProvider.PhysicalQuantities.Phase;
			}

			if (outputIndex == OutputFrequency.Index)
			{
				// Frequency is reported only once the parent's sampling settings exist. Without a
				// parent or without sampling settings the result is null.
				if (ProcessingBlock?.SamplingSettings == null)
				{
					return null;
				}

				return SystemUnitsProvider.PhysicalQuantities.Frequency;
			}

			throw new ArgumentOutOfRangeException(nameof(outputIndex));
		}

		/// <summary>
		/// Default lower display bound per output: zero for amplitude in its quantity's default
		/// unit (null when that quantity is unknown), zero degrees for phase, and the band start
		/// for frequency.
		/// </summary>
		internal override PhysicalValue GetDefaultMinFullDisplayValue(int outputIndex)
		{
			switch (outputIndex)
			{
				case AMPLITUDE_OUTPUT_INDEX:
					var amplitudePhysicalQuantity = GetPhysicalQuantity(AMPLITUDE_OUTPUT_INDEX);
					if (amplitudePhysicalQuantity != null)
					{
						return new PhysicalValue(0, amplitudePhysicalQuantity.DefaultUnit);
					}
					return null;
				case PHASE_OUTPUT_INDEX:
					return new PhysicalValue(0, SystemUnitsProvider.Units.Degree);
				case FREQUENCY_OUTPUT_INDEX:
					if (BandUnit == XmcFrequencyBandUnit.Order)
					{
						// In order mode BandStart is divided by the nominal 50 Hz before being
						// treated as orders. For example, BandStart 100 gives 2 orders, which are
						// then converted to the tracked-frequency default unit and rounded to
						// significant digits.
						return new PhysicalValue(BandStart / NOMINAL_ROTATION_SPEED_HZ, SystemUnitsProvider.Units.Orders).ConvertTo(SystemUnitsProvider.PhysicalQuantities.TrackedFrequency.DefaultUnit).RoundSignificantDigits();
					}
					else
					{
						// In hertz mode BandStart is converted from hertz to the frequency
						// quantity's default unit and then rounded.
						return new PhysicalValue(BandStart, SystemUnitsProvider.Units.Hertz).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Frequency.DefaultUnit).RoundSignificantDigits();
					}
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Default upper display bound per output. It mirrors GetDefaultMinFullDisplayValue, but
		/// uses BandStop for frequency and 360 degrees for phase.
		/// </summary>
		internal override PhysicalValue GetDefaultMaxFullDisplayValue(int outputIndex)
		{
			switch (outputIndex)
			{
				case AMPLITUDE_OUTPUT_INDEX:
					if (ProcessingBlock != null)
					{
						var amplitudeMaxFullDisplayValue = ProcessingBlock.GetAmplitudeMaxFullDisplayValue(XmcMeasurementMode.Principal);
						// Returns null unless the parent supplies an amplitude maximum and a
						// preferred rectifier exists. For amplitude the preferred rectifier is
						// Rectifier itself, so this check also covers an unset Rectifier before
						// GetMeasuredDataRectifier is used.
						if (amplitudeMaxFullDisplayValue != null && GetPreferredRectifier(AMPLITUDE_OUTPUT_INDEX) != null)
						{							
							// Converts the parent's maximum from the rectifier the data is
							// measured with into the configured one and keeps the original unit.
							// For example, with ScaledPeak the data is measured as band RMS, so
							// the maximum is converted from RMS to ScaledPeak.
							return new PhysicalValue(GetMeasuredDataRectifier(AMPLITUDE_OUTPUT_INDEX).ConvertTo(GetPreferredRectifier(AMPLITUDE_OUTPUT_INDEX), amplitudeMaxFullDisplayValue.Value), amplitudeMaxFullDisplayValue.Unit).RoundSignificantDigits();
						}
						return null;
					}
					return null;
				case PHASE_OUTPUT_INDEX:
					return new PhysicalValue(360, SystemUnitsProvider.Units.Degree);
				case FREQUENCY_OUTPUT_INDEX:
					if (BandUnit == XmcFrequencyBandUnit.Order)
					{
                        return new PhysicalValue(BandStop / NOMINAL_ROTATION_SPEED_HZ, SystemUnitsProvider.Units.Orders).ConvertTo(SystemUnitsProvider.PhysicalQuantities.TrackedFrequency.DefaultUnit).RoundSignificantDigits();
					}
					else
					{
						return new PhysicalValue(BandStop, SystemUnitsProvider.Units.Hertz).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Frequency.DefaultUnit).RoundSignificantDigits();
					}
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// The rectifier in which each output's values are presented. Amplitude follows the
		/// configured Rectifier, phase uses cosine lag all-positive, and frequency has none.
		/// </summary>
		internal override Rectifier GetPreferredRectifier(int outputIndex)
		{
			switch (outputIndex)
			{
				case AMPLITUDE_OUTPUT_INDEX:
					return Rectifier;
				case PHASE_OUTPUT_INDEX:
					return SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
				case FREQUENCY_OUTPUT_INDEX:
					return null;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// The rectifier in which each output's raw data arrives. ScaledPeak and ScaledPeakPeak are
		/// derived from band RMS data and so map to Rms, while every other amplitude rectifier is
		/// used unchanged.
		/// </summary>
		internal override Rectifier GetMeasuredDataRectifier(int outputIndex)
		{
			switch (outputIndex)
			{
				case AMPLITUDE_OUTPUT_INDEX:
					if (Rectifier == SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak ||
						Rectifier == SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
					{
						return SystemRectifierProvider.FrequencyDomain.BandRms.Rms;
					}
					return Rectifier;
				case PHASE_OUTPUT_INDEX:
					// Phase arrives as cosine lead, negative and positive, which differs from the
					// preferred cosine lag, all positive, so phase values are converted between
					// the two conventions.
					return SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive;
				case FREQUENCY_OUTPUT_INDEX:
					return null;
				default:
					throw new NotSupportedException();
			}
		}

		private void Initialize()
		{
			SetOutputs();
		}

		private void SetOutputs()
		{
			// Each output is created with this node as owner and its fixed index. Outputs and the
			// index-based methods rely on this order and these indices.
			_outputAmplitude = new XmcExtractionOutput(this, AMPLITUDE_OUTPUT_INDEX);
			_outputPhase = new XmcExtractionOutput(this, PHASE_OUTPUT_INDEX);
			_outputFrequency = new XmcExtractionOutput(this, FREQUENCY_OUTPUT_INDEX);
		}
	}
}
