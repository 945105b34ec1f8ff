#if !LANTARIA_V6 && !DIAM_XM_V1
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Vision;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Client.Vision.DurationCounters.Properties;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.DurationCounters.Properties.Resources;

    internal class __Vision_DurationCounters : IClientPostProcessingWinformLoader
    {
        public void Register() {
            DataEntityContextMenuProvider.RegisterRelatedEntitiesContextMenuItemFactory(__RelatedItemContextMenuItemFactory.Instance);           
        }
    }

    internal sealed class __RelatedItemContextMenuItemFactory : IRelatedEntitiesContextMenuItemFactory
    {
        private __RelatedItemContextMenuItemFactory()
        {
        }

        public static __RelatedItemContextMenuItemFactory Instance { get; } = new __RelatedItemContextMenuItemFactory();

        public Guid Identifier { get; } = new Guid("260186d4-36c4-43eb-be00-001b17a7a6df");

        public IEnumerable<RelatedEntitiesContextMenuItem> GetRelatedEntitiesContextMenuItems(ILantariaEntity entity,
            LantariaConfiguration activeConfiguration)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (activeConfiguration == null)
            {
                throw new ArgumentNullException(nameof(activeConfiguration));
            }

            var dataEntity = entity as IDataEntity;
            if (dataEntity == null)
                return Enumerable.Empty<RelatedEntitiesContextMenuItem>();

            var durationCounters = new Dictionary<Guid, DurationCountersScalarDataEntity>();
            foreach (var processingBlock in activeConfiguration
                .GetProcessingBlocks<DurationCountersProcessingBlock>())
            {
                foreach (var group in processingBlock.DurationCountersGroups
                    .Where(g => g.InputEntities.Contains(dataEntity)))
                {
                    group.GetEntities(durationCounters);
                }
            }

            var entities = durationCounters.Values
                .Where(v =>
                    v.InputEntity.Identifier.Equals(dataEntity.Identifier));
            if (entities.Any())
            {
                return new [] { new RelatedEntitiesContextMenuItem(Resources.ContextMenuItem_SelectedDurationCounters, dataEntity, entities) };
            }

            return Enumerable.Empty<RelatedEntitiesContextMenuItem>();
        }
    }
}
#endif
