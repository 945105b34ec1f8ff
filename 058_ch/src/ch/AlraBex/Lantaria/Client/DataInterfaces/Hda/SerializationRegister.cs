/*
 * Adds the Hda identifier's persistence definition to the configuration persistence registry; the
 * component loader calls it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    public static class SerializationRegister
    {
        public static void RegisterDefinitions()
        {
            ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(HdaDataInterfaceIdentifier.PersistanceDefinition);
        }
    }
}
