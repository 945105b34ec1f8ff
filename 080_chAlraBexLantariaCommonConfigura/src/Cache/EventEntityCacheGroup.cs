/*
 * Exposes event-entity lookups over a cache group by turning definition and node ids into an
 * EventEntityCacheKey and forwarding to the base group. The base group also receives a getter for
 * gateway identifiers and a getter that maps each identifier to its own event cache. Every lookup
 * reports a configuration identifier through an out parameter.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache
{
    public class EventEntityCacheGroup : EntityCacheGroup<EventEntityCacheKey, ILantariaEventEntity>
    {
        public EventEntityCacheGroup(
            Func<LantariaConfigurationIdentifier> configurationIdentifierGetter,
            BaseEntityCache<EventEntityCacheKey, ILantariaEventEntity> entityCache,
            Func<IEnumerable<LantariaConfigurationIdentifier>> gatewaysGetter,
            Func<LantariaConfigurationIdentifier, BaseEntityCache<EventEntityCacheKey, ILantariaEventEntity>> gatewayEntityCacheGetter)
            : base(configurationIdentifierGetter, entityCache, gatewaysGetter, gatewayEntityCacheGetter)
        {
        }

        public ILantariaEventEntity GetEntity(Guid definitionId, Guid configurationNodeId, out LantariaConfigurationIdentifier configurationIdentifier)
        {
            // A failed try-lookup becomes a null return, and configurationIdentifier keeps
            // whatever value the base try method set in that case.
            return TryGetEntityFromActiveConfiguration(new EventEntityCacheKey(configurationNodeId, definitionId), out var item, out configurationIdentifier)
                ? item
                : null;
        }

        public ILantariaEventEntity GetEntity(Guid definitionId, Guid configurationNodeId, int configurationRevision, out LantariaConfigurationIdentifier configurationIdentifier)
        {
            // This overload forwards to the base keyed lookup with the explicit revision instead
            // of using the active configuration; the id order is swapped into the key just as in
            // the other overloads.
            return GetEntity(new EventEntityCacheKey(configurationNodeId, definitionId), configurationRevision,
                out configurationIdentifier);
        }

        public bool TryGetEntityFromActiveConfiguration(Guid definitionId, Guid configurationNodeId, out ILantariaEventEntity entity, out LantariaConfigurationIdentifier configurationIdentifier)
        {
            return TryGetEntityFromActiveConfiguration(new EventEntityCacheKey(configurationNodeId, definitionId), out entity,
                out configurationIdentifier);
        }
    }
}
