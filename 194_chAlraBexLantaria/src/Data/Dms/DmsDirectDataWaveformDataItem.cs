namespace ch.AlraBex.Lantaria.Data.Dms
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
    using Logger = ch.AlraBex.Lantaria.Logger;
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Implementation of the <see cref="ILantariaWaveformDataItem" /> interface
    /// using <see cref="DmsPrimaryDynamicDataItem" />.
    /// </summary>
    [ProtoContract]
    public sealed class DmsDirectDataWaveformDataItem : DmsPrimaryDynamicDataItem, ILantariaWaveformDataItem
    {
        /// <summary>
        /// The measured data.
        /// </summary>
        [ProtoMember(1)]
        private readonly float[] _value;

        /// <summary>
        /// Interval between TACHO measurements.
        /// </summary>
        [ProtoMember(2)]
        private readonly TimeSpan _tachoDeltaTime;

        /// <summary>
        /// Phase between TACHO measurements in samples.
        /// </summary>
        [ProtoMember(3)]
        private readonly float _tachoSampleOffset;

        /// <summary>
        /// The waveform configuration.
        /// </summary>
        [ProtoIgnore]
        private IDmsWaveformDataEntity _configuration;

        #region Public properties
        //
        // ILantariaWaveformDataItem
        //
        /// <summary>
        /// Gets the delta time between tacho pulses. It can be different from the overall waveform delta time.
        /// </summary>
        public TimeSpan TachoDeltaTime => _tachoDeltaTime;

        /// <summary>
        /// Gets a value indicating whether tacho information are valid.
        /// </summary>
        public bool TachoInformationValid => (this.Flags & DmsDataFlags.TachoValid) == DmsDataFlags.TachoValid;

        /// <summary>
        /// Gets the sample offset / phase offset of the last tacho pulse with respect to the end of the waveform.
        /// </summary>
        public float TachoSampleOffset => _tachoSampleOffset;

        /// <summary>
        /// Gets the timestamp of each tacho pulse that happened during the waveform.
        /// </summary>
        [ProtoIgnore]
        public List<DateTime> TachoTimestamps { get; }

        //
        // ILantariaWaveformDataItem
        //
        /// <summary>
        /// Gets the measured values.
        /// </summary>
        public float[] AmplitudeValues => _value;

        /// <summary>
        /// Gets the elapsed time values of the measured data points in the configured sampling mode.
        /// </summary>
        public float[] ElapsedTimeValues => GetElapsedTimeValues(this.SamplingSettings.Mode);

        /// <summary>
        /// Gets the time values of the measured data points in the configured sampling mode.
        /// </summary>
        public DateTime[] TimeValues => GetTimeValues(this.SamplingSettings.Mode);

        /// <summary>
        /// Gets the rotational speed at the end of the waveform, or 0 if no speed is available.
        /// </summary>
        public override float Speed
        {
            get
            {
                // With no speed the getter reports 0 rather than EndSpeed, so callers that only
                // read Speed cannot tell a stopped machine from a missing speed; check
                // IsSpeedAvailable for that.
                if (this.IsSpeedAvailable == false)
                {
                    return 0.0f;
                }
                return this.EndSpeed;
            }
        }

        /// <summary>
        /// Gets the shaft vibration angle values of the measured data points.
        /// </summary>
        public float[] AngleValues => GetAngleValues();

        #endregion

        #region Public methods
        //
        // ILantariaWaveformDataItem
        //
        /// <summary>
        /// Gets the elapsed time values of the measured data points based on the given sampling mode.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns>Elapsed time values of the measured data points.</returns>
        public float[] GetElapsedTimeValues(SamplingMode samplingMode)
        {
            // A waveform built without data keeps _value null, so every derived array is null too
            // rather than empty.
            if(_value == null)
            {
                return null;
            }

            // The speed is passed only when available, so the conversion between time and
            // revolution gets null instead of a zero speed.
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, this._value.Length, this.SamplingSettings, SynchronizationIndex, this.IsSpeedAvailable ? Speed : null);
        }

        /// <summary>
        /// Gets the shaft vibration angle value of the measured data points.
        /// </summary>
        /// <returns>Shaft vibration angle value of the measured data points.</returns>
        public float[] GetAngleValues()
        {
            if(_value == null || _configuration == null)
            {
                return null;
            }

            // This uses _configuration, which is set only by the entity constructors or
            // the Configuration setter; an item built by the serializer has none until it is
            // assigned, and then no angle values are returned.
            return LantariaMath.CalculateAngleValues(this.SamplingSettings, this._value.Length, this._configuration.GetProbeOrientation(), this.RotationDirection, this.IsSpeedAvailable ? Speed : null);
        }

        /// <summary>
        /// Returns a value indicating whether the measured data points
        /// could be represented as elapsed time values using the given sampling mode.
        /// </summary>
        /// <param name="samplingMode">A sampling mode.</param>
        /// <returns>
        /// true, if the measured data points could be represented
        /// as elapsed time values using the given sampling mode;
        /// otherwise false.
        /// </returns>
        public bool CanGetElapsedTimeValues(SamplingMode samplingMode)
        {
            // An item without data can never produce time values, whatever the mode.
            if(this.HasMeasurement == false)
            {
                return false;
            }
            
            // The configured mode needs no conversion, so speed does not matter here.
            if(this.SamplingSettings.Mode == samplingMode)
            {
                return true;
            }

            // The speed is needed, to convert from time to revolution and from revolution to time.
            if(this.IsSpeedAvailable == false || this.Speed.Equals(0.0f)) 
            {
                // A zero speed would make the time and revolution conversion divide by zero, so it
                // counts as no speed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the time values of the measured data points based on the given sampling mode.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns>Time values of the measured data points.</returns>
        public DateTime[] GetTimeValues(SamplingMode samplingMode)
        {
            if(_value == null)
            {
                return null;
            }

            // Elapsed seconds are turned into ticks of 100 ns each before being added to the
            // timestamp; for example 0.5 s becomes 5,000,000 ticks. The cast to long drops any
            // fraction of a tick.
            return LantariaMath
                .CalculateWaveformTimeValues(samplingMode, this._value.Length, this.SamplingSettings,
                    SynchronizationIndex, this.StartDeltaTime, this.EndDeltaTime,
                    this.IsSpeedAvailable ? Speed : null)
                .Select(o => (long)(o * 10000000)).ToArray()
                .Select(o => this.TimeStamp.AddTicks(o)).ToArray();
        }

        /// <summary>
        /// Returns a value indicating whether the measured data points
        /// could be represented as time values using the given sampling mode.
        /// </summary>
        /// <param name="samplingMode">A sampling mode.</param>
        /// <returns>
        /// true, if the measured data points could be represented
        /// as time values using the given sampling mode;
        /// otherwise false.
        /// </returns>
        public bool CanGetTimeValues(SamplingMode samplingMode)
            => this.CanGetElapsedTimeValues(samplingMode);

        /// <summary>
        /// Gets the index for synchronization with another channel. This returns -1 if not available.
        /// </summary>
        public int SynchronizationIndex
        {
            get
            {
                // Without valid tacho flags the offset is meaningless, so -1 marks the index as
                // not available.
                if (this._value == null || !TachoInformationValid)
                {
                    return -1;
                }
                // The offset counts samples back from the end of the waveform, rounded to the
                // nearest sample; for example 1024 samples with an offset of 23.6 give index 1024
                // - 24 = 1000. An offset larger than the length gives a negative index.
                return this._value.Length - (int)Math.Round(TachoSampleOffset);
            }
        }

        /// <summary>
        /// Gets the synchronization index offset to move from the end to the synchronization index.
        /// </summary>
        public TimeSpan SynchronizationIndexOffset
        {
            get
            {
                // Mirrors SynchronizationIndex: zero offset whenever that index would be -1.
                if (this._value == null || !TachoInformationValid)
                {
                    return TimeSpan.Zero;
                }
                return TachoDeltaTime;
            }
        }

        /// <summary>
        /// Gets the number of points that this waveform contains.
        /// </summary>
        public int PointCount => _value?.Length ?? 0;

        /// <summary>
        /// Gets the number of tracked revolutions (or null if unknown).
        /// </summary>
        public float? RevolutionCount => 0;

        /// <summary>
        /// Gets the timebase resolution (sample period) of the internal samples in dimension of seconds or revolution.
        /// For instance, 0.02 sec if the waveform is sampled using a 200Hz frequency.
        /// In case the sampling rate is zero or the sampling mode is neither linear nor external, null is returned.
        /// </summary>
        public PhysicalValue Resolution
        {
            get
            {
                switch (this.SamplingSettings?.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        // A zero rate would give an infinite period, so null is returned instead.
                        if (this.SamplingSettings.Rate.Equals(0.0f))
                        {
                            return null;
                        }

                        // The period is the reciprocal of the rate; for example 200 Hz gives 0.005
                        // s before normalizing.
                        return new PhysicalValue(1 / this.SamplingSettings.Rate, SystemUnitsProvider.Units.Second,
                                true)
                            .Normalize();

                    case SamplingMode.OrderTracked:
                        if (this.SamplingSettings.Rate.Equals(0.0f))
                        {
                            return null;
                        }

                        // In external mode the rate counts samples per revolution, so the period
                        // is in revolutions; for example 64 gives 1/64 revolution.
                        return new PhysicalValue(1 / this.SamplingSettings.Rate,
                                SystemUnitsProvider.Units.TrackedTimeRevolution, true)
                            .Normalize();

                    default:
                        return null;
                }
            }
        }
        #endregion

        #region ILantariaWaveformDataItem Members

        /// <summary>
        /// Gets or sets the waveform data item configuration.
        /// </summary>
        public IWaveformDataEntity Configuration
        {
            get { return GetConfiguration<IWaveformDataEntity>(); }
            set
            {
                // Any value that is not an IDmsWaveformDataEntity is stored as null by
                // SetConfiguration.
                SetConfiguration(value);
            }
        }

        #endregion

        #region ILantariaPrimaryDynamicDataItem Members

        /// <summary>
        /// Gets the waveform data item type
        /// </summary>
        public override DataType DataType => DataType.Waveform;

        /// <summary>
        /// Gets a value indicating whether this waveform data item has measurement.
        /// </summary>
        public override bool HasMeasurement => _value != null;

        /// <summary>
        /// Gets the size in bytes of the data stream associated to this waveform data item.
        /// </summary>
        public override long DataSize
        {
            get
            {
                // Only the raw samples are counted, four bytes each; for example 1024 samples give
                // 4096 bytes.
                return HasMeasurement ? _value.Length * sizeof(float) : 0;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsDirectDataWaveformDataItem" /> class.
        /// </summary>
        /// <param name="identifier">
        /// Identifier containing all information to properly identify this data updated.
        /// </param>
        /// <param name="timeStamp">Timestamp of the measurement end.</param>
        /// <param name="value">Measured data.</param>
        /// <param name="samplingSettings">The sampling settings.</param>
        /// <param name="hasSpeed">
        /// Indicates whether the waveform has a speed at start and end (TrackedTime mode)
        /// or only tho determine its end (TrackedDistance mode).
        /// </param>
        /// <param name="startSpeedValue">
        /// Rotational speed at the start of the waveform. <see cref="hasSpeed"/> defines if this value is valid.
        /// </param>
        /// <param name="endSpeedValue">
        /// Rotational speed at the end of the waveform.
        /// </param>
        /// <param name="startDeltaTime">
        /// Corrected time delta at the rising edge corresponding to the first sample of the data stream.
        /// </param>
        /// <param name="endDeltaTime">
        /// Corrected time delta at the rising edge corresponding to the data end timestamp(<see cref="ILantariaDataItem" />).
        /// </param>
        /// <param name="startSamplingFrequency">
        /// Sampling frequency at the start of the waveform.
        /// This value must always be provided. It describes the settings used for the waveform measurements.
        /// </param>
        /// <param name="endSamplingFrequency">
        /// Sampling frequency at the end of the waveform.
        /// This value must always be provided. It describes the settings used for the waveform measurements.
        /// </param>
        /// <param name="startDcValue">
        /// DC Gap value at the start.
        /// This value describes the Gap voltage of the associated measurement channel.
        /// </param>
        /// <param name="endDcValue">
        /// DC Gap value at the end.
        /// This value describes the Gap voltage of the associated measurement channel.
        /// </param>
        /// <param name="startCmvValue">
        /// CMV (Direct) value at the start.
        /// This value describes the CMV voltage of the associated measurement channel.
        /// </param>
        /// <param name="endCmvValue">
        /// CMV (Direct) value at the end.
        /// This value describes the CMV voltage of the associated measurement channel.
        /// </param>
        /// <param name="tachoDeltaTime">Interval between TACHO measurements.</param>
        /// <param name="tachoSampleOffset">Phase between TACHO measurements in samples.</param>
        public DmsDirectDataWaveformDataItem(
            ILantariaDataEntityIdentifier identifier,
            DateTime timeStamp,
            float[] value,
            DmsSamplingSettings samplingSettings,
            bool hasSpeed,
            float startSpeedValue, float endSpeedValue,
            TimeSpan startDeltaTime, TimeSpan endDeltaTime,
            float startSamplingFrequency, float endSamplingFrequency,
            float startDcValue, float endDcValue,
            float startCmvValue, float endCmvValue,
            DmsDataFlags flags,
            int pointCountPerRotation,
            TimeSpan tachoDeltaTime, float tachoSampleOffset, List<DateTime> tachoTimestamps)
            : base(identifier, timeStamp, samplingSettings, hasSpeed,
                startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime,
                startSamplingFrequency, endSamplingFrequency,
                startDcValue, endDcValue, startCmvValue, endCmvValue, 
                flags, pointCountPerRotation)
        {
            // The tacho list is kept as the caller's reference and is not serialized, so it is
            // null after deserialization.
            this._tachoDeltaTime = tachoDeltaTime;
            this._tachoSampleOffset = tachoSampleOffset;
            this.TachoTimestamps = tachoTimestamps;
            this._value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsDirectDataWaveformDataItem" /> class.
        /// </summary>
        /// <param name="entity">
        /// The entity.
        /// </param>
        /// <param name="timeStamp">Timestamp of the measurement end.</param>
        /// <param name="value">Measured data.</param>
        /// <param name="samplingSettings">The sampling settings.</param>
        /// <param name="hasSpeed">
        /// Indicates whether the waveform has a speed at start and end (TrackedTime mode)
        /// or only tho determine its end (TrackedDistance mode).
        /// </param>
        /// <param name="startSpeedValue">
        /// Rotational speed at the start of the waveform. <see cref="hasSpeed"/> defines if this value is valid.
        /// </param>
        /// <param name="endSpeedValue">
        /// Rotational speed at the end of the waveform.
        /// </param>
        /// <param name="startDeltaTime">
        /// Corrected time delta at the rising edge corresponding to the first sample of the data stream.
        /// </param>
        /// <param name="endDeltaTime">
        /// Corrected time delta at the rising edge corresponding to the data end timestamp(<see cref="ILantariaDataItem" />).
        /// </param>
        /// <param name="startSamplingFrequency">
        /// Sampling frequency at the start of the waveform.
        /// This value must always be provided. It describes the settings used for the waveform measurements.
        /// </param>
        /// <param name="endSamplingFrequency">
        /// Sampling frequency at the end of the waveform.
        /// This value must always be provided. It describes the settings used for the waveform measurements.
        /// </param>
        /// <param name="startDcValue">
        /// DC Gap value at the start.
        /// This value describes the Gap voltage of the associated measurement channel.
        /// </param>
        /// <param name="endDcValue">
        /// DC Gap value at the end.
        /// This value describes the Gap voltage of the associated measurement channel.
        /// </param>
        /// <param name="startCmvValue">
        /// CMV (Direct) value at the start.
        /// This value describes the CMV voltage of the associated measurement channel.
        /// </param>
        /// <param name="endCmvValue">
        /// CMV (Direct) value at the end.
        /// This value describes the CMV voltage of the associated measurement channel.
        /// </param>
        /// <param name="tachoDeltaTime">Interval between TACHO measurements.</param>
        /// <param name="tachoSampleOffset">Phase between TACHO measurements in samples.</param>
        public DmsDirectDataWaveformDataItem(
            IDmsWaveformDataEntity entity,
            DateTime timeStamp,
            float[] value,
            DmsSamplingSettings samplingSettings,
            bool hasSpeed,
            float startSpeedValue, float endSpeedValue,
            TimeSpan startDeltaTime, TimeSpan endDeltaTime,
            float startSamplingFrequency, float endSamplingFrequency,
            float startDcValue, float endDcValue,
             float startCmvValue, float endCmvValue,
            DmsDataFlags flags,
            int pointCountPerRotation,
            TimeSpan tachoDeltaTime, float tachoSampleOffset, List<DateTime> tachoTimestamps)
            : this(entity.Identifier, timeStamp, value, samplingSettings, hasSpeed,
                startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime,
                startSamplingFrequency, endSamplingFrequency,
                startDcValue, endDcValue, startCmvValue, endCmvValue, flags,
                pointCountPerRotation, tachoDeltaTime, tachoSampleOffset, tachoTimestamps)
        {
            // Set after the chained constructor so the item keeps the full entity, not just its
            // identifier.
            _configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsDirectDataWaveformDataItem" /> class.
        /// </summary>
        /// <param name="entity">Entity that is associated to the waveform data item being constructed.</param>
        /// <param name="timeStamp">Time-stamp of the measurement end.</param>
        public DmsDirectDataWaveformDataItem(
            IDmsWaveformDataEntity entity,
            DateTime timeStamp)
            : this(entity, timeStamp, null, null, false, 0.0f, 0.0f, TimeSpan.Zero, TimeSpan.Zero, 1.0f, 1.0f,
                0.0f, 0.0f, 0.0f, 0.0f, DmsDataFlags.None, 0,
                    TimeSpan.Zero, 0.0f, new List<DateTime>())
        { }
        #endregion Construction

        #region ProtoBuf
        // parameterless constructor for serializer
        public DmsDirectDataWaveformDataItem()
        {
        }

        #endregion ProtoBuf

        #region Helpers: LantariaWaveformDataItemBase

        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // The "as" cast silently stores null for any other entity type instead of throwing.
            _configuration = configuration as IDmsWaveformDataEntity;
        }

        #endregion
    }
}
