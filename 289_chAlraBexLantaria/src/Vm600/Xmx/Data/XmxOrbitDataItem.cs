/*
 * Pairs two waveform items, X and Y, into one orbit item. The main constructor rejects null parts.
 * When both parts are measured, it also requires equal sampling settings, point count and speed,
 * which lets point count, time values, sampling settings and speed be read from the X part alone.
 * GetCalculatedPoints combines both amplitude arrays with the sensor orientations from the
 * configuration to produce Cartesian points. Only the two waveforms are serialized, so the
 * configuration must be set again after deserialization before points can be computed.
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
    public sealed class XmxOrbitDataItem : XmxDynamicDataItem, ILantariaOrbitDataItem
    {
        [ProtoMember(1)] private readonly XmxWaveformDataItem _xWaveformDataItem;

        [ProtoMember(2)] private readonly XmxWaveformDataItem _yWaveformDataItem;

        [ProtoIgnore] private XmxOrbitDataEntity? _configuration;

        /// <inheritdoc />
        public int PointCount => XWaveformDataItem?.PointCount ?? 0;

        /// <inheritdoc />
        public float[]? XMeasuredValues => XWaveformDataItem?.AmplitudeValues;

        /// <inheritdoc />
        public float[]? YMeasuredValues => YWaveformDataItem?.AmplitudeValues;

        /// <inheritdoc />
        public float[]? TimeValues => XWaveformDataItem?.ElapsedTimeValues;

        /// <inheritdoc />
        public int SynchronizationIndex => XWaveformDataItem?.SynchronizationIndex ?? -1;

        /// <summary>
        /// Typed as nullable because an instance from the parameterless constructor has no parts
        /// until deserialization fills them.
        /// </summary>
        public XmxWaveformDataItem? XWaveformDataItem => _xWaveformDataItem;

        public XmxWaveformDataItem? YWaveformDataItem => _yWaveformDataItem;

        /// <inheritdoc />
        public override ISamplingSettings SamplingSettings => XWaveformDataItem.SamplingSettings;

        /// <inheritdoc />
        public override bool IsSpeedAvailable => XWaveformDataItem.IsSpeedAvailable;

        /// <inheritdoc />
        public override float Speed => XWaveformDataItem.Speed;

        /// <inheritdoc />
        public float? RevolutionCount => XWaveformDataItem == null ? YWaveformDataItem?.RevolutionCount : XWaveformDataItem.RevolutionCount;

        /// <inheritdoc />
        [NotNull]
        public override PhysicalValue? SamplingRate
        {
            get
            {
                // Uses X when present and otherwise Y, returning null only if both parts are null.
                if (XWaveformDataItem == null)
                {
                    return YWaveformDataItem?.SamplingRate;
                }

                return XWaveformDataItem.SamplingRate;
            }
        }

        /// <inheritdoc />
        public override XmxDataFlags Flags
        {
            get
            {
                var flags = XmxDataFlags.None;
                // Bitwise OR of both parts' flags; a null part contributes nothing.
                if (XWaveformDataItem != null) flags = flags | XWaveformDataItem.Flags;
                if (YWaveformDataItem != null) flags = flags | YWaveformDataItem.Flags;
                return flags;
            }
        }

        /// <summary>
        /// This interface path goes through SetConfiguration, which also hands the X and Y waveform
        /// entities to the two parts. The getter casts the stored entity with as, so it returns
        /// null when the entity is not of the requested type.
        /// </summary>
        IOrbitDataEntity ILantariaOrbitDataItem.Configuration
        {
            get => GetConfiguration<IOrbitDataEntity>();
            set => SetConfiguration<IOrbitDataEntity>(value);
        }

        public XmxOrbitDataEntity? Configuration
        {
            get => _configuration;
            // The public setter only stores the entity and leaves the waveform parts'
            // configurations untouched.
            set => _configuration = value;
        }

        /// <inheritdoc />
        public override DataType DataType => DataType.Orbit;

        /// <inheritdoc />
        public override bool HasMeasurement => XWaveformDataItem != null && YWaveformDataItem != null && XWaveformDataItem.HasMeasurement && YWaveformDataItem.HasMeasurement;

        /// <inheritdoc />
        public override long DataSize => XWaveformDataItem.DataSize + YWaveformDataItem.DataSize;

        public XmxOrbitDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
            XmxWaveformDataItem xWaveformDataItem, XmxWaveformDataItem yWaveformDataItem)
            : base(identifier, timeStamp)
        {
            // Null parts are rejected here, so an instance built by this constructor always has
            // both parts; only the parameterless constructor leaves them null.
            if (xWaveformDataItem == null)
            {
                throw new ArgumentNullException(nameof(xWaveformDataItem));
            }
            if (yWaveformDataItem == null)
            {
                throw new ArgumentNullException(nameof(yWaveformDataItem));
            }
            _xWaveformDataItem = xWaveformDataItem;
            _yWaveformDataItem = yWaveformDataItem;
            // Consistency is enforced only when both waveforms hold a measurement; an unmeasured
            // part is accepted, and HasMeasurement then reports false.
            if (XWaveformDataItem.HasMeasurement && YWaveformDataItem.HasMeasurement)
            {
                if (!XWaveformDataItem.SamplingSettings.Equals(YWaveformDataItem.SamplingSettings))
                {
                    throw new ArgumentException(
                        $"{nameof(xWaveformDataItem)}.{nameof(SamplingSettings)} != {nameof(yWaveformDataItem)}.{nameof(SamplingSettings)}");
                }

                if (XWaveformDataItem.PointCount != YWaveformDataItem.PointCount)
                {
                    throw new ArgumentException(
                        $"{nameof(xWaveformDataItem)}.{nameof(PointCount)} != {nameof(yWaveformDataItem)}.{nameof(PointCount)}");
                }

                // Speeds are compared with AlmostEquals, and the two availability flags must also
                // match.
                if ((XWaveformDataItem.IsSpeedAvailable != YWaveformDataItem.IsSpeedAvailable || !XWaveformDataItem.Speed.AlmostEquals(YWaveformDataItem.Speed)))
                {
	                // The message lists both waveforms' identifiers, round-trip timestamps,
	                // speeds, sampling frequencies, delta times and hexadecimal flags, so a
	                // mismatch can be traced from the exception alone.
	                throw new ArgumentException($"XWaveform Id = {XWaveformDataItem.EntityIdentifier.Id}, TimeStamp = {XWaveformDataItem.TimeStamp:O}, Speed = {XWaveformDataItem.Speed}, IsSpeedAvailable = {XWaveformDataItem.IsSpeedAvailable}, StartSpeed = {XWaveformDataItem.StartSpeed}, EndSpeed = {XWaveformDataItem.EndSpeed}, StartSamplingFrequency = {XWaveformDataItem.StartSamplingFrequency}, EndSamplingFrequency = {XWaveformDataItem.EndSamplingFrequency}, StartDeltaTime = {XWaveformDataItem.StartDeltaTime}, EndDeltaTime = {XWaveformDataItem.EndDeltaTime}, Flags = 0x{(uint)XWaveformDataItem.Flags:X2} / YWaveform Id = {YWaveformDataItem.EntityIdentifier.Id}, TimeStamp = {YWaveformDataItem.TimeStamp:O}, Speed = {YWaveformDataItem.Speed}, IsSpeedAvailable = {YWaveformDataItem.IsSpeedAvailable}, StartSpeed = {YWaveformDataItem.StartSpeed}, EndSpeed = {YWaveformDataItem.EndSpeed}, StartSamplingFrequency = {YWaveformDataItem.StartSamplingFrequency}, EndSamplingFrequency = {YWaveformDataItem.EndSamplingFrequency}, StartDeltaTime = {YWaveformDataItem.StartDeltaTime}, EndDeltaTime = {YWaveformDataItem.EndDeltaTime}, Flags = 0x{(uint)YWaveformDataItem.Flags:X2}.");
                }
            }
        }

        public XmxOrbitDataItem([NotNull] XmxOrbitDataEntity entity, DateTime timeStamp, XmxWaveformDataItem xWaveformDataItem, XmxWaveformDataItem yWaveformDataItem)
            : this(entity.Identifier, timeStamp, xWaveformDataItem, yWaveformDataItem)
        {
            // Stores the entity only; the waveform parts keep whatever configuration they already
            // had.
            _configuration = entity;
        }

        // ReSharper disable once NotNullMemberIsNotInitialized
        /// <summary>
        /// Protobuf Constructor - Initializes an empty instance of the <see cref="XmxOrbitDataItem"/> class to passe the protobuf serialize validation
        /// </summary>
        public XmxOrbitDataItem(){}

        /// <inheritdoc />
        public float[]? GetTimeValues(SamplingMode samplingMode)
        {
            // Time values come from X alone. They hold for both axes because the constructor
            // checked that point counts and sampling settings are equal when both parts are
            // measured.
            return XWaveformDataItem?.GetElapsedTimeValues(samplingMode);
        }

        /// <inheritdoc />
        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            // In the same mode this is true whenever both parts are measured. In another mode it
            // is true only with a known, non-zero speed, so a speed of 0 gives false.
            if (HasMeasurement)
            {
                if (SamplingSettings.Mode != samplingMode)
                {
                    if(IsSpeedAvailable)
                        return !Speed.Equals(0.0f);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <returns cref="LantariaCartesianValue">Calculated points of this orbit.</returns>
        /// <remarks>
        /// This method does not use any cache therefore use this method only once for a single instance of this type.
        /// </remarks>
        public LantariaCartesianValue[]? GetCalculatedPoints()
        {
            // The sensor orientations come from _configuration, so without a configuration the
            // result is null.
            if (_configuration != null && XWaveformDataItem != null && YWaveformDataItem != null
                && XWaveformDataItem.PointCount == YWaveformDataItem.PointCount)
            {
                // Each amplitude array is paired with its own sensor orientation, after the check
                // above has required equal point counts on both axes.
                return LantariaMath.CalculateToCartesian(XWaveformDataItem.AmplitudeValues, _configuration.XSensorOrientation, YWaveformDataItem.AmplitudeValues, _configuration.YSensorOrientation);
            }
            return null;
        }

        protected override T GetConfiguration<T>() => _configuration as T;

        protected override void SetConfiguration<T>(T configuration)
        {
            // An entity of another type stores null and leaves the parts unchanged. A matching
            // entity is also pushed down to the X and Y waveforms.
            _configuration = configuration as XmxOrbitDataEntity;
            if (_configuration != null)
            {
                XWaveformDataItem.Configuration = _configuration.XWaveform;
                YWaveformDataItem.Configuration = _configuration.YWaveform;
            }
        }
    }
}
