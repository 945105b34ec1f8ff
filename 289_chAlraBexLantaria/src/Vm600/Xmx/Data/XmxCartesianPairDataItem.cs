using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract]
    public class XmxCartesianPairDataItem : XmxStaticDataItem, ILantariaVectorDataItem
    {

        private const Int32 SERIALIZATION_DATA_SIZE = 8;

        private const Int32 SERIALIZATION_BASE_SIZE = 20;

        [ProtoMember(1)]
        private readonly LantariaCartesianValue? _cartesianValue;

        [ProtoIgnore]
        private XmxCartesianPairDataEntity _dataEntity;

        public override DataType DataType => DataType.Cartesian;

        public LantariaCartesianValue Value => _cartesianValue ?? new LantariaCartesianValue(0f, 0f);

        LantariaCartesianValue ILantariaVectorDataItem.CartesianValue => Value;

        LantariaPolarValue ILantariaVectorDataItem.Value => Value.ConvertToPolar();

        public override Boolean HasMeasurement => _cartesianValue != null;

        public XmxCartesianPairDataEntity Configuration
        {
            get => _dataEntity;
            set => _dataEntity = value;
        }

        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }

        public override Int64 DataSize => _cartesianValue != null ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        public XmxCartesianPairDataItem(XmxCartesianPairDataEntity dataEntity, DateTime timeStamp, LantariaCartesianValue? value, XmxDataFlags flags, Single? speed)
            : base(dataEntity.Identifier, timeStamp, flags, speed)
        {
            _dataEntity = dataEntity;
            _cartesianValue = value;
        }

        public XmxCartesianPairDataItem()
        {
        } 

        protected override T GetConfiguration<T>()
        {
            return _dataEntity as T;
        }

        protected override void SetConfiguration<T>(T dataEntity)
        {
            _dataEntity = dataEntity as XmxCartesianPairDataEntity;
        }
    }
}
