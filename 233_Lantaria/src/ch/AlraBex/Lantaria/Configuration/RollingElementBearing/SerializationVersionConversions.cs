/*
 * Supplies the package upgrades for this configuration area; it defines none, so callers get an
 * empty list.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.RollingElementBearing
{
    internal static class SerializationVersionConversions
    {
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            // Empty rather than null, so callers can enumerate it without a null check.
            return Enumerable.Empty<IPackageUpgrade>();
        }
    }
}
