using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    public partial class PersistanceUpgradeManager
    {
        public void RegisterPackageUpgrade(PackageIdentifier package, params IPackageUpgrade[] upgrades)
        {
            RegisterPackageUpgrade(package, (IEnumerable<IPackageUpgrade>)upgrades);
        }
    }
}
