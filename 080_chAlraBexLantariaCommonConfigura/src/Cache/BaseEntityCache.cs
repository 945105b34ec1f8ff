using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache;

/// <summary>
/// Cache for a set of entities of type <see cref="TU"/> identified by a key of type <see cref="T"/> backed by a <see cref="LantariaConfiguration"/>.
/// Supports the concept of an active configuration and historic configurations. <br/>
/// </summary>
/// <typeparam name="T">Type used to identify entities. Must be unique.</typeparam>
/// <typeparam name="TU">Type of the entity</typeparam>
public abstract class BaseEntityCache<T, TU> : IDisposable where TU : class, ILantariaEntity
{
    // CONTRACT:
    // - The cache starts in invalid state until the first active config is set.
    // - The db might be empty, so valid state is not equivalent to non-empty dictionaries.
        
    private readonly Dictionary<int, Dictionary<T, TU>> _entitiesByConfigurationRevision = new();
    /// <summary>
    /// One lock guards both entity dictionaries and the active configuration for every lookup and
    /// for the change handler.
    /// </summary>
    private readonly object _entitiesLock = new();
    private readonly Func<LantariaConfiguration> _activeConfigurationGetter;
    private readonly Func<int, LantariaConfiguration?> _configurationGetter;
    private readonly string _cacheName;
    
    /// <summary>
    /// Null means not loaded yet. An empty dictionary means a loaded configuration that has no
    /// entities.
    /// </summary>
    private Dictionary<T, TU>? _entitiesFromActiveConfiguration;
    private LantariaConfiguration? _activeConfiguration;

    /// <summary>
    /// Always called while _entitiesLock is held, so a slow extraction blocks every lookup on this
    /// cache.
    /// </summary>
    protected abstract Dictionary<T, TU> ExtractEntitiesFromConfiguration(LantariaConfiguration configuration);

    protected BaseEntityCache(
        Func<LantariaConfiguration> activeConfigurationGetter, 
        Func<int, LantariaConfiguration?> configurationGetter, 
        string cacheName)
    {
        _activeConfigurationGetter = activeConfigurationGetter ?? throw new ArgumentNullException(nameof(activeConfigurationGetter));
        _configurationGetter = configurationGetter ?? throw new ArgumentNullException(nameof(configurationGetter));
        _cacheName = cacheName ?? throw new ArgumentNullException(nameof(cacheName));
    }
        
    /// <summary>
    /// Attempts to retrieve an entity from the cache for the active configuration.
    /// </summary>
    /// <param name="key">The key identifying the entity to retrieve.</param>
    /// <returns>The entity found.</returns>
    /// <exception cref="LantariaDataAccessLayerException">Thrown if an error occurs while retrieving the entity.</exception>
    public TU? GetEntityForActiveConfiguration(T key)
    {
        try
        {
            lock (_entitiesLock)
            {
                var entities = GetEntities();
                // An unknown key makes the indexer throw KeyNotFoundException, which is wrapped
                // below. If nothing is loaded yet, null is returned instead.
                return entities?[key];
            }
        }
        catch (LantariaDataAccessLayerException ex)
        {
            // Already a data-access error, so it is rethrown unchanged and not wrapped twice.
            throw;
        }
        catch (Exception ex)
        {
            // Exceptions that IsUnwrappable accepts pass through as they are. All others are
            // wrapped with the cache name and the key.
            if (ExceptionHelper.IsUnwrappable(ex)) throw;
            throw new LantariaDataAccessLayerException($"Error getting {_cacheName} entity {key} for current configuration", ex);
        }
    }

    /// <summary>
    /// Attempts to retrieve an entity from the cache for the active configuration, but doesn't throw any exceptions.
    /// </summary>
    /// <param name="key">The key identifying the entity to retrieve.</param>
    /// <param name="entity">The entity found.</param>
    /// <returns>If the entity could be retrieved or not.</returns>
    /// <exception cref="LantariaDataAccessLayerException">Thrown if an error occurs while retrieving the entity.</exception>
    public bool TryGetEntityForActiveConfiguration(T key, out TU? entity)
    {
        try
        {
            lock (_entitiesLock)
            {
                entity = default;
                var entities = GetEntities();
                // Returns false both when no active configuration is available yet and when the
                // key is missing.
                return entities != null && entities.TryGetValue(key, out entity);
            }
        }
        catch (LantariaDataAccessLayerException ex)
        {
            throw;
        }
        catch (Exception ex)
        {
            if (ExceptionHelper.IsUnwrappable(ex)) throw;
            throw new LantariaDataAccessLayerException($"Error getting {_cacheName} entity {key} for current configuration", ex);
        }
    }

    /// <summary>
    /// Attempts to retrieve an entity from the cache identified by its key and the revision of the configuration
    /// </summary>
    /// <param name="key">The key identifying the entity to retrieve.</param>
    /// <param name="configurationRevision">The configuration revision in which the entity was valid before it was changed.</param>
    /// <returns>The retrieved entity.</returns>
    /// <exception cref="LantariaDataAccessLayerException">Thrown if an error occurs while retrieving the entity.</exception>
    public TU? GetEntity(T key, int configurationRevision)
    {
        try
        {
            lock (_entitiesLock)
            {
                var entities = GetEntities(configurationRevision);
                // A missing key gives null here rather than the exception
                // GetEntityForActiveConfiguration throws.
                TU entity = default;
                entities?.TryGetValue(key, out entity);
                return entity;
            }
        }
        catch (LantariaDataAccessLayerException ex)
        {
            throw;
        }
        catch (Exception ex)
        {
            if (ExceptionHelper.IsUnwrappable(ex)) throw;
            throw new LantariaDataAccessLayerException($"Error getting {_cacheName} entity {key} for revision {configurationRevision}", ex);
        }
    }

    // Updates the active configuration and invalidates the cached entities.
    /// <summary>
    /// Called when the active configuration changes.
    /// Updates the active configuration and invalidates the cached entities.
    /// </summary>
    /// <param name="configuration">The new active configuration.</param>
    public void HandleActiveConfigurationChanged(LantariaConfiguration configuration)
    {
        try
        {
            lock (_entitiesLock)
            {
                _activeConfiguration = configuration;
                // If extraction throws, _activeConfiguration has already been replaced, but the
                // previous entity sets stay in place.
                _entitiesFromActiveConfiguration = ExtractEntitiesFromConfiguration(configuration);
                // Historic revisions are dropped on every activation and rebuilt on demand by
                // GetEntities.
                _entitiesByConfigurationRevision.Clear();
            }
        }
        catch (LantariaDataAccessLayerException ex)
        {
            throw;
        }
        catch (Exception ex)
        {
            if (ExceptionHelper.IsUnwrappable(ex)) throw;
            throw new LantariaDataAccessLayerException($"Error handling active configuration change in {_cacheName}", ex);
        }
    }
    
    /// <summary>
    /// Disposes the cache and clears cached entities.
    /// </summary>
    public void Dispose()
    {
        // _activeConfiguration is left set, so GetActiveConfiguration still returns it after
        // disposal.
        _entitiesByConfigurationRevision.Clear();
        _entitiesFromActiveConfiguration?.Clear();
    }
    
    /// <summary>
    /// Returns the active configuration. May be null if not initialized.
    /// </summary>
    /// <returns>The active configuration, or null if not set.</returns>
    public LantariaConfiguration? GetActiveConfiguration()
    {
        // Set by HandleActiveConfigurationChanged, or lazily by the first active lookup.
        return _activeConfiguration;
    }

    // Gets the entities for the specified revision, or the active configuration if none specified.
    // If no entities are cached, extracts them from the configuration.
    private Dictionary<T, TU>? GetEntities(int? configurationRevision = null)
    {
        Dictionary<T, TU>? entities;
        if (configurationRevision.HasValue)
        {
            // Each revision is extracted once and then served from this dictionary until the next
            // active configuration change.
            if (!_entitiesByConfigurationRevision.TryGetValue(configurationRevision.Value, out entities))
            {
                // If extraction throws, nothing is stored, and the next call for this revision
                // tries again.
                var configuration = _configurationGetter(configurationRevision.Value);
                entities = ExtractEntitiesFromConfiguration(configuration);
                _entitiesByConfigurationRevision.Add(configurationRevision.Value, entities);
            }
        }
        else
        {
            // Lazy path for lookups that arrive before any HandleActiveConfigurationChanged call.
            if (_entitiesFromActiveConfiguration == null)
            {
                // try retrieve
                var activeConfiguration = _activeConfigurationGetter();
                // A null result leaves the cache unloaded, so the next lookup retries. Until then
                // callers get null or false.
                if (activeConfiguration != null)
                {
                    _activeConfiguration = activeConfiguration;
                    _entitiesFromActiveConfiguration = ExtractEntitiesFromConfiguration(activeConfiguration);
                }
            }
            entities = _entitiesFromActiveConfiguration;
        }

        return entities;
    }
}
