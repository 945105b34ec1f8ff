using System;
using System.Linq;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;

using XmcWaveformDataEntity = ch.AlraBex.Lantaria.Configuration.Xmc.XmcWaveformDataEntity;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
    /// <summary>
    /// Represents a vibration waveform item.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    [ProtoContract]
    public sealed class XmcWaveformDataItem : XmcPrimaryDynamicDataItem, ILantariaWaveformDataItem
    {
        // Field(s).

        [ProtoMember(1)]
        private readonly Single[] _value;

        /// <summary>
        /// Configuration is not serialized; GetAngleValues reads it, so it must be assigned after
        /// deserialization.
        /// </summary>
        [ProtoIgnore]
        private XmcWaveformDataEntity m_configuration;

        // Propert(y|ies).

        /// <summary>
        /// Gets the waveform amplitude values.
        /// </summary>
        /// <value>
        /// The waveform amplitude values.
        /// </value>
        public Single[] AmplitudeValues
        {
            get { return _value; }
        }


        /// <summary>
        /// Gets the waveform elapsed time values.
        /// </summary>
        /// <value>
        /// The waveform elapsed time values.
        /// </value>
        /// <remarks>
        /// This is calculated relative to the current configured sampling mode, number of points, waveform synchronized
        /// index and time lengths of the waveform, as well as the rotating speed when in synchronous mode.
        /// </remarks>
        public Single[] ElapsedTimeValues
        {
            // Uses the item's own sampling mode, so no speed conversion is involved.
            get { return (_value == null) ? null : GetElapsedTimeValues(SamplingSettings.Mode); }
        }


        /// <summary>
        /// Gets the waveform time values. 
        /// If you need a time value with a higher accuracy, use the <see cref="ElapsedTimeValues"/> 
        /// property combined with the <see cref="Timestamp"/> property, since the latter is more accurate.
        /// With this property, time values are rounded with a maximum error of plus or minus 99ns.
        /// </summary>
        /// <value>
        /// The waveform time values.
        /// </value>
        public DateTime[] TimeValues
        {
            get { return (_value == null) ? null : GetTimeValues(SamplingSettings.Mode); }
        }

        /// <summary>
        /// Gets the angle values in degrees, from 0 to 360, up to the desired waveform point
        /// </summary>
        /// <value>
        /// The waveform a angle values.
        /// </value>
        public Single[] AngleValues
        {
            get { return GetAngleValues(); }
        }


        /// <summary>
        /// Gets the waveform synchronization index.
        /// </summary>
        /// <value>
        /// The waveform synchronization index.
        /// </value>
        /// <remarks>
        /// This index is the last value located right before the time the <see cref="Timestamp"/> indicates.
        /// In fact, the index should be perceived as an offset of the property <see cref="Timestamp"/>.
        /// </remarks>
        public Int32 SynchronizationIndex
        {
            // The last sample is the synchronization point, e.g. 1024 points give index 1023; -1
            // marks an item with no samples.
            get { return ((_value == null) ? -1 : _value.Length - 1); }
        }

        /// <summary>
        /// Gets the waveform synchronization index offset, in relation to <see cref="SynchronizationIndex" />.
        /// </summary>
        /// <value>
        /// The waveform synchronization index offset.
        /// </value>
        /// <remarks>
        /// This offset is a more accurate indication of the epoch represented by the time stamp contained in <see cref="SynchronizationIndex"/>.
        /// It replaces and provides more accuracy than the property <see cref="Timestamp"/> that you can use alone.
        /// </remarks>
        public TimeSpan SynchronizationIndexOffset
        {
            get
            {
                // The offset depends on the first and last sample delta times, so it is zero when
                // there is no waveform.
                return ((_value == null) ? new TimeSpan() : LantariaMath.CalculateWaveformSynchronizationIndexOffset(SynchronizationIndex, _value.Length, StartDeltaTime, EndDeltaTime));
            }
        }


        /// <summary>
        /// Gets the point count in the vibration waveform.
        /// </summary>
        /// <value>
        /// The point count in the vibration waveform.
        /// </value>
        public Int32 PointCount
        {
            get { return _value == null ? 0 : _value.Length; }
        }

        /// <summary>
        /// Gets the number of revolution the vibration waveform has spanned.
        /// </summary>
        /// <value>
        /// The number of revolution the vibration waveform has spanned.
        /// </value>
        /// <remarks>
        /// This value is considerably more accurate when speed measurement is available.
        /// </remarks>
        public Single? RevolutionCount
        {
            // Zero points per rotation means the revolution span is unknown, so null is returned
            // instead of dividing by zero, e.g. 1024 points at 256 per rotation give 4.
            get { return PointCountPerRotation == 0
                            ? null
                            : PointCount / ((Single) PointCountPerRotation); }
        }


        /// <summary>
        /// Gets or sets the generic configuration for this item.
        /// </summary>
        /// <value>
        /// The generic configuration for this item.
        /// </value>
        IWaveformDataEntity ILantariaWaveformDataItem.Configuration
        {
            get { return GetConfiguration<IWaveformDataEntity>(); }
            set { SetConfiguration<IWaveformDataEntity>(value); }
        }


        /// <summary>
        /// Gets or sets the XMC-specific configuration item for this channel.
        /// </summary>
        /// <value>
        /// The XMC-specific configuration item for this channel.
        /// </value>
        public XmcWaveformDataEntity Configuration
        {
            get { return m_configuration; }
            set { m_configuration = value; }
        }


        /// <summary>
        /// Gets the waveform type.
        /// </summary>
        /// <value>
        /// The waveform type.
        /// </value>
        public override DataType DataType
        {
            get { return DataType.Waveform; }
        }

        /// <summary>
        /// Gets a boolean indicating if the item has a measurement value.
        /// </summary>
        /// <value>
        /// A boolean indicating if the item has a measurement value.
        /// </value>
        public override Boolean HasMeasurement
        {
            get { return _value != null; }
        }

        /// <summary>
        /// Gets the item data size.
        /// </summary>
        /// <value>
        /// The item data size.
        /// </value>
        public override Int64 DataSize
        {
            // Four bytes per sample, e.g. 1024 samples give 4096.
            get { return (HasMeasurement ? _value.Length*4 : 0); }
        }



        #region Constructor(s).

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcWaveformDataItem"/> class.
        /// </summary>
        public XmcWaveformDataItem(
            ILantariaDataEntityIdentifier identifier,
            DateTime timeStamp,
            Single[] value,
            XmcSamplingSettings samplingSettings,
            Boolean hasSpeed,
            Single startSpeedValue,
            Single endSpeedValue,
            TimeSpan startDeltaTime,
            TimeSpan endDeltaTime,
            Single startSamplingFrequency,
            Single endSamplingFrequency,
            Single startDcValue,
            Single endDcValue,
            Single startCmvValue,
            Single endCmvValue,
            XmcDataFlags flags,
            Int32 pointCountPerRotation
            )
            : base(
                identifier,
                timeStamp,
                samplingSettings,
                hasSpeed,
                startSpeedValue,
                endSpeedValue,
                startDeltaTime,
                endDeltaTime,
                startSamplingFrequency,
                endSamplingFrequency,
                startDcValue,
                endDcValue,
                startCmvValue,
                endCmvValue,
                flags,
                pointCountPerRotation
                )
        {
            // Sampling settings are needed only when samples exist, since all time and angle
            // values derive from them.
            if (value != null && samplingSettings == null) throw new ArgumentNullException("samplingSettings");

            _value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcWaveformDataItem"/> class.
        /// </summary>
        public XmcWaveformDataItem(
            XmcWaveformDataEntity entity,
            DateTime timeStamp,
            Single[] value,
            XmcSamplingSettings samplingSettings,
            Boolean hasSpeed,
            Single startSpeedValue,
            Single endSpeedValue,
            TimeSpan startDeltaTime,
            TimeSpan endDeltaTime,
            Single startSamplingFrequency,
            Single endSamplingFrequency,
            Single startDcValue,
            Single endDcValue,
            Single startCmvValue,
            Single endCmvValue,
            XmcDataFlags flags,
            Int32 pointCountPerRotation
            )
            : this(entity.Identifier, timeStamp, value, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue,
                   startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue,
                   startCmvValue, endCmvValue, flags, pointCountPerRotation
                )
        {
            m_configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcWaveformDataItem"/> class.
        /// </summary>
        public XmcWaveformDataItem(XmcWaveformDataEntity entity, DateTime timeStamp)
            : this(
                entity, timeStamp, null, null, false, 0, 0, new TimeSpan(), new TimeSpan(), 0, 0, 0, 0, 0, 0,
                XmcDataFlags.None, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcWaveformDataItem"/> class.
        /// </summary>
        public XmcWaveformDataItem()
            : base()
        {
            // For serialization.
        }

        #endregion


        /// <summary>
        /// Gets the ellapsed time values in second for the specified <see cref="SamplingMode"/>.
        /// </summary>
        /// <param name="samplingMode">The desired sampling mode to utilize in evaluating time series' ellapsed time values.</param>
        /// <returns>The ellapsed time values in second for the specified <see cref="SamplingMode"/>.</returns>
        public Single[] GetElapsedTimeValues(SamplingMode samplingMode)
        {
            // Speed is passed only when it was acquired, so the calculation can tell a missing
            // speed from zero.
            if (_value == null) return null;
            
            return LantariaMath.CalculateWaveformElapsedTimeValues(
                samplingMode, _value.Length, SamplingSettings, SynchronizationIndex, IsSpeedAvailable ? Speed : null);
        }


        /// <summary>
        /// Gets a boolean indicating if it is possible to calculate the time values for a given <see cref="SamplingMode"/>.
        /// </summary>
        /// <param name="samplingMode">The desired <see cref="SamplingMode"/>.</param>
        /// <returns>A boolean indicating if it is possible to calculate the time values for a given <see cref="SamplingMode"/>.</returns>
        public Boolean CanGetElapsedTimeValues(SamplingMode samplingMode)
        {
            if (HasMeasurement == false)
                return false;

            // Converting to the other mode needs a speed that is present and not zero.
            if (this.SamplingSettings.Mode != samplingMode)
            {
                return IsSpeedAvailable
                    ? !Speed.Equals(0)
                    : false;
            }

            return true;
        }

        /// <summary>
        /// Gets the absolute time values for a given <see cref="SamplingMode"/>.
        /// </summary>
        /// <param name="samplingMode">The desired sampling mode to utilize in evaluating time series' time values.</param>
        /// <returns>The absolute time values for a given <see cref="SamplingMode"/>.</returns>
        public DateTime[] GetTimeValues(SamplingMode samplingMode)
        {
            if (_value == null)
                return null;
            // Elapsed seconds relative to the timestamp, corrected by the first and last sample
            // delta times.
            var ellapsedTimeValues = LantariaMath.CalculateWaveformTimeValues(
                    samplingMode,
                    _value.Length,
                    SamplingSettings,
                    SynchronizationIndex,
                    StartDeltaTime,
                    EndDeltaTime,
                    IsSpeedAvailable ? Speed : null);
            // Seconds are truncated to 100 ns ticks before being added to the timestamp, which
            // bounds the rounding error mentioned above.
            var timeValues = ellapsedTimeValues
                .Select(o => (Int64) (o*TimeSpan.TicksPerSecond))
                .ToArray()
                .Select(o => this.TimeStamp.AddTicks(o))
                .ToArray();

            return timeValues;
        }

        /// <summary>
        /// Gets a boolean indicating if it is possible to calculate the time values for a given <see cref="SamplingMode"/>.
        /// </summary>
        /// <param name="samplingMode">The desired <see cref="SamplingMode"/>.</param>
        /// <returns>A boolean indicating if it is possible to calculate the time values for a given <see cref="SamplingMode"/>.</returns>
        public Boolean CanGetTimeValues(SamplingMode samplingMode)
        {
            // Absolute times have the same preconditions as elapsed times.
            return CanGetElapsedTimeValues(samplingMode);
        }


        /// <summary>
        /// Tries to retrieve the XMC-specific configuration associated with the item.
        /// </summary>
        /// <returns>
        /// The XMC-specific configuration associated with the item, or <see langword="Nothing"/> if no configuration could be found.
        /// </returns>
        protected override T GetConfiguration<T>()
        {
            return m_configuration as T;
        }

        /// <summary>
        /// Associates the specified XMC-specific configuration to the item.
        /// </summary>
        /// <param name="configuration">The configuration to associate.</param>
        protected override void SetConfiguration<T>(T configuration)
        {
            m_configuration = configuration as XmcWaveformDataEntity;
        }

        private Single[] GetAngleValues()
        {
            if (_value == null || m_configuration == null)
                return null;

            // Needs a configuration for the probe orientation; a waveform with samples but no
            // configuration yields no angles.
            return LantariaMath.CalculateAngleValues(
                SamplingSettings,
                _value.Length,
                m_configuration.GetProbeOrientation(),
                RotationDirection,
                IsSpeedAvailable ? Speed : null);
        }
    }
}
