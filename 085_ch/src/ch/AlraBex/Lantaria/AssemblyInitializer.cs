/*
 * Provides an assembly initialization hook whose InitializeAssembly does nothing when called.
 */
using ch.AlraBex.Lantaria.Initialization;


namespace ch.AlraBex.Lantaria
{
	public class AssemblyInitializer : IAssemblyInitializer
	{
		#region VirtualMethods
		#region Implementations
		public void InitializeAssembly()
		{
		}
		#endregion
		#endregion
	}
}
