/*
 * Runs the Cm assembly's startup registrations through the IAssemblyInitializer hook: the global
 * provider, configuration node types, serialization definitions, then proto serialization
 * subtypes, in that call order.
 */
namespace ch.AlraBex.Lantaria.Cm
{
    using ch.AlraBex.Lantaria.Configuration.Cm;
    using ch.AlraBex.Lantaria.Initialization;
    using global::System;

    internal class CmAssemblyInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            CmGlobalProvider.Register();
            CmConfigurationNodeTypeProvider.Register();
            SerializationRegister.RegisterDefinitions();
            ProtoSerializationRegister.RegisterSubTypes();
        }
    }
}
