/*
 * Exported as an INamingFactory, this names entities under an Mpc4g2 rotor-expansion pendulum
 * protection section, at priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class RotorExpansionPendulumNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            // The string is read from the DataEntities resource group, whereas the other naming
            // factories here read from ProcessingBlocks.
            return Localization.Packages.Vm600.DataEntities.RotorExpansionDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // A null Parent yields false.
            return dataEntity.Parent is Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection;
        }

        #endregion
    }
}
