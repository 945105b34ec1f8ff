/*
 * Tells protobuf-net's default model that the four OPC types are subtypes of their shared base
 * types, so that base-typed values serialize with their OPC type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.Opc;

public static class ProtoSerializationRegister
{
    public static void RegisterSubTypes()
    {
        // Post-increment hands out 20000, 20001, 20002 and 20003 in the order below. Changing the
        // start or the order changes the stored tags.
        var tagIdCount = 20000;
        var runtimeTypeModel = ProtoBuf.Meta.RuntimeTypeModel.Default;

        runtimeTypeModel[typeof(Lantaria.Common.Configuration.DataEntities.DataEntity)]
            .AddSubType(tagIdCount++, typeof(OpcDataEntity));

        runtimeTypeModel[typeof(HardwareDevice)]
            .AddSubType(tagIdCount++, typeof(OpcDevice));

        runtimeTypeModel[typeof(ProcessingBlock)]
            .AddSubType(tagIdCount++, typeof(OpcProcessingBlock));

        runtimeTypeModel[typeof(LantariaDataItem)]
            .AddSubType(tagIdCount++, typeof(OpcDataItem));
    }
}
