/*
 * Holds the package's device type and package identifier. Register creates a resource manager for
 * this type and registers it under a fixed provider key, so shared resource lookups can reach this
 * assembly's strings.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Demodulation
{
	public static class DemodulationGlobalProvider
	{
		public static readonly DeviceType DeviceType = new DeviceType(new Guid("{F2D0BA34-D558-4808-9F85-9B193913B263}"));
		public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("{03797103-8684-4eff-bc6e-74457704805a}"));

		public static void Register()
		{
			ResourceManager resManager = new ResourceManager(typeof(DemodulationGlobalProvider));
			LantariaResourceHelper.RegisterResourceProvider("F234EBBD-7132-4db9-A968-3BDE16A22E8B", resManager);
		}
	}
}
