/*
 * Defines the shared header for XMX dynamic items, which are built from an acquired waveform. The
 * header holds the sampling settings and start/end pairs of speed, delta time, sampling frequency,
 * DC and CMV, plus the flags and the point count per rotation. Every field is readonly and is set
 * once. It is set either by the protected constructor or by protobuf through the parameterless
 * constructor, using tags 1 to 14. Derived items supply HasMeasurement, which SamplingRate checks
 * before it reads the sampling settings.
 */
using ProtoBuf;
using System;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract(AsReferenceDefault = false, UseProtoMembersOnly = true)]
    public abstract class XmxPrimaryDynamicDataItem : XmxDynamicDataItem
    {
        [ProtoMember(1)] private readonly XmxSamplingSettings _samplingSettings;
        [ProtoMember(2)] private readonly bool _hasSpeed;
        [ProtoMember(3)] private readonly float _startSpeedValue;
        [ProtoMember(4)] private readonly float _endSpeedValue;
        [ProtoMember(5)] private readonly TimeSpan _startDeltaTime;
        [ProtoMember(6)] private readonly TimeSpan _endDeltaTime;
        [ProtoMember(7)] private readonly float _startSamplingFrequency;
        [ProtoMember(8)] private readonly float _endSamplingFrequency;
        [ProtoMember(9)] private readonly float _startDcValue;
        [ProtoMember(10)] private readonly float _endDcValue;
        [ProtoMember(11)] private readonly float _startCmvValue;
        [ProtoMember(12)] private readonly float _endCmvValue;
        [ProtoMember(13)] private readonly XmxDataFlags _flags;
        [ProtoMember(14)] private readonly int _pointCountPerRotation;

        /// <summary>
        /// Exposes the XMX settings through the common interface. It can be null: the header-only
        /// spectrum constructor passes null settings, so readers must check HasMeasurement first,
        /// as SamplingRate does.
        /// </summary>
        public sealed override Common.Configuration.SamplingSettings.ISamplingSettings SamplingSettings => _samplingSettings;

        public sealed override bool IsSpeedAvailable => _hasSpeed;

        /// <summary>
        /// Returns the end-of-acquisition speed only when a speed was recorded, and 0 otherwise.
        /// Callers need IsSpeedAvailable to tell a missing speed from a real zero.
        /// </summary>
        public sealed override float Speed => !_hasSpeed ? 0 : _endSpeedValue;

        public float StartSpeed => _startSpeedValue;

        public float EndSpeed => _endSpeedValue;

        public TimeSpan StartDeltaTime => _startDeltaTime;

        public TimeSpan EndDeltaTime => _endDeltaTime;

        public float StartSamplingFrequency => _startSamplingFrequency;

        public float EndSamplingFrequency => _endSamplingFrequency;

        public float StartDcValue => _startDcValue;

        public float EndDcValue => _endDcValue;

        public float StartCmvValue => _startCmvValue;

        public float EndCmvValue => _endCmvValue;

        public sealed override XmxDataFlags Flags => _flags;

        public int PointCountPerRotation => _pointCountPerRotation;

        /// <summary>
        /// Returns null without a measurement, so the settings are never touched on header-only
        /// items. In order-tracked mode the rate is the mean of the start and end sampling
        /// frequencies, for example (1000 + 1200) / 2 = 1100 Hz. Otherwise it is the configured
        /// Rate.
        /// </summary>
        public sealed override PhysicalValue SamplingRate =>
            !HasMeasurement ? null : new PhysicalValue(SamplingSettings.Mode == Common.Configuration.SamplingMode.OrderTracked ? (_startSamplingFrequency + _endSamplingFrequency) / 2f : SamplingSettings.Rate, SystemUnitsProvider.Units.Hertz, true);

        /// <summary>
        /// Stores every value exactly as given, with no validation. Checks such as requiring
        /// settings when data are present are left to derived constructors.
        /// </summary>
        protected XmxPrimaryDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, XmxSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue,
            TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue,
            XmxDataFlags flags, int pointCountPerRotation)
            : base(identifier, timeStamp)
        {
            _samplingSettings = samplingSettings;

            _hasSpeed = hasSpeed;
            _startSpeedValue = startSpeedValue;
            _endSpeedValue = endSpeedValue;

            _startDeltaTime = startDeltaTime;
            _endDeltaTime = endDeltaTime;

            _startSamplingFrequency = startSamplingFrequency;
            _endSamplingFrequency = endSamplingFrequency;

            _startDcValue = startDcValue;
            _endDcValue = endDcValue;

            _startCmvValue = startCmvValue;
            _endCmvValue = endCmvValue;

            _flags = flags;

            _pointCountPerRotation = pointCountPerRotation;
        }

        #region Protobuf

        #pragma warning disable CS8618

        // for Protobuf deserialization
        protected XmxPrimaryDynamicDataItem()
        {
        }

        #pragma warning restore CS8618
        #endregion
    }
}
