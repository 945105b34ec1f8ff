using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    /// <summary>
    /// Registers HdfDataRepositoryIdentifier with protobuf as a subtype of
    /// DataRepositoryIdentifierBase, under field number 120000.
    /// </summary>
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            var subType = 120000;
            RuntimeTypeModel.Default[typeof(DataRepositoryIdentifierBase)].AddSubType(subType++, typeof(HdfDataRepositoryIdentifier));
        }
    }
}
