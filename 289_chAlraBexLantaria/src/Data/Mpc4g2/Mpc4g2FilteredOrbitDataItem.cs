/*
 * Holds one filtered orbit reading as X and Y amplitude/phase pairs, plus an optional speed and
 * flags, and serializes them with protobuf-net. The configuration entity is marked ProtoIgnore, so
 * after deserialization it must be attached through a Configuration setter before sampling, time
 * or waveform values can be computed. Time values come from the entity's sampling settings and
 * point count. Each axis waveform is rebuilt from its amplitude and phase with the entity's
 * frequency and rectifiers. GetCalculatedPoints then pairs the two axes with the sensor
 * orientations to give Cartesian orbit points.
 */
using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    [ProtoContract]
    public class Mpc4g2FilteredOrbitDataItem : Mpc4g2DynamicDataItem, ILantariaFilteredOrbitDataItem
    {
        #region Constants

        /// <summary>
        /// Two floats, 8 bytes, are added to the reported size only when a measurement is present.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = sizeof(float) * 2;
        /// <summary>
        /// Fixed size reported for every item, measured or not, so DataSize is 20 without a
        /// measurement and 28 with one.
        /// </summary>
        private const int SERIALIZATION_BASE_SIZE = 20;

        #endregion

        #region Fields

        [ProtoMember(1)]
        private readonly bool _hasMeasurement;
        [ProtoMember(2)]
        private readonly float _xAmplitude;
        [ProtoMember(3)]
        private readonly float _xPhase;
        [ProtoMember(4)]
        private readonly float _yAmplitude;
        [ProtoMember(5)]
        private readonly float _yPhase;
        [ProtoMember(6)]
        private readonly bool _isSpeedAvailable;
        [ProtoMember(7)]
        private readonly float _speed;
        [ProtoMember(8)]
        private readonly Mpc4g2DataFlags _flags;
        /// <summary>
        /// Not serialized, so it is null after deserialization until a Configuration setter assigns
        /// it.
        /// </summary>
        [ProtoIgnore]
        private Mpc4g2FilteredOrbitDataEntity _dataEntity;

        #endregion

        #region Properties

        public override bool IsSpeedAvailable => _isSpeedAvailable;
        public override float Speed => _speed;
        public override Mpc4g2DataFlags Flags => _flags;
        public override DataType DataType => DataType.Orbit;
        /// <summary>
        /// Null while no configuration entity is attached.
        /// </summary>
        public override global::ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings SamplingSettings => _dataEntity?.Sampling;

        public override PhysicalValue SamplingRate
        {
            get
            {
                // Only fixed-frequency sampling yields a rate. The sampling settings are read only
                // when a measurement exists, so a measured item needs its configuration attached
                // here.
                return HasMeasurement && SamplingSettings.Mode == SamplingMode.FixedFrequency
                    ? new PhysicalValue(SamplingSettings.Rate, SystemUnitsProvider.Units.Hertz, true)
                    : null;
            }
        }

        public override bool HasMeasurement => _hasMeasurement;
        /// <summary>
        /// The axis properties report 0 when there is no measurement, whatever was stored in the
        /// fields.
        /// </summary>
        public float XAmplitude => _hasMeasurement ? _xAmplitude : 0;
        public float XPhase => _hasMeasurement ? _xPhase : 0;
        public float YAmplitude => _hasMeasurement ? _yAmplitude : 0;
        public float YPhase => _hasMeasurement ? _yPhase : 0;
        public override long DataSize => _hasMeasurement ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        /// <summary>
        /// Configuration of the measurement
        /// </summary>
        public Mpc4g2FilteredOrbitDataEntity Configuration
        {
            get => _dataEntity;
            set => _dataEntity = value;
        }

        /// <summary>
        /// Explicit interface setters go through SetConfiguration, which keeps the value only if it
        /// is an Mpc4g2FilteredOrbitDataEntity.
        /// </summary>
        IOrbitDataEntity ILantariaOrbitDataItem.Configuration
        {
            get => GetConfiguration<IOrbitDataEntity>();
            set => SetConfiguration(value);
        }

        IFilteredOrbitDataEntity ILantariaFilteredOrbitDataItem.Configuration
        {
            get => GetConfiguration<IFilteredOrbitDataEntity>();
            set => SetConfiguration(value);
        }

        /// <summary>
        /// Gives 0 when no configuration is attached.
        /// </summary>
        public int PointCount => _dataEntity?.PointCount ?? 0;

        /// <summary>
        /// Uses the raw stored amplitude and phase rather than the measurement-gated properties,
        /// and needs the configuration entity with its X vector rectifiers.
        /// </summary>
        public float[] XMeasuredValues => LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode, PointCount, TimeValues, IsSpeedAvailable, Speed, _xAmplitude, _xPhase, _dataEntity.Frequency, _dataEntity.XVector.MeasuredDataRectifier, _dataEntity.XVector.PhaseMeasuredDataRectifier);

        public float[] YMeasuredValues => LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode, PointCount, TimeValues, IsSpeedAvailable, Speed, _yAmplitude, _yPhase, _dataEntity.Frequency, _dataEntity.YVector.MeasuredDataRectifier, _dataEntity.YVector.PhaseMeasuredDataRectifier);

        public float[] TimeValues => GetTimeValues(SamplingSettings.Mode);
        /// <summary>
        /// Synchronization is on the last point, so 128 points give index 127. Without
        /// configuration this is -1.
        /// </summary>
        public int SynchronizationIndex => PointCount - 1;

        #endregion

        #region Initialization

        public Mpc4g2FilteredOrbitDataItem(Mpc4g2FilteredOrbitDataEntity dataEntity, DateTime timeStamp, bool hasMeasurement, float xAmplitude, float xPhase, float yAmplitude, float yPhase, float? speed, Mpc4g2DataFlags flags)
            : base(dataEntity.Identifier, timeStamp)
        {
            _dataEntity = dataEntity;
            _hasMeasurement = hasMeasurement;
            _xAmplitude = xAmplitude;
            _yAmplitude = yAmplitude;
            _xPhase = xPhase;
            _yPhase = yPhase;
            // A null speed is stored as 0 with the availability flag cleared, so Speed is 0 for
            // both a missing and a zero speed.
            _isSpeedAvailable = speed.HasValue;
            _speed = speed ?? 0;
            _flags = flags;
        }

        /// <summary>
        /// Parameterless constructor lets protobuf-net create the instance before filling the
        /// ProtoMember fields.
        /// </summary>
        public Mpc4g2FilteredOrbitDataItem()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Return the elapsed time values for the specified sampling mode.
        /// </summary>
        public float[] GetTimeValues(SamplingMode samplingMode)
        {
            // Speed is passed only when available, so otherwise the calculation receives null.
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode,
                PointCount,
                SamplingSettings,
                SynchronizationIndex,
                IsSpeedAvailable ? Speed : null);
        }

        /// <summary>
        /// Return True if the elapsed time values may be calculated for the specified sampling mode. ;
        /// </summary>
        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            // True only with a measurement, and then when the requested mode matches the
            // configured one or a non-zero speed exists. Speed is compared to 0 exactly.
            return
                HasMeasurement &&
                (SamplingSettings.Mode == samplingMode || (IsSpeedAvailable && !Speed.Equals(0)));
        }

        public LantariaCartesianValue[] GetCalculatedPoints()
        {
            // Both axis arrays are rebuilt on each call, so repeated calls repeat the waveform
            // computation.
            return LantariaMath.CalculateToCartesian(XMeasuredValues, _dataEntity.XSensorOrientation, YMeasuredValues, _dataEntity.YSensorOrientation);
        }

        #endregion

        protected override T GetConfiguration<T>()
        {
            // Returns null when the entity does not implement T.
            return _dataEntity as T;
        }

        protected override void SetConfiguration<T>(T dataEntity)
        {
            // A value of any other type clears the configuration to null.
            _dataEntity = dataEntity as Mpc4g2FilteredOrbitDataEntity;
        }
    }
}
