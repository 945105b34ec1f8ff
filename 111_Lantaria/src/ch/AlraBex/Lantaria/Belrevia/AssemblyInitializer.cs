using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Belrevia.Validation;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Belrevia
{
	/// <summary>
	/// Registers the providers and serialization definitions of this assembly.
	/// </summary>
	internal class AssemblyInitializer : IAssemblyInitializer
	{
		public void InitializeAssembly()
		{
			Telvodex2GlobalProvider.Register();
			ConfigurationNodeTypeProvider.Register();
			ValidationResultMessageProvider.Register();
			SerializationRegister.RegisterDefinitions();
		}
	}
}
