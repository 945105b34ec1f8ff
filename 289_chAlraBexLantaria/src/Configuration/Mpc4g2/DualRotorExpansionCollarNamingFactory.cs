/*
 * Exported through System.Composition as an INamingFactory, this names entities under an Mpc4g2
 * dual rotor-expansion collar protection section, at priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class DualRotorExpansionCollarNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            // This is the same localized string RotorExpansionCollarNamingFactory returns, so dual
            // and single collar entities start with identical names.
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionCollarDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            return dataEntity.Parent is Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection;
        }
        #endregion
    }
}
