/*
 * Combines two spectrum items, X and Y, into one two-sided full spectrum item. When both parts are
 * measured, the constructors require them to share sampling settings, line count and speed. Later
 * members can therefore take sampling, speed and frequency data from the X part alone. Amplitude
 * values are computed from both parts together with the sensor orientations in the configuration.
 * Frequency values are mirrored from the X part's lines, and each result is cached once a
 * computation succeeds. Only the two parts are serialized, so a deserialized instance needs its
 * configuration assigned again before amplitudes can be computed.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ProtoBuf;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract]
    // ReSharper disable once InheritdocConsiderUsage
    public sealed partial class XmxFullSpectrumDataItem : XmxDynamicDataItem, ILantariaSpectrumDataItem
    {
        [ProtoMember(1)]
        private readonly XmxSpectrumDataItem _xSpectrumDataItem;

        [ProtoMember(2)]
        private readonly XmxSpectrumDataItem _ySpectrumDataItem;

        /// <summary>
        /// Cache for the amplitude array; it is not serialized, so it is rebuilt on first read
        /// after deserialization.
        /// </summary>
        [ProtoIgnore]
        private float[]? _calculatedAmplitudeValues;

        [ProtoIgnore]
        private float[]? _calculatedFrequencyValues;

        /// <summary>
        /// Supplies the sensor orientations used by the amplitude computation; it is set by the
        /// entity constructor, the Configuration setter or SetConfiguration.
        /// </summary>
        [ProtoIgnore]
        private XmxFullSpectrumDataEntity? _configuration;

        public override DataType DataType => DataType.Spectrum;

        public override bool HasMeasurement => _xSpectrumDataItem != null && _ySpectrumDataItem != null && _xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement;

        /// <summary>
        /// Four per line of the full spectrum. For example, 400 measured lines give LinesCount 799
        /// and a DataSize of 3196.
        /// </summary>
        public override long DataSize => HasMeasurement ? LinesCount*4 : 0;

        /// <summary>
        /// Taken from the X part alone; the constructor has already checked that Y's settings are
        /// equal whenever both parts are measured.
        /// </summary>
        public override ISamplingSettings SamplingSettings => _xSpectrumDataItem.SamplingSettings;

        /// <inheritdoc/>
        public override bool IsSpeedAvailable => _xSpectrumDataItem.IsSpeedAvailable;

        /// <inheritdoc/>
        public override float Speed => _xSpectrumDataItem.Speed;

        public ISpectrumDataEntity Configuration
        {
            get => _configuration;
            // An entity of any other type is stored as null. Unlike SetConfiguration, this setter
            // does not pass the X and Y sub-entities on to the two parts.
            set => _configuration = value as XmxFullSpectrumDataEntity;
        }

        /// <summary>
        /// Gets the amplitude values for the Full spectrum, the length of the array repasents 2*lineCount - 1.
        /// <para>This method will compute and items will be cached.</para>
        /// </summary>
        /// <value>Full spectrum amplitude values.</value>
        public float[]? AmplitudeValues
        {
            get
            {
                // The result is cached only once it is non-null, so a failed attempt is retried on
                // the next read. The computation reads the sensor orientations from
                // _configuration, which CanGetAmplitudeValues requires to be assigned.
                if (_calculatedAmplitudeValues is null && CanGetAmplitudeValues())
                {
                    _calculatedAmplitudeValues = LantariaMath.ComputeFullSpectrumAmplitudeValues(_xSpectrumDataItem.Value, _ySpectrumDataItem.Value, _configuration.XSensorOrientation, _configuration.YSensorOrientation, RotationDirection);
                }
                return _calculatedAmplitudeValues;
            }
        }

        public float[]? FrequencyValues
        {
            get
            {
                // As with the amplitudes, the result is kept only once it is non-null. It always
                // uses the current sampling mode, while GetFrequencyValues computes a fresh,
                // uncached array for any requested mode.
                if (_calculatedFrequencyValues is null)
                {
                    _calculatedFrequencyValues = ComputeFrequencyValues(SamplingSettings.Mode);
                }
                return _calculatedFrequencyValues;
            }
        }

        /// <summary>
        /// Computes the line count, line 0 is at the left side of the plot.
        /// </summary>
        public int LinesCount => HasMeasurement ? ((_xSpectrumDataItem.LinesCount*2) - 1) : 0;

        /// <summary>
        /// Computes the line count, line 0 is at the left side of the plot.
        /// </summary>
        public int ConfiguredLinesCount => HasMeasurement ? (LinesCount - 1) : 0;


        public override XmxDataFlags Flags
        {
            get
            {
                // Combines both parts' flags with a bitwise OR and skips a null part, as found on
                // an instance from the parameterless constructor before deserialization fills it.
                var flags = XmxDataFlags.None;
                if (_xSpectrumDataItem != null)
                    flags = flags | _xSpectrumDataItem.Flags;
                if (_ySpectrumDataItem != null)
                    flags = flags | _ySpectrumDataItem.Flags;
                return flags;
            }
        }

        public XmxSpectrumDataItem XSpectrumDataItem => _xSpectrumDataItem;

        public XmxSpectrumDataItem YSpectrumDataItem => _ySpectrumDataItem;

        [NotNull]
        public override PhysicalValue? SamplingRate
        {
            get
            {
                // Falls back to the Y part when X is null, and returns null only when both parts
                // are null.
                if (_xSpectrumDataItem == null)
                {
                    return _ySpectrumDataItem?.SamplingRate;
                }
                return _xSpectrumDataItem.SamplingRate;
            }
        }

        /// <inheritdoc cref="ILantariaSpectrumDataItem.IsFullSpectrum"/>
        public bool IsFullSpectrum =>  true;

        public XmxFullSpectrumDataItem([NotNull] ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
            [NotNull] XmxSpectrumDataItem xSpectrumDataItem, [NotNull] XmxSpectrumDataItem ySpectrumDataItem)
            : base(identifier, timeStamp)
        {
            _xSpectrumDataItem = xSpectrumDataItem ?? throw new ArgumentNullException(nameof(xSpectrumDataItem));
            _ySpectrumDataItem = ySpectrumDataItem ?? throw new ArgumentNullException(nameof(ySpectrumDataItem));
            // The consistency checks run only when both parts carry a measurement; otherwise the
            // parts are accepted as given and HasMeasurement reports false.
            if (_xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement)
            {
                if (!_xSpectrumDataItem.SamplingSettings.Equals(_ySpectrumDataItem.SamplingSettings))
                {
                    throw new ArgumentException(
                        $"{nameof(xSpectrumDataItem)}.{nameof(SamplingSettings)} != {nameof(ySpectrumDataItem)}.{nameof(SamplingSettings)}");
                }

                if (_xSpectrumDataItem.LinesCount != _ySpectrumDataItem.LinesCount)
                {
                    throw new ArgumentException($"{nameof(xSpectrumDataItem)}.{nameof(LinesCount)} != {nameof(ySpectrumDataItem)}.{nameof(LinesCount)}");
                }

                // Speed is compared with AlmostEquals rather than exact equality, and the two
                // availability flags must also match.
                if (_xSpectrumDataItem.IsSpeedAvailable != _ySpectrumDataItem.IsSpeedAvailable || !_xSpectrumDataItem.Speed.AlmostEquals(_ySpectrumDataItem.Speed))
                {
                    throw new ArgumentException(
                        $"speed are different XSpectrum.Id : {_xSpectrumDataItem.EntityIdentifier.Id}, {_xSpectrumDataItem.TimeStamp}, {_xSpectrumDataItem.Speed}; YSpectrum.Id : {_ySpectrumDataItem.EntityIdentifier.Id}, {_ySpectrumDataItem.TimeStamp}, {_ySpectrumDataItem.Speed} ; XSpectrumDataItem.IsSpeedAvailable({_xSpectrumDataItem.IsSpeedAvailable}) != YSpectrumDataItem.IsSpeedAvailable({_ySpectrumDataItem.IsSpeedAvailable})");
                }
            }
        }

        public XmxFullSpectrumDataItem([NotNull] XmxFullSpectrumDataEntity entity, DateTime timeStamp, [NotNull] XmxSpectrumDataItem xSpectrumDataItem, [NotNull] XmxSpectrumDataItem ySpectrumDataItem)
            : this(entity.Identifier, timeStamp, xSpectrumDataItem, ySpectrumDataItem)
        {
            // Only the field is assigned; the two parts keep whatever configuration they already
            // had.
            _configuration = entity;
        }

        // ReSharper disable once NotNullMemberIsNotInitialized
        /// <summary>
        /// Protobuf Constructor - Initializes an empty instance of the <see cref="XmxFullSpectrumDataItem"/> class to passe the protobuf serialize validation
        /// </summary>
        public XmxFullSpectrumDataItem(){}

        /// <inheritdoc cref="ILantariaSpectrumDataItem.GetFrequencyValues" />
        public float[]? GetFrequencyValues(SamplingMode samplingMode)
        {
            return ComputeFrequencyValues(samplingMode);
        }

        /// <inheritdoc cref="ILantariaSpectrumDataItem.CanGetFrequencyValues" />
        public bool CanGetFrequencyValues(SamplingMode samplingMode)
        {
            // In the same mode the stored lines can be used directly. In another mode the
            // conversion is possible only with a known, non-zero speed, so a speed of 0 returns
            // false.
            if (HasMeasurement)
            {
                if (SamplingSettings.Mode != samplingMode)
                {
                    if (IsSpeedAvailable)
                        return !Speed.Equals(0.0f);
                    return false;
                }
                return true;
            }
            return false;
        }

        public bool CanGetAmplitudeValues()
        {
            // A cached result answers true without rechecking the inputs.
            if (_calculatedAmplitudeValues != null)
            {
                return true;
            }

            if (_configuration != null && _xSpectrumDataItem != null && _ySpectrumDataItem != null
                && _xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement)
            {
                var xMeasuredData = _xSpectrumDataItem.Value;
                var yMeasuredData = _ySpectrumDataItem.Value;
                // Both value arrays must exist, be non-empty and have equal length before
                // LantariaMath is called.
                if (xMeasuredData != null
                    && yMeasuredData != null && xMeasuredData.Length == yMeasuredData.Length && xMeasuredData.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A full spectrum has no phase data: HasPhase is false, and these three members throw
        /// NotSupportedException.
        /// </summary>
        public LantariaPhasorValue [] PhaseLines => throw new NotSupportedException();

        public float[] PhaseValues =>throw new NotSupportedException();

        public LantariaPolarValue[] PolarValues => throw new NotSupportedException();

        /// <inheritdoc cref="ILantariaSpectrumDataItem.HasPhase"/>
        public bool HasPhase => false;

        protected override T GetConfiguration<T>() => _configuration as T;

        protected override void SetConfiguration<T>(T configuration)
        {
            // Besides storing the entity, this hands its X and Y sub-entities to the two parts. An
            // entity of another type clears the field and leaves the parts unchanged.
            _configuration = configuration as XmxFullSpectrumDataEntity;
            if (_configuration != null)
            {
                _xSpectrumDataItem.Configuration = _configuration.XSpectrum;
                _ySpectrumDataItem.Configuration = _configuration.YSpectrum;
            }
        }

        private float[]? ComputeFrequencyValues(SamplingMode samplingMode)
        {
            if (_xSpectrumDataItem != null && _ySpectrumDataItem != null
                && _xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement)
            {
                var measuredFrequencyLines = _xSpectrumDataItem.GetFrequencyValues(samplingMode);
                if (measuredFrequencyLines != null)
                {
                    var linesCount = measuredFrequencyLines.Length;
                    if (linesCount > 0)
                    {
                        var values = new float[linesCount*2 - 1];
                        for (var i = 1; i < linesCount; i++)
                        {
                            values[linesCount - 1 + i] = measuredFrequencyLines[i];
                            values[linesCount - 1 - i] = measuredFrequencyLines[i]*-1;
                        }
                        return values;
                    }
                }
            }
            // Null when either part is missing or unmeasured, or when X yields no frequency lines.
            return null;
        }
    }
}
