using System;
using System.Linq;
using global::ch.AlraBex.Lantaria.Common.Configuration;
using global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using global::ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using global::ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using global::ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using global::ch.AlraBex.Lantaria.Units;
using global::ProtoBuf;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract]
    public sealed class XmxWaveformDataItem : XmxPrimaryDynamicDataItem, ILantariaWaveformDataItem
    {
        #region Private Fields

        [ProtoIgnore]
        private IXmxWaveformDataEntity _configuration;

        [ProtoMember(1)]
        private readonly float[] _amplitudeValues;

        #endregion

        #region Public Properties
        public float[] AmplitudeValues => _amplitudeValues;

        public float[] ElapsedTimeValues => AmplitudeValues == null ? null : GetElapsedTimeValues(SamplingSettings.Mode);

        public DateTime[] TimeValues => AmplitudeValues == null ? null : GetTimeValues(SamplingSettings.Mode);

        public float[] AngleValues => GetAngleValues();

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

        public int PointCount => AmplitudeValues?.Length ?? 0;

        public float? RevolutionCount => 0;

        public PhysicalValue Resolution
        {
            get
            {
                switch (SamplingSettings.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        if (SamplingSettings.Rate.Equals(0))
                        {
                            return null;
                        }

#pragma warning disable 0618,CS0612 // Type or member is obsolete
                        return new PhysicalValue(1 / SamplingSettings.Rate, SystemUnitsProvider.Units.Second, true).Normalize();
#pragma warning restore 0618,CS0612 // Type or member is obsolete
                    case SamplingMode.OrderTracked:
                        if (SamplingSettings.Rate.Equals(0))
                        {
                            return null;
                        }

#pragma warning disable 0618,CS0612 // Type or member is obsolete
                        return new PhysicalValue(1 / SamplingSettings.Rate, SystemUnitsProvider.Units.TrackedTimeRevolution, true).Normalize();
#pragma warning restore 0618,CS0612 // Type or member is obsolete
                    default:
                        return null;
                }
            }
        }

        public IWaveformDataEntity Configuration
        {
            get => GetConfiguration<IWaveformDataEntity>();
            set => SetConfiguration(value);
        }

        #endregion

        #region Public Override Properties

        public override DataType DataType => DataType.Waveform;

        public override bool HasMeasurement => AmplitudeValues != null;

        public override long DataSize => HasMeasurement ? AmplitudeValues.Length * sizeof(float) : 0;

        #endregion

        #region Public Constructors

        public XmxWaveformDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float[] value, XmxSamplingSettings samplingSettings, bool isSpeedAvailable, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, XmxDataFlags flags, int pointCountPerRotation)
            : base(identifier, timeStamp, samplingSettings, isSpeedAvailable, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
        {
            _amplitudeValues = value;
        }

        public XmxWaveformDataItem(IXmxWaveformDataEntity entity, DateTime timeStamp, float[] value, XmxSamplingSettings samplingSettings, bool isSpeedAvailable, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, XmxDataFlags flags, int pointCountPerRotation)
            : this(entity.Identifier, timeStamp, value, samplingSettings, isSpeedAvailable, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
        {
            _configuration = entity;
        }

        public XmxWaveformDataItem(IXmxWaveformDataEntity entity, DateTime timeStamp)
            : this(entity, timeStamp, null, null, false, 0, 0, TimeSpan.Zero, TimeSpan.Zero, 1, 1, 0, 0, 0, 0, XmxDataFlags.None, 0)
        {
        }

        public XmxWaveformDataItem()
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
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, AmplitudeValues.Length, SamplingSettings, SynchronizationIndex, IsSpeedAvailable ? Speed : null);
        }

        public bool CanGetElapsedTimeValues(SamplingMode samplingMode)
        {
            if (HasMeasurement == false)
            {
                return false;
            }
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
            return LantariaMath.CalculateWaveformTimeValues(samplingMode, AmplitudeValues.Length, SamplingSettings, SynchronizationIndex, StartDeltaTime, EndDeltaTime, IsSpeedAvailable ? Speed : null)
                .Select(o => (long)(o * 10_000_000f))
                .ToArray()
                .Select(o => TimeStamp.AddTicks(o))
                .ToArray();
        }

        public float[] GetAngleValues()
        {
            if (AmplitudeValues == null)
            {
                return null;
            }
            return LantariaMath.CalculateAngleValues(SamplingSettings, 
                                                AmplitudeValues.Length, 
                                                _configuration?.SensorOrientation, 
                                                RotationDirection, 
                                                IsSpeedAvailable ? Speed : null);
        }

        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            return CanGetElapsedTimeValues(samplingMode);
        }

        #endregion

        #region Protected Methods

        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            _configuration = configuration as IXmxWaveformDataEntity;
        }

        #endregion
    }
}
