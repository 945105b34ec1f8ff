/*
 * Registers the Modbus globals, configuration node types, validation messages, serialization
 * definitions and protobuf subtype for this assembly. The host calls it through the
 * IAssemblyInitializer entry point, and each registration is a static Register call made once.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Data.Modbus;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria
{
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        #region IAssemblyInitializer
        public void InitializeAssembly()
        {
            ModbusGlobalProvider.Register();
            ModbusConfigurationNodeTypeProvider.Register();
            ModbusValidationResultMessageProvider.Register();

            ch.AlraBex.Lantaria.Modbus.SerializationRegister.RegisterDefinitions();
            // Adds the Modbus data item as a protobuf subtype of LantariaDataItem.
            ch.AlraBex.Lantaria.Modbus.ProtoSerializationRegister.RegisterSubTypes();
        }
        #endregion
    }
}
