/*
 * Registers the assembly's serialization definitions when InitializeAssembly is called through
 * IAssemblyInitializer.
 */
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing
{
	internal sealed class DurationCountersPostProcessingAssemblyInitializer : IAssemblyInitializer
	{
		#region IAssemblyInitializer Members
		public void InitializeAssembly()
		{
			SerializationRegister.RegisterDefinitions();
		}
		#endregion IAssemblyInitializer Members
	}
}
