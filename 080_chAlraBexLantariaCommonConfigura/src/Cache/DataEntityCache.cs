/*
 * Builds a cache of data entities keyed by Guid. It hands both configuration getters and its own
 * name to the base class and supplies the entity dictionary for each configuration through the
 * extraction override.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache
{
    public class DataEntityCache : BaseEntityCache<Guid, IDataEntity>
    {
        public DataEntityCache(Func<LantariaConfiguration> activeConfigurationGetter, Func<int, LantariaConfiguration> configurationGetter)
            : base(activeConfigurationGetter, configurationGetter, "DataEntityCache")
        {
        }

        protected override Dictionary<Guid, IDataEntity> ExtractEntitiesFromConfiguration(LantariaConfiguration configuration)
        {
            // A null configuration yields an empty dictionary instead of throwing on GetEntities.
            return configuration != null
                ? configuration.GetEntities<IDataEntity>()
                : new Dictionary<Guid, IDataEntity>();
        }
    }
}
