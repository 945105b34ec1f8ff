/*
 * Imports HDA archive files from a watched input folder into the server. IsValidFile brings each
 * archive up to date and reads its start time. TryImportFile checks that the file follows the
 * previously imported one in time and belongs to this gateway's configuration identifier. It then
 * either imports the file's new configuration revisions or pushes its data, events and states
 * through ProvideData in throttled packets. The instance keeps the bound configuration identifier,
 * the time range of the last imported file and the begin times of open states across files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Common.Gateways;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Gateway.Hda;

public class HdaGatewayController : FolderWatcherGatewayController
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdaGatewayController));

    private readonly Lantaria.Common.Configuration.Gateways.HdaGateway _gateway;
    private readonly IConfigurationManager _configurationManager;
    private readonly IStorageManager _storageManager;
    private readonly IGatewayConfigurationIdentifierMappingService _gatewayConfigurationIdentifierMappingService;
    private LantariaConfigurationIdentifier _configurationIdentifier;
    private readonly LantariaConfigurationIdentifier _serverConfigurationIdentifier;
    private readonly TimeSpan _intervalBetweenPackets;
    private readonly int _packetSize;

    /// <summary>
    /// Packet size and pause interval are read once here, so later changes to the server
    /// configuration do not affect this instance. The gateway's configuration identifier may
    /// legitimately be absent at this point.
    /// </summary>
    public HdaGatewayController(SortedSingleThreadWorker processFilesWorker, Lantaria.Common.Configuration.Gateways.HdaGateway gateway, IConfigurationManager configurationManager, IStorageManager storageManager,
            IGeneralInformationsManager generalInformationsManager, IServerConfigurationManager serverConfigurationManager,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService, IGatewayConfigurationIdentifierMappingService gatewayConfigurationIdentifierMappingService)
        : base(processFilesWorker, gateway, storageManager, alarmEvaluatorFactoryService)
    {
        _gateway = gateway;
        _configurationManager = configurationManager;
        _storageManager = storageManager;
        _gatewayConfigurationIdentifierMappingService = gatewayConfigurationIdentifierMappingService;
        _packetSize = serverConfigurationManager.EditableServerConfiguration.GatewayPacketSize;
        _intervalBetweenPackets = serverConfigurationManager.EditableServerConfiguration.IntervalBetweenGatewayPackets;

        // The server's own identifier is required, because IsConfigurationIdentifierValid compares
        // incoming files against it to reject archives produced by this machine.
        if (!generalInformationsManager.TryGetConfigurationIdentifier(out _serverConfigurationIdentifier))
            throw new InvalidOperationException("Server configuration has not yet been initialized");

        if (gatewayConfigurationIdentifierMappingService.TryGetConfigurationIdentifierForGateway(Gateway.Id, out var configurationIdentifier))
        {
            _configurationIdentifier = configurationIdentifier;
            _logger.Information($"Configuration identifier of HDA Gateway {Gateway.Name}: {_configurationIdentifier}");
        }
        else
        {
            // A null identifier means the gateway is not yet bound. GetProvidedEntities returns an
            // empty dictionary until TryImportFile binds it from the first accepted file.
            _configurationIdentifier = null;
            _logger.Information($"No configuration identifier has been found for HDA Gateway {Gateway.Name}");
        }
    }


    protected override bool RemoveInvalidFile => _gateway.RemoveInvalidHda;

    protected override bool RemoveSourceFile => _gateway.RemoveSourceHda;

    protected override string Folder => _gateway.InputDirectory;

    protected override string FileExtension { get; } = "hda";

    public override LantariaConfigurationIdentifier ConfigurationIdentifier => _configurationIdentifier;

    public override string Name { get; } = "HDA Gateway Controller";

    public DateTime LastImportedTimestamp { get; set; }

    /// <summary>
    /// Time range of the last fully processed file. It is null until the first data import, and it
    /// is not advanced when a file only carries new configurations.
    /// </summary>
    private TimeRange _lastImportedFileTimeRange;

    /// <summary>
    /// Maps a state entity to the TimeStampBegin of the last open state forwarded for it. This lets
    /// an open state that is repeated in consecutive files be forwarded only once.
    /// </summary>
    private readonly Dictionary<ILantariaStateEntityIdentifier, DateTime> _lastOpenStates = new();

    /// <summary>
    /// Active data, state and event entities of the bound gateway configuration, keyed by
    /// identifier. The result is empty when no identifier is bound or the configuration manager has
    /// no active configuration for it.
    /// </summary>
    protected override IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> GetProvidedEntities()
    {
        return TryGetActiveGatewayConfiguration(out var mergedConfiguration)
            ? mergedConfiguration.GetEntities<IDataEntity>().Values.OfType<ILantariaEntity>()
                .Union(mergedConfiguration.GetStateEntities())
                .Union(mergedConfiguration.GetEventEntities())
                .Where(e => e.IsEntityActive)
                .ToDictionary(e => e.Identifier, e => e)
            : new Dictionary<ILantariaEntityIdentifier, ILantariaEntity>();
    }

    /// <summary>
    /// Returns true only when the file's data, events and states were imported. Returns false when
    /// the file is rejected, and also when it carried new configurations, in which case
    /// newGatewayConfigurationImported is set to true.
    /// </summary>
    protected override bool TryImportFile(string file, out bool newGatewayConfigurationImported)
    {
        newGatewayConfigurationImported = false;
        IEnumerable<LantariaConfiguration> configurationsToImport = null;

        using var hdaRepository = HdaDataRepository.GetHdaDataRepository(new HdaDataRepositoryIdentifier(file), new DataRepositoryOptions());

        var hdaTimeRange = new TimeRange(hdaRepository.GeneralInformationsAccess.CopyRangeFrom,
            hdaRepository.GeneralInformationsAccess.CopyRangeTo) {IncludeMax = false};

        if (_lastImportedFileTimeRange != null)
        {
            // The second test rejects files that start before the previous one even when the
            // ranges do not overlap. For example, after a 10:00–11:00 file, a 08:00–09:00 file is
            // rejected, while an 11:00–12:00 file can pass.
            if (hdaTimeRange.IsTimeRangeOverlaping(_lastImportedFileTimeRange) || hdaTimeRange.Min < _lastImportedFileTimeRange.Min)
            {
                _logger.Warning($"HDA file {file} overlaps with the last imported file. " +
                                "This can be caused by clock synchronization issue with external Hda Gateway Server");

                return false;
            }
        }

        var hdaConfigurationIdentifier = new LantariaConfigurationIdentifier(hdaRepository.GeneralInformationsAccess.ConfigurationIdentifier
            .ConfigurationIdentifier, true);

        // Validation must run before the binding below. While unbound, it ensures the file's
        // identifier is not mapped to another gateway and is not the server's own.
        if (!IsConfigurationIdentifierValid(hdaConfigurationIdentifier)) return false;

        var hdaActiveConfiguration = hdaRepository.ConfigurationAccess.GetReader().GetActiveConfiguration();

        if (hdaActiveConfiguration == null)
        {
            _logger.Warning("HDA file active configuration not found. This should not happen.");
            return false;
        }

        if (hdaActiveConfiguration.GatewayGroup.Gateways.Any())
        {
            _logger.Warning("HDA file contains gateways, which is invalid. Skipping file import");
            return false;
        }

        // The first accepted file binds the gateway, and the mapping is persisted so the
        // constructor finds it on the next start. Binding happens before the import paths below
        // run.
        if (_configurationIdentifier == null)
        {
            _configurationIdentifier = hdaConfigurationIdentifier;
            _gatewayConfigurationIdentifierMappingService.SaveConfigurationIdentifierForGateway(_gateway, _configurationIdentifier);

            _logger.Information($"Configuration identifier of HDA Gateway {_gateway.Name} set to {_configurationIdentifier}");
        }

        // When the file holds unknown revisions, none of its data, events or states are imported
        // in this call. HandleBeforeNewConfigurationImport runs first and ImportConfigurations
        // after, and the method returns false.
        if (HasConfigurationsToImport(hdaConfigurationIdentifier, hdaRepository, out configurationsToImport))
        {
            _logger.Information($"New gateway configuration found inside HDA file {file}. Preparing for the import");

            HandleBeforeNewConfigurationImport();
            newGatewayConfigurationImported = true;
        }
        else
        {
            ImportData(hdaRepository, hdaActiveConfiguration);
            ImportEvents(hdaRepository, hdaActiveConfiguration);
            ImportStates(hdaRepository, hdaActiveConfiguration);

            // These are updated only after a successful data, events and states pass. A data
            // import failure is rethrown; the event and state importers log and swallow their own
            // exceptions, so a partially failed import of those still advances the range.
            _lastImportedFileTimeRange = hdaTimeRange;
            var hdaRepoCopyRangeTo = hdaRepository.GeneralInformationsAccess.CopyRangeTo;
            // LastImportedTimestamp only moves forward. With a stored 12:00 and a file ending at
            // 11:00, it stays at 12:00.
            LastImportedTimestamp = LastImportedTimestamp < hdaRepoCopyRangeTo ? hdaRepoCopyRangeTo : LastImportedTimestamp;
            LastImportingOperationDate = LantariaEnvironment.Instance.Now;

            return true;
        }

        // The flag is true only when the configuration branch above was taken, so configurations
        // are imported after HandleBeforeNewConfigurationImport.
        if (newGatewayConfigurationImported)
        {
            ImportConfigurations(hdaConfigurationIdentifier, configurationsToImport);
        }

        return false;
    }

    /// <summary>
    /// Opens the archive twice: once to update it and once to read its start time. firstDateTime is
    /// the file's CopyRangeFrom, or default when the file is invalid.
    /// </summary>
    protected override bool IsValidFile(string file, out DateTime firstDateTime)
    {
        // Result blocks the calling thread until the asynchronous update has finished.
        if (EnsureArchiveIsUpToDate(file).Result)
        {
            if (TryGetHdaDataRange(file, out firstDateTime))
            {
                return true;
            }

            _logger.Warning($"Updated hda file {file} is missing HDA range meta-data. Invalid file");
        }
        else
        {
            _logger.Warning($"Hda file {file} is not up to date. Invalid file");
        }

        firstDateTime = default;
        return false;
    }

    /// <summary>
    /// Returns true when no update is required or the background update succeeded. Returns false
    /// when the update throws, when any exception occurs while opening the file, or when no update
    /// was run but the repository reports the synchronous API flag.
    /// </summary>
    private async Task<bool> EnsureArchiveIsUpToDate(string hdaFile)
    {
        try
        {
            using var repository = HdaDataRepository.GetHdaDataRepository(new HdaDataRepositoryIdentifier(hdaFile), new DataRepositoryOptions());

            if (repository.IsUpdateRequired(out _, out var useSynchronousApi))
            {
                _logger.Information($"Hda file {hdaFile} requires an update, proceeding to update it");

                try
                {
                    await repository.GetBackgroundWorkerUpdater().RunAsync();
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, $"Failed to update hda file {hdaFile}");
                    return false;
                }
            }

            // Reached only when IsUpdateRequired returned false. The synchronous flag then marks
            // an update that cannot be run here, so the file is treated as invalid.
            if (useSynchronousApi)
            {
                _logger.Warning($"Hda file {hdaFile} requires an update, but not enough resource to perform it");
                return false;
            }

            return true;
        }
        catch (Exception e)
        {
            _logger.Error(e);
            return false;
        }
    }

    /// <summary>
    /// Any failure to open the archive or read its metadata is logged and reported as false with a
    /// default date.
    /// </summary>
    private bool TryGetHdaDataRange(string hdaFile, out DateTime firstDateTime)
    {
        try
        {
            using var hdaRepository = HdaDataRepository.GetHdaDataRepository(new HdaDataRepositoryIdentifier(hdaFile), new DataRepositoryOptions());
            firstDateTime = hdaRepository.GeneralInformationsAccess.CopyRangeFrom;
            return true;
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            firstDateTime = default;
            return false;
        }
    }

    /// <summary>
    /// Has two modes. While unbound, any identifier is accepted except one already mapped to a
    /// gateway or equal to the server's own. Once bound, only an exact match with the bound
    /// identifier is accepted.
    /// </summary>
    private bool IsConfigurationIdentifierValid(LantariaConfigurationIdentifier configurationIdentifier)
    {
        if (_configurationIdentifier == null)
        {
            if (_gatewayConfigurationIdentifierMappingService.TryGetGatewayForConfigurationIdentifier(configurationIdentifier, out _))
            {
                _logger.Warning("Invalid HDA file (HDA file configuration identifier already used by other gateway) detected. Skipping file import");
                return false;
            }

            if (_serverConfigurationIdentifier.Equals(configurationIdentifier))
            {
                _logger.Warning("Invalid HDA file (server local machine configuration) detected. Skipping file import");
                return false;
            }

            return true;
        }

        if (_configurationIdentifier.Equals(configurationIdentifier))
        {
            return true;
        }

        _logger.Warning("Invalid HDA file (another configuration identifier) detected. Skipping file import");
        return false;
    }

    private bool TryGetActiveGatewayConfiguration(out LantariaConfiguration configuration)
    {
        if (_configurationIdentifier == null)
        {
            configuration = null;
            return false;
        }

        return _configurationManager.TryGetActiveGatewayConfiguration(_configurationIdentifier, out configuration);
    }

    /// <summary>
    /// Collects file revisions that are not yet stored for the identifier and keeps only those
    /// whose status is Inactive or Deployed. For example, file revisions {1,2,3} with stored {1,2}
    /// leave only revision 3, which is kept if its status qualifies.
    /// </summary>
    private bool HasConfigurationsToImport(LantariaConfigurationIdentifier configurationIdentifier, HdaDataRepository hdaRepository, out IEnumerable<LantariaConfiguration> configurationsToImport)
    {
        var gatewayConfigurationRevisions = _storageManager.ConfigurationAccess.Reader.GetGatewayConfigurationRevisions(configurationIdentifier);

        var configurationAccess = hdaRepository.ConfigurationAccess.GetReader();
        var revisions = configurationAccess.GetRevisions();

        var list = new List<LantariaConfiguration>();
        // Except also collapses duplicate revision numbers listed by the file.
        foreach (var revision in revisions.Except(gatewayConfigurationRevisions))
        {
            var revisionConfiguration = configurationAccess.GetConfiguration(revision);

            if (revisionConfiguration.Status != ConfigurationStatus.Inactive && revisionConfiguration.Status != ConfigurationStatus.Deployed) continue;

            list.Add(revisionConfiguration);
        }

        configurationsToImport = list.AsEnumerable();
        return configurationsToImport.Any();
    }

    /// <summary>
    /// A partial import is only logged and not reported to the caller, so TryImportFile returns
    /// false in either case.
    /// </summary>
    private void ImportConfigurations(LantariaConfigurationIdentifier configurationIdentifier, IEnumerable<LantariaConfiguration> configurationsToImport)
    {
        if (!_configurationManager.ImportGatewayConfigurations(configurationIdentifier, configurationsToImport))
        {
            _logger.Warning($"Configurations did not fully imported into configuration {configurationIdentifier}");
        }
    }

    /// <summary>
    /// For each data entity in the file's active configuration, only items newer than what the
    /// server already stores are read. Every item is sent as its own ConsumedData flagged Imported.
    /// Exceptions are rethrown, so TryImportFile does not advance its range or timestamps.
    /// </summary>
    private void ImportData(HdaDataRepository hdaRepository, LantariaConfiguration hdaActiveConfiguration)
    {
        try
        {
            var limitCount = 0;
            long importedCount = 0;
            foreach (var lantariaDataEntity in hdaActiveConfiguration.GetEntities<IDataEntity>().Values)
            {
                var dataFilter = new DataFilter();
                dataFilter.EntityIdentifiers.Add(lantariaDataEntity.Identifier);
                var availabilityInformation = _storageManager.DataAccess.GetDataAvailability(dataFilter).FirstOrDefault();

                if (availabilityInformation != null)
                {
                    // Starts one millisecond after the latest stored time so the last stored
                    // sample is not re-imported. A stored maximum of 10:00:00.000 reads from
                    // 10:00:00.001. Entities with no stored data are read completely.
                    dataFilter.Constraints.Add(new AbsoluteTimeConstraint(new[] { new TimeRange(availabilityInformation.GlobalTimeRange.Max.AddMilliseconds(1), DateTime.MaxValue) }));
                }

                using var hdaDataReader = hdaRepository.DataAccess.GetReader(dataFilter, false);
                while (hdaDataReader.TryRead(out var item))
                {
                    // Items are attached to the entity definition from the file's active
                    // configuration rather than the server's.
                    item.Configuration = lantariaDataEntity;

                    var consumedData = new ConsumedData(item.TimeStamp, Identifier, DataCreationFlag.Imported);
                    consumedData.AddItem(item);
                    ProvideData(consumedData);

                    importedCount++;
                    // The counter runs across all entities, so with a packet size of 500 the
                    // thread sleeps after the 500th, 1000th and later items overall. With a packet
                    // size of zero or less, the comparison is never true and it sleeps after every
                    // item.
                    if (++limitCount < _packetSize) continue;

                    Thread.Sleep(_intervalBetweenPackets);
                    limitCount = 0;
                }
            }

            _logger.Debug($"Data imported: {importedCount}");
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to import data");
            throw;
        }
    }


    /// <summary>
    /// Events are not filtered against stored availability. Every event of each entity in the file
    /// is forwarded as an Addition notification, and failures are logged without being rethrown.
    /// </summary>
    private void ImportEvents(HdaDataRepository hdaRepository, LantariaConfiguration hdaActiveConfiguration)
    {
        try
        {
            var limitCount = 0;
            long importedCount = 0;
            foreach (var lantariaEventEntity in hdaActiveConfiguration.GetEventEntities())
            {
                var lantariaEventFilter = new EventFilter();
                lantariaEventFilter.EntityIdentifiers.Add(lantariaEventEntity.Identifier);
                using var hdaEventsReader = hdaRepository.EventsAccess.GetReader(lantariaEventFilter);

                while (hdaEventsReader.TryRead(out var eventItem))
                {
                    eventItem.Configuration = lantariaEventEntity;
                    var consumedData = new ConsumedData(eventItem.TimeStamp, Identifier, DataCreationFlag.Imported);

                    consumedData.AddItem(new EventItemNotification(
                        new EventItemNotificationInformation(LantariaItemNotificationType.Addition), eventItem));

                    ProvideData(consumedData);

                    importedCount++;
                    if (++limitCount < _packetSize) continue;

                    Thread.Sleep(_intervalBetweenPackets);
                    limitCount = 0;
                }
            }

            _logger.Debug($"Events imported: {importedCount}");
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to import events");
        }
    }


    /// <summary>
    /// States are forwarded as Addition notifications, with repeated open states skipped. Failures
    /// are logged without being rethrown, so a partial import still counts as success for the
    /// caller.
    /// </summary>
    private void ImportStates(HdaDataRepository hdaRepository, LantariaConfiguration hdaActiveConfiguration)
    {
        try
        {
            var limitCount = 0;
            long importedCount = 0;
            long skippedCount = 0;
            foreach (var lantariaStateEntity in hdaActiveConfiguration.GetStateEntities())
            {
                var lantariaStatesFilter = new StatesFilter();
                lantariaStatesFilter.EntityIdentifiers.Add(lantariaStateEntity.Identifier);
                using var hdaStatesReader = hdaRepository.StatesAccess.GetReader(lantariaStatesFilter);

                while (hdaStatesReader.TryRead(out var stateItem))
                {
                    stateItem.Configuration = lantariaStateEntity;

                    // If file A has an open state for entity E beginning at 10:00, it is forwarded
                    // and recorded. If file B repeats it, it is skipped. An open state in B
                    // beginning at 10:30 is forwarded and replaces the record. A closed state is
                    // always forwarded and clears the record.
                    if (!stateItem.IsClosed)
                    {
                        if (_lastOpenStates.TryGetValue(stateItem.EntityIdentifier, out var timeStampBegin)
                            && timeStampBegin == stateItem.TimeStampBegin)
                        {
                            skippedCount++;
                            continue;
                        }

                        _lastOpenStates[stateItem.EntityIdentifier] = stateItem.TimeStampBegin;
                    }
                    else
                    {
                        _lastOpenStates.Remove(stateItem.EntityIdentifier);
                    }

                    var consumedData = new ConsumedData(stateItem.TimeStamp, Identifier, DataCreationFlag.Imported);
                    consumedData.AddItem(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Addition, true), stateItem));
                    ProvideData(consumedData);

                    importedCount++;
                    // The same throttling rule applies as for data, with its own counter that
                    // restarts for each import pass.
                    if (++limitCount < _packetSize) continue;

                    Thread.Sleep(_intervalBetweenPackets);
                    limitCount = 0;
                }
            }

            if (skippedCount > 0)
            {
                _logger.Debug($"Open state duplicates skipped: {skippedCount}");
            }

            _logger.Debug($"States imported: {importedCount}");
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to import states");
        }
    }
}
