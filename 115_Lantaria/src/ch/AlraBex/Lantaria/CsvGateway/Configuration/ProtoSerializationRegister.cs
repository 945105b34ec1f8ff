/*
 * Registers the gateway data item types as protobuf-net subtypes in the default runtime model,
 * under field numbers counting up from 230000.
 */
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ProtoBuf.Meta;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            // Each AddSubType takes the next number, 230000 through 230003, so reordering these
            // lines changes which number each type gets.
            int i = 230000;
            RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(i++, typeof(CsvGatewayDataItem));
            RuntimeTypeModel.Default[typeof(CsvGatewayDataItem)].AddSubType(i++, typeof(CsvGatewayStaticDataItem));
            RuntimeTypeModel.Default[typeof(CsvGatewayStaticDataItem)].AddSubType(i++, typeof(CsvGatewayScalarDataItem));
            RuntimeTypeModel.Default[typeof(CsvGatewayStaticDataItem)].AddSubType(i++, typeof(CsvGatewayVectorDataItem));
        }
    }
}
