/*
 * Exported as an INamingFactory, this covers two parent types, the dual shaft-axial-position
 * collar section and the dual shaft-end protection section, and gives both the collar default name
 * at priority 2000.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class DualShaftAxialPositionNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 2000;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.ShaftAxialPositionCollarDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            // Either section type qualifies, so a shaft-end parent also receives the collar string
            // rather than the shaft-end string that ShaftAxialPositionShaftEndNamingFactory
            // returns.
            return dataEntity.Parent is Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection
                   || dataEntity.Parent is Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection;
        }
        #endregion
    }
}
