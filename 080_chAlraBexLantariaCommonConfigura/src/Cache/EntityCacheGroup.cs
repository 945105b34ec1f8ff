using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache;

/// <summary>
/// Groups together a collection of entity caches – <see cref="BaseEntityCache{T,TU}"/> including one for the server and one for each collaborative gateway, 
/// providing an organized way to manage and coordinate access to related groups of entities across multiple configurations and systems.
/// </summary>
/// <typeparam name="T">Type used to identify entities. Must be unique.</typeparam>
/// <typeparam name="TU">Type of the entity</typeparam>
public abstract class EntityCacheGroup<T, TU> : IDisposable where TU : class, ILantariaEntity
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(EntityCacheGroup<T, TU>));
    
    /// <summary>
    /// The server cache, always consulted before any gateway.
    /// </summary>
    private readonly BaseEntityCache<T, TU> _entityCache;
    /// <summary>
    /// Gateway caches are created on first use and kept for the life of the group. Entries are
    /// never removed.
    /// </summary>
    private readonly Dictionary<LantariaConfigurationIdentifier, BaseEntityCache<T, TU>> _gatewayEntityCache = new();
    private readonly Func<IEnumerable<LantariaConfigurationIdentifier>> _gatewaysGetter;
    private readonly Func<LantariaConfigurationIdentifier, BaseEntityCache<T, TU>> _gatewayEntityCacheGetter;
    private readonly Func<LantariaConfigurationIdentifier> _serverConfigurationIdentifierGetter;

    protected EntityCacheGroup(
        Func<LantariaConfigurationIdentifier> configurationIdentifierGetterGetter,
        BaseEntityCache<T, TU> entityCache,
        Func<IEnumerable<LantariaConfigurationIdentifier>> gatewaysGetter, 
        Func<LantariaConfigurationIdentifier, BaseEntityCache<T, TU>> gatewayEntityCacheGetter)
    {
        _gatewaysGetter = gatewaysGetter ?? throw new ArgumentNullException(nameof(gatewaysGetter));
        // Only invoked after a hit in the server cache.
        _serverConfigurationIdentifierGetter = configurationIdentifierGetterGetter;
        _entityCache = entityCache ?? throw new ArgumentNullException(nameof(entityCache));
        _gatewayEntityCacheGetter = gatewayEntityCacheGetter ?? throw new ArgumentNullException(nameof(gatewayEntityCacheGetter));
    }

    /// <summary>
    /// Attempts to retrieve an entity identified by a key from the cache for the active configuration. <br/>
    /// This method will first try to get the entity from the server's configuration managed by the internally backed <return>BaseEntityCache{T,TU}.TryGetEntityForActiveConfiguration(T key, out TU entity)</return>.<br />
    /// If not found, it will go fetch the entity for the active configuration from the caches of any available gateways backed by the internally backed <see cref="BaseEntityCache{T,TU}.TryGetEntityForActiveConfiguration(T key, out TU entity)"/>.<br />
    /// Cannot be used to get entities from historic configurations.
    /// </summary>
    /// <param name="key">The key identifying the entity to retrieve.</param>
    /// <param name="entity">The entity if found, otherwise null.</param>
    /// <param name="configurationIdentifier">The identifier of the configuration where the entity was found, otherwise null.</param>
    /// <returns>True if the entity was found, otherwise false.</returns>
    public bool TryGetEntityFromActiveConfiguration(T key, out TU? entity, out LantariaConfigurationIdentifier? configurationIdentifier)
    {
        // The server takes precedence: if the server and a gateway both hold the key, the server's
        // entity is returned.
        if (_entityCache.TryGetEntityForActiveConfiguration(key, out entity))
        {
            configurationIdentifier = _serverConfigurationIdentifierGetter();
            return true;
        }

        // Gateways are searched in the order the getter yields them, and the first match wins.
        foreach (var gatewayIdentifier in _gatewaysGetter())
        {
            if (!_gatewayEntityCache.TryGetValue(gatewayIdentifier, out var gatewayCache))
            {
                try
                {
                    gatewayCache = _gatewayEntityCacheGetter(gatewayIdentifier);
                    _gatewayEntityCache.Add(gatewayIdentifier, gatewayCache);
                }
                catch (Exception e)
                {
                    _logger.Error(e, $"Failed to get entity cache for gateway {gatewayIdentifier}");
                    // Skips a gateway whose cache cannot be created and goes on with the
                    // remaining gateways.
                    continue;
                }
            }
                
            // Data-access exceptions from a gateway cache propagate to the caller.
            if (gatewayCache.TryGetEntityForActiveConfiguration(key, out entity))
            {
                configurationIdentifier = gatewayIdentifier;
                return true;
            }
        }

        configurationIdentifier = default;
        return false;
    }
    
    /// <summary>
    /// Looks up a historic revision, server first and then each gateway, using the same revision
    /// number for every cache. Returns null with a null identifier if none has the key.
    /// </summary>
    public TU? GetEntity(T key, int revision, out LantariaConfigurationIdentifier? configurationIdentifier)
    {
        var entity = _entityCache.GetEntity(key, revision);
        // Null from the server means the key is absent in that revision, so the gateways are
        // tried.
        if (entity != null)
        {
            configurationIdentifier = _serverConfigurationIdentifierGetter();
            return entity;
        }
        
        foreach (var gatewayIdentifier in _gatewaysGetter())
        {
            if (!_gatewayEntityCache.TryGetValue(gatewayIdentifier, out var gatewayCache))
            {
                try
                {
                    gatewayCache = _gatewayEntityCacheGetter(gatewayIdentifier);
                    _gatewayEntityCache.Add(gatewayIdentifier, gatewayCache);
                }
                catch (Exception e)
                {
                    _logger.Error(e, $"Failed to get entity cache for gateway {gatewayIdentifier}");
                    // As in the active lookup, a gateway whose cache cannot be created is
                    // skipped.
                    continue;
                }
            }

            entity = gatewayCache.GetEntity(key, revision);
            if (entity != null)
            {
                configurationIdentifier = gatewayIdentifier;
                return entity;
            }
        }

        configurationIdentifier = default;
        return default;
    }

    /// <summary>
    /// A null identifier means the server configuration. Otherwise the gateway's cache is created
    /// if needed, so the change still reaches it.
    /// </summary>
    public void HandleActiveConfigurationChanged(LantariaConfiguration configuration, LantariaConfigurationIdentifier? configurationIdentifier)
    {
        if (configurationIdentifier == null)
        {
            _entityCache.HandleActiveConfigurationChanged(configuration);    
            return;
        }
        
        if (!_gatewayEntityCache.TryGetValue(configurationIdentifier, out var gatewayCache))
        {
            try
            {
                gatewayCache = _gatewayEntityCacheGetter(configurationIdentifier);
                _gatewayEntityCache.Add(configurationIdentifier, gatewayCache);
            }
            catch (Exception e)
            {
                _logger.Error(e, $"Failed to get entity cache for gateway {configurationIdentifier}");
                // The change is dropped. A later lookup creates the cache afresh, and that cache
                // loads its active configuration lazily.
                return;
            }
        }
                
        gatewayCache.HandleActiveConfigurationChanged(configuration);
    }

    /// <summary>
    /// Disposes neither the server cache nor the gateway caches.
    /// </summary>
    public void Dispose()
    {
    }
}
