using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract]
    public sealed class XmxFrequencyLineDataItem : XmxStaticDataItem, ILantariaFrequencyLineDataItem
    {

        private const int SERIALIZATION_DATA_SIZE = sizeof(float) * 2;
        private const int SERIALIZATION_BASE_SIZE = 20;

        [ProtoMember(1)]
        private readonly LantariaFrequencyLineValue? _value;
        [ProtoIgnore]
        private IXmxFrequencyLineDataEntity _configuration;

        public LantariaFrequencyLineValue Value => _value ?? new LantariaFrequencyLineValue(0f, 0f);

        public IXmxFrequencyLineDataEntity Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
        {
            get => GetConfiguration<IFrequencyLineDataEntity>();
            set => SetConfiguration(value);
        }

        public override DataType DataType => DataType.FrequencyLine;
        public override bool HasMeasurement => _value != null;
        public override long DataSize => _value != null ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        public XmxFrequencyLineDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaFrequencyLineValue? value, XmxDataFlags flags, float? speed) : base(identifier, timeStamp, flags, speed)
        {
            if (value != null)
            {
                _value = value.Value;
            }
        }

        public XmxFrequencyLineDataItem(IXmxFrequencyLineDataEntity entity, DateTime timeStamp, LantariaFrequencyLineValue? value, XmxDataFlags flags, float? speed) : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            _configuration = entity;
        }

        public XmxFrequencyLineDataItem()
        {
        }

        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            _configuration = configuration as IXmxFrequencyLineDataEntity;
        }
    }
}
