/*
 * Holds one spectrum in one of two forms: phasor lines, with HasPhase true, or amplitude-only
 * lines, with HasPhase false. Each constructor fills at most one of the two arrays. A header-only
 * item fills neither and reports no measurement. The frequency axis is derived from the bandwidth
 * divided by the line count minus one. When asked for the other sampling mode, it is converted
 * between fixed-frequency and order-tracked using the speed. The configuration entity is not
 * serialized. It must be set again before CanGetAmplitudeValues or CalculatePhase is used, because
 * both read it.
 */
using ProtoBuf;
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    /// <summary>
    /// Represents one spectrum item. item should be transmited:
    /// fundamental, full speed and full spectrum, i.e. number of liner of spectrum is 
    /// equal to number of spectral lines set in the acquisition settings
    /// </summary>
    [ProtoContract(AsReferenceDefault = false, UseProtoMembersOnly = true)]
    public sealed partial class XmxSpectrumDataItem : XmxPrimaryDynamicDataItem, ILantariaSpectrumDataItem
    {
        #region Constants
        /// <summary>
        /// Used by CalculatePhase to wrap a shifted phase back into the rectifier range.
        /// </summary>
        private const float TWO_PI                = (float)(Math.PI * 2);
        #endregion

        #region Fields

        /// <summary>
        /// Not part of the protobuf contract, so it is null after deserialization until a setter
        /// assigns it.
        /// </summary>
        [ProtoIgnore] private IXmxSpectrumDataEntity _configuration;

        /// <summary>
        /// Filled only by the phasor constructors, which also set _hasPhase to true.
        /// </summary>
        [ProtoMember(1)] private readonly LantariaPolarValue[] _rawValue;
        [ProtoMember(2)] private readonly bool            _hasPhase;
        /// <summary>
        /// Passed through from the constructors and never used in any calculation here.
        /// </summary>
        [ProtoMember(3)] private readonly int             _sourceWaveformSize;

        /// <summary>
        /// Spectrum data with amplitude only used for order tracking spectrum.  
        /// </summary>
        [ProtoMember(4)] private readonly float[] _amplitudeRawValue;

        #endregion

        #region Properties - Data access

        /// <summary>
        /// Return the phasor values
        /// </summary>
        public LantariaPolarValue[] RawValue => _rawValue;

        public bool HasPhase => _hasPhase;

        public int SourceWaveformSize => _sourceWaveformSize;

        public float[] AmplitudeRawValue => _amplitudeRawValue;

        public LantariaPhasorValue[] PhaseLines => GetPhasorValue();

        public LantariaFrequencyLineValue[] Lines => GetFrequencyLineValue();

        public LantariaPolarValue[] Value => GetPolarValue();

        public LantariaPolarValue[] PolarValues => GetPolarValue();

        public float[] RawAmplitudeValue => AmplitudeRawValue;

        public float[] AmplitudeValues =>GetAmplitudeValues();

        /// <summary>
        /// Builds the axis in the item's own sampling mode.
        /// </summary>
        public float[] FrequencyValues => GetFrequencyValues();

        public float[] PhaseValues => GetPhaseValues();

        /// <summary>
        /// Returns the number of lines of the spectrum item, including the DC for narrow band
        /// spectrum or the X0 for order tracking
        /// </summary>
        public int LinesCount => HasMeasurement ? HasPhase ? RawValue.Length : AmplitudeRawValue.Length : 0;

        /// <summary>
        /// The number of spectrum lines excluding:
        /// for narrow band spectrum, the DC lines
        /// for order tracking, the X0 line
        /// </summary>
        public int ConfiguredLinesCount => LinesCount - 1;

        public IXmxSpectrumDataEntity Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        /// <summary>
        /// Stores null when the assigned entity is not an IXmxSpectrumDataEntity.
        /// </summary>
        ISpectrumDataEntity ILantariaSpectrumDataItem.Configuration
        {
            get => _configuration;
            set => _configuration = value as IXmxSpectrumDataEntity;
        }

        public override DataType DataType => DataType.Spectrum;

        #endregion

        /// <summary>
        /// True when either array is present. Header-only items leave both null.
        /// </summary>
        public sealed override bool HasMeasurement => RawValue != null || AmplitudeRawValue != null;

        /// <summary>
        /// Counts two 4-byte values per phasor line and one per amplitude line. For example, 401
        /// phasor lines give 401 * 2 * 4 = 3208, while 401 amplitude lines give 1604.
        /// </summary>
        public override long DataSize => !HasMeasurement
            ? 0
            : HasPhase
                ? RawValue.Length * 2 * 4
                : AmplitudeRawValue.Length * 4;

        /// <summary>
        /// Constant: no item of this type reports itself as a full spectrum.
        /// </summary>
        public bool IsFullSpectrum => false;

        /// <summary>
        /// Complete constructor of the Spectrum item. 
        /// </summary>
        public XmxSpectrumDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue[] polarValues, int sourceWaveformSize,
            XmxSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue,
            TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue,
            float endDcValue, float startCmvValue, float endCmvValue, XmxDataFlags flags, int pointCountPerRotation, bool headerOnly=false)
            : base(identifier, timeStamp, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue,
                flags, pointCountPerRotation)
        {
            // Sampling settings are required as soon as values are given. Values may be null only
            // when headerOnly is set.
            if (polarValues != null && samplingSettings == null)
                throw new ArgumentNullException(ExceptionStrings.SAMPLING_SETTINGS_ARGUMENT);
            if (polarValues == null && !headerOnly)
                throw new ArgumentNullException(ExceptionStrings.ITEM_VALUE_ARGUMENT);

            _rawValue = polarValues;
            _sourceWaveformSize = sourceWaveformSize;
            // Set to true even for a header-only phasor item, so HasPhase records which form was
            // chosen, not whether data exist.
            _hasPhase = true;
        }

        /// <summary>
        /// Complete Constructor of the Spectrum item with only Amplitude. 
        /// </summary>
        public XmxSpectrumDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float[] amplitudeValues, int sourceWaveformSize,
            XmxSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue,
            TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue,
            float endDcValue, float startCmvValue, float endCmvValue, XmxDataFlags flags, int pointCountPerRotation, bool headerOnly = false)
            : base(identifier, timeStamp,samplingSettings,hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue,
                flags, pointCountPerRotation)
        {
            // Same checks as the phasor constructor, but the item is marked amplitude-only.
            if (amplitudeValues != null && samplingSettings == null)
                throw new ArgumentNullException(ExceptionStrings.SAMPLING_SETTINGS_ARGUMENT);
            if (amplitudeValues == null && !headerOnly)
                throw new ArgumentNullException(ExceptionStrings.ITEM_VALUE_ARGUMENT);
            _amplitudeRawValue = amplitudeValues;
            _sourceWaveformSize = sourceWaveformSize;
            _hasPhase = false;
        }

        /// <summary>
        /// Reads entity.Identifier, so entity must not be null. The entity then becomes the
        /// configuration.
        /// </summary>
        public XmxSpectrumDataItem(IXmxSpectrumDataEntity entity, DateTime timeStamp, LantariaPolarValue[] polarValues, int sourceWaveformSize,
            XmxSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue,
            TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue,
            float endDcValue, float startCmvValue, float endCmvValue, XmxDataFlags flags, int pointCountPerRotation, bool headerOnly = false)
            : this(entity.Identifier, timeStamp, polarValues, sourceWaveformSize, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue,
                startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue,
                startCmvValue, endCmvValue, flags, pointCountPerRotation, headerOnly) => _configuration =
            entity;

        /// <summary>
        /// Amplitude-only counterpart of the entity constructor, with the same non-null requirement
        /// on entity.
        /// </summary>
        public XmxSpectrumDataItem(IXmxSpectrumDataEntity entity, DateTime timeStamp,  float[] amplitudeValues, int sourceWaveformSize,
            XmxSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue,
            TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue,
            float endDcValue, float startCmvValue, float endCmvValue, XmxDataFlags flags, int pointCountPerRotation, bool headerOnly = false)
            : this(entity.Identifier, timeStamp,  amplitudeValues, sourceWaveformSize, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue,
                startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue,
                startCmvValue, endCmvValue, flags, pointCountPerRotation, headerOnly) => _configuration =
            entity;

        /// <summary>
        /// The (float[])null cast selects the amplitude overload. With headerOnly left false, that
        /// overload throws ITEM_VALUE_ARGUMENT because the values are null. With headerOnly true,
        /// the item has null settings and no measurement.
        /// </summary>
        public XmxSpectrumDataItem(IXmxSpectrumDataEntity entity, DateTime timeStamp, bool headerOnly = false)
            : this(entity, timeStamp, (float[])null,0, null, false, 0, 0, TimeSpan.Zero, TimeSpan.Zero, 0, 0,  0f, 0f, 0, 0, XmxDataFlags.None, 0, headerOnly)
        {
        }

        /// <summary>
        /// Empty constructor used for ProtoBuf serialization, Do not remove
        /// </summary>
        #pragma warning disable CS8618

        public XmxSpectrumDataItem()
        {
        }

        #pragma warning restore CS8618

        /// <summary>
        /// Returns null without a measurement. If the requested mode matches the item's own mode,
        /// it returns the native axis. Otherwise it needs a speed, and builds i * step using the
        /// converted step from GetFrequencyStep.
        /// </summary>
        public float[] GetFrequencyValues(SamplingMode samplingMode)
        {
            if (!HasMeasurement)
                return null;

            if (SamplingSettings.Mode == samplingMode)
                return GetFrequencyValues();
            if (!IsSpeedAvailable)
                throw new InvalidOperationException(ExceptionStrings.SPEED_NOT_AVAILABLE);

            float frequencyStep = GetFrequencyStep(samplingMode);
            // Keeps the same number of points as the stored lines, including the DC or X0 line at
            // index 0.
            float[] frequencyValues = new float[HasPhase ? RawValue.Length : AmplitudeRawValue.Length];
            for (int i = 0; i < frequencyValues.Length; i++)
                frequencyValues[i] = i * frequencyStep;
            return frequencyValues;
        }

        /// <summary>
        /// A mode change is allowed only with a non-zero speed, because the fixed-to-order
        /// conversion in GetFrequencyStep divides by Speed.
        /// </summary>
        public bool CanGetFrequencyValues(SamplingMode samplingMode)
        {
            return HasMeasurement && (SamplingSettings.Mode == samplingMode || IsSpeedAvailable && !Speed.Equals(0.0f));
        }

        /// <summary>
        /// Depends on CanCalculateIntegratedAmplitudes, which reads the configuration.
        /// Configuration must therefore be set before this is called.
        /// </summary>
        public bool CanGetAmplitudeValues()
        {
            return HasMeasurement && CanCalculateIntegratedAmplitudes();
        }

        protected override T GetConfiguration<T>() => _configuration as T;

        protected override void SetConfiguration<T>(T configuration) => _configuration = configuration as IXmxSpectrumDataEntity;

        #region Private Methods

        /// <summary>
        /// In the same mode, the step is Bandwidth / ConfiguredLinesCount. Fixed-frequency to
        /// order-tracked is Bandwidth / ((lines - 1) * Speed): for example 1000 / (400 * 25) = 0.1.
        /// Order-tracked to fixed-frequency is Bandwidth * Speed / (lines - 1): for example 20 * 25
        /// / 400 = 1.25. Any other pair of modes throws NotSupportedException.
        /// </summary>
        private float GetFrequencyStep(SamplingMode samplingMode)
        {
            if (SamplingSettings.Mode == samplingMode)
                return (SamplingSettings.Bandwidth / ConfiguredLinesCount);
            if (!IsSpeedAvailable)
                throw new InvalidOperationException(ExceptionStrings.SPEED_NOT_AVAILABLE);

            int lineCount = HasPhase ? RawValue.Length : AmplitudeRawValue.Length;

            if (SamplingSettings.Mode == SamplingMode.FixedFrequency && samplingMode == SamplingMode.OrderTracked)
                return SamplingSettings.Bandwidth / ((lineCount - 1) * Speed);
            if (SamplingSettings.Mode == SamplingMode.OrderTracked && samplingMode == SamplingMode.FixedFrequency)
                return SamplingSettings.Bandwidth * Speed / (lineCount - 1);
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the item's own mode, which always takes the same-mode branch.
        /// </summary>
        private float GetFrequencyStep()
        {
            return GetFrequencyStep(SamplingSettings.Mode);
        }

        private float[] GetFrequencyValues()
        {
            if (!HasMeasurement)
                return null;
            // In Narrowband we remove the DC and we put one single line in place starting at index 0.
            // For order tracking we remove X0 and we finish with lines that have the order as Frequency.
            // For example for an order tracking we have lines 0.53 1 2 3 4.  which are order of the lines.
            //                                     index  0     1 2 3 4
            int lineCount = HasPhase ? RawValue.Length : AmplitudeRawValue.Length;
            // Because ConfiguredLinesCount is one less than the array length, the last value lands
            // exactly on the bandwidth. For example, 401 lines over 1000 give a step of 2.5 and
            // values 0, 2.5, and so on up to 1000.
            float frequencyStep = SamplingSettings.Bandwidth / ConfiguredLinesCount;
            float[] frequencyValues = new float[lineCount];
            for (int i = 0; i < lineCount; i++)
                frequencyValues[i] = i * frequencyStep;
            return frequencyValues;
        }

        /// <summary>
        /// Integrated amplitudes can be computed when no integration is configured, when the item
        /// is fixed-frequency, or when a positive speed is available. The first test dereferences
        /// _configuration.
        /// </summary>
        private bool CanCalculateIntegratedAmplitudes()
        {
            return _configuration.IntegrationCount == 0 ||
                   SamplingSettings.Mode == SamplingMode.FixedFrequency ||
                   IsSpeedAvailable && Speed > 0;
        }

        /// <summary>
        /// Adds the offset, then wraps once by 2π into the rectifier's minimum–maximum range,
        /// converted to the reference unit. With a range of -π..π, 3 + 1 = 4 exceeds the range and
        /// becomes about -2.283. A value more than 2π outside the range is wrapped only once.
        /// </summary>
        private float CalculatePhase(float phase, float offset)
        {
            phase += offset;
            float min = SystemRectifierProvider.Phase.GetMinimumValue(Configuration.PhaseMeasuredDataRectifier).ConvertToReference().Value;
            float max = SystemRectifierProvider.Phase.GetMaximumValue(Configuration.PhaseMeasuredDataRectifier).ConvertToReference().Value;
            if (phase > max)
                phase -= TWO_PI;
            else if (phase < min)
                phase += TWO_PI;
            return phase;
        }
        #endregion
    }
}
