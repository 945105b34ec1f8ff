   /*
    * Supplies the upgrade steps for the persisted states mapping package: a single XSLT transform,
    * read from the executing assembly, that moves the package from version 1.0 to 1.1.
    */
   using System;
using System.Collections.Generic;
using System.Reflection;

using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal static class StatesMappingUpgrades
    {
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            // A new list is built on every call, so a caller may change it without affecting later
            // calls.
            return new List<IPackageUpgrade>
            {
                new XsltUpgrade(HdStatesProvider.HdStatesMappingPackageIdentifier, 
                                new Version(1, 0), 
                                new Version(1, 1), 
                                Assembly.GetExecutingAssembly(), 
                                "Persistence/StatesMappingUpgradeXslt_1_0_to_1_1.xslt")
            };
        }
    }
}
