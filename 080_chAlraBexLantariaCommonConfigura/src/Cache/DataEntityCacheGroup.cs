/*
 * Fixes the generic entity cache group to Guid keys and IDataEntity entities; lookups try the
 * server cache first, then each gateway cache.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache;

/// <summary>
/// Adds no members and forwards all four arguments unchanged to the base constructor.
/// </summary>
public class DataEntityCacheGroup(
    Func<LantariaConfigurationIdentifier> configurationIdentifierGetter,
    BaseEntityCache<Guid, IDataEntity> entityCache,
    Func<IEnumerable<LantariaConfigurationIdentifier>> gatewaysGetter,
    Func<LantariaConfigurationIdentifier, BaseEntityCache<Guid, IDataEntity>> gatewayEntityCacheGetter) 
    : EntityCacheGroup<Guid, IDataEntity>(configurationIdentifierGetter, entityCache, gatewaysGetter, gatewayEntityCacheGetter);
