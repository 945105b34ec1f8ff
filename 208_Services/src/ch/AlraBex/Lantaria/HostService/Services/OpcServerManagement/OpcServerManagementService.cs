/*
 * Keeps the host's list of OPC server entries and lets clients list, publish, unpublish, delete
 * and reconfigure them, and subscribe to notifications when they change. Each logical server is
 * made of up to two entries that share an application name and are keyed by application id: one
 * Live entry and one HistoricalData entry. Public methods run their work through
 * ExecuteServerMethodSafely. Published or unpublished state is always read back through
 * GetServerState, which asks the publisher. After changing entries, deleting and loading persist
 * the list with OpcServersUtils.SaveConfiguration, and subscribers are told through
 * HandleServerStateChanged.
 */
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.HostService.Properties;
using ch.AlraBex.Lantaria.OpcHda.Server;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.DataAccess;
using ch.AlraBex.Lantaria.OpcServer.Utils;
using ch.AlraBex.Lantaria.OpcServer.Utils.Models;
using ProtoBuf.Grpc;

// ReSharper disable once CheckNamespace

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    public class OpcServerManagementService : Communication.Service, IOpcServerManagementService
    {
        /// <summary>
        /// Shared by all instances; IsValidConfiguration uses it to log parse failures at debug
        /// level.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcServerManagementService));
        /// <summary>
        /// Obtained once in the constructor; every lookup, add and remove of server entries in this
        /// class works on its Servers collection.
        /// </summary>
        private readonly OpcServersSystemConfiguration _opcServersSystemConfiguration;
        private readonly OpcServersPublisher _opcServersPublisher;
        /// <summary>
        /// Taken only by GetServersDescriptions, around its walk over the entries.
        /// </summary>
        private readonly object _serverDescriptionLock = new();

        /// <summary>
        /// Backs SubscribeToServerStateChanges, UnsubscribeFromServerStateChanges and
        /// HandleServerStateChanged, and is disposed together with the service.
        /// </summary>
        private readonly NotificationsHandler<ServerStateChangeNotification> _serverStateChangeNotificationsHandler =
            new(nameof(OpcServerManagementService));

        public OpcServerManagementService()
        {
            _opcServersSystemConfiguration = OpcServersUtils.GetConfiguration();
            _opcServersPublisher = OpcServersUtils.GetPublisher();
        }

        public GetServersDescriptionsReply GetServersDescriptions()
        {
            return ExecuteServerMethodSafely(nameof(GetServersDescriptions), () =>
            {
                lock (_serverDescriptionLock)
                {
                    // Entries are grouped by ApplicationName. For example, entries (A, Live, id1)
                    // and (A, HistoricalData, id2) give one description for A that carries both
                    // ids.
                    var descriptions = new List<OpcServerDescription>();
                    foreach (var opcServersSystemConfiguration in _opcServersSystemConfiguration.Servers)
                    {
                        // This match cannot throw for duplicates, because a description is only
                        // added to the list when no match exists.
                        var description = descriptions.SingleOrDefault(d =>
                            d.ApplicationName == opcServersSystemConfiguration.ApplicationName);
                        if (description == null)
                        {
                            // Name, server id, database file and State all come from the first
                            // entry seen for this name. Later entries with the same name only fill
                            // in their application id.
                            description = new OpcServerDescription(opcServersSystemConfiguration.ApplicationName,
                                opcServersSystemConfiguration.ServerId,
                                opcServersSystemConfiguration.ServerName,
                                opcServersSystemConfiguration.DatabaseFileName)
                            {
                                State = GetServerState(new GetServerStateRequest(opcServersSystemConfiguration
                                    .ApplicationId)).ServerState
                            };
                            descriptions.Add(description);
                        }

                        // Every type other than Live is stored as the historical id. If two
                        // entries with the same name have the same type, the later one overwrites
                        // the id.
                        if (opcServersSystemConfiguration.DataAccessType == DataAccessType.Live)
                        {
                            description.LiveDataAccessApplicationId = opcServersSystemConfiguration.ApplicationId;
                        }
                        else
                        {
                            description.HistoricalDataAccessApplicationId =
                                opcServersSystemConfiguration.ApplicationId;
                        }
                    }

                    return new GetServersDescriptionsReply(descriptions);
                }
            });
        }

        public void PublishServer(PublishServerRequest request)
        {
            ExecuteServerMethodSafely(nameof(PublishServer), () =>
            {
                var opcServersSystemConfiguration =
                    GetOpcServerSystemConfiguration(request.LiveDataAccessApplicationId,
                        request.HistoricalDataAccessApplicationId);

                // Checked before either half is registered, so a missing database file leaves both
                // halves unchanged.
                if (!File.Exists(opcServersSystemConfiguration.DatabaseFileName))
                {
                    throw new FileNotFoundException(opcServersSystemConfiguration.DatabaseFileName);
                }

                // The helper returns false when the id is empty or the server is already
                // published. It returns true only when this call changed the state.
                var liveServerPublished = PublishServer(request.LiveDataAccessApplicationId,
                    applicationId => _opcServersPublisher.RegisterServer(applicationId));

                var historicalServerPublished = PublishServer(request.HistoricalDataAccessApplicationId,
                    applicationId =>
                    {
                        // The controller is disposed as soon as Register returns.
                        using var opcHdaServerController = new OpcHdaServerController(applicationId);

                        opcHdaServerController.Register();
                    });

                // Both halves have already been attempted at this point. A notification is sent
                // only if at least one of them was newly published.
                if (liveServerPublished | historicalServerPublished)
                {
                    HandleServerStateChanged(new ServerStateChangeNotification(opcServersSystemConfiguration.ApplicationName, OpcServerRegistrationState.Changed));
                }
            });
        }

        public void UnpublishServer(UnpublishServerRequest request)
        {
            ExecuteServerMethodSafely(nameof(UnpublishServer), () =>
            {
                // Live is unpublished before historical. If one half throws, the other is not
                // attempted and no notification is sent.
                UnpublishServer(request.LiveDataAccessApplicationId, DataAccessType.Live);

                UnpublishServer(request.HistoricalDataAccessApplicationId, DataAccessType.HistoricalData);

                // Looked up only to get the application name. If both ids are empty, no unpublish
                // runs and this lookup throws.
                var opcServersSystemConfiguration =
                    GetOpcServerSystemConfiguration(request.LiveDataAccessApplicationId,
                        request.HistoricalDataAccessApplicationId);

                // Sent even when both halves were already unpublished.
                HandleServerStateChanged(new ServerStateChangeNotification(opcServersSystemConfiguration.ApplicationName, OpcServerRegistrationState.Changed));
            });
        }

        public GetServerStateReply GetServerState(GetServerStateRequest request)
        {
            return ExecuteServerMethodSafely(nameof(GetServerState), () =>
            {
                // Matches the first entry with this id. State comes from whether the publisher has
                // the entry's suffixed server name registered, and this holds for historical
                // entries too.
                var serverSystemConfiguration = _opcServersSystemConfiguration.Servers.FirstOrDefault(s =>
                    s.ApplicationId.Equals(request.ApplicationId));
                if (serverSystemConfiguration != null)
                {
                    return _opcServersPublisher.IsRegistred(serverSystemConfiguration.ServerNameWithDataAccessTypeSuffix)
                        ? new GetServerStateReply(OpcServerState.Published)
                        : new GetServerStateReply(OpcServerState.Unpublished);
                }
                // The exception message is the text "ApplicationId", not the id value.
                throw new ArgumentException(nameof(request.ApplicationId));
            });
        }

        public void DeleteServer(DeleteServerRequest request)
        {
            ExecuteServerMethodSafely(nameof(DeleteServer), () =>
            {
                // Looked up before the entries are removed, because the application name is still
                // needed for the Removed notification.
                var opcServersSystemConfiguration = GetOpcServerSystemConfiguration(request.LiveDataAccessApplicationId,
                    request.HistoricalDataAccessApplicationId);

                // Each call throws if its entry is still published. The removals only change the
                // in-memory list until SaveConfiguration runs.
                DeleteServer(request.LiveDataAccessApplicationId);
                DeleteServer(request.HistoricalDataAccessApplicationId);
                OpcServersUtils.SaveConfiguration();

                HandleServerStateChanged(new ServerStateChangeNotification(
                    opcServersSystemConfiguration.ApplicationName, OpcServerRegistrationState.Removed));
            });
        }

        public GetMessageIfInvalidConfigurationReply GetMessageIfInvalidConfiguration(
            GetMessageIfInvalidConfigurationRequest request)
        {
            // A null message in the reply means the content parsed and passed validation.
            return ExecuteServerMethodSafely(nameof(GetMessageIfInvalidConfiguration),
                () => new GetMessageIfInvalidConfigurationReply(IsValidConfiguration(request.ConfigurationContent,
                    out _, out var localizedInvalidityMessage)
                    ? null
                    : localizedInvalidityMessage));
        }

        public void LoadConfiguration(LoadConfigurationRequest request)
        {
            ExecuteServerMethodSafely(nameof(LoadConfiguration), () =>
            {
                // Parsing and validation are the same as in GetMessageIfInvalidConfiguration. On
                // failure, the localized or exception message becomes the ArgumentException text.
                if (IsValidConfiguration(request.ConfigurationContent, out var configuration,
                    out var errorMessage))
                {
                    // Assumes request.Description is non-null, and UpdateServers writes new or
                    // cleared ids into it.
                    UpdateServers(request.Description, configuration);
                }
                else
                {
                    throw new ArgumentException(errorMessage);
                }
            });
        }

        public IAsyncEnumerable<ServerStateChangeNotification>
            SubscribeToServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // Returns an async stream for this subscriber, tied to the call's context.
            return ExecuteServerMethodSafely(nameof(SubscribeToServerStateChanges), () =>
                _serverStateChangeNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            ExecuteServerMethodSafely(nameof(UnsubscribeFromServerStateChanges),
                () => _serverStateChangeNotificationsHandler.Unsubscribe(subscriptionsIdentifier));
        }

        public override void Dispose()
        {
            // The base is disposed first, then the notification handler.
            base.Dispose();
            _serverStateChangeNotificationsHandler.Dispose();
        }

        private void HandleServerStateChanged(ServerStateChangeNotification notification)
        {
            // Every notification raised by this class goes through this call, so its two flags
            // apply to all of them.
            ExecuteCallbackSafely(nameof(_serverStateChangeNotificationsHandler.Notify), () => 
                _serverStateChangeNotificationsHandler.Notify(notification), true, false);
        }

        /// <summary>
        /// Returns true with a configuration and a null message only when the bytes load and have
        /// no error that blocks activation. Otherwise the configuration is null and the message
        /// explains why.
        /// </summary>
        private bool IsValidConfiguration(byte[] configurationFile, out OpcServerConfiguration? opcServerConfiguration,
            out string? localizedInvalidityMessage)
        {
            // serialize to stream
            using var stream = new MemoryStream();
            // The bytes are copied into a MemoryStream because the persistence manager loads from
            // a stream.
            stream.Write(configurationFile, 0, configurationFile.Length);
            // Write leaves the position at the end, so the stream is rewound or Load would read
            // nothing.
            stream.Seek(0, SeekOrigin.Begin);

            bool result;
            try
            {
                // deserialize
                opcServerConfiguration =
                    ConfigurationPersistanceManager.Instance.Load<OpcServerConfiguration>(stream,
                        out result, true, true);

                // A null load is reported with the generic invalid-file message.
                if (opcServerConfiguration == null)
                {
                    localizedInvalidityMessage = Properties.Resources.ErrorInvalidOpcServerConfigurationFile;
                    return false;
                }

                // Only errors that block activation reject the configuration; lesser findings from
                // Validate still pass.
                if (opcServerConfiguration.Validate().ContainsBlockingErrorForActivation())
                {
                    opcServerConfiguration = null;
                    localizedInvalidityMessage = Properties.Resources.ErrorValidationErrorsInOpcServerConfigurationFile;
                    return false;
                }

                localizedInvalidityMessage = null;
                return true;
            }
            catch (Exception ex)
            {
                // Load failures are logged only at debug level. The exception's own message is
                // returned to the caller as the invalidity text.
                _logger.Debug(ex, nameof(ConfigurationPersistanceManager.Instance.Load));
                opcServerConfiguration = null;
                localizedInvalidityMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Publishes one half and reports whether this call published it. An empty id means that
        /// half is absent and yields false. An unknown id throws ArgumentException. A server
        /// already published yields false without calling the action. After the action the state is
        /// read again, and ApplicationException is thrown if it is still not Published.
        /// </summary>
        private bool PublishServer(Guid applicationId, Action<Guid> publishAction)
        {
            if (applicationId == Guid.Empty)
            {
                return false;
            }

            if (_opcServersSystemConfiguration.Servers.FirstOrDefault(s =>
                    s.ApplicationId.Equals(applicationId)) == null)
            {
                throw new ArgumentException($"applicationId: {applicationId} does not correspond to a server in the system configuration.");
            }

            // Skipping an already-published server keeps PublishServer from re-registering it.
            // This also lets UpdateServers republish a pair where only one half is new.
            if (GetServerState(new GetServerStateRequest(applicationId)).ServerState == OpcServerState.Published)
            {
                return false;
            }

            publishAction.Invoke(applicationId);

            if (GetServerState(new GetServerStateRequest(applicationId)).ServerState != OpcServerState.Published)
            {
                throw new ApplicationException("New server could not be published successfully.");
            }

            return true;
        }

        /// <summary>
        /// Mirrors PublishServer but returns nothing. The action passed in is the unregister step
        /// built by the DataAccessType overload.
        /// </summary>
        private void UnpublishServer(Guid applicationId, Action<Guid> publishAction)
        {
            if (applicationId == Guid.Empty)
            {
                return;
            }

            if (_opcServersSystemConfiguration.Servers.FirstOrDefault(s =>
                    s.ApplicationId.Equals(applicationId)) == null)
            {
                throw new ArgumentException($"applicationId: {applicationId} does not correspond to a server in the system configuration.");
            }

            // A server that is already unpublished is left alone, so calling this twice is
            // harmless.
            if (GetServerState(new GetServerStateRequest(applicationId)).ServerState == OpcServerState.Unpublished)
            {
                return;
            }

            publishAction.Invoke(applicationId);

            // Only a state still reported as Published counts as failure.
            if (GetServerState(new GetServerStateRequest(applicationId)).ServerState ==
                OpcServerState.Published)
            {
                throw new ApplicationException("Server could not be unublished successfully.");
            }
        }

        /// <summary>
        /// Chooses the unregister step by data access type, then runs it through the checked
        /// overload above.
        /// </summary>
        private void UnpublishServer(Guid applicationId, DataAccessType dataAccessType)
        {
            Action<Guid> publish;
            switch (dataAccessType)
            {
                case DataAccessType.Live:
                    // Live servers are removed from the shared publisher.
                    publish = id => _opcServersPublisher.UnregisterServer(id);
                    break;

                case DataAccessType.HistoricalData:
                    publish = id =>
                    {
                        // Historical servers are unregistered through their own controller, which
                        // is disposed right afterward.
                        using var opcHdaServerController = new OpcHdaServerController(id);

                        opcHdaServerController.Unregister();
                    };
                    break;

                default:
                    // Any type other than Live or HistoricalData throws.
                    throw new ArgumentOutOfRangeException(nameof(dataAccessType), dataAccessType, null);
            }

            UnpublishServer(applicationId, publish);
        }

        /// <summary>
        /// Removes one entry from the in-memory list. Empty ids are skipped, unknown ids throw
        /// ArgumentException, and published servers throw InvalidOperationException. Saving is left
        /// to the caller.
        /// </summary>
        private void DeleteServer(Guid applicationId)
        {
            if (applicationId == Guid.Empty)
            {
                return;
            }

            var opcServersSystemConfiguration = _opcServersSystemConfiguration.Servers.FirstOrDefault(s =>
                s.ApplicationId.Equals(applicationId));
            if (opcServersSystemConfiguration == null)
            {
                throw new ArgumentException($"applicationId: {applicationId} does not correspond to a server in the system configuration.");
            }

            if (GetServerState(new GetServerStateRequest(applicationId)).ServerState == OpcServerState.Published)
            {
                throw new InvalidOperationException("Can not delete a server that is still published.");
            }

            _opcServersSystemConfiguration.Servers!.Remove(opcServersSystemConfiguration);
        }

        private void UpdateServers(OpcServerDescription opcServerDescription,
            OpcServerConfiguration opcServerConfiguration)
        {
            // Each enabled half that has no id gets a fresh GUID. The caller's description object
            // is changed in place, and later steps read the ids from it.
            if (opcServerDescription.LiveDataAccessApplicationId == Guid.Empty && opcServerConfiguration.LiveDataAccessEnabled)
            {
                opcServerDescription.LiveDataAccessApplicationId = Guid.NewGuid();
            }

            if (opcServerDescription.HistoricalDataAccessApplicationId == Guid.Empty && opcServerConfiguration.HistoricalDataAccessEnabled)
            {
                opcServerDescription.HistoricalDataAccessApplicationId = Guid.NewGuid();
            }

            // Freshly made GUIDs are not in the list yet, so a match means an entry for one half
            // already existed. The Live entry takes precedence.
            var currentRelatedServersFound =
                TryGetOpcServerSystemConfiguration(opcServerDescription.LiveDataAccessApplicationId,
                    opcServerDescription.HistoricalDataAccessApplicationId,
                    out var currentRelatedSystemConfiguration);

            // Records whether the existing entry was published, before any half is added or
            // removed.
            var shouldPublishAfterUpdate = currentRelatedServersFound &&
                                           GetServerState(new GetServerStateRequest(
                                                   currentRelatedSystemConfiguration!.ApplicationId)).ServerState ==
                                           OpcServerState.Published;

            // Each half is handled on its own: enabled halves are added or rewritten, and disabled
            // halves are unpublished and removed.
            if (opcServerConfiguration.LiveDataAccessEnabled)
            {
                AddOrUpdateServerIfNeeded(opcServerDescription, opcServerConfiguration, DataAccessType.Live);
            }
            else
            {
                RemoveServerIfNeeded(opcServerDescription, DataAccessType.Live);
            }

            if (opcServerConfiguration.HistoricalDataAccessEnabled)
            {
                AddOrUpdateServerIfNeeded(opcServerDescription, opcServerConfiguration, DataAccessType.HistoricalData);
            }
            else
            {
                RemoveServerIfNeeded(opcServerDescription, DataAccessType.HistoricalData);
            }

            // Saves the list after both halves have been handled, so adds and removes are stored
            // together.
            OpcServersUtils.SaveConfiguration();

            // The notification says Changed when an entry already existed and Added otherwise.
            HandleServerStateChanged(new ServerStateChangeNotification(opcServerDescription.ApplicationName,
                currentRelatedServersFound ? OpcServerRegistrationState.Changed : OpcServerRegistrationState.Added));

            // Worked case: the existing Live id L is published, and the new configuration enables
            // history. A new id H is made, the lookup finds L, so the flag is true. H is added,
            // and PublishServer then publishes H while skipping L.
            if (shouldPublishAfterUpdate)
            {
                PublishServer(new PublishServerRequest(opcServerDescription.LiveDataAccessApplicationId,
                    opcServerDescription.HistoricalDataAccessApplicationId));
            }
        }

        private void AddOrUpdateServerIfNeeded(OpcServerDescription opcServerDescription, OpcServerConfiguration opcServerConfiguration, DataAccessType dataAccessType)
        {
            // Any type other than Live reads the historical id.
            var applicationId = dataAccessType == DataAccessType.Live
                ? opcServerDescription.LiveDataAccessApplicationId
                : opcServerDescription.HistoricalDataAccessApplicationId;

            if (applicationId != Guid.Empty)
            {
                var opcServersSystemConfiguration =
                    _opcServersSystemConfiguration.Servers.FirstOrDefault(s => s.ApplicationId.Equals(applicationId));
                // A new entry copies its names, server id and database file from the description.
                // An existing entry is reused unchanged; its fields are not updated from the
                // description.
                if (opcServersSystemConfiguration == null)
                {
                    opcServersSystemConfiguration = new OpcServerSystemConfiguration 
                    { 
                        ApplicationId = applicationId, 
                        ApplicationName = opcServerDescription.ApplicationName,
                        ServerId = opcServerDescription.ServerId,
                        DataAccessType = dataAccessType, 
                        ServerName = opcServerDescription.ServerName, 
                        DatabaseFileName = opcServerDescription.ServerDatabaseFileName
                    };
                    _opcServersSystemConfiguration.Servers.Add(opcServersSystemConfiguration);
                }

                // The configuration is written into the database file named by the entry. For an
                // existing entry, that is its stored DatabaseFileName.
                var opcServerDataAccessLayerManager =
                    new OpcServerDataAccessLayerManager(new FileInfo(opcServersSystemConfiguration.DatabaseFileName));
                var configurationAccessWriter =
                    opcServerDataAccessLayerManager.ConfigurationAccess.GetWriter();
                configurationAccessWriter.SetConfiguration(opcServerConfiguration);
            }
        }

        /// <summary>
        /// Removes the half of the given type if the description has an id for it and that id has
        /// an entry. It unpublishes the half first, then clears the id in the description.
        /// </summary>
        private void RemoveServerIfNeeded(OpcServerDescription opcServerDescription, DataAccessType dataAccessType)
        {
            var applicationId = dataAccessType == DataAccessType.Live
                ? opcServerDescription.LiveDataAccessApplicationId
                : opcServerDescription.HistoricalDataAccessApplicationId;
            if (applicationId != Guid.Empty)
            {
                var opcServersSystemConfiguration =
                    _opcServersSystemConfiguration.Servers.FirstOrDefault(s => s.ApplicationId.Equals(applicationId));
                if (opcServersSystemConfiguration != null)
                {
                    // Unpublishing before removal keeps a server from staying registered with no
                    // entry left to refer to it.
                    if (GetServerState(new GetServerStateRequest(applicationId)).ServerState ==
                        OpcServerState.Published)
                    {
                        UnpublishServer(applicationId, dataAccessType);
                    }

                    _opcServersSystemConfiguration.Servers.Remove(opcServersSystemConfiguration);

                    // Clearing the id stops the later save-and-republish steps in UpdateServers
                    // from referring to the removed entry.
                    if (dataAccessType == DataAccessType.Live)
                    {
                        opcServerDescription.LiveDataAccessApplicationId = Guid.Empty;
                    }
                    else
                    {
                        opcServerDescription.HistoricalDataAccessApplicationId = Guid.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// The same lookup as TryGetOpcServerSystemConfiguration, but it throws ArgumentException,
        /// naming both ids, when neither matches.
        /// </summary>
        private OpcServerSystemConfiguration GetOpcServerSystemConfiguration(Guid liveDataAccessApplicationId,
            Guid historicalDataAccessApplicationId)
        {
            if (TryGetOpcServerSystemConfiguration(liveDataAccessApplicationId, historicalDataAccessApplicationId,
                out var opcServerSystemConfiguration))
            {
                return opcServerSystemConfiguration!;
            }

            throw new ArgumentException($"{nameof(liveDataAccessApplicationId)}: {liveDataAccessApplicationId} or {nameof(historicalDataAccessApplicationId)}: {historicalDataAccessApplicationId} does not correspond to a server in the system configuration.");
        }

        /// <summary>
        /// Both ids are looked up. The Live match wins when both exist. An empty id never matches,
        /// even if some entry has an empty id. For example, an empty live id with a known
        /// historical id H returns H's entry.
        /// </summary>
        private bool TryGetOpcServerSystemConfiguration(Guid liveDataAccessApplicationId,
            Guid historicalDataAccessApplicationId, out OpcServerSystemConfiguration? opcServerSystemConfiguration)
        {
            var liveConfiguration =
                _opcServersSystemConfiguration.Servers.FirstOrDefault(s =>
                    s.ApplicationId.Equals(liveDataAccessApplicationId));
            var historicalConfiguration =
                _opcServersSystemConfiguration.Servers.FirstOrDefault(s =>
                    s.ApplicationId.Equals(historicalDataAccessApplicationId));

            if (liveDataAccessApplicationId != Guid.Empty &&
                liveConfiguration != null)
            {
                opcServerSystemConfiguration = liveConfiguration;
                return true;
            }

            if (historicalDataAccessApplicationId != Guid.Empty &&
                historicalConfiguration != null)
            {
                opcServerSystemConfiguration = historicalConfiguration;
                return true;
            }

            opcServerSystemConfiguration = null;
            return false;
        }
    }
}
