/*
 * Calls SerializationRegister.RegisterDefinitions when the host invokes InitializeAssembly on this
 * assembly initializer.
 */
using System.Reflection;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Initialization;

internal class AssemblyInitializer : IAssemblyInitializer
{
	public void InitializeAssembly()
	{
		Assembly.GetAssembly(typeof(AssemblyInitializer));
		SerializationRegister.RegisterDefinitions();
	}
}
