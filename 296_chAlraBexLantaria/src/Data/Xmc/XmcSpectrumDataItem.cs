using System;
using System.Linq;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;

using IXmcSpectrumDataEntity = ch.AlraBex.Lantaria.Configuration.Xmc.IXmcSpectrumDataEntity;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
	/// <summary>
	/// Represents a spectrum data item.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[ProtoContract]
	public sealed partial class XmcSpectrumDataItem : XmcPrimaryDynamicDataItem, ILantariaSpectrumDataItem
	{
		// Field(s).

		[ProtoIgnore]
		private IXmcSpectrumDataEntity _configuration = null;

		/// <summary>
		/// Protobuf field numbers are the wire identity of each member, so renumbering or reusing
		/// one breaks reading of data that is already stored.
		/// </summary>
		[ProtoMember(1)]
		private readonly LantariaPolarValue[] _rawValue = null;
		/// <summary>
		/// Selects which payload is populated: true means _rawValue holds the lines, false means
		/// _amplitudeRawValue does; the other array stays null.
		/// </summary>
		[ProtoMember(2)]
		private readonly bool _hasPhase;
		[ProtoMember(3)]
		private readonly Int32 _sourceWaveformSize;

		/// <summary>
		/// Filled only by the amplitude-only constructors, which also set _hasPhase to false.
		/// </summary>
		[ProtoMember(4)]
		private readonly Single[] _amplitudeRawValue = null;


		// Propert(y|ies).

		/// <summary>
		/// Gets the raw polar spectrum values.
		/// </summary>
		/// <value>
		/// The raw polar spectrum values.
		/// </value>
		public LantariaPolarValue[] RawValue
		{
			get { return this._rawValue; }
		}

		/// <summary>
		/// Gets a boolean indicating if the result features a pair of values per line, when <see langword="true"/>, or a single value per line when <see langword="false"/>.
		/// </summary>
		/// <value>
		/// A boolean indicating if the result features a pair of values per line, when <see langword="true"/>, or a single value per line when <see langword="false"/>.
		/// </value>
		public bool HasPhase
		{
			get { return this._hasPhase; }
		}

		/// <summary>
		/// Gets the size of the waveform the spectrum was computed from.
		/// </summary>
		/// <value>
		/// The size of the waveform the spectrum was computed from.
		/// </value>
		public Int32 SourceWaveformSize
		{
			get { return this._sourceWaveformSize; }
		}

		/// <summary>
		/// Gets the raw spectrum amplitude values.
		/// </summary>
		/// <value>
		/// The raw spectrum amplitude values.
		/// </value>
		public Single[] AmplitudeRawValue
		{
			get { return this._amplitudeRawValue; }
		}


		/// <summary>
		/// Gets the complex spectrum values.
		/// </summary>
		/// <value>
		/// The complex spectrum values.
		/// </value>
		public LantariaPhasorValue[] PhaseLines
		{
			get { return this.GetPhasorValue(); }
		}


		/// <summary>
		/// Gets the complex spectrum values.
		/// </summary>
		/// <value>
		/// The complex spectrum values.
		/// </value>
		public LantariaFrequencyLineValue[] Lines
		{
			get { return this.GetFrequencyLineValue(); }
		}


		/// <summary>
		/// Gets the alternate spectrum values.
		/// </summary>
		/// <value>
		/// The alternate spectrum values.
		/// </value>
		/// <remarks>
		/// This is a synonym property for <see cref="PolarValues"/>, here to respect the <see cref="ILantariaSpectrumDataItem"/>
		/// interface contract.
		/// </remarks>
		public LantariaPolarValue[] Value
		{
			get { return this.GetPolarValue(); }
		}


		/// <summary>
		/// Gets the polar lines amplitude values.
		/// </summary>
		/// <value>
		/// The polar lines amplitude values.
		/// </value>
		public LantariaPolarValue[] PolarValues
		{
			get { return this.GetPolarValue(); }
		}

		/// <summary>
		/// Gets amplitude lines amplitude values.
		/// </summary>
		/// <value>
		/// Amplitude lines amplitude values.
		/// </value>
		public Single[] RawAmplitudeValue
		{
			get { return this.AmplitudeRawValue; }
		}

		/// <summary>
		/// Gets amplitude lines amplitude values.
		/// </summary>
		/// <value>
		/// The amplitude lines amplitude values.
		/// </value>
		public Single[] AmplitudeValues
		{
			get { return this.GetAmplitudeValues(); }
		}


		/// <summary>
		/// Gets the spectrum frequency values.
		/// </summary>
		/// <value>
		/// The spectrum frequency values.
		/// </value>
		public Single[] FrequencyValues
		{
			get { return this.GetFrequencyValues(); }
		}


		/// <summary>
		/// Gets the spectrum phase values.
		/// </summary>
		/// <value>
		/// The spectrum phase values.
		/// </value>
		public Single[] PhaseValues
		{
			get { return this.GetPhaseValues(); }
		}


		/// <summary>
		/// Gets the spectrum values line count.
		/// </summary>
		/// <value>
		/// The spectrum values line count.
		/// </value>
		public Int32 LinesCount
		{
			get
			{
				// The HasPhase flag picks the array to count; an item without a measurement
				// reports zero lines instead of dereferencing a null array.
				return this.HasMeasurement
						? this.HasPhase
							? this.RawValue.Length
							: this.AmplitudeRawValue.Length
						: 0;
			}
		}


		/// <summary>
		/// Gets the configured spectrum values line count.
		/// </summary>
		/// <value>
		/// The configured spectrum values line count.
		/// </value>
		public Int32 ConfiguredLinesCount
		{
			get
			{
				// The line count includes the zero-frequency line, so the configured count is one
				// less, e.g. 401 stored lines give 400. Without a measurement this yields -1.
				return this.LinesCount - 1;
			}
		}

		/// <summary>
		/// Gets the XMC-specific configuration for this item.
		/// </summary>
		/// <value>
		/// The XMC-specific configuration for this item.
		/// </value>
		public IXmcSpectrumDataEntity Configuration
		{
			get { return this._configuration; }
			set { this._configuration = value; }
		}

		/// <summary>
		/// Gets or sets the generic configuration for this item.
		/// </summary>
		/// <value>
		/// The generic configuration for this item.
		/// </value>
		ISpectrumDataEntity ILantariaSpectrumDataItem.Configuration
		{
			get { return _configuration; }
			set { _configuration = value as IXmcSpectrumDataEntity; }
		}


		/// <summary>
		/// Gets the spectrum type.
		/// </summary>
		/// <value>
		/// The spectrum type.
		/// </value>
		public override DataType DataType
		{
			get { return DataType.Spectrum; }
		}

		/// <summary>
		/// Gets a boolean indicating if the item has a measurement value.
		/// </summary>
		/// <value>
		/// A boolean indicating if the item has a measurement value.
		/// </value>
		public override Boolean HasMeasurement
		{
			// Either payload array being non-null counts as a measurement, so a header-only item
			// has both arrays null.
			get { return this.RawValue != null || this.AmplitudeRawValue != null; }
		}

		/// <summary>
		/// Gets the item data size.
		/// </summary>
		/// <value>
		/// The item data size.
		/// </value>
		public override Int64 DataSize
		{
			get
			{
				// Each line is counted as 4-byte values, two per line when phase is present, e.g.
				// 401 polar lines give 401 * 2 * 4 = 3208 bytes and 401 amplitude lines give 1604.
				return !HasMeasurement
						? 0L
						: HasPhase
							? (RawValue.Length * 2) * 4
							: AmplitudeRawValue.Length * 4;
			}
		}

		/// <summary>
		/// Gets a boolean indicating if this spectrum is a full spectrum or not.
		/// </summary>
		/// <value>
		/// A boolean indicating if this spectrum is a full spectrum or not.
		/// </value>
		public Boolean IsFullSpectrum
		{
			get
			{
				// XMC only features partial spectrum.
				return false;
			}
		}

		/// <summary>
		/// Used to wrap an offset phase back into the rectifier range by one full turn.
		/// </summary>
		private const Single TWO_PI = 2 * (Single) Math.PI;


		#region Constructor(s).
		/// <summary>
		/// Initializes a new instance of the <see cref="XmcSpectrumDataItem"/> class.
		/// </summary>
		public XmcSpectrumDataItem(
		ILantariaDataEntityIdentifier identifier,
		DateTime timeStamp,
		LantariaPolarValue[] polarValues,
		Int32 sourceWaveformSize,
		XmcSamplingSettings samplingSettings,
		Boolean hasSpeed,
		Single startSpeedValue,
		Single endSpeedValue,
		TimeSpan startDeltaTime,
		TimeSpan endDeltaTime,
		Single startSamplingFrequency,
		Single endSamplingFrequency,
		Single startDcValue,
		Single endDcValue,
		Single startCmvValue,
		Single endCmvValue,
		XmcDataFlags flags,
		Int32 pointCountPerRotation,
		Boolean headerOnly = false
)
			: base(identifier, timeStamp, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
		{
			// Sampling settings are only required when values are given, because the frequency
			// axis is derived from their bandwidth.
			if (polarValues != null && samplingSettings == null) throw new ArgumentNullException("samplingSettings");
			// A null payload is accepted only for an explicit header-only item.
			if (polarValues == null && headerOnly == false) throw new ArgumentNullException("polarValues");

			this._rawValue = polarValues;
			this._sourceWaveformSize = sourceWaveformSize;
			// The polar constructor always marks the item as carrying phase, so HasPhase and the
			// populated array stay consistent.
			this._hasPhase = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcSpectrumDataItem"/> class.
		/// </summary>
		public XmcSpectrumDataItem(
		ILantariaDataEntityIdentifier identifier,
		DateTime timeStamp,
		Single[] amplitudeValues,
		Int32 sourceWaveformSize,
		XmcSamplingSettings samplingSettings,
		Boolean hasSpeed,
		Single startSpeedValue,
		Single endSpeedValue,
		TimeSpan startDeltaTime,
		TimeSpan endDeltaTime,
		Single startSamplingFrequency,
		Single endSamplingFrequency,
		Single startDcValue,
		Single endDcValue,
		Single startCmvValue,
		Single endCmvValue,
		XmcDataFlags flags,
		Int32 pointCountPerRotation,
		Boolean headerOnly = false
)
			: base(identifier, timeStamp, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
		{
			if (amplitudeValues != null && samplingSettings == null) throw new ArgumentNullException("samplingSettings");
			if (amplitudeValues == null && headerOnly == false) throw new ArgumentNullException("amplitudeValues");

			this._amplitudeRawValue = amplitudeValues;
			this._sourceWaveformSize = sourceWaveformSize;
			// The amplitude constructor always marks the item as phase-less, so only
			// _amplitudeRawValue is read.
			this._hasPhase = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcSpectrumDataItem"/> class.
		/// </summary>
		public XmcSpectrumDataItem(
		IXmcSpectrumDataEntity entity,
		DateTime timeStamp,
		LantariaPolarValue[] polarValues,
		Int32 sourceWaveformSize,
		XmcSamplingSettings samplingSettings,
		Boolean hasSpeed,
		Single startSpeedValue,
		Single endSpeedValue,
		TimeSpan startDeltaTime,
		TimeSpan endDeltaTime,
		Single startSamplingFrequency,
		Single endSamplingFrequency,
		Single startDcValue,
		Single endDcValue,
		Single startCmvValue,
		Single endCmvValue,
		XmcDataFlags flags,
		Int32 pointCountPerRotation,
		Boolean headerOnly = false
)
			: this(entity.Identifier, timeStamp, polarValues, sourceWaveformSize, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation, headerOnly)
		{
			this._configuration = entity;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcSpectrumDataItem"/> class.
		/// </summary>
		public XmcSpectrumDataItem(
		IXmcSpectrumDataEntity entity,
		DateTime timeStamp,
		Single[] amplitudeValues,
		Int32 sourceWaveformSize,
		XmcSamplingSettings samplingSettings,
		Boolean hasSpeed,
		Single startSpeedValue,
		Single endSpeedValue,
		TimeSpan startDeltaTime,
		TimeSpan endDeltaTime,
		Single startSamplingFrequency,
		Single endSamplingFrequency,
		Single startDcValue,
		Single endDcValue,
		Single startCmvValue,
		Single endCmvValue,
		XmcDataFlags flags,
		Int32 pointCountPerRotation,
		Boolean headerOnly = false
)
			: this(entity.Identifier, timeStamp, amplitudeValues, sourceWaveformSize, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation, headerOnly)
		{
			this._configuration = entity;
		}

		/// <summary>
		/// Initializes a new header only instance of the <see cref="XmcSpectrumDataItem"/> class.
		/// </summary>
		public XmcSpectrumDataItem(IXmcSpectrumDataEntity entity, DateTime timeStamp, Boolean headerOnly = false)
			: this(entity, timeStamp, (Single[]) null, 0, null, false, 0, 0, new TimeSpan(), new TimeSpan(), 0, 0, 0, 0, 0, 0, XmcDataFlags.None, 0, headerOnly)
		{
		}

		/// <summary>
		/// Parameterless constructor used by protobuf-net, which fills the fields after
		/// construction.
		/// </summary>
		public XmcSpectrumDataItem()
			: base()
		{
		}
		#endregion
		



		/// <summary>
		/// Gets the frequency values for the requested <see cref="SamplingMode"/>.
		/// </summary>
		/// <param name="samplingMode">The desired sampling mode in which to output frequencies.</param>
		/// <returns>The frequency values for the requested <see cref="SamplingMode"/>.</returns>
		public Single[] GetFrequencyValues(SamplingMode samplingMode)
		{
			// Without a measurement there is no line count, so null is returned before
			// SamplingSettings is touched.
			if (HasMeasurement == false) return null;
			if (this.SamplingSettings.Mode == samplingMode)
				return this.GetFrequencyValues();

			// Converting between free-running and synchronous axes needs the rotation speed, so a
			// missing speed throws instead of returning a wrong scale.
			if (IsSpeedAvailable == false)
				throw new InvalidOperationException("Speed reference is required to evaluate frequency line values.");

			var frequencyStep = this.GetFrequencyStep(samplingMode);
			var frequencyLines = new Single[this.HasPhase ? this.RawValue.Length : this.AmplitudeRawValue.Length];
			for (var index = 0; index < frequencyLines.Length; index++)
			{
				// Line 0 is the zero-frequency line; line i lies at i times the step.
				frequencyLines[index] = index * frequencyStep;
			}
			return frequencyLines;
		}


		/// <summary>
		/// Gets a boolean indicating if it is possible to calculate the frequency values for a given <see cref="SamplingMode"/>.
		/// </summary>
		/// <param name="samplingMode">The desired <see cref="SamplingMode"/>.</param>
		/// <returns>A boolean indicating if it is possible to calculate the frequency values for a given <see cref="SamplingMode"/>.</returns>
		public Boolean CanGetFrequencyValues(SamplingMode samplingMode)
		{
			if (HasMeasurement == false)
				return false;

			// The native mode is always convertible; the other mode needs a speed that is present
			// and not zero, since GetFrequencyStep divides by it.
			if (this.SamplingSettings.Mode != samplingMode)
			{
				return IsSpeedAvailable
						? !Speed.Equals(0)
						: false;
			}
			return true;
		}


		/// <summary>
		/// Gets a boolean indicating if it is possible to calculate corresponding time domain amplitudes.
		/// </summary>
		/// <returns>A boolean indicating if it is possible to calculate corresponding time domain amplitudes.</returns>
		public Boolean CanGetAmplitudeValues()
		{
			return HasMeasurement
					? CanCalculateIntegratedAmplitudes()
					: false;
		}


		/// <summary>
		/// Tries to retrieve the XMC-specific configuration associated with the item.
		/// </summary>
		/// <returns>
		/// The XMC-specific configuration associated with the item, or <see langword="Nothing"/> if no configuration could be found.
		/// </returns>
		protected override T GetConfiguration<T>()
		{
			return this._configuration as T;
		}

		/// <summary>
		/// Associates the specified XMC-specific configuration to the item.
		/// </summary>
		/// <param name="configuration">The configuration to associate.</param>
		protected override void SetConfiguration<T>(T configuration)
		{
			this._configuration = configuration as IXmcSpectrumDataEntity;
		}

		private Single GetFrequencyStep(SamplingMode samplingMode)
		{
			if (this.SamplingSettings.Mode == samplingMode)
				return this.SamplingSettings.Bandwidth / this.ConfiguredLinesCount;

			if (IsSpeedAvailable == false)
				throw new InvalidOperationException("Speed reference is required to evaluate frequency step.");

			var linesCount = this.HasPhase ? this.RawValue.Length : this.AmplitudeRawValue.Length;
			// Free-running to synchronous divides by speed, e.g. a bandwidth of 1000 over 400
			// lines at a speed of 25 gives 1000 / (400 * 25) = 0.1 per line.
			if ((this.SamplingSettings.Mode == SamplingMode.FixedFrequency) && (samplingMode == SamplingMode.OrderTracked))
				return this.SamplingSettings.Bandwidth / ((linesCount - 1) * this.Speed);

			// Synchronous to free-running multiplies by speed, e.g. a bandwidth of 10 over 400
			// lines at a speed of 25 gives 10 * 25 / 400 = 0.625 per line.
			if ((this.SamplingSettings.Mode == SamplingMode.OrderTracked) && (samplingMode == SamplingMode.FixedFrequency))
				return (this.SamplingSettings.Bandwidth * this.Speed) / (linesCount - 1);

			// Only the two mode pairs above can be converted; any other mode combination is
			// rejected.
			throw new System.NotSupportedException();
		}

		private Single GetFrequencyStep()
		{
			return this.GetFrequencyStep(this.SamplingSettings.Mode);
		}


		private Single[] GetFrequencyValues()
		{
			if (!HasMeasurement) return null;

			var linesCount = this.HasPhase ? this.RawValue.Length : this.AmplitudeRawValue.Length;
			// Same step as the native branch of GetFrequencyStep, so both paths produce the same
			// axis in the sampling mode.
			var frequencyStep = this.SamplingSettings.Bandwidth / this.ConfiguredLinesCount;
			var frequencyLines = new Single[linesCount];
			for (var index = 0; index < linesCount; index++)
			{
				frequencyLines[index] = index * frequencyStep;
			}
			return frequencyLines;
		}


		private Boolean CanCalculateIntegratedAmplitudes()
		{
			// Needs a configuration; without integration, or when free-running, speed is not
			// needed, otherwise a positive speed is required.
			return this._configuration.IntegrationCount == 0
					|| this.SamplingSettings.Mode == SamplingMode.FixedFrequency
					|| (IsSpeedAvailable && this.Speed > 0.0);
		}


		private Single CalculatePhase(Single phase, Single offset)
		{
			phase += offset;
			// The wrap bounds come from the configured phase rectifier, converted to the reference
			// unit before comparison.
			var minPhaseValue = SystemRectifierProvider.Phase.GetMinimumValue(this.Configuration.PhaseMeasuredDataRectifier).ConvertToReference().Value;
			var maxPhaseValue = SystemRectifierProvider.Phase.GetMaximumValue(this.Configuration.PhaseMeasuredDataRectifier).ConvertToReference().Value;
			
			// Only one turn is added or removed, so the result stays in range only while the
			// offset phase lies within one turn of it.
			if (phase > maxPhaseValue)
				phase -= TWO_PI;

			else if (phase < minPhaseValue)
				phase += TWO_PI;

			return phase;
		}
	}
}
