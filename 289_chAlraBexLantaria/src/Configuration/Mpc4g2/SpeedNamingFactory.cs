/*
 * Names speed entities that sit under an Mpc4g2 gear ratio, numbering them by the ratio's position
 * once the enclosing speed section holds more than one gear ratio, and reports priority 1024.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(INamingFactory))]
    public class SpeedNamingFactory : INamingFactory
    {
        #region INamingFactory members

        public int FactoryPriority => 1024;
        public string CreateDefaultName(IDataEntity dataEntity)
        {
            if (dataEntity.Parent is Mpc4g2GearRatio gearRatio)
            {
                // If the gear ratio's parent is not a speed section, or its GearRatios is null,
                // this chain leaves maybeIndex null.
                var gearRatios = (gearRatio.Parent as Mpc4g2SpeedProcessingBlockProtectionSection)?.GearRatios;
                var maybeIndex = gearRatios?.IndexOf(gearRatio);

                // In that case no name is produced, and null is returned.
                if (!maybeIndex.HasValue)
                {
                    return null;
                }

                var gearRatiosCount = gearRatios.Count;
                // For example, with three gear ratios and the entity under the second, the index
                // is 1 and the name gets the suffix " 2". With a single ratio the bare name is
                // returned with no number.
                return gearRatiosCount <= 1
                    ? $"{Lantaria.Localization.Packages.Vm600.ProcessingBlocks.SpeedDataEntity_DefaultName}"
                    : $"{Lantaria.Localization.Packages.Vm600.ProcessingBlocks.SpeedDataEntity_DefaultName} {maybeIndex + 1}";
            }

            // This line is reached only for entities not under a gear ratio, which IsApplicable
            // rejects.
            return Lantaria.Localization.Packages.Vm600.ProcessingBlocks.SpeedDataEntity_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            return dataEntity.Parent is Mpc4g2GearRatio;
        }
        #endregion
    }
}
