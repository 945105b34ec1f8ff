/*
 * Assembly initializer that runs the Modbus registrations in a fixed order: global provider,
 * configuration node types, validation messages, persistence definitions, then protobuf subtypes.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.Modbus;

namespace ch.AlraBex.Lantaria
{
    internal class ModulesInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            ModbusGlobalProvider.Register();
            ModbusConfigurationNodeTypeProvider.Register();
            ModbusValidationResultMessageProvider.Register();
            SerializationRegister.RegisterDefinitions();
            ProtoSerializationRegister.RegisterSubTypes();
        }
    }
}
