/*
 * Supplies the default name for any data entity whose parent is an Mpc4g2 air-gap processing-block
 * protection section, returning one fixed localized string and reporting a fixed priority of 2000.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class AirGapNamingFactory : INamingFactory
    {
        public int FactoryPriority => 2000;

        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Localization.Packages.Vm600.ProcessingBlocks.AirGapDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // Only the parent's runtime type is tested, never the entity's own type; a null Parent
            // makes the pattern false.
            return dataEntity.Parent is Mpc4g2AirGapProcessingBlockProtectionSection;
        }
    }
}
