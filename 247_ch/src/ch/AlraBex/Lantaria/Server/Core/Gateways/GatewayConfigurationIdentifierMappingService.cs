using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Persistance.Engine;

#nullable enable

namespace ch.AlraBex.Lantaria.Server.Core.Gateways;

#pragma warning disable SA1402 // File may only contain a single type
/// <summary>
/// Provides an interface to <see href="Gateway"/> nodes configuration identifier mapping.
/// </summary>
/// <remarks>
/// <para>
/// We need to be able to associate a <see cref="Gateway"/> node to it associated <see cref="LantariaConfigurationIdentifier"/>,
/// so we can correctly save and restore the live attributes via the <see cref="ILiveAttributeManager"/> service.
/// </para>
/// </remarks>
public class GatewayConfigurationIdentifierMappingService : IGatewayConfigurationIdentifierMappingService
{
    private const string GATEWAY_CONFIG_ID_MAPPING_FILE = "GatewayConfigIdentifierMapping.xml";

    private static readonly Logger _logger = LoggerProvider.GetLogger();
    private readonly IStorageManager _storageManager;

    private GatewayConfigurationIdentifierMapping? _gatewayConfigurationIdentifierMapping;

    /// <remarks>
    /// In addition to storage, we normalized access to the <see cref="GatewayConfigurationIdentifierMapping" /> with a lock.
    /// With this approache, we made sure that every access is protected from any read/write collisions.
    /// </remarks>
    private readonly object _lock = new();

    public GatewayConfigurationIdentifierMappingService(IStorageManager storageManager)
    {
        _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));

        // A load that throws is logged and treated the same as a missing file, so construction
        // never fails because of a damaged file.
        if (TryLoadGatewayConfigurationIdentifierMapping(out _gatewayConfigurationIdentifierMapping))
            _logger.Information("Loaded gateway identifier mapping from disk");
        else
        {
            _logger.Information("No persisted gateway identifier mapping found on disk. Creating new mapping");
            // Null marks "nothing persisted yet"; both lookups return false until the first save
            // creates the mapping.
            _gatewayConfigurationIdentifierMapping = null; // will be lazy loaded
        }
    }

    /// <inheritdoc/>
    public bool TryGetConfigurationIdentifierForGateway(Guid gatewayId, out LantariaConfigurationIdentifier? configurationIdentifier)
    {
        lock (_lock)
        {
            // Before any mapping exists, every gateway is reported as unmapped instead of
            // throwing.
            if (_gatewayConfigurationIdentifierMapping == null)
            {
                configurationIdentifier = null;
                return false;
            }

            return _gatewayConfigurationIdentifierMapping.TryGetValue(gatewayId, out configurationIdentifier);
        }
    }

    /// <inheritdoc/>
    public bool TryGetGatewayForConfigurationIdentifier(LantariaConfigurationIdentifier configurationIdentifier, out Guid gatewayId)
    {
        lock (_lock)
        {
            if (_gatewayConfigurationIdentifierMapping == null)
            {
                gatewayId = Guid.Empty;
                return false;
            }

            IEnumerable<Guid> gatewayIds = _gatewayConfigurationIdentifierMapping
                .Where(p => object.Equals(p.Value, configurationIdentifier))
                .Select(p => p.Key);

            // A configuration identifier that no gateway uses yields false with Guid.Empty rather
            // than an exception.
            if (!gatewayIds.Any())
            {
                gatewayId = Guid.Empty;
                return false;
            }

            // Count() runs the Where filter over the whole mapping a second time; a value shared
            // by two gateways means the mapping itself is inconsistent, so this throws instead of
            // choosing one.
            if (gatewayIds.Count() > 1)
            {
                //if thrown, this exception shows a bug either in the save function, either the way the data has been save manually
                throw new InvalidOperationException(
                    $"A configuration identifier can be refered to one and only one Gateway! Identifier: {configurationIdentifier}");
            }

            gatewayId = gatewayIds.First();
            return true;
        }
    }

    /// <inheritdoc/>
    public void SaveConfigurationIdentifierForGateway(Gateway gateway, LantariaConfigurationIdentifier? configurationIdentifier)
    {
        lock (_lock)
        {
            // The first save creates the mapping, so a missing or unreadable file turns into a new
            // file holding only the entries added after startup.
            if (_gatewayConfigurationIdentifierMapping == null)
                _gatewayConfigurationIdentifierMapping = new GatewayConfigurationIdentifierMapping();
            else
            {
                //if thrown, this exception shows a bug either in the live attribute saving mechanism either in the way the data has been save manually
                if (_gatewayConfigurationIdentifierMapping.ContainsKey(gateway.Id))
                    throw new InvalidOperationException(
                        "There must be a BUG either in saving live attributes mechanism, or in the way the data has been save manually. Gateway already has a configuration identifier: " + gateway.Name);
            }

            //here, the gateway id is already in the Gateway, we don't pass it as a parameter
            _gatewayConfigurationIdentifierMapping.AddMappingEntry(gateway.Id, configurationIdentifier);
            // The whole mapping is written out on every new entry, so the file always mirrors
            // every entry added so far unless the write fails.
            SaveGatewayConfigurationIdentifierMapping(_gatewayConfigurationIdentifierMapping);
        }
    }

    private bool TryLoadGatewayConfigurationIdentifierMapping(out GatewayConfigurationIdentifierMapping? mapping)
    {
        try
        {
            // The lock is re-entrant, so taking it here again while
            // SaveConfigurationIdentifierForGateway already holds it on the same thread does not
            // deadlock.
            lock (_lock)
                return _storageManager.DataRepository.FilesAccess
                    .TryLoadPersistedObject(GATEWAY_CONFIG_ID_MAPPING_FILE, GatewayConfigurationIdentifierMapping.PersistanceManager, out mapping, true);
        }
        catch (Exception ex)
        {
            // The exception is swallowed here on purpose, so the caller only sees false.
            _logger.Error(ex, $"Exception while loading gateway configurationIdentifierMapping {GATEWAY_CONFIG_ID_MAPPING_FILE}");

            mapping = null;
            return false;
        }
    }

    private void SaveGatewayConfigurationIdentifierMapping(GatewayConfigurationIdentifierMapping mapping)
    {
        try
        {
            lock (_lock)
                _storageManager.DataRepository.FilesAccess.SavePersistedObjectToDisk(
                    GatewayConfigurationIdentifierMapping.PersistanceManager,
                    mapping,
                    GATEWAY_CONFIG_ID_MAPPING_FILE);
        }
        catch (Exception ex)
        {
            // A failed save is only logged, so the new entry stays in memory while the file keeps
            // the previous content, and a restart loads the older state.
            _logger.Error(ex, $"Exception while saving gateway configurationIdentifierMapping {GATEWAY_CONFIG_ID_MAPPING_FILE}");
        }
    }
}
#pragma warning restore SA1402 // File may only contain a single type
