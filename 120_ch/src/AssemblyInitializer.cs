// ReSharper disable once CheckNamespace
internal class AssemblyInitializer : ch.AlraBex.Lantaria.Initialization.IAssemblyInitializer
{
    /// <summary>
    /// Runs the protobuf subtype registration before the general serialization registration
    /// whenever the assembly is initialized.
    /// </summary>
    public void InitializeAssembly()
    {
        ch.AlraBex.Lantaria.DataManagement.Common.ProtoSerializationRegister.RegisterSubTypes();
        ch.AlraBex.Lantaria.DataManagement.Common.SerializationRegister.Register();
    }
}
