using ch.AlraBex.Lantaria.DataManagement.Common;

using ProtoBuf.Meta;

using Lantaria.DataManagement.Hd.Copy.Options;
using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            // Tags start at 110000 and rise by one per registration; changing them or the order of
            // the calls below alters the serialized form of these subtypes.
            var tag = 110000; // note: just a big number to be sure that there will not be conflicts with 'standard' sub types (which, when written today, are smaller than that).
            var genericSourceOptionsType = typeof(DataRepositorySourceOptions);
            var genericDestinationOptionsType = typeof(HdDataCopyDestinationOptions);
            // Must run before any of these options are serialized or deserialized, or protobuf-net
            // will not recognise the HDF subtypes.
            RuntimeTypeModel.Default[genericSourceOptionsType].AddSubType(tag++, typeof(HdfDataRepositorySourceOptions));
            RuntimeTypeModel.Default[genericDestinationOptionsType].AddSubType(tag++, typeof(HdfDataCopyDestinationOptions));
        }
    }
}
