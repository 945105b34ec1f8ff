/*
 * Supplies the housing-expansion default name for entities whose parent is an Mpc4g2
 * housing-expansion protection section, reporting priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class HousingExpansionNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.HousingExpansionDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // This is a runtime type test on Parent, so a null Parent yields false and a null
            // entity throws.
            return dataEntity.Parent is Mpc4g2HousingExpansionProcessingBlockProtectionSection;
        }
        #endregion
    }
}
