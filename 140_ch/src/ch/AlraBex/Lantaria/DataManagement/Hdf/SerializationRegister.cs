#region Using Directives

using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using Lantaria.DataManagement.Hdf.Copy.Options;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    /// <summary>
    /// The entry point for all registration to and of persistance classes.
    /// </summary>
    public static class SerializationRegister
    {
        /// <summary>
        /// Register all persistance classes at the persist manager so that the 
        /// persistance classes can be used generically.
        /// </summary>
        public static void Register()
        {
            // Must run before copy destination options are persisted or loaded, so the manager
            // knows the HDF options definition.
            var manager = ConfigurationPersistanceManager.Instance;

            // Register the HDF data copy destination options.
            manager.ElementDefinitionRegistry.RegisterDefinition(HdfDataCopyDestinationOptions.PersistanceDefinition);
        }
    }
}
