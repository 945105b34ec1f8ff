/*
 * Initializes the duration counters module by calling five static registration methods in
 * sequence, covering global providers, configuration node types, serialization definitions,
 * validation messages and proto subtypes.
 */
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.DurationCounters;
using ch.AlraBex.Lantaria.Initialization;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DurationCounters
{
    // ReSharper disable once InconsistentNaming
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        /// <summary>
        /// All effects come from static calls, so a second invocation runs every registration
        /// again.
        /// </summary>
        public void InitializeAssembly()
        {
            DurationCountersGlobalProvider.Register();
            DurationCountersConfigurationNodeTypeProvider.Register();
            SerializationRegister.RegisterDefinitions();
            DurationCountersValidationResultMessageProvider.Register();
            ProtoSerializationRegister.RegisterSubTypes();
        }
    }
}
