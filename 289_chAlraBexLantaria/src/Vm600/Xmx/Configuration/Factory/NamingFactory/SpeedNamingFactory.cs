/*
 * Supplies one fixed localized speed name for any data entity whose parent is a speed processing
 * block monitoring section, whatever the entity's type or domain.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Factory.NamingFactory
{
    public class SpeedNamingFactory : INamingFactory
    {
        public int FactoryPriority => 1024;

        public string CreateDefaultName(IDataEntity dataEntity)
        {
            return Localization.Packages.Vm600.ProcessingBlocks.SpeedDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            return dataEntity.Parent is Speed.XmxSpeedProcessingBlockMonitoringSection;
        }
    }
}
