/*
 * Assembly start-up hook that registers the protobuf subtype mapping for repository identifiers,
 * then the XML persistence definition of DataRepositoryOptions.
 */
using ch.AlraBex.Lantaria.Initialization;
using System.Runtime.CompilerServices;

[assembly:InternalsVisibleTo("Lantaria.Server.Contracts")]
[assembly:InternalsVisibleTo("Lantaria.Application.DataRepositoryManager")]

namespace ch.AlraBex.Lantaria.DataRepository
{
  class SerializationAssemblyInitializer : IAssemblyInitializer
  {
    public void InitializeAssembly()
    {
      ProtoSerializationRegister.RegisterSubTypes();
      SerializationRegister.Register();
    }
  }
}
