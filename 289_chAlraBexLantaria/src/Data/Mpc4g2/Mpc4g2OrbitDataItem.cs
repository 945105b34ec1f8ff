/*
 * Builds an orbit from two waveform items, one per axis, and serializes both as nested protobuf
 * members. The configuration entity is ignored by serialization. Sampling settings, speed, time
 * values, point count and synchronization indexes all come from the X waveform. The Y waveform
 * only adds its amplitudes and flags, and its sampling rate when X is missing. The constructor
 * rejects null axes and, when both axes are measured, mismatched sampling, point counts or speed,
 * so the two axes can be read as one time base. Attaching an orbit entity through SetConfiguration
 * also hands its per-axis waveform configurations to the two child items.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    [ProtoContract]
    public class Mpc4g2OrbitDataItem : Mpc4g2DynamicDataItem, ITachoSynchronizableItem, ILantariaOrbitDataItem
    {
        #region Fields

        [ProtoMember(1)]
        private readonly Mpc4g2WaveformDataItem _xWaveformDataItem;
        [ProtoMember(2)]
        private readonly Mpc4g2WaveformDataItem _yWaveformDataItem;
        [ProtoIgnore]
        private Mpc4g2OrbitDataEntity _dataEntity;

        #endregion

        #region Properties

        public Mpc4g2WaveformDataItem XWaveformDataItem => _xWaveformDataItem;

        public Mpc4g2WaveformDataItem YWaveformDataItem => _yWaveformDataItem;
        public override DataType DataType => DataType.Orbit;
        /// <summary>
        /// Both axes must exist and both must be measured. One measured axis alone counts as no
        /// measurement.
        /// </summary>
        public override bool HasMeasurement => XWaveformDataItem != null && YWaveformDataItem != null && XWaveformDataItem.HasMeasurement && YWaveformDataItem.HasMeasurement;
        /// <summary>
        /// The item's size is the sum of both nested waveform sizes.
        /// </summary>
        public override long DataSize => XWaveformDataItem.DataSize + YWaveformDataItem.DataSize;

        IOrbitDataEntity ILantariaOrbitDataItem.Configuration
        {
            get => GetConfiguration<IOrbitDataEntity>();
            set => SetConfiguration(value);
        }

        public float[] TimeValues => XWaveformDataItem?.ElapsedTimeValues;
        public float[] XMeasuredValues => XWaveformDataItem?.AmplitudeValues;
        public float[] YMeasuredValues => YWaveformDataItem?.AmplitudeValues;
        public int PointCount => XWaveformDataItem?.PointCount ?? 0;
        /// <summary>
        /// Falls back to the Y axis only when X is null, and gives null when both are missing.
        /// </summary>
        public override PhysicalValue SamplingRate => XWaveformDataItem != null ? XWaveformDataItem.SamplingRate : YWaveformDataItem?.SamplingRate;

        /// <summary>
        /// -1 marks a missing X waveform.
        /// </summary>
        public int SynchronizationIndex => XWaveformDataItem?.SynchronizationIndex ?? -1;
        public int TachoSynchronizationIndex => XWaveformDataItem?.TachoSynchronizationIndex ?? -1;
        /// <summary>
        /// The following three properties read the X waveform directly, so they require it to be
        /// set.
        /// </summary>
        public override global::ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings SamplingSettings => XWaveformDataItem.SamplingSettings;
        public override bool IsSpeedAvailable => XWaveformDataItem.IsSpeedAvailable;
        public override float Speed => XWaveformDataItem.Speed;

        public override Mpc4g2DataFlags Flags
        {
            get
            {
                // The flags of both axes are OR-combined, so a flag raised on either axis shows on
                // the orbit.
                var flags = Mpc4g2DataFlags.None;

                if (XWaveformDataItem != null)
                {
                    flags |= XWaveformDataItem.Flags;
                }

                if (YWaveformDataItem != null)
                {
                    flags |= YWaveformDataItem.Flags;
                }

                return flags;
            }
        }

        #endregion

        #region Initialization

        public Mpc4g2OrbitDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, Mpc4g2WaveformDataItem xWaveformDataItem, Mpc4g2WaveformDataItem yWaveformDataItem) :
            base(identifier, timeStamp)
        {
            _xWaveformDataItem = xWaveformDataItem ?? throw new ArgumentNullException(nameof(xWaveformDataItem));
            _yWaveformDataItem = yWaveformDataItem ?? throw new ArgumentNullException(nameof(yWaveformDataItem));

            // The consistency checks run only when both axes are measured, so an unmeasured axis
            // is accepted whatever its settings.
            if (XWaveformDataItem.HasMeasurement && YWaveformDataItem.HasMeasurement)
            {
                if (!XWaveformDataItem.SamplingSettings.Equals(YWaveformDataItem.SamplingSettings))
                {
                    throw new ArgumentException(@"Can not execute the operation when sampling settings differ");
                }

                if (XWaveformDataItem.PointCount != YWaveformDataItem.PointCount)
                {
                    throw new ArgumentException(@"Can not execute the operation when data point count differs");
                }

                // Speed is compared with AlmostEquals, so small float differences pass, but
                // availability must match exactly.
                if (XWaveformDataItem.IsSpeedAvailable != YWaveformDataItem.IsSpeedAvailable || !XWaveformDataItem.Speed.AlmostEquals(YWaveformDataItem.Speed))
                {
                    // The message lists each axis's identifier, timestamp, speeds, sampling
                    // frequencies, delta times and raw flag bits, so the mismatch can be traced.
                    throw new ArgumentException($@"Can not execute the operation when speed different from XWaveformDataItem:{XWaveformDataItem.EntityIdentifier.Id} (timeStamp:{XWaveformDataItem.TimeStamp:yyyy-MM-dd HH:mm:ss.fff} {XWaveformDataItem.Speed} available:{XWaveformDataItem.IsSpeedAvailable} [{XWaveformDataItem.StartSpeed},{XWaveformDataItem.EndSpeed}][{XWaveformDataItem.StartSamplingFrequency},{XWaveformDataItem.EndSamplingFrequency}] [{XWaveformDataItem.StartDeltaTime},{XWaveformDataItem.EndDeltaTime}] flags:{(uint)XWaveformDataItem.Flags}) differences from YWaveformDataItem:{YWaveformDataItem.EntityIdentifier.Id} (timeStamp:{YWaveformDataItem.TimeStamp:yyyy-MM-dd HH:mm:ss.fff} {YWaveformDataItem.Speed} available:{YWaveformDataItem.IsSpeedAvailable} [{YWaveformDataItem.StartSpeed},{YWaveformDataItem.EndSpeed}][{YWaveformDataItem.StartSamplingFrequency},{YWaveformDataItem.EndSamplingFrequency}] [{YWaveformDataItem.StartDeltaTime},{YWaveformDataItem.EndDeltaTime}] flags:{(uint)YWaveformDataItem.Flags}).");
                }
            }
        }

        public Mpc4g2OrbitDataItem(Mpc4g2OrbitDataEntity dataEntity, DateTime timeStamp, Mpc4g2WaveformDataItem xWaveformDataItem, Mpc4g2WaveformDataItem yWaveformDataItem) : this(dataEntity.Identifier, timeStamp, xWaveformDataItem, yWaveformDataItem)
        {
            // Runs after the validating constructor, so the entity is attached only to a
            // consistent pair.
            _dataEntity = dataEntity;
        }

        public Mpc4g2OrbitDataItem()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Return true is time samples based calculation is possible with the specified sampling mode.
        /// </summary>
        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            // Same rule as the filtered orbit: a measurement is needed, and then a matching mode
            // or a non-zero speed.
            return
                HasMeasurement &&
                (SamplingSettings.Mode == samplingMode || (IsSpeedAvailable && !Speed.Equals(0)));
        }

        public float[] GetTimeValues(SamplingMode samplingMode)
        {
            // Time values for any mode come from the X axis alone. The constructor guarantees the
            // Y axis shares its settings when both are measured.
            return XWaveformDataItem?.GetElapsedTimeValues(samplingMode);
        }

        public LantariaCartesianValue[] GetCalculatedPoints()
        {
            // Point counts are checked again here because deserialized items skip the constructor
            // checks.
            if (XWaveformDataItem == null || YWaveformDataItem == null || _dataEntity == null || XWaveformDataItem.PointCount != YWaveformDataItem.PointCount)
            {
                return null;
            }

            return LantariaMath.CalculateToCartesian(XWaveformDataItem.AmplitudeValues, _dataEntity.XSensorOrientation,
                YWaveformDataItem.AmplitudeValues, _dataEntity.YSensorOrientation);
        }

        #endregion

        protected override T GetConfiguration<T>()
        {
            return _dataEntity as T;
        }

        protected override void SetConfiguration<T>(T dataEntity)
        {
            // A value of another type sets the entity to null and leaves the waveform
            // configurations as they were.
            _dataEntity = dataEntity as Mpc4g2OrbitDataEntity;

            if (_dataEntity != null)
            {
                // Each child waveform needs its own configuration for amplitude and time values,
                // so attaching the orbit entity forwards the per-axis entries.
                XWaveformDataItem.Configuration = _dataEntity.XWaveform;
                YWaveformDataItem.Configuration = _dataEntity.YWaveform;
            }
        }
    }
}
