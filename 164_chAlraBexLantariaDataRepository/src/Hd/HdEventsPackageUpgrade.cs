/*
 * Supplies the upgrade steps for the HD data mapping package as one XSLT transform that moves the
 * package from version 1.0 to 1.1.
 */
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
using System.Reflection;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdEventsPackageUpgrade
{
    /// <summary>
    /// A list of upgrades that applies on the package
    /// </summary>
    public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
    {
        // The stylesheet is loaded from the executing assembly under the exact resource name
        // given, so the name must match how the resource is embedded.
        List<IPackageUpgrade> list = new()
        {
            new XsltUpgrade(HdDataProvider.HdDataMappingPackageIdentifier, new Version(1, 0), new Version(1, 1), Assembly.GetExecutingAssembly(), "ch.AlraBex.Lantaria.DataRepository.Hd.Mapping_1.0_To_1.1.xslt")
        };
        return list;
    }
}
