/*
 * Caches event entities under a composite key made of a configuration node id and a definition id.
 * The extraction override turns a configuration's event entities into that dictionary. The public
 * overloads build the key and forward to base lookups, either against the active configuration or
 * a given revision.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache
{
    public class EventEntityCache : BaseEntityCache<EventEntityCacheKey, ILantariaEventEntity>
    {
        public EventEntityCache(Func<LantariaConfiguration> activeConfigurationGetter, Func<int, LantariaConfiguration> configurationGetter)
            : base(activeConfigurationGetter, configurationGetter, "EventEntityCache")
        {
        }

        /// <summary>
        /// Callers pass the definition id first, but the key constructor takes the node id first,
        /// so the arguments are swapped when the key is built.
        /// </summary>
        public ILantariaEventEntity GetEntity(Guid definitionId, Guid configurationNodeId)
        {
            return GetEntityForActiveConfiguration(new EventEntityCacheKey(configurationNodeId, definitionId));
        }

        public ILantariaEventEntity GetEntity(Guid definitionId, Guid configurationNodeId, int configurationRevision)
        {
            return GetEntity(new EventEntityCacheKey(configurationNodeId, definitionId), configurationRevision);
        }

        public bool TryGetEntityForActiveConfiguration(Guid definitionId, Guid configurationNodeId, out ILantariaEventEntity entity)
        {
            return TryGetEntityForActiveConfiguration(new EventEntityCacheKey(configurationNodeId, definitionId), out entity);
        }

        protected override Dictionary<EventEntityCacheKey, ILantariaEventEntity> ExtractEntitiesFromConfiguration(LantariaConfiguration configuration)
        {
            var result = new Dictionary<EventEntityCacheKey, ILantariaEventEntity>();
            // A null configuration produces an empty dictionary instead of throwing on
            // GetEventEntities.
            if (configuration == null)
            {
                return result;
            }

            foreach (var eventEntity in configuration.GetEventEntities())
            {
                // Dictionary.Add throws ArgumentException if two event entities share the same
                // node and definition id pair, so each pair must be unique within one
                // configuration.
                result.Add(new EventEntityCacheKey(eventEntity.Identifier.ConfigurationNodeId, eventEntity.Identifier.DefinitionId), eventEntity);
            }
            return result;
        }
    }
}
