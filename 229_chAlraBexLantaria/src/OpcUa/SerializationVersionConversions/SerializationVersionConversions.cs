/*
 * Lists the package's XML upgrade steps from 1.0 through 1.3, one per version pair, built anew on
 * each call.
 */
using ch.AlraBex.Lantaria.Persistance.Engine;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.OpcUa.SerializationVersionConversions;

internal static class SerializationVersionConversions
{
    public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
    {
        return
        [
            new Convert1V0To1V1(),
            new Convert1V1To1V2(),
            new Convert1V2To1V3()
        ];
    }
}
