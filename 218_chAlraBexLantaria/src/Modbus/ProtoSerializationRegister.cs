/*
 * Registers ModbusDataItem as a protobuf-net subtype of LantariaDataItem on the default runtime
 * model, under field number 40000.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Modbus;

namespace ch.AlraBex.Lantaria.Modbus
{
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            int idxSubType = 40000;

            ProtoBuf.Meta.RuntimeTypeModel.Default[ typeof( LantariaDataItem ) ].AddSubType( idxSubType++, typeof( ModbusDataItem ) );
        }
    }
}
