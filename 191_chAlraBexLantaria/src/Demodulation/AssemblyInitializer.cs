/*
 * Registers the package's resource providers, validation message resources, persistence
 * definitions and protobuf subtypes, running the four registrations in sequence.
 */
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Demodulation
{
	public class AssemblyInitializer : IAssemblyInitializer
	{
		public void InitializeAssembly()
		{
			DemodulationGlobalProvider.Register();
			DemodulationValidationResultMessageProvider.Register();
			SerializationRegister.RegisterDefinitions();
			ProtoSerializationRegister.RegisterSubTypes();
		}
	}
}
