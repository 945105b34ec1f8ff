/*
 * Holds the package identifier used to tag persisted OpcServer configuration. On first use it also
 * registers this assembly's resources under the name "Utils".
 */
using System;
using System.Resources;

using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	public class GlobalProvider
	{
		#region Constructors

		/// <summary>
		/// Runs once before PackageId is first read, so the identifier and the resource
		/// registration are in place for callers.
		/// </summary>
		static GlobalProvider()
		{
			PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("b3523d27-ce71-4e07-87eb-48a94dbdad23"));

			var resourceManager = new ResourceManager(typeof(GlobalProvider));
			LantariaResourceHelper.RegisterResourceProvider(nameof(OpcServer.Utils), resourceManager);
		}

		#endregion

		#region Fields

		[MonitorableResource]
		public static readonly PackageIdentifier PackageId;

		#endregion
	}
}
