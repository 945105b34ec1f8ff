/*
 * Gives entities under an Mpc4g2 differential-expansion-collar protection section their default
 * name, with the same fixed priority of 2000.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class DifferentialExpansionCollarNamingFactory : INamingFactory
    {
        public int FactoryPriority => 2000;

        public string CreateDefaultName(IDataEntity dataEntity)
        {
            // The entity argument is ignored, so every applicable entity receives the identical
            // localized default name.
            return Localization.Packages.Vm600.ProcessingBlocks.DifferentialExpansionCollarDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // A null Parent fails the type test, so parentless entities are not applicable.
            return dataEntity.Parent is Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection;
        }
    }
}
