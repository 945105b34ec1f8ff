using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;

namespace ch.AlraBex.Lantaria.Configuration.Belrevia
{
	/// <summary>
	/// Retrieves the upgrades from the configuration package.
	/// </summary>
	internal static class SerializationVersionConversions
	{
		/// <summary>
		/// Returns all migrating helpers from one version to the next in the serialization process
		/// </summary>
		/// <returns>The upgrade helpers as an enumeration</returns>
		public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
		{
			return new List<IPackageUpgrade>
			{
				new Convert1V0To1V1()
			};
		}
	}
}
