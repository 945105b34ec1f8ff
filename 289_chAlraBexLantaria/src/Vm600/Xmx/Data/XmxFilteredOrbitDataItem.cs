using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract]
    public class XmxFilteredOrbitDataItem : XmxDynamicDataItem, ILantariaFilteredOrbitDataItem
    {

        private const int SERIALIZATION_DATA_SIZE = sizeof(float) * 2;
        private const int SERIALIZATION_BASE_SIZE = 20;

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
        private readonly XmxDataFlags _flags;
        [ProtoIgnore]
        private XmxFilteredOrbitDataEntity _dataEntity;

        public override bool IsSpeedAvailable => _isSpeedAvailable;
        public override float Speed => _speed;
        public override XmxDataFlags Flags => _flags;
        public override DataType DataType => DataType.Orbit;
        public override global::ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings SamplingSettings => _dataEntity?.Sampling;

        public override PhysicalValue SamplingRate
        {
            get
            {
                return HasMeasurement && SamplingSettings.Mode == SamplingMode.FixedFrequency
                    ? new PhysicalValue(SamplingSettings.Rate, SystemUnitsProvider.Units.Hertz, true)
                    : null;
            }
        }

        public override bool HasMeasurement => _hasMeasurement;
        public float XAmplitude => _hasMeasurement ? _xAmplitude : 0;
        public float XPhase => _hasMeasurement ? _xPhase : 0;
        public float YAmplitude => _hasMeasurement ? _yAmplitude : 0;
        public float YPhase => _hasMeasurement ? _yPhase : 0;
        public override long DataSize => _hasMeasurement ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        public XmxFilteredOrbitDataEntity Configuration
        {
            get => _dataEntity;
            set => _dataEntity = value;
        }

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

        public int PointCount => _dataEntity?.PointCount ?? 0;

        public float[] XMeasuredValues => LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode, PointCount, TimeValues, IsSpeedAvailable, Speed, _xAmplitude, _xPhase, _dataEntity.Frequency, _dataEntity.XVector.MeasuredDataRectifier, _dataEntity.XVector.PhaseMeasuredDataRectifier);

        public float[] YMeasuredValues => LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode, PointCount, TimeValues, IsSpeedAvailable, Speed, _yAmplitude, _yPhase, _dataEntity.Frequency, _dataEntity.YVector.MeasuredDataRectifier, _dataEntity.YVector.PhaseMeasuredDataRectifier);

        public float[] TimeValues => GetTimeValues(SamplingSettings.Mode);
        public int SynchronizationIndex => PointCount - 1;

        public XmxFilteredOrbitDataItem(XmxFilteredOrbitDataEntity dataEntity, DateTime timeStamp, bool hasMeasurement, float xAmplitude, float xPhase, float yAmplitude, float yPhase, float? speed, XmxDataFlags flags)
            : base(dataEntity.Identifier, timeStamp)
        {
            _dataEntity = dataEntity;
            _hasMeasurement = hasMeasurement;
            _xAmplitude = xAmplitude;
            _yAmplitude = yAmplitude;
            _xPhase = xPhase;
            _yPhase = yPhase;
            _isSpeedAvailable = speed.HasValue;
            _speed = speed ?? 0;
            _flags = flags;
        }

        public XmxFilteredOrbitDataItem()
        {
        }

        public float[] GetTimeValues(SamplingMode samplingMode)
        {
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode,
                PointCount,
                SamplingSettings,
                SynchronizationIndex,
                IsSpeedAvailable ? Speed : null);
        }

        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            return
                HasMeasurement &&
                (SamplingSettings.Mode == samplingMode || (IsSpeedAvailable && !Speed.Equals(0)));
        }

        public LantariaCartesianValue[] GetCalculatedPoints()
        {
            return LantariaMath.CalculateToCartesian(XMeasuredValues, _dataEntity.XSensorOrientation, YMeasuredValues, _dataEntity.YSensorOrientation);
        }

        protected override T GetConfiguration<T>()
        {
            return _dataEntity as T;
        }

        protected override void SetConfiguration<T>(T dataEntity)
        {
            _dataEntity = dataEntity as XmxFilteredOrbitDataEntity;
        }
    }
}
