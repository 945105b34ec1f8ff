/*
 * Holds the package identifier for the stored connection history and supplies its list of format
 * upgrades. The static constructor also registers this type's resource manager under a fixed name.
 */
using System.Collections.Generic;
using System.Resources;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.History.Serialization
{
    public static class ConnectionHistoryServiceSerialization
    {
        public static readonly PackageIdentifier PackageId;

        //we need the constructor to be executed definitively before any other call to an element of this class, to prevent race conditions.
        static ConnectionHistoryServiceSerialization()
        {
            // Fixed package identifier. The connection history service registers its upgrades
            // under this same value.
            PackageId = PackageIdentifier.CreatePackageIdentifier(new System.Guid(0x16A97027, 0x64EB, 0x4562, 0x92, 0xC3, 0x4E, 0xB3, 0x76, 0x88, 0x7F, 0x97));

            ResourceManager resources = new ResourceManager(typeof(ConnectionHistoryServiceSerialization));
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Configurators.Services.Core.History.Serialization.ConnectionHistoryServiceSerialization", resources);

        }

        /// <summary>
        /// Returns a new list on each call, containing the single 1.0 to 1.1 upgrade.
        /// </summary>
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            List<IPackageUpgrade> upgrades = new List<IPackageUpgrade>();

            upgrades.Add(new Convert1V0To1V1());

            return upgrades;
        }

    }
}
