/*
 * Supplies the demodulation package's XML upgrades as a new list on each call, ordered from 1.0 to
 * 1.1 and then from 1.1 to 1.2.
 */
using ch.AlraBex.Lantaria.LocalRepository.Demodulation;
using ch.AlraBex.Lantaria.Persistance.Engine;
using System.Collections.Generic;


namespace ch.AlraBex.Lantaria.Persistance
{
    internal static class DemodulationPackageUpgrades
    {
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            return new List<IPackageUpgrade>
            {
                new DemodulationXmlUpgrade1_0To1_1(),
                new DemodulationXmlUpgrade1_1To1_2()
            };
        }
    }
}
