/*
 * Exported as an INamingFactory, this names entities under an Mpc4g2 rotor-expansion dual-taper
 * protection section with the generic rotor-expansion string, at priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class DualRotorExpansionDualTaperNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // The single-taper factory returns the same string, so only this runtime type test on
            // Parent separates the two, and a null Parent yields false.
            return dataEntity.Parent is Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection;
        }
        #endregion
    }
}
