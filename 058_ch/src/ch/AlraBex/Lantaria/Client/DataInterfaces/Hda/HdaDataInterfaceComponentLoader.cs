/*
 * Registers the Hda data interface at startup: its factory, its identifier's persistence
 * definition in two registries, and the identifier as a protobuf subtype.
 */
using static ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    class HdaDataInterfaceComponentLoader : IDataInterfaceComponentLoader
    {
        public void Initialize()
        {
            DataInterfaceProvider.Register(HdaDataInterfaceFactoryFactory.Instance);
            SerializationRegister.RegisterDefinitions();
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdaDataInterfaceIdentifier.PersistanceDefinition);

            RegisterProto();
        }

        private void RegisterProto()
        {
            // Protobuf field number that tags this subtype in serialized IDataInterfaceIdentifier
            // data; changing it breaks reading data written earlier.
            var v = 210000;
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(IDataInterfaceIdentifier)]
                .AddSubType(v++, typeof(HdaDataInterfaceIdentifier));
        }
    }
}
