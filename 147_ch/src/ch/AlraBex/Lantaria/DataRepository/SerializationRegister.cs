using ch.AlraBex.Lantaria.Common.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.DataRepository
{
  using Common.Configuration.Serialization;

  /// <summary>
  /// This class registers and configures all types necessary for xml persistance.
  /// </summary>
  /// <remarks>
  /// This can be discovered only via the type <see cref="IAssemblyInitializer"/> in the <see cref="ReferenceManager"/>
  /// </remarks>
  public static class SerializationRegister
  {
    /// <summary>
    /// Registers the options definition so persisted "DataRepository" elements can be read back.
    /// </summary>
    public static void Register()
    {
      ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(DataRepositoryOptions.PersistanceDefinition);
    }
  }
}
