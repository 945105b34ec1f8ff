using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    /// <summary>
    /// Data item representing a waveform collected by a MPC measurement block.
    /// </summary>
    public class Mpc4g2DirectWaveformDataItem : Mpc4g2PrimaryDynamicDataItem, IVm600DirectWaveFormDataItem
    {
        /// <summary>
        /// Field containing the measured values.
        /// </summary>
        [ProtoMember(1)]
        private readonly Single[] _value;

        /// <summary>
        /// Delta Time between before of rotation.
        /// </summary>
        [ProtoMember(2)]
        private readonly TimeSpan _tachoDeltaTime;

        /// <summary>
        /// Fractional Sample number after tacho.
        /// </summary>
        [ProtoMember(3)]
        private readonly Single _tachoSampleOffset;

        /// <summary>
        /// Backing field for the device used to record this data.
        /// </summary>
        [ProtoIgnore]
        private IMpc4g2WaveformDataEntity _configuration;

        /// <summary>
        /// Delta Time between before of rotation.
        /// </summary>
        public TimeSpan TachoDeltaTime => _tachoDeltaTime;

        /// <summary>
        /// <c>true</c> if tacho information on this data item are valid; otherwise, <c>false</c>.
        /// </summary>
        public Boolean TachoInformationValid => (Flags & Mpc4g2DataFlags.TachoInvalid) == Mpc4g2DataFlags.None;

        /// <summary>
        /// Fractional Sample number after tacho.
        /// </summary>
        public Single TachoSampleOffset => _tachoSampleOffset;

        /// <summary>
        /// Timestamps of tachos
        /// </summary>
        [ProtoIgnore]
        public List<DateTime> TachoTimestamps { get; }

        /// <summary>
        /// Gets the amplitude values.
        /// </summary>
        /// <value>An array containing this measurements amplitude values.</value>
        public Single[]? AmplitudeValues => _value;

        /// <summary>
        /// Gets the elapsed time values in seconds.
        /// </summary>
        /// <value>An array containing elapsed time values in seconds.</value>
        public float[]? ElapsedTimeValues => GetElapsedTimeValues(SamplingSettings.Mode);

        /// <summary>
        /// Gets the time values.
        /// </summary>
        /// <value>An array containing time values.</value>
        public DateTime[]? TimeValues => GetTimeValues(SamplingSettings.Mode);

        /// <summary>
        /// Gets the machine speed for the <see cref="Mpc4g2DirectWaveformDataItem"/> in rpm.
        /// </summary>
        /// <value>The machine speed in rpm.</value>
        public override Single Speed => IsSpeedAvailable ? EndSpeed : 0;

        /// <summary>
        /// Gets the angles if the back side of the shaft directly in contact with key phasor.
        /// </summary>
        /// <value>The angle values, or <code>Null</code> if speed differs from 0.</value>
        /// <remarks>
        /// Angle values are taken from the backside of the shaft to the probe.
        /// </remarks>
        public Single[]? AngleValues => GetAngleValues();

        /// <summary>
        ///     Gets the synchronization index used in orbit (sample number after calibration at the first turn).
        /// </summary>
        public Int32 SynchronizationIndex
        {
            get
            {
                // Without samples or with tacho marked invalid, -1 signals that no synchronisation
                // point exists.
                if (_value == null || !TachoInformationValid)
                {
                    return -1;
                }
                // The tacho offset counts from the end of the buffer: 1024 samples with an offset
                // of 100.4 give index 924.
                return _value.Length - (Int32)Math.Round((Double)TachoSampleOffset);
            }
        }

        /// <summary>
        ///     Gets the synchronization index offset (time delay to calibration trigger at the first turn).
        /// </summary>
        public TimeSpan SynchronizationIndexOffset
        {
            get
            {
                // Zero is returned rather than a stale delta when tacho information is unusable.
                if (_value == null || !TachoInformationValid)
                {
                    return TimeSpan.Zero;
                }
                return TachoDeltaTime;
            }
        }

        /// <summary>
        /// Returns the point count of this measurement.
        /// </summary>
        /// <value>The point count.</value>
        public Int32 PointCount => _value?.Length ?? 0;

        /// <summary>
        /// Returns the used revolution count for this waveform.
        /// </summary>
        /// <value>The revolution count.</value>
        public Single? RevolutionCount => 0.0f;

        /// <summary>
        /// Returns the measurement's resolution.
        /// </summary>
        /// <value>The resolution.</value>
        public PhysicalValue? Resolution
        {
            get
            {
                // Resolution is the reciprocal of the rate: 2000 per second gives 0.5 ms per
                // sample; angle sampling gives the step per revolution instead.
                switch (SamplingSettings.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        // A zero rate would divide by zero, so no resolution is reported.
                        if (SamplingSettings.Rate.Equals(0.0f))
                        {
                            return null;
                        }
                        return new PhysicalValue(1.0f / SamplingSettings.Rate, SystemUnitsProvider.Units.Second, true).Normalize();

                    case SamplingMode.OrderTracked:
                        if (SamplingSettings.Rate.Equals(0.0f))
                        {
                            return null;
                        }
                        return new PhysicalValue(1.0f / SamplingSettings.Rate, SystemUnitsProvider.Units.TrackedTimeRevolution, true).Normalize();
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the configuration used for the capture of this measurement.
        /// </summary>
        /// <value>The configuration used for this measurement.</value>
        public IWaveformDataEntity? Configuration
        {
            get => GetConfiguration<IWaveformDataEntity>();

            set => SetConfiguration(value);
        }

        /// <summary>Returns the data type.</summary>
        /// <value>The data type.</value>
        public override DataType DataType => DataType.Waveform;

        /// <summary>
        /// Indicates if this data as measurement or not.
        /// </summary>
        /// <value><c>True</c> if this data contains a measurement; else <c>false</c>.</value>
        public override Boolean HasMeasurement => _value != null;

        /// <summary>Returns the size of the data including compression in bytes</summary>
        public override Int64 DataSize => HasMeasurement ? _value!.Length * 4 : 0;

        
        /// <summary>
        /// Creates a new <see cref="Mpc4g2DirectWaveformDataItem"/> for MPC4G2 device.
        /// </summary>
        /// <param name="identifier">Unique identifier of device.</param>
        /// <param name="timeStamp">Time stamp of the <see cref="Mpc4g2DirectWaveformDataItem"/>.</param>
        /// <param name="value">Values acquired by the channel.</param>
        /// <param name="samplingSettings">Sampling settings used for the collecting of this item.</param>
        /// <param name="hasSpeed">Indicates if speed is available on the capture interval.</param>
        /// <param name="startSpeedValue">The machine speed at the beginning of the measurement.</param>
        /// <param name="endSpeedValue">The machine speed at the end of the measurement.</param>
        /// <param name="startDeltaTime">Delta time from the timestamp to the beginning of the measurement.</param>
        /// <param name="endDeltaTime">Delta time from the timestamp to the end of the measurement.</param>
        /// <param name="startSamplingFrequency">The sampling frequency at the beginning of measurement.</param>
        /// <param name="endSamplingFrequency">The sampling frequency at the end of the measurement.</param>
        /// <param name="startDcValue">Dc value at beginning of this waveform.</param>
        /// <param name="endDcValue">Dc value at the end of this waveform.</param>
        /// <param name="startCmvValue">Cmv value at the beginning of this waveform.</param>
        /// <param name="endCmvValue">Cmv value at the end of this waveform.</param>
        /// <param name="flags">Flags that contain quality information for this measurement.</param>
        /// <param name="pointCountPerRotation">Number of sample per rotation for this measurement.</param>
        /// <param name="tachoDeltaTime">Delta Time between before of rotation.</param>
        /// <param name="tachoSampleOffset">Fractional Sample number after tacho.</param>
        /// <param name="tachoTimestamps">Timestamps of tachos.</param>
        public Mpc4g2DirectWaveformDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, Single[] value, Mpc4g2SamplingSettings samplingSettings, Boolean hasSpeed, Single startSpeedValue, Single endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, Single startSamplingFrequency, Single endSamplingFrequency, Single startDcValue, Single endDcValue, Single startCmvValue, Single endCmvValue, Mpc4g2DataFlags flags, Int32 pointCountPerRotation, TimeSpan tachoDeltaTime, Single tachoSampleOffset, List<DateTime> tachoTimestamps)
            : base(identifier, timeStamp, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
        {
            _tachoDeltaTime = tachoDeltaTime;
            _tachoSampleOffset = tachoSampleOffset;
            TachoTimestamps = tachoTimestamps;
            _value = value;
        }

        /// <summary>
        /// Creates a new <see cref="Mpc4g2DirectWaveformDataItem"/> for MPC4G2 device.
        /// </summary>
        /// <param name="entity">Entity object that uniquely identifies the device.</param>
        /// <param name="timeStamp">Time stamp of the <see cref="Mpc4g2DirectWaveformDataItem"/>.</param>
        /// <param name="value">Values acquired by the channel.</param>
        /// <param name="samplingSettings">Sampling settings used for the collecting of this item.</param>
        /// <param name="hasSpeed">Indicates if speed is available on the capture interval.</param>
        /// <param name="startSpeedValue">The machine speed at the beginning of the measurement.</param>
        /// <param name="endSpeedValue">The machine speed at the end of the measurement.</param>
        /// <param name="startDeltaTime">Delta time from the timestamp to the beginning of the measurement.</param>
        /// <param name="endDeltaTime">Delta time from the timestamp to the end of the measurement.</param>
        /// <param name="startSamplingFrequency">The sampling frequency at the beginning of measurement.</param>
        /// <param name="endSamplingFrequency">The sampling frequency at the end of the measurement.</param>
        /// <param name="startDcValue">Dc value at beginning of this waveform.</param>
        /// <param name="endDcValue">Dc value at the end of this waveform.</param>
        /// <param name="startCmvValue">Cmv value at the beginning of this waveform.</param>
        /// <param name="endCmvValue">Cmv value at the end of this waveform.</param>
        /// <param name="flags">Flags that contain quality information for this measurement.</param>
        /// <param name="pointCountPerRotation">Number of sample per rotation for this measurement.</param>
        /// <param name="tachoDeltaTime">Delta Time between before of rotation.</param>
        /// <param name="tachoSampleOffset">Fractional Sample number after tacho.</param>
        /// <param name="tachoTimestamps">Timestamps of tachos.</param>
        public Mpc4g2DirectWaveformDataItem(IMpc4g2WaveformDataEntity entity, DateTime timeStamp, Single[] value, Mpc4g2SamplingSettings samplingSettings, Boolean hasSpeed, Single startSpeedValue, Single endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, Single startSamplingFrequency, Single endSamplingFrequency, Single startDcValue, Single endDcValue, Single startCmvValue, Single endCmvValue, Mpc4g2DataFlags flags, Int32 pointCountPerRotation, TimeSpan tachoDeltaTime, Single tachoSampleOffset, List<DateTime> tachoTimestamps)
            : this(entity.Identifier, timeStamp, value, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation, tachoDeltaTime, tachoSampleOffset, tachoTimestamps)
        {
            _configuration = entity;
        }

        /// <summary>
        /// Creates a new <see cref="Mpc4g2DirectWaveformDataItem"/> for MPC4G2 device for use as place holder (missing data).
        /// </summary>
        /// <param name="entity">Entity object that uniquely identifies the device.</param>
        /// <param name="timeStamp">Time stamp of the <see cref="Mpc4g2DirectWaveformDataItem"/>.</param>
        #pragma warning disable IDE0060
        public Mpc4g2DirectWaveformDataItem(IMpc4g2WaveformDataEntity entity, DateTime timeStamp)
            : this(entity, timeStamp, null, null, false, 0, 0, TimeSpan.Zero, TimeSpan.Zero, 1, 1, 0, 0, 0, 0, Mpc4g2DataFlags.None, 0, TimeSpan.Zero, 0, new List<DateTime>())
        {
            //No code.
        }
        #pragma warning restore IDE0060
        
        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2DirectWaveformDataItem" /> class.
        /// </summary>
        public Mpc4g2DirectWaveformDataItem()
        {
            //No code.
        }

        /// <summary>
        /// Gets the elapsed time values.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns>An array containing elapsed time values in seconds, or <code>Null</code> if this is not possible due to missing speed information.</returns>
        /// <seealso cref="CanGetElapsedTimeValues"/>
        public Single[]? GetElapsedTimeValues(SamplingMode samplingMode)
        {
            if (_value == null)
            {
                return null;
            }
            // Speed is passed only when available so the calculation can tell unknown speed from a
            // real value.
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, _value.Length, SamplingSettings, SynchronizationIndex, IsSpeedAvailable ? Speed : null);
        }

        /// <summary>
        /// Gets the angles if the back side of the shaft directly in contact with key phasor.
        /// </summary>
        /// <returns>The angle values, or <code>Null</code> if speed differs from 0.</returns>
        /// <remarks>
        /// Angle values are taken from the backside of the shaft to the probe.
        /// </remarks>
        public Single[]? GetAngleValues()
        {
            if (_value == null || _configuration == null)
            {
                return null;
            }
            // Uses the configuration's probe orientation, so no angles are returned until the
            // configuration is set.
            return LantariaMath.CalculateAngleValues(SamplingSettings, _value.Length, _configuration.GetProbeOrientation(), RotationDirection, IsSpeedAvailable ? Speed : null);
        }

        /// <summary>
        /// Checks if elapsed time values can be calculated.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns><code>True</code> if elapsed times are available for the requested mode; else <code>False</code>.</returns>
        /// <seealso cref="GetElapsedTimeValues"/>
        public Boolean CanGetElapsedTimeValues(SamplingMode samplingMode)
        {
            if (!HasMeasurement)
            {
                return false;
            }
            // Converting to another sampling mode needs a known, non-zero speed; the native mode
            // always works when samples exist.
            if (SamplingSettings.Mode != samplingMode)
            {
                return IsSpeedAvailable && Speed.Equals(0) == false;
            }
            return true;
        }

        /// <summary>
        /// Gets the time values.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns>An array containing time values.</returns>
        /// <seealso cref="CanGetTimeValues"/>
        public DateTime[]? GetTimeValues(SamplingMode samplingMode)
        {
            if (_value == null)
            {
                return null;
            }
            // Elapsed seconds are turned into 100 ns ticks (1.5 s gives 15,000,000) and added to
            // TimeStamp; single precision limits the accuracy of long offsets.
            return LantariaMath.CalculateWaveformTimeValues(samplingMode, _value.Length, SamplingSettings, SynchronizationIndex, StartDeltaTime, EndDeltaTime, IsSpeedAvailable ? Speed : null).Select(o => (Int64)(o * 10000000f)).ToArray().Select(o => TimeStamp.AddTicks(o)).ToArray();
        }

        /// <summary>
        /// Checks if time values can be calculated.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns><code>True</code> if time values are available for the requested mode; else <code>False</code>.</returns>
        /// <seealso cref="GetTimeValues"/>
        public Boolean CanGetTimeValues(SamplingMode samplingMode)
        {
            return CanGetElapsedTimeValues(samplingMode);
        }

        /// <summary>
        /// Convert this data item flags to standard lantaria quality structure
        /// </summary>
        public LantariaQuality GetDataFlagsLantariaQuality() => Flags.ToLantariaQuality();

        /// <summary>
        /// Gets the configuration for the desired type.
        /// </summary>
        protected override T GetConfiguration<T>()
            => _configuration as T;

        /// <summary>
        /// Sets the configuration for the desired type.
        /// </summary>
        protected override void SetConfiguration<T>(T configuration)
        {
            // An entity of another type leaves the configuration null rather than throwing.
            _configuration = configuration as IMpc4g2WaveformDataEntity;
        }
    }
}
