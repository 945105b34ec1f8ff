/*
 * Registers the OPC global provider, configuration node type provider and validation message
 * provider when the assembly is initialized, then registers serialization definitions and protobuf
 * subtypes.
 */
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Opc;

namespace ch.AlraBex.Lantaria.Initialization
{
    internal class OpcAssemblyInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            OpcGlobalProvider.Register();
            OpcConfigurationNodeTypeProvider.Register();
            OpcValidationResultMessageProvider.Register();

            SerializationRegister.RegisterDefinitions();
            ProtoSerializationRegister.RegisterSubTypes();
        }
    }
}
