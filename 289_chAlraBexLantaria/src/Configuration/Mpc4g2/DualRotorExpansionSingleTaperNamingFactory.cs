/*
 * Exported as an INamingFactory, this gives entities under an Mpc4g2 rotor-expansion single-taper
 * protection section the generic rotor-expansion default name, at priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class DualRotorExpansionSingleTaperNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // The test depends only on Parent's runtime type, so a null Parent yields false and a
            // null entity throws.
            return dataEntity.Parent is Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection;
        }
        #endregion
    }
}
