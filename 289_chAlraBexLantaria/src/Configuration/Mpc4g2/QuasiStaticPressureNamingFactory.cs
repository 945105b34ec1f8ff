/*
 * Exported as an INamingFactory, this gives entities under an Mpc4g2 quasi-static pressure
 * protection section the pressure default name, at priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class QuasiStaticPressureNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            // The entity argument is ignored, so every matching entity receives the same string.
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.QuasiStaticPressureDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // A null Parent yields false.
            return dataEntity.Parent is Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection;
        }
        #endregion
    }
}
