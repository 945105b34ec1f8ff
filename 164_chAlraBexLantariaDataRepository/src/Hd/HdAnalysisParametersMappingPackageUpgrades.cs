using System.Collections.Generic;

using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal static class HdAnalysisParametersMappingPackageUpgrades
    {
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            return new List<IPackageUpgrade>();
        }
    }
}
