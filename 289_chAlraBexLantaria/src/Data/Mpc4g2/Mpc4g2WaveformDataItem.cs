using System;
using System.Linq;
using System.Security.Cryptography;
using global::ch.AlraBex.Lantaria.Common.Configuration;
using global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using global::ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using global::ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using global::ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using global::ch.AlraBex.Lantaria.Units;
using global::ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    /// <summary>
    /// This class represents a MPC4+/MPC4L/MPC41/Manta-E/MPC4-42 waveform data item.
    /// </summary>
    [ProtoContract]
    public sealed class Mpc4g2WaveformDataItem : Mpc4g2PrimaryDynamicDataItem, ILantariaWaveformDataItem, ITachoSynchronizableItem
    {
        #region Private Fields

        /// <summary>
        /// Not serialized; restored only through the Configuration setter or the entity
        /// constructors.
        /// </summary>
        [ProtoIgnore]
        private IMpc4g2WaveformDataEntity _configuration;

        [ProtoMember(1)]
        private readonly float[] _amplitudeValues;
        [ProtoMember(2)]
        private readonly DateTime _tachoTimestamp;

        #endregion

        #region Public Properties
        /// <summary>
        /// Time of the tacho pulse, used to place the tacho sample within the waveform.
        /// </summary>
        public DateTime TachoTimestamp => _tachoTimestamp;

        /// <summary>
        ///     Gets the array holding waveform amplitude values.
        /// </summary>
        public float[] AmplitudeValues => _amplitudeValues;

        /// <summary>
        ///     The array corresponding to the waveform amplitude values where every value represents the time elapsed between sampling
        ///     point and <see cref="SynchronizationIndex" /> sampling point. The time relative to a sampling index is negative by
        ///     consequence (t &lt; 0) for sampling points before <see cref="SynchronizationIndex" /> sampling point. By definition
        ///     element with index <see cref="SynchronizationIndex" /> has a
        ///     <see cref="ElapsedTimeValues" /><c>[</c><see cref="SynchronizationIndex" /><c>] = 0s</c>.
        /// </summary>
        public float[] ElapsedTimeValues => AmplitudeValues == null ? null : GetElapsedTimeValues(SamplingSettings.Mode);

        /// <summary>
        ///     The array corresponding to the waveform amplitude values where every value represents the timestamp that should be
        ///     attributed to each amplitude value.  For every index in the array, <see cref="AmplitudeValues" /><c>[x]</c>
        ///     corresponds to <see cref="TimeValues" /><c>[x]</c>.
        /// </summary>
        public DateTime[] TimeValues => AmplitudeValues == null ? null : GetTimeValues(SamplingSettings.Mode);

        /// <summary>
        ///     The array corresponding to the waveform amplitude values where every value represents it's phase angle. The angle is
        ///     use to compute polar representation in combination with its amplitude value. The angle <b>most</b> be independent
        ///     from sampling rate or speed (e.g. when converting rps to rpm nothing change).
        /// </summary>
        public float[] AngleValues => GetAngleValues();

        /// <summary>
        ///     Gets a value representing the index of the synchronization sample in <see cref="AmplitudeValues" />.
        ///     -It should always be the last sample
        /// </summary>
        public int SynchronizationIndex
        {
            get
            {
                if (AmplitudeValues == null)
                {
                    return -1;
                }

                return AmplitudeValues.Length - 1;
            }
        }
        /// <summary>
        /// Index of the sample nearest the tacho pulse, or -1 when it cannot be placed inside the
        /// waveform.
        /// </summary>
        public int TachoSynchronizationIndex
        {
            get
            {

                // In revolution mode the buffer ends on the tacho, so the last sample is the tacho
                // sample.
                if (SamplingSettings.Mode == SamplingMode.OrderTracked && AmplitudeValues != null)
                {
                    return AmplitudeValues.Length - 1;
                }

                float stepTime;
                // Without a usable step time there is no way to convert the time gap into a sample
                // count.
                if (AmplitudeValues == null || LantariaMath.TryGetStepTimeValue(SamplingSettings, out stepTime) == false)
                {
                    return -1;
                }

                
                // Synchronization time is the end of the acquisition: the item timestamp minus
                // EndDeltaTime.
                var syncTickTime = TimeStamp.Ticks - EndDeltaTime.Ticks;
                var tachoTicksTime = _tachoTimestamp.Ticks;

                // Samples between sync and tacho, with step time converted from seconds to 100 ns
                // ticks. Example: a 1 ms gap at a 0.1 ms step gives 10 samples.
                int tachoIndex = (int)Math.Round(((syncTickTime - tachoTicksTime) / (double)(stepTime * 10_000_000f)), 0);


                // Counts back from the last sample, which is the synchronization sample.
                var tachoSyncIndex = (AmplitudeValues.Length - 1) - tachoIndex;

                // A tacho pulse earlier than the first sample or later than the last falls outside the buffer.
                if (tachoSyncIndex < 0 || tachoSyncIndex >= AmplitudeValues.Length) return -1;

                return tachoSyncIndex;
            }
        }

        /// <summary>
        /// Gets the synchronization index offset of the <see cref="AmplitudeValues"/>.
        /// </summary>
        public TimeSpan SynchronizationIndexOffset
        {
            get
            {
                if (AmplitudeValues == null)
                {
                    return TimeSpan.Zero;
                }

                return LantariaMath.CalculateWaveformSynchronizationIndexOffset(SynchronizationIndex, AmplitudeValues.Length, StartDeltaTime, EndDeltaTime);
            }
        }

        /// <summary>
        /// Gets the amount of waveform samples carried by this data item.
        /// </summary>
        public int PointCount => AmplitudeValues?.Length ?? 0;

        /// <summary>
        /// Gets the revolution count of this data item.
        /// </summary>
        public float? RevolutionCount => 0;

        /// <summary>
        ///     Gets the actual instantaneous resolution in this data item.
        /// </summary>
        public PhysicalValue Resolution
        {
            get
            {
                switch (SamplingSettings.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        // A zero rate would make 1 / Rate infinite, so no resolution is reported.
                        if (SamplingSettings.Rate.Equals(0))
                        {
                            return null;
                        }

#pragma warning disable 0618,CS0612 // Type or member is obsolete
                        // Resolution is one sample period. Example: a rate of 1000 gives 0.001 s
                        // before normalization.
                        return new PhysicalValue(1 / SamplingSettings.Rate, SystemUnitsProvider.Units.Second, true).Normalize();
#pragma warning restore 0618,CS0612 // Type or member is obsolete
                    case SamplingMode.OrderTracked:
                        if (SamplingSettings.Rate.Equals(0))
                        {
                            return null;
                        }

#pragma warning disable 0618,CS0612 // Type or member is obsolete
                        // In revolution mode the period is expressed per revolution rather than in
                        // seconds.
                        return new PhysicalValue(1 / SamplingSettings.Rate, SystemUnitsProvider.Units.TrackedTimeRevolution, true).Normalize();
#pragma warning restore 0618,CS0612 // Type or member is obsolete
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Gets the data entity of this data item.
        /// </summary>
        public IWaveformDataEntity Configuration
        {
            get => GetConfiguration<IWaveformDataEntity>();
            set => SetConfiguration(value);
        }

        #endregion

        #region Public Override Properties

        /// <summary>
        /// Gets the data type of this data item.
        /// </summary>
        public override DataType DataType => DataType.Waveform;

        /// <summary>
        /// Gets whether this data item has any measurements at all.  This should be used rather than a null
        /// check on the <see cref="AmplitudeValues" />.
        /// </summary>
        public override bool HasMeasurement => AmplitudeValues != null;

        /// <summary>
        ///     Gets the data size (number of bytes) of the data item.
        /// </summary>
        public override long DataSize => HasMeasurement ? AmplitudeValues.Length * sizeof(float) : 0;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Instantiates a new instance of the <see cref="Mpc4g2WaveformDataItem" /> class with the specified parameter.
        /// </summary>
        /// <param name="identifier">The data entity identifier this item relates to.</param>
        /// <param name="timeStamp">The timestamp of this data item.</param>
        /// <param name="value">The measurement value of this data item.</param>
        /// <param name="samplingSettings">The sampling settings.</param>
        /// <param name="isSpeedAvailable">Indicates whether the speed is available.</param>
        /// <param name="startSpeedValue">The start speed value.</param>
        /// <param name="endSpeedValue">The end speed value.</param>
        /// <param name="startDeltaTime">The start delta time.</param>
        /// <param name="endDeltaTime">The end delta time.</param>
        /// <param name="startSamplingFrequency">The start sampling frequency.</param>
        /// <param name="endSamplingFrequency">The end sampling frequency.</param>
        /// <param name="startDcValue">The start direct voltage.</param>
        /// <param name="endDcValue">The end direct voltage.</param>
        /// <param name="startCmvValue">The start common mode voltage.</param>
        /// <param name="endCmvValue">The end common mode voltage.</param>
        public Mpc4g2WaveformDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float[] value, Mpc4g2SamplingSettings samplingSettings, bool isSpeedAvailable, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, Mpc4g2DataFlags flags, int pointCountPerRotation, DateTime tachoTimestamp)
            : base(identifier, timeStamp, samplingSettings, isSpeedAvailable, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
        {
            _amplitudeValues = value;
            _tachoTimestamp = tachoTimestamp;
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="Mpc4g2WaveformDataItem" /> class with the specified parameter.
        /// </summary>
        /// <param name="entity">The data entity this item relates to.</param>
        /// <param name="timeStamp">The timestamp of this data item.</param>
        /// <param name="value">The measurement value of this data item.</param>
        /// <param name="samplingSettings">The sampling settings.</param>
        /// <param name="isSpeedAvailable">Indicates whether the speed is available.</param>
        /// <param name="startSpeedValue">The start speed value.</param>
        /// <param name="endSpeedValue">The end speed value.</param>
        /// <param name="startDeltaTime">The start delta time.</param>
        /// <param name="endDeltaTime">The end delta time.</param>
        /// <param name="startSamplingFrequency">The start sampling frequency.</param>
        /// <param name="endSamplingFrequency">The end sampling frequency.</param>
        /// <param name="startDcValue">The start direct voltage.</param>
        /// <param name="endDcValue">The end direct voltage.</param>
        /// <param name="startCmvValue">The start common mode voltage.</param>
        /// <param name="endCmvValue">The end common mode voltage.</param>
        public Mpc4g2WaveformDataItem(IMpc4g2WaveformDataEntity entity, DateTime timeStamp, float[] value, Mpc4g2SamplingSettings samplingSettings, bool isSpeedAvailable, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, Mpc4g2DataFlags flags, int pointCountPerRotation, DateTime tachoTimestamp)
            : this(entity.Identifier, timeStamp, value, samplingSettings, isSpeedAvailable, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation, tachoTimestamp)
        {
            _configuration = entity;
        }

        /// <summary>
        ///     Instantiates a new instance of the <see cref="Mpc4g2WaveformDataItem" /> class with the specified parameter. This data item has no measurements.
        /// </summary>
        /// <param name="entity">The data entity this item relates to.</param>
        /// <param name="timeStamp">The timestamp of this data item.</param>
        public Mpc4g2WaveformDataItem(IMpc4g2WaveformDataEntity entity, DateTime timeStamp)
            : this(entity, timeStamp, null, null, false, 0, 0, TimeSpan.Zero, TimeSpan.Zero, 1, 1, 0, 0, 0, 0, Mpc4g2DataFlags.None, 0, new DateTime())
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="Mpc4g2WaveformDataItem" /> class with its default parameter.
        /// </summary>
        public Mpc4g2WaveformDataItem()
        {
        }

        #endregion

        #region Inherited LantariaWaveformDataItem

        public float[] GetElapsedTimeValues(SamplingMode samplingMode)
        {
            if (AmplitudeValues == null)
            {
                return null;
            }

            // Speed is passed only when available, so conversion to another sampling mode cannot
            // use a stale speed value.
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, AmplitudeValues.Length, SamplingSettings, SynchronizationIndex, IsSpeedAvailable ? Speed : null);
        }

        public bool CanGetElapsedTimeValues(SamplingMode samplingMode)
        {
            if (HasMeasurement == false)
            {
                return false;
            }

            // Converting to a mode other than the acquisition mode needs a nonzero speed to scale
            // between time and revolutions.
            if (SamplingSettings.Mode != samplingMode)
            {
                if (IsSpeedAvailable == false)
                {
                    return false;
                }

                return !Speed.Equals(0);
            }

            return true;
        }

        public DateTime[] GetTimeValues(SamplingMode samplingMode)
        {
            if (AmplitudeValues == null)
            {
                return null;
            }

            // Offsets are in seconds; multiplying by 10,000,000 turns them into ticks added to the
            // item timestamp. The float multiply limits sub-tick precision.
            return LantariaMath.CalculateWaveformTimeValues(samplingMode, AmplitudeValues.Length, SamplingSettings, SynchronizationIndex, StartDeltaTime, EndDeltaTime, IsSpeedAvailable ? Speed : null)
                .Select(o => (long)(o * 10_000_000f))
                .ToArray()
                .Select(o => TimeStamp.AddTicks(o))
                .ToArray();
        }

        /// <summary>
        ///     Return an array of angle representing the phase angle at each amplitude sample. The returned value is expressed in degrees <b>without</b> overflow 360 degrees.
        /// </summary>
        /// <returns>An array of angle representing the phase angle at each amplitude sample. The returned value is expressed in degrees <b>without</b> overflow 360 degrees.</returns>
        /// <remarks>
        ///     The angular phase is determined by the sampling rate (Fs) and the normalized waveform frequency (fs) which is the number of sample per revolution (samples per rotation). Since MPC4 does not guarantee a multiple of the rotation frequency in the Fs/fs ratio, the last sampled data do not necessarily lay at a multiple of 360 degree. In particular for every sampling point, the phase relative to the sampling speed is determined by the formula:<br />
        ///     <br />
        ///     <code>Phase[n] = (360 * Fs/fs * (n-SynchronizationIndex) )  mod 360</code>
        ///     <br />
        ///     with <c>0 &lt;= n &lt; AmplitudeValues.Length</c>
        /// </remarks>
        public float[] GetAngleValues()
        {
            if (AmplitudeValues == null)
            {
                return null;
            }

            // A missing configuration passes a null sensor orientation instead of failing.
            return LantariaMath.CalculateAngleValues(SamplingSettings, 
                                                AmplitudeValues.Length, 
                                                _configuration?.SensorOrientation, 
                                                RotationDirection, 
                                                IsSpeedAvailable ? Speed : null);
        }

        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            // Time values follow the same mode and speed rules as elapsed times.
            return CanGetElapsedTimeValues(samplingMode);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns null when the stored entity does not implement T.
        /// </summary>
        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration of another type is stored as null.
            _configuration = configuration as IMpc4g2WaveformDataEntity;
        }

        #endregion
    }
}
