/*
 * Registers the persistence definition of the HDA copy destination options with the configuration
 * persistence manager, so configuration persistence knows that options type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.DataManagement.Common;
using Lantaria.DataManagement.Hda.Copy.Options;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataManagement.Hda {
    public static class SerializationRegister {

        public static void Register() {
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(
                HdaDataCopyDestinationOptions.PersistanceDefinition);
        }
    }
}
