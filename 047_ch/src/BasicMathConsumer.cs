/*
 * Runs this assembly's BasicMath registrations when the assembly is initialized: resources,
 * validation messages, node types, serialization definitions and then proto subtypes.
 */
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Initialization;

internal class BasicMathConsumer : IAssemblyInitializer {
    public void InitializeAssembly() {        
        ch.AlraBex.Lantaria.BasicMath.GlobalProvider.Register();
        ValidationResultMessageProvider.Register();
        ConfigurationNodeTypeProvider.Register();
        ch.AlraBex.Lantaria.BasicMath.SerializationRegister.RegisterDefinitions();
        ch.AlraBex.Lantaria.BasicMath.ProtoSerializationRegister.RegisterSubTypes();
    }
}
