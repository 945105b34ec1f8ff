/*
 * Implements IAssemblyInitializer by running three static registrations in sequence: generic
 * package globals, generic configuration node types, then serialization definitions.
 */
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.Initialization
{
    internal class GenericAssemblyInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            GenericPackageGlobalProvider.Register();
            GenericConfigurationNodeTypeProvider.Register();
            SerializationRegister.RegisterDefinitions();
        }
    }
}
