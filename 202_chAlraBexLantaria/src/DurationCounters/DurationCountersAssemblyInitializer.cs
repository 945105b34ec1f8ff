/*
 * Runs the DurationCounters package's startup registrations in a fixed sequence when the assembly
 * is initialized through the IAssemblyInitializer contract.
 */
namespace ch.AlraBex.Lantaria.DurationCounters
{
    class DurationCountersAssemblyInitializer : ch.AlraBex.Lantaria.Initialization.IAssemblyInitializer
    {
        #region DurationCounters Static initializer
		/// <summary>
		/// DurationCounters assembly initializer
		/// </summary>

		#region IAssemblyInitializer Members

        public void InitializeAssembly()
		{
            // Register has an empty body, but calling it forces the DurationCountersGlobalProvider
            // static constructor to run. That constructor registers the package resource manager
            // and sets PackageId before RegisterDefinitions reads it.
            ch.AlraBex.Lantaria.DurationCounters.DurationCountersGlobalProvider.Register();
			ch.AlraBex.Lantaria.Configuration.DurationCounters.DurationCountersConfigurationNodeTypeProvider.Register();
			
			ch.AlraBex.Lantaria.DurationCounters.SerializationRegister.RegisterDefinitions();
			
			ch.AlraBex.Lantaria.Configuration.DurationCounters.DurationCountersValidationResultMessageProvider.Register();

            ch.AlraBex.Lantaria.ProtoSerializationRegister.RegisterSubTypes();
        }
		
		#endregion
		#endregion
    }
}
