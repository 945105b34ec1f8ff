/*
 * Binds the generic cache group to Guid-keyed state entities. It passes the configuration
 * identifier getter, the local state cache, the gateway identifier getter and the per-gateway
 * cache getter straight to the base constructor and adds no lookups of its own.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache
{
    public class StateEntityCacheGroup : EntityCacheGroup<Guid, ILantariaStateEntity>
    {
        public StateEntityCacheGroup(
            Func<LantariaConfigurationIdentifier> configurationIdentifierGetter,
            BaseEntityCache<Guid, ILantariaStateEntity> entityCache,
            Func<IEnumerable<LantariaConfigurationIdentifier>> gatewaysGetter,
            Func<LantariaConfigurationIdentifier, BaseEntityCache<Guid, ILantariaStateEntity>> gatewayEntityCacheGetter)
            : base(configurationIdentifierGetter, entityCache, gatewaysGetter, gatewayEntityCacheGetter)
        {
        }
    }
}
