/*
 * Registers the persistence definitions of roll file options, copy definitions and time range
 * options with the shared configuration persistence manager, so elements of these types can be
 * stored and read back.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    using Lantaria.Common.Configuration.Serialization;
    using Lantaria.DataManagement.Common.Copy;

    public static class SerializationRegister
    {
        #region Methods

        public static void Register()
        {
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(RollFileOptions.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(CopyDefinition.PersistanceDefinition);
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(TimeRangeOptions.PersistanceDefinition);
        }

        #endregion Methods
    }
}
