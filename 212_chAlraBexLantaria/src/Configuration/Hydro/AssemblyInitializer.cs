/*
 * Registers serialization definitions and then ProtoSerializationRegister subtypes during assembly
 * initialization.
 */
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

internal class AssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        SerializationRegister.RegisterDefinitions();
        ProtoSerializationRegister.RegisterSubTypes();
    }
}
