/*
 * Tells protobuf-net's default model about the HDA option classes as subtypes of the shared source
 * and destination option bases. Serialized options then keep their concrete HDA type.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement.Common;
using Lantaria.DataManagement.Hda.Copy.Options;
using Lantaria.DataManagement.Hd.Copy.Options;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.DataManagement.Hda {
    public static class ProtoSerializationRegister {

        public static void RegisterSubTypes() {

            // Post-increment gives tag 140000 to the source options and 140001 to the destination
            // options. These tags are written into serialized data, so they must stay stable.
            Int32 tag = 140000;

            RuntimeTypeModel.Default[typeof (DataRepositorySourceOptions)]
                            .AddSubType(tag++, typeof (HdaDataRepositorySourceOptions));

            RuntimeTypeModel.Default[typeof (HdDataCopyDestinationOptions)]
                            .AddSubType(tag++, typeof (HdaDataCopyDestinationOptions));
        }
    }
}
