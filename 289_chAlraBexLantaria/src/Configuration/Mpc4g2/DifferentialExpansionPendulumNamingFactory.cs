/*
 * Supplies the default name for data entities whose parent is an Mpc4g2 differential-expansion
 * pendulum protection section, reporting priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class DifferentialExpansionPendulumNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.DifferentialExpansionPendulumDataEntity_DefaultName;
        }

        /// <summary>
        /// This is a runtime type test on Parent, so a null Parent yields false, while a null
        /// entity throws NullReferenceException.
        /// </summary>
        public bool IsApplicable(IDataEntity dataEntity)
        {
            return dataEntity.Parent is Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection;
        }
        #endregion
    }
}
