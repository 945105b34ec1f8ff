/*
 * Combines an X and a Y half spectrum from two sensors into one full spectrum with mirrored
 * negative frequencies. Only the two child spectrum items are serialized; sampling settings, speed
 * and sampling rate are read from the X item, and flags from both. The constructor rejects
 * measured pairs whose sampling settings, line counts or speeds differ, so the X item can stand in
 * for values both sides share. Amplitudes come from LantariaMath, using both value arrays, the
 * sensor orientations from the configuration and the rotation direction. Frequencies mirror the X
 * item's axis around zero; both arrays are cached on first read and combined by Lines.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
    [ProtoContract]
    public sealed class XmcFullSpectrumDataItem : XmcDynamicDataItem, ILantariaSpectrumDataItem
    {
        #region Fields

        [ProtoMember(1)]
        private readonly XmcSpectrumDataItem _xSpectrumDataItem;

        [ProtoMember(2)]
        private readonly XmcSpectrumDataItem _ySpectrumDataItem;

        /// <summary>
        /// Cache filled by AmplitudeValues; it is not serialized, so it is rebuilt after
        /// deserialization.
        /// </summary>
        [ProtoIgnore]
        private Single[] _calculatedAmplitudeValues;

        [ProtoIgnore]
        private Single[] _calculatedFrequencyValues;

        /// <summary>
        /// Not serialized; SetConfiguration also passes its X and Y child entities on to the two
        /// items.
        /// </summary>
        [ProtoIgnore]
        private XmcFullSpectrumDataEntity _configuration;

        #endregion

        #region Public Properties

        public override DataType DataType { get { return DataType.Spectrum; } }

        /// <summary>
        /// Both items must exist and both must be measured, so one measured side alone does not
        /// count as a measurement.
        /// </summary>
        public override Boolean HasMeasurement =>
            _xSpectrumDataItem != null && _ySpectrumDataItem != null
                                       && _xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement;

        /// <summary>
        /// For example, 5 full lines give 5 * 4 = 20 bytes; without a measurement the size is 0.
        /// </summary>
        public override Int64 DataSize => HasMeasurement ? LinesCount * sizeof(Single) : 0;

        /// <summary>
        /// Reads only the X item, which the constructor checked against Y when both are measured.
        /// </summary>
        public override ISamplingSettings SamplingSettings => _xSpectrumDataItem.SamplingSettings;
        
        public override Boolean IsSpeedAvailable => _xSpectrumDataItem.IsSpeedAvailable;

        public override Single Speed => _xSpectrumDataItem.Speed;

        /// <summary>
        /// The setter only stores the as-cast entity, so unlike SetConfiguration it does not pass
        /// child entities to the X and Y items.
        /// </summary>
        public new ISpectrumDataEntity Configuration
        {
            get
            {
                return _configuration;
            }
            set
            {
                _configuration = value as XmcFullSpectrumDataEntity;
            }
        }

        public Single[] AmplitudeValues
        {
            get
            {
                // Stays null when amplitudes cannot be computed; CanGetAmplitudeValues also
                // requires the configuration, which gives the sensor orientation.
                if (_calculatedAmplitudeValues == null && CanGetAmplitudeValues())
                {
                    // Each axis uses the sensor orientation of the input channel in its own
                    // processing block.
                    AngleValue xOrientation = _configuration.DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel.SensorOrientation;
                    AngleValue yOrientation = _configuration.DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel.SensorOrientation;
                    _calculatedAmplitudeValues = LantariaMath.ComputeFullSpectrumAmplitudeValues(_xSpectrumDataItem.Value, _ySpectrumDataItem.Value,
                        xOrientation, yOrientation, RotationDirection);
                }
                return _calculatedAmplitudeValues;
            }
        }

        public Single[] FrequencyValues
        {
            get
            {
                // Computed once, with the mode in effect at the first read; GetFrequencyValues can
                // compute for another mode without touching this cache.
                if (_calculatedFrequencyValues == null)
                {
                    _calculatedFrequencyValues = ComputeFrequencyValues(SamplingSettings.Mode);                  
                }
                return _calculatedFrequencyValues;
            }
        }

        /// <summary>
        /// Both halves share the zero line, so 3 half lines give 3 * 2 - 1 = 5 full lines.
        /// </summary>
        public Int32 LinesCount => HasMeasurement ? _xSpectrumDataItem.LinesCount * 2 - 1 : 0;

        /// <summary>
        /// One less than LinesCount, so 5 lines report 4; the value is 0 without a measurement.
        /// </summary>
        public Int32 ConfiguredLinesCount => HasMeasurement ? LinesCount - 1 : default;

        public override XmcDataFlags Flags
        {
            get
            {
                // Starts from None and takes the union of both items' flags; it stays None when
                // both items are null.
                XmcDataFlags flags = XmcDataFlags.None;
                if (_xSpectrumDataItem != null)
                {
                    flags |= _xSpectrumDataItem.Flags;
                }
                if (_ySpectrumDataItem != null)
                {
                    flags |= _ySpectrumDataItem.Flags;
                }
                return flags;
            }
        }

        public XmcSpectrumDataItem XSpectrumDataItem => _xSpectrumDataItem;

        public XmcSpectrumDataItem YSpectrumDataItem => _ySpectrumDataItem;

        /// <summary>
        /// Falls back to the Y item when X is absent, and is null when both are absent.
        /// </summary>
        public override PhysicalValue SamplingRate => _xSpectrumDataItem != null ? _xSpectrumDataItem.SamplingRate : _ySpectrumDataItem?.SamplingRate;
        #endregion

        public Boolean IsFullSpectrum => true;

        #region Constructors
        public XmcFullSpectrumDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
            XmcSpectrumDataItem xSpectrumDataItem, XmcSpectrumDataItem ySpectrumDataItem)
            : base(identifier, timeStamp)
        {
            _xSpectrumDataItem = xSpectrumDataItem ?? throw new ArgumentNullException(nameof(xSpectrumDataItem));
            _ySpectrumDataItem = ySpectrumDataItem ?? throw new ArgumentNullException(nameof(ySpectrumDataItem));

            // The checks run only when both sides are measured, so an unmeasured side is accepted
            // with any settings.
            if (_xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement)
            {
                if (!_xSpectrumDataItem.SamplingSettings.Equals(_ySpectrumDataItem.SamplingSettings))
                {
                    throw new ArgumentException("Full spectrum sampling settings not match.");
                }
                if (_xSpectrumDataItem.LinesCount != _ySpectrumDataItem.LinesCount)
                {
                    throw new ArgumentException("Full spectrum lines count do not match.");
                }
                // Speeds are compared with AlmostEquals, so tiny floating-point differences pass.
                if (_xSpectrumDataItem.IsSpeedAvailable != _ySpectrumDataItem.IsSpeedAvailable ||
                    !_xSpectrumDataItem.Speed.AlmostEquals(_ySpectrumDataItem.Speed))
                {
                    throw new ArgumentException(
                        $"Full spectrum speed value does not match! X item ({_xSpectrumDataItem.EntityIdentifier.Id}, {_xSpectrumDataItem.TimeStamp}) Speed: {_xSpectrumDataItem.Speed}, Y item ({_ySpectrumDataItem.EntityIdentifier.Id}, {_ySpectrumDataItem.TimeStamp}) Speed: {_ySpectrumDataItem.Speed}");
                }
            }
        }

        public XmcFullSpectrumDataItem(XmcFullSpectrumDataEntity entity, DateTime timeStamp,
            XmcSpectrumDataItem xSpectrumDataItem, XmcSpectrumDataItem ySpectrumDataItem)
            : this(entity.Identifier, timeStamp, xSpectrumDataItem, ySpectrumDataItem)
        {
            _configuration = entity;
        }

        public XmcFullSpectrumDataItem() { }
        #endregion Constructors

        #region Public methods

        public Single[] GetFrequencyValues(SamplingMode samplingMode)
        {
            return ComputeFrequencyValues(samplingMode);
        }

        public Boolean CanGetFrequencyValues(SamplingMode samplingMode)
        {
            // Same rule as the orbit time values: true for the configured mode, or for any mode
            // once a non-zero speed is available.
            return HasMeasurement && (SamplingSettings.Mode == samplingMode || (IsSpeedAvailable && !Speed.Equals(0f)));
        }

        public Boolean CanGetAmplitudeValues()
        {
            // Amplitudes that are already cached count as available. Otherwise the configuration
            // and both measured items are required, and both value arrays must be non-empty and of
            // equal length.
            return _calculatedAmplitudeValues != null || (_configuration != null && _xSpectrumDataItem != null && _ySpectrumDataItem != null
                                    && _xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement
                                    && (_xSpectrumDataItem.Value?.Length > 0) && _ySpectrumDataItem.Value?.Length == _xSpectrumDataItem.Value.Length);
        }

        #endregion Public methods

        #region ILantariaSpectrumDataItem
        public LantariaFrequencyLineValue[] Lines
        {
            get
            {
                var amplitudeValues = AmplitudeValues;
                var frequencyValues = FrequencyValues;
                if (amplitudeValues == null || frequencyValues == null)
                {
                    return null;
                }

                // Sized to the shorter array, so indexing stays within both arrays even if their
                // lengths differ.
                var lines = new LantariaFrequencyLineValue[Math.Min(amplitudeValues.Length, frequencyValues.Length)];
                for (var i = 0; i < lines.Length; ++i)
                {
                    lines[i] = new LantariaFrequencyLineValue(amplitudeValues[i], frequencyValues[i]);
                }
                return lines;
            }
        }

        /// <summary>
        /// A full spectrum carries no phase data, which matches HasPhase returning false.
        /// </summary>
        public LantariaPhasorValue[] PhaseLines => throw new NotSupportedException();

        public Single[] PhaseValues => throw new NotSupportedException();

        public LantariaPolarValue[] PolarValues => throw new NotSupportedException();

        public Boolean HasPhase => false;

        #endregion

        #region Protected Methods

        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            _configuration = configuration as XmcFullSpectrumDataEntity;
            if (_configuration != null)
            {
                // Passes the child entities on, so each half-spectrum item also gets its
                // configuration.
                _xSpectrumDataItem.Configuration = _configuration.XSpectrum;
                _ySpectrumDataItem.Configuration = _configuration.YSpectrum;
            }
        }
        #endregion

        #region private methods
        private Single[] ComputeFrequencyValues(SamplingMode samplingMode)
        {
            if (_xSpectrumDataItem != null && _ySpectrumDataItem != null
                                    && _xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement)
            {
                var frequencyValues = _xSpectrumDataItem.GetFrequencyValues(samplingMode);
                if (frequencyValues != null)
                {
                    // Number of lines in the X half spectrum.
                    var halfLength = frequencyValues.Length;
                    if (halfLength > 0)
                    {
                        // For example, X frequencies [0, 10, 20] give [-20, -10, 0, 10, 20]. Index
                        // 2 is never written and keeps the default 0, and the lower half takes the
                        // negated upper values.
                        Single[] fullValues = new Single[halfLength * 2 - 1];
                        for (Int32 i = 1; i < halfLength; i++)
                        {
                            fullValues[halfLength - 1 + i] = frequencyValues[i];
                            fullValues[halfLength - 1 - i] = frequencyValues[i] * -1f;
                        }
                        return fullValues;
                    }
                }
            }
            // Null when either side is missing or unmeasured, or when the X item yields no
            // frequencies or an empty array.
            return null;
        }
        #endregion
    }
}
