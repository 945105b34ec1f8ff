using ch.AlraBex.Lantaria.DataManagement.Common;

using ProtoBuf.Meta;

using Lantaria.DataManagement.Database.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            var tag = 130000;
            RuntimeTypeModel.Default[typeof(DataRepositorySourceOptions)].AddSubType(tag++, typeof(DatabaseDataRepositorySourceOptions));
        }
    }
}
