/*
 * Exported as an INamingFactory, this gives entities under an Mpc4g2 shaft-eccentricity protection
 * section the eccentricity default name, at priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class ShaftEccentricityNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            // The entity argument is ignored, so every match gets the same string.
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.ShaftEccentricityDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // A null Parent yields false, and a null entity throws.
            return dataEntity.Parent is Mpc4g2ShaftEccentricityProcessingBlockProtectionSection;
        }
        #endregion
    }
}
