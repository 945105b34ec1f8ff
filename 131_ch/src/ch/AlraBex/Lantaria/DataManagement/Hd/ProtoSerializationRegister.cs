/*
 * Registers HdDataCopyDestinationOptions as a protobuf-net subtype of DataCopyDestinationOptions
 * on the default model, under field tag 150000.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using Lantaria.DataManagement.Hd.Copy.Options;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            var tag = 150000;
            RuntimeTypeModel.Default[typeof(DataCopyDestinationOptions)].AddSubType(tag++, typeof(HdDataCopyDestinationOptions));
        }
    }
}
