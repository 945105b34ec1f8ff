/*
 * Caches state entities by the Guid in each entity's identifier. The extraction override builds
 * that dictionary for a configuration, and GetEntity looks an id up against the active
 * configuration through the base class.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache
{
    public class StateEntityCache : BaseEntityCache<Guid, ILantariaStateEntity>
    {
        public StateEntityCache(Func<LantariaConfiguration> activeConfigurationGetter, Func<int, LantariaConfiguration> configurationGetter)
            : base(activeConfigurationGetter, configurationGetter, "StateEntityCache")
        {
        }

        public ILantariaStateEntity GetEntity(Guid id)
        {
            return GetEntityForActiveConfiguration(id);
        }

        protected override Dictionary<Guid, ILantariaStateEntity> ExtractEntitiesFromConfiguration(LantariaConfiguration configuration)
        {
            var result = new Dictionary<Guid, ILantariaStateEntity>();
            // A null configuration gives an empty dictionary.
            if (configuration == null)
            {
                return result;
            }

            foreach (var stateEntity in configuration.GetStateEntities())
            {
                // Add throws ArgumentException on a repeated identifier id, so ids must be unique
                // within one configuration.
                result.Add(stateEntity.Identifier.Id, stateEntity);
            }
            return result;
        }
    }
}
