/*
 * Lists the upgrades for the analysis parameters mapping package: a single XSLT transform that
 * moves data from version 1.0 to 1.1.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.Hd.Xml.Upgrades
{
    static class PackageUpgrades
    {
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            // A new list is built on every call, with the stylesheet taken from the executing
            // assembly.
            return new List<IPackageUpgrade>
            {
                new XsltUpgrade(HdAnalysisParametersProvider.HdAnalysisParametersMappingPackageIdentifier, new Version("1.0"), new Version("1.1"), Assembly.GetExecutingAssembly(), "transform1_0To1_1.xslt"),
            };
        }
    }
}
