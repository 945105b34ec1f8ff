using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
	/// <summary>
	/// Class to register the packaged data interface to client data interface list for the package.
	/// </summary>
	public static class Vm600DataInterfaceProvider
	{
		/// <summary>
		/// Initializes static members of the <see cref="Vm600DataInterfaceProvider" /> class.
		/// </summary>
		static Vm600DataInterfaceProvider()
		{
			LantariaResourceHelper.RegisterResourceProvider(Standard.Vm600.PackageConstants.PackageIdentifier, new ResourceManager(typeof(Vm600DataInterfaceProvider)));
		}

		/// <summary>
		/// Registers this instance.
		/// </summary>
		public static void Register()
		{
		}
	}
}
