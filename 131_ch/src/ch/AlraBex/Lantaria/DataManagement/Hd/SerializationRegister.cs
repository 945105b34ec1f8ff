/*
 * Adds the persistence definition of HdDataCopyDestinationOptions to the shared configuration
 * persistence registry.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using Lantaria.DataManagement.Hd.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    public static class SerializationRegister
    {
        public static void Register()
        {
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(HdDataCopyDestinationOptions.PersistanceDefinition);
        }
    }
}
