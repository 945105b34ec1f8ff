using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.DataRepository;

internal class DataRepositoryAssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        // Runs the serialization register's subtype setup as part of this assembly's
        // initialization.
        ProtoSerializationRegister.RegisterSubTypes();
    }
}
