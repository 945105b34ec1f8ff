/*
 * Lists the package's configuration upgrade steps; each call returns a new list holding a new
 * Convert1V0To1V1.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    internal static class SerializationVersionConversions
    {
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            return new List<IPackageUpgrade>()
            {
                new Convert1V0To1V1(),
            };
        }
    }
}
