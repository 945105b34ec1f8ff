/*
 * Implements IAssemblyInitializer by registering this package's configuration node types,
 * validation messages, serialization definitions and proto serialization subtypes, in that order.
 */
namespace ch.AlraBex.Lantaria.ModbusServer
{
    using ch.AlraBex.Lantaria.Initialization;
  
    /// <summary>
    /// Assembly initializer class for ModbusServer assembly initialization.
    /// </summary>
    internal class ModbusServerAssemblyInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            ConfigurationNodeTypeProvider.Register();
            ValidationResultMessageProvider.Register();

            SerializationRegister.RegisterDefinitions();
            ProtoSerializationRegister.RegisterSubTypes();
		}
    }
}
