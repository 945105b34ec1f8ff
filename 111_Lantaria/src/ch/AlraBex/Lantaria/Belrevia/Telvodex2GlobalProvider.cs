/*
 * Holds the device type and package identifiers for this card family and registers its resource
 * provider. The static constructor does all the work, so any first use of the class, including the
 * empty Register call, runs it once.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Belrevia
{
	public static class Telvodex2GlobalProvider
	{
		public readonly static DeviceType DeviceType;
		public static readonly PackageIdentifier PackageId;

		static Telvodex2GlobalProvider()
		{
			DeviceType = new DeviceType(new Guid("01942233-7002-47C4-9441-10B37624C262"));
			PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("C99E1371-4A24-4C0B-BEBE-F2AC655DFF59"));

			var resourceManager = new ResourceManager(typeof (Telvodex2GlobalProvider));

			// One resource manager, built from this type's embedded resources, serves both keys.
			LantariaResourceHelper.RegisterResourceProvider("Belrevia.Telvodex2Card", resourceManager);
			LantariaResourceHelper.RegisterResourceProvider("Belrevia.ConvertCards", resourceManager);
		}

		/// <summary>
		/// To keep the code modular and consistent in c#
		/// </summary>
		internal static void Register()
		{
		}
	}
}
