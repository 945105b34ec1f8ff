using System;
using ch.AlraBex.Lantaria;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Data.Dms
{
    /// <summary>
    /// Aggregated data item of a pair of <see cref="DmsWaveformDataItem"/>
    /// in <b>XY</b> sensor orientation.
    /// </summary>
    [ProtoContract]
    public sealed class DmsOrbitDataItem : DmsPrimaryDynamicDataItem, ILantariaOrbitDataItem, ITachoSynchronizableItem
    {
        #region Members
        /// <summary>
        /// Static and ignored by protobuf, so it is shared by all items and never transferred.
        /// </summary>
        [ProtoIgnore]
        private static readonly Logger _logger = LoggerProvider.GetLogger("ControllerData");

        /// <summary>
        /// Serialized as field 1; the X waveform supplies point count, time values, speed and
        /// synchronization indexes for the whole orbit.
        /// </summary>
        [ProtoMember(1)]
        private readonly DmsWaveformDataItem _xWaveformDataItem;

        /// <summary>
        /// Serialized as field 2; it provides only the Y measured values, so its other settings are
        /// assumed equal to the X waveform.
        /// </summary>
        [ProtoMember(2)]
        private readonly DmsWaveformDataItem _yWaveformDataItem;

        /// <summary>
        /// Not serialized; GetCalculatedPoints needs it to be set again after deserialization.
        /// </summary>
        [ProtoIgnore]
        private IDmsUnfilteredOrbitDataEntity _configuration;
        #endregion

        #region Properties
        /// <see cref="ILantariaOrbitDataItem.PointCount"/>
        public int PointCount
        {
            // Zero when the X waveform is missing, so callers see an empty orbit instead of an
            // exception.
            get { return _xWaveformDataItem?.PointCount ?? 0; }
        }

        /// <see cref="ILantariaOrbitDataItem.XMeasuredValues"/>
        public float[] XMeasuredValues
        {
            get { return _xWaveformDataItem?.AmplitudeValues; }
        }

        /// <see cref="ILantariaOrbitDataItem.YMeasuredValues"/>
        public float[] YMeasuredValues
        {
            get { return _yWaveformDataItem?.AmplitudeValues; }
        }

        /// <see cref="ILantariaOrbitDataItem.TimeValues"/>
        public float[] TimeValues
        {
            get { return _xWaveformDataItem?.ElapsedTimeValues; }
        }

        /// <see cref="ILantariaPeriodSynchronizableItem.SynchronizationIndex"/>
        public int SynchronizationIndex
        {
            // -1 marks an unavailable synchronization index when the X waveform is missing.
            get { return _xWaveformDataItem?.SynchronizationIndex ?? -1; }
        }

        /// <see cref="ITachoSynchronizableItem.TachoSynchronizationIndex"/>
        public int TachoSynchronizationIndex
        {
            get { return _xWaveformDataItem?.TachoSynchronizationIndex ?? -1; }
        }

        /// <summary>
        /// Waveform data item containing the <see cref="XSAxis.X"/> measurements.
        /// </summary>
        public DmsWaveformDataItem XWaveformDataItem
        {
            get { return _xWaveformDataItem; }
        }

        /// <summary>
        /// Waveform data item containing the <see cref="XSAxis.Y"/> measurements.
        /// </summary>
        public DmsWaveformDataItem YWaveformDataItem
        {
            get { return _yWaveformDataItem; }
        }

        /// <see cref="ILantariaDynamicDataItem.SamplingSettings"/>
        public ISamplingSettings SamplingSettings
        {
            // Not null safe, unlike the members above; it throws when the X waveform is missing.
            get { return _xWaveformDataItem.SamplingSettings; }
        }

        /// <see cref="ILantariaDynamicDataItem.IsSpeedAvailable"/>
        public override bool IsSpeedAvailable
        {
            get { return _xWaveformDataItem.IsSpeedAvailable; }
        }

        /// <see cref="ILantariaDynamicDataItem.Speed"/>
        public override float Speed
        {
            get { return _xWaveformDataItem.Speed; }
        }

        /// <see cref="ILantariaOrbitDataItem.RevolutionCount"/>
        public float? RevolutionCount
        {
            get
            {
                return _xWaveformDataItem != null
                    ? _xWaveformDataItem.RevolutionCount
                    : _yWaveformDataItem?.RevolutionCount;
            }
        }

        /// <see cref="ILantariaDynamicDataItem.SamplingRate"/>
        public PhysicalValue SamplingRate
        {
            get
            {
                return _xWaveformDataItem != null
                    ? _xWaveformDataItem.SamplingRate
                    : _yWaveformDataItem?.SamplingRate;
            }
        }

        /// <see cref="DmsDynamicDataItem.Flags"/>
        public override DmsDataFlags Flags
        {
            get
            {
                DmsDataFlags flags = DmsDataFlags.None;
                if (_xWaveformDataItem != null) flags |= _xWaveformDataItem.Flags;
                if (_yWaveformDataItem != null) flags |= _yWaveformDataItem.Flags;
                return flags;
            }
        }

        /// <summary>
        /// Gets or sets the associated <see cref="IOrbitDataEntity"/> of the orbit item.
        /// </summary>
        public IOrbitDataEntity Configuration
        {
            // Goes through the overridden members so setting an entity also pushes the waveform
            // configurations.
            get { return GetConfiguration<IOrbitDataEntity>(); }
            set { SetConfiguration<IOrbitDataEntity>(value); }
        }

        /// <see cref="ILantariaDataItem.DataType"/>
        public override DataType DataType
        {
            get { return DataType.Orbit; }
        }

        /// <see cref="ILantariaDataItem.HasMeasurement"/>
        public override bool HasMeasurement
        {
            // Both waveforms must be present and measured for the orbit to count as a measurement.
            get { return _xWaveformDataItem != null && _yWaveformDataItem != null && _xWaveformDataItem.HasMeasurement && _yWaveformDataItem.HasMeasurement; }
        }

        /// <summary>
        /// Gets the size of the item data in [bytes].
        /// </summary>
        /// <remarks>Is the sum of member data and member counts.</remarks>
        public override long DataSize
        {
            // Not null safe; both waveforms must be present or this throws.
            get { return _xWaveformDataItem.DataSize + _yWaveformDataItem.DataSize; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DmsOrbitDataItem"/> class.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the data item within the DALC context <see cref="Entity"/> collection and <see cref="Group"/>.
        /// </param>
        /// <param name="timeStamp">The <see cref="DateTime"/> value at which the measurement occurred.</param>
        /// <param name="xWaveformDataItem">
        /// The resulting waveform data item of the <see cref="XSAxis.X"/> sensor.<br />
        /// Caution: This is mapped to <see cref="DataTransferObjects.XSAxis.First"/>.</param>
        /// <param name="yWaveformDataItem">
        /// The resulting waveform data item of the <see cref="XSAxis.Y"/> sensor.<br />
        /// Caution: This is mapped to <see cref="DataTransferObjects.XSAxis.Second"/>.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="yWaveformDataItem"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// DTO items <paramref name="xWaveformDataItem"/> and <paramref name="yWaveformDataItem"/> does not have the same number of measurement points.
        /// </exception>
        public DmsOrbitDataItem(
            ILantariaDataEntityIdentifier identifier,
            DateTime timeStamp,
            DmsWaveformDataItem xWaveformDataItem,
            DmsWaveformDataItem yWaveformDataItem)
            : base(identifier, timeStamp, (DmsSamplingSettings)xWaveformDataItem.SamplingSettings, xWaveformDataItem.IsSpeedAvailable, xWaveformDataItem.StartSpeed, xWaveformDataItem.EndSpeed,
            xWaveformDataItem.StartDeltaTime, xWaveformDataItem.EndDeltaTime, xWaveformDataItem.StartSamplingFrequency, xWaveformDataItem.EndSamplingFrequency,
            xWaveformDataItem.StartDcValue, xWaveformDataItem.EndDcValue, xWaveformDataItem.StartCmvValue, xWaveformDataItem.EndCmvValue, xWaveformDataItem.Flags, xWaveformDataItem.PointCountPerRotation)
        {
            // The base call already reads the X waveform, so a null X waveform throws a
            // NullReferenceException before this point rather than an ArgumentNullException.
            _xWaveformDataItem = xWaveformDataItem;
            if (yWaveformDataItem == null)
                throw new ArgumentNullException(nameof(yWaveformDataItem));
            _yWaveformDataItem = yWaveformDataItem;

            // Checks run only when both waveforms are measured; empty waveforms are paired without
            // comparison.
            if (_xWaveformDataItem.HasMeasurement && _yWaveformDataItem.HasMeasurement)
            {
                if (!_xWaveformDataItem.SamplingSettings.Equals(_yWaveformDataItem.SamplingSettings))
                    throw new ArgumentException("The sampling settings of the dto paramters don't match.");
                if (_xWaveformDataItem.PointCount != _yWaveformDataItem.PointCount)
                    throw new ArgumentException("Target LinesCount miss match.");
                // Unlike the full spectrum, a speed mismatch only logs an error and the orbit is
                // still built with the X speed.
                if (_xWaveformDataItem.IsSpeedAvailable != _yWaveformDataItem.IsSpeedAvailable ||
                    !_xWaveformDataItem.Speed.AlmostEquals(_yWaveformDataItem.Speed))
                {
                    // Time stamps are logged as yyyyMMdd_HHmmss and flags as raw uint so both
                    // sensors can be compared in the log.
                    _logger.Error("Speed value miss match. X: [DataDmsIdentifier={0}, TimeStamp={1}, Speed={2}, IsSpeedAvailable={3}, StartSpeed={4}, EndSpeed={5}, StartSamplingFrequency={6}, EndSamplingFrequency={7}, StartDeltaTime={8}, EndDeltaTime={9}, Flags=[{10}]], Y: [DataDmsIdentifier={11}, TimeStamp={12}, Speed={13}, IsSpeedAvailable={14}, StartSpeed={15}, EndSpeed={16}, StartSamplingFrequency={17}, EndSamplingFrequency={18}, StartDeltaTime={19}, EndDeltaTime={20}, Flags=[{21}]].",
                        _xWaveformDataItem.EntityIdentifier.Id, _xWaveformDataItem.TimeStamp.ToString("yyyyMMdd_HHmmss"), _xWaveformDataItem.Speed, _xWaveformDataItem.IsSpeedAvailable, _xWaveformDataItem.StartSpeed, _xWaveformDataItem.EndSpeed, _xWaveformDataItem.StartSamplingFrequency, _xWaveformDataItem.EndSamplingFrequency, _xWaveformDataItem.StartDeltaTime, _xWaveformDataItem.EndDeltaTime, (uint)_xWaveformDataItem.Flags,
                        _yWaveformDataItem.EntityIdentifier.Id, _yWaveformDataItem.TimeStamp.ToString("yyyyMMdd_HHmmss"), _yWaveformDataItem.Speed, _yWaveformDataItem.IsSpeedAvailable, _yWaveformDataItem.StartSpeed, _yWaveformDataItem.EndSpeed, _yWaveformDataItem.StartSamplingFrequency, _yWaveformDataItem.EndSamplingFrequency, _yWaveformDataItem.StartDeltaTime, _yWaveformDataItem.EndDeltaTime, (uint)_yWaveformDataItem.Flags);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsOrbitDataItem"/> class.
        /// </summary>
        /// <param name="entity">The data item configuration entity <see cref="IDmsUnfilteredOrbitDataEntity"/> defines the <see cref="DataEntityIdentifier"/>.</param>
        /// <param name="timeStamp">The <see cref="DateTime"/> value at which the measurement occurred.</param>
        /// <param name="xWaveformDataItem">
        /// The resulting waveform data item of the <see cref="XSAxis.X"/> sensor.<br />
        /// Caution: This is mapped to <see cref="DataTransferObjects.XSAxis.First"/>.</param>
        /// <param name="yWaveformDataItem">
        /// The resulting waveform data item of the <see cref="XSAxis.Y"/> sensor.<br />
        /// Caution: This is mapped to <see cref="DataTransferObjects.XSAxis.Second"/>.</param>
        public DmsOrbitDataItem(IDmsUnfilteredOrbitDataEntity entity, DateTime timeStamp, DmsWaveformDataItem xWaveformDataItem, DmsWaveformDataItem yWaveformDataItem)
            : this(entity.Identifier, timeStamp, xWaveformDataItem, yWaveformDataItem)
        {
            // Set directly, so the waveform configurations are not updated as they would be
            // through the Configuration setter.
            _configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsOrbitDataItem"/> class.
        /// </summary>
        /// <remarks>
        /// Used by ProtoBuf.
        /// </remarks>
        public DmsOrbitDataItem()
        {
        }
        #endregion

        /// <see cref="ILantariaOrbitDataItem.GetTimeValues"/>
        public float[] GetTimeValues(SamplingMode samplingMode)
        {
            return _xWaveformDataItem?.GetElapsedTimeValues(samplingMode);
        }

        /// <see cref="ILantariaOrbitDataItem.CanGetTimeValues"/>
        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            // Another mode needs a speed above float.Epsilon in magnitude, so zero or near-zero
            // speed rules it out.
            return HasMeasurement && (SamplingSettings.Mode == samplingMode || IsSpeedAvailable && Math.Abs(Speed) > float.Epsilon);
        }

        /// <summary>
        /// Generates the cartesian points from the given <see cref="IOrbitDataItem.XMeasuredValues"/>
        /// and <see cref="IOrbitDataItem.YMeasuredValues"/>.
        /// </summary>
        /// <returns>
        /// List of <see cref="LantariaCartesianValue"/> containing the
        /// points of the <see cref="XSAxis.X"/> sensor measured <see cref="ILantariaOrbitDataItem.XMeasuredValues"/> at <c>index 0</c>
        /// and <see cref="XSAxis.Y"/> sensor measured <see cref="ILantariaOrbitDataItem.YMeasuredValues"/>
        /// at <c>index 1</c>.
        /// </returns>
        public LantariaCartesianValue[] GetCalculatedPoints()
        {
            // Equal point counts are required so each X value pairs with the Y value of the same
            // index.
            if (_configuration != null && _xWaveformDataItem != null && _yWaveformDataItem != null &&
                _xWaveformDataItem.PointCount == _yWaveformDataItem.PointCount)
            {
                // Always use den "unfiltered" configuration
                var xSensorOrientation = _configuration.XSensorOrientation;
                var ySensorOrientation = _configuration.YSensorOrientation;

                return LantariaMath.CalculateToCartesian(
                    _xWaveformDataItem.AmplitudeValues, xSensorOrientation,
                    _yWaveformDataItem.AmplitudeValues, ySensorOrientation);
            }

            return null;
        }

        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration of another type clears the field and leaves the waveform
            // configurations as they were.
            _configuration = configuration as IDmsUnfilteredOrbitDataEntity;

            if (_configuration != null)
            {
                _xWaveformDataItem.Configuration = _configuration.XWaveform;
                _yWaveformDataItem.Configuration = _configuration.YWaveform;
            }
        }
    }
}
