/*
 * Runs the Cm module's start-up registrations in a fixed sequence: global provider, configuration
 * node types, persistence definitions, then protobuf subtypes.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Cm;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Initialization;

/// <summary>
/// Worker class for assembly initialization.
/// </summary>
internal class CmAssemblyInitializer : IAssemblyInitializer
{
  /// <inheritdoc/>
  public void InitializeAssembly()
  {
    CmGlobalProvider.Register();
    CmConfigurationNodeTypeProvider.Register();
    SerializationRegister.RegisterDefinitions();
    ProtoSerializationRegister.RegisterSubTypes();
  }
}
