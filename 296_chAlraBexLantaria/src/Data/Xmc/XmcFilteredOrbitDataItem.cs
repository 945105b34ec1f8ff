/*
 * Holds one filtered orbit sample for an X/Y sensor pair: an amplitude and a phase per axis, an
 * optional speed and flags. All of these are serialized with protobuf-net, while the configuration
 * entity is kept out of the stream. After the parameterless constructor is used, the configuration
 * must be assigned before SamplingSettings, the derived series or GetCalculatedPoints are read.
 * The X and Y measured series are rebuilt on every read through LantariaMath, from the stored
 * amplitude, phase and frequency and from time values derived from the sampling settings.
 * GetCalculatedPoints combines both series with the sensor orientations into cartesian points.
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
    public sealed class XmcFilteredOrbitDataItem : XmcDynamicDataItem, ILantariaOrbitDataItem
    {
        /// <summary>
        /// Two Single values, 8 bytes, which DataSize adds only when a measurement is present.
        /// </summary>
        private const Int32 SERIALIZATION_DATA_SIZE = sizeof(Single) * 2;
        /// <summary>
        /// Four Single values plus the Int32 flags make 20 bytes, counted whether or not a
        /// measurement exists.
        /// </summary>
        private const Int32 SERIALIZATION_BASE_SIZE = sizeof(Single) + sizeof(Single) + sizeof(Single) + sizeof(Single) + sizeof(Int32); // Flags

        #region Fields

        /// <summary>
        /// ProtoMember numbers are the wire tags, so changing them stops already serialized items
        /// from reading back into the same fields.
        /// </summary>
        [ProtoMember(1)]
        private readonly Boolean _hasMeasurement;

        [ProtoMember(2)]
        private readonly Single _xAmplitude;

        [ProtoMember(3)]
        private readonly Single _xPhase;

        [ProtoMember(4)]
        private readonly Single _yAmplitude;

        [ProtoMember(5)]
        private readonly Single _yPhase;

        /// <summary>
        /// The constructor splits the nullable speed argument into this flag and _speed, and _speed
        /// is 0 when no speed was given.
        /// </summary>
        [ProtoMember(6)]
        private readonly Boolean _hasSpeed;

        [ProtoMember(7)]
        private readonly Single _speed;

        [ProtoMember(8)]
        private readonly XmcDataFlags _flags;

        /// <summary>
        /// Not serialized, so it is null after deserialization until Configuration or
        /// SetConfiguration assigns it.
        /// </summary>
        [ProtoIgnore]
        private XmcFilteredOrbitDataEntity _configuration;

        #endregion

        private XmcFilteredOrbitDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
            Boolean hasMeasurement,
            Single xAmplitude, Single xPhase,
            Single yAmplitude, Single yPhase,
            Single? speed,
            XmcDataFlags flags)
            : base(identifier, timeStamp)
        {
            _hasMeasurement = hasMeasurement;

            _xAmplitude = xAmplitude;
            _yAmplitude = yAmplitude;
            _xPhase = xPhase;
            _yPhase = yPhase;

            _hasSpeed = speed.HasValue;
            _speed = speed ?? 0;

            _flags = flags;
        }

        /// <summary>
        /// Also keeps the entity, so SamplingSettings and the derived series can be read right
        /// away.
        /// </summary>
        public XmcFilteredOrbitDataItem(XmcFilteredOrbitDataEntity entity, DateTime timeStamp,
            Boolean hasMeasurement,
            Single xAmplitude, Single xPhase,
            Single yAmplitude, Single yPhase,
            Single? speed,
            XmcDataFlags flags)
            : this(entity.Identifier, timeStamp, hasMeasurement, xAmplitude, xPhase, yAmplitude, yPhase, speed, flags)
        {
            _configuration = entity;
        }

        public XmcFilteredOrbitDataItem() { }

        public override DataType DataType { get { return DataType.Orbit; } }

        public override ISamplingSettings SamplingSettings { get { return _configuration.Sampling; } }

        public override PhysicalValue SamplingRate
        {
            get
            {
                // A rate is reported only for a measured, order-tracked sample; any other mode, or
                // no measurement, yields null.
                return HasMeasurement && SamplingSettings.Mode == SamplingMode.OrderTracked
                    ? new PhysicalValue(SamplingSettings.Rate, SystemUnitsProvider.Units.Hertz, true)
                    : null;
            }
        }

        public override Boolean HasMeasurement => _hasMeasurement;

        /// <summary>
        /// Like the other three axis properties, this returns 0 instead of the stored value when
        /// there is no measurement.
        /// </summary>
        public Single XAmplitude
        {
            get
            {
                if (!_hasMeasurement) { return 0; }
                return _xAmplitude;
            }
        }

        public Single XPhase
        {
            get
            {
                if (!_hasMeasurement) { return 0; }
                return _xPhase;
            }
        }

        public Single YAmplitude
        {
            get
            {
                if (!_hasMeasurement) { return 0; }
                return _yAmplitude;
            }
        }

        public Single YPhase
        {
            get
            {
                if (!_hasMeasurement) { return 0; }
                return _yPhase;
            }
        }

        public override Boolean IsSpeedAvailable => _hasSpeed;

        /// <summary>
        /// Returns 0 when no speed was given, so check IsSpeedAvailable first.
        /// </summary>
        public override Single Speed => _speed;

        public override XmcDataFlags Flags => _flags;

        public override Int64 DataSize
        {
            get
            {
                // With a measurement this is 20 + 8 = 28 bytes; without one it is 20.
                return _hasMeasurement
                    ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE
                    : SERIALIZATION_BASE_SIZE;
            }
        }

        public new XmcFilteredOrbitDataEntity Configuration { get => _configuration; set => _configuration = value; }

        /// <summary>
        /// Goes through the protected accessors, so assigning an entity that is not an
        /// XmcFilteredOrbitDataEntity leaves the configuration null.
        /// </summary>
        IOrbitDataEntity ILantariaOrbitDataItem.Configuration { get => GetConfiguration<IOrbitDataEntity>(); set => SetConfiguration(value); }

        /// <summary>
        /// Is 0 while no configuration is set, which makes SynchronizationIndex -1.
        /// </summary>
        public Int32 PointCount => _configuration?.PointCount ?? 0;

        /// <summary>
        /// Recomputed on every read, including a fresh TimeValues array, from the stored amplitude
        /// and phase fields and the X channel's frequency and rectifiers; it needs the
        /// configuration.
        /// </summary>
        public Single[] XMeasuredValues => LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode, PointCount, TimeValues, IsSpeedAvailable, Speed,
            _xAmplitude, _xPhase, _configuration.XFrequency, _configuration.XVector.MeasuredDataRectifier, ((IVectorDataEntity)_configuration.XVector).PhaseMeasuredDataRectifier);

        public Single[] YMeasuredValues => LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode, PointCount, TimeValues, IsSpeedAvailable, Speed,
            _yAmplitude, _yPhase, _configuration.YFrequency, _configuration.YVector.MeasuredDataRectifier, ((IVectorDataEntity)_configuration.YVector).PhaseMeasuredDataRectifier);

        public Single[] TimeValues => GetTimeValues(SamplingSettings.Mode);

        /// <summary>
        /// The last point is the synchronization point, so for 64 points the index is 63.
        /// </summary>
        public Int32 SynchronizationIndex => PointCount - 1;

        #region Public Methods

        public Single[] GetTimeValues(SamplingMode samplingMode)
        {
            // The speed is passed only when one was recorded, so the calculation gets null rather
            // than the stored 0.
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, PointCount, SamplingSettings, SynchronizationIndex, _hasSpeed ? Speed : null, 0f);
        }

        public Boolean CanGetTimeValues(SamplingMode samplingMode)
        {
            // True when a measurement exists and either the requested mode is the configured one
            // or a non-zero speed is available; with a speed of 0, only the configured mode
            // qualifies.
            return HasMeasurement && (SamplingSettings.Mode == samplingMode || (IsSpeedAvailable && !Speed.Equals(0f)));
        }

        public LantariaCartesianValue[] GetCalculatedPoints()
        {
            var xValues = _configuration.XSensorOrientation;
            var yValues = _configuration.YSensorOrientation;

            // Each call recomputes both measured series, and with them the time values twice.
            return LantariaMath.CalculateToCartesian(XMeasuredValues, xValues, YMeasuredValues, yValues);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns null when the stored configuration is not of type T.
        /// </summary>
        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            _configuration = configuration as XmcFilteredOrbitDataEntity;
        }

        #endregion
    }
}
