/*
 * Supplies default names for entities under an Mpc4g2 dual quasi-static protection section,
 * reporting priority 1000 where most naming factories in this folder report 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class DualQuasiStaticNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 1000;
        /// <summary>
        /// The entity argument is ignored, and the string is the same one
        /// DifferentialExpansionPendulumNamingFactory returns.
        /// </summary>
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.DifferentialExpansionPendulumDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // A null Parent gives false, and a null entity throws.
            return dataEntity.Parent is Mpc4g2DualQuasiStaticProcessingBlockProtectionSection;
        }
        #endregion
    }
}
