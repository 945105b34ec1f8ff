using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.LiveData
{
    /// <summary> LANTARIA provider implementation for live data.
    /// The provider is able to support multiple live data groups and allows for some flexibility like starting and stop a live data group.
    /// The provider does however not store the group configuration in a configuration file.
    /// This implies that the caller is responsible for maintaining the state of the data groups.
    /// </summary>
    public class LiveDataProvider : BaseProvider<ILiveDataService, IServerInformationService>, ILiveDataProvider
    {
        private readonly ConfigurationProvider _configurationProvider;

        /// <summary>
        /// Event raised when identifiers have been received. This means that one or several
        /// identifiers (and their content) are passed as argument of the event.
        /// </summary>
        public event EventHandler<LiveDataReceivedEventArgs>? LiveDataReceived;

        /// <summary>
        /// Get the number of groups configured.
        /// </summary>
        public int GroupCount => Service.GetLiveGroupCount().LiveGroupCount;

        /// <summary>
        /// Get the live identifiers Collection
        /// </summary>
        public IEnumerable<ILantariaDataEntityIdentifier> Identifiers => _liveDataGroups.Values.SelectMany(i => i.LiveIdentifiers);

        /// <summary>
        /// Create a new instance of the LiveDataProvider.
        /// </summary>
        /// <param name="clientConnection">The connection to the LANTARIA server</param>
        /// <param name="serverDataInterface">The data interface of the server.</param>
        public LiveDataProvider(ClientConnection<IServerInformationService> clientConnection,
            ServerDataInterface serverDataInterface)
            : base(clientConnection)
        {
            // Both arguments are checked before any field is set, so a null connection is reported
            // even though the base constructor has already received it.
            if (clientConnection == null)
            {
                throw new ArgumentNullException(nameof(clientConnection));
            }
            if (serverDataInterface == null)
            {
                throw new ArgumentNullException(nameof(serverDataInterface));
            }
            // A data interface without a configuration provider is rejected under the same
            // parameter name, because every identifier lookup and each group depend on it.
            _configurationProvider = serverDataInterface.ConfigurationProvider ??
                                     throw new ArgumentNullException(nameof(serverDataInterface));
        }

        /// <summary>
        /// Add a group to the collection of subscribers.
        /// </summary>
        public Guid AddGroup()
        {
            // Group ids are created here and never come from the caller, so a duplicate key in the
            // dictionary is not expected.
            var guid = Guid.NewGuid();

            // The group receives this provider, the service and a callback, so that all groups
            // report data through the single LiveDataReceived event, tagged with their own id.
            _liveDataGroups.Add(guid, new LiveDataGroup(this, Service, _configurationProvider, guid, OnLiveDataGroupDataReceived));
            return guid;
        }

        /// <summary>
        /// Remove a group from the collection of subscribers.
        /// </summary>
        public void RemoveGroup(Guid groupId)
        {
            // An unknown id is ignored without an error, and removing the same group twice does
            // nothing.
            if (_liveDataGroups.TryGetValue(groupId, out var group))
            {
                // The group is disposed before its entry is removed, so its acquisition stops
                // while it can still be reached through the dictionary.
                group.Dispose();
                _liveDataGroups.Remove(groupId);
            }
        }

        /// <summary>
        /// Clear all the resources used by this provider.
        /// </summary>
        public void Clear()
        {
            // Every group is disposed first and the dictionary is emptied afterwards; emptying it
            // first would leave the groups running with no reference to them.
            _liveDataGroups.Values.ForEach(g => g.Dispose());
            _liveDataGroups.Clear();
        }

        /// <summary>
        /// Check if a group is active (started or not).
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <returns>True if the group is found.</returns>
        public bool IsGroupActive(Guid groupId) => _liveDataGroups.TryGetValue(groupId, out _);

        /// <summary>
        /// Add live identifiers to the provider.
        /// </summary>
        /// <param name="groupId">The group id to add identifiers to.</param>
        /// <param name="identifiers">The identifiers to add.</param>
        public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            if (_liveDataGroups.TryGetValue(groupId, out var group))
            {
                // Enumerating the identifiers here for Count and again in the loop means a lazy
                // sequence is evaluated twice.
                var resolvedIdentifiers = new List<ILantariaDataEntityIdentifier>(identifiers.Count());

                foreach (var identifier in identifiers)
                {
                    // Each requested identifier is mapped to its source identifier, and only the
                    // source identifiers are registered with the group.
                    var source = _configurationProvider.GetSourceDataEntityIdentifier(identifier);
                    // An identifier without a source is logged and skipped, so part of a batch can
                    // be registered while the rest is dropped.
                    if (source == null)
                    {
                        _logger.Warning($"Trying to register source identifier {identifier}");
                    }
                    else
                    {
                        resolvedIdentifiers.Add(source);
                    }
                }

                // If none of the identifiers resolve, the group is not called at all, which avoids
                // an empty registration.
                if (resolvedIdentifiers.Any())
                {
                    group.AddLiveIdentifiers(resolvedIdentifiers);
                }
            }
        }

        /// <summary>
        /// Remove live identifiers from the provider.
        /// </summary>
        /// <param name="groupId">The group id to remove identifiers from.</param>
        /// <param name="identifiers">The identifier to remove.</param>
        public void RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            // A null or empty collection is ignored; as in AddLiveIdentifiers, the identifiers are
            // resolved to their sources, and one without a source is passed on as given.
            if (_liveDataGroups.TryGetValue(groupId, out var group) && identifiers != null && identifiers.Any())
            {
                group.RemoveLiveIdentifiers(identifiers.Select(i => _configurationProvider.GetSourceDataEntityIdentifier(i) ?? i).ToList());
            }
        }

        /// <summary>
        /// Clear all the live identifiers configured.
        /// </summary>
        /// <param name="groupId">The group id to clear the identifiers from.</param>
        public void ClearLiveIdentifiers(Guid groupId)
        {
            if (_liveDataGroups.TryGetValue(groupId, out var group))
            {
                group.ClearLiveIdentifiers();
            }
        }

        /// <summary>
        /// Retrieve the live identifiers from the provider.
        /// </summary>
        /// <param name="groupId">The group id to retrieve the identifiers from.</param>
        /// <returns>Collection of live identifiers configured.</returns>
        public ILantariaDataEntityIdentifier[] GetLiveIdentifiers(Guid groupId)
        {
            // An unknown group returns an empty array rather than null, and a copy is returned so
            // that callers cannot change the group's own collection.
            return _liveDataGroups.TryGetValue(groupId, out var group) ?
                group.LiveIdentifiers.ToArray() : Array.Empty<ILantariaDataEntityIdentifier>();
        }

        /// <summary>
        /// Change the update rate of a group.
        /// </summary>
        /// <param name="groupId">The group id to edit the rate of.</param>
        /// <param name="rate">The rate to set.</param>
        public void ChangeUpdateRate(Guid groupId, TimeSpan rate)
        {
            if (_liveDataGroups.TryGetValue(groupId, out var group))
            {
                group.UpdateRate = rate;
            }
        }

        /// <summary>
        /// Change asynchronous mode of a group.
        /// </summary>
        /// <param name="groupId">The group id to edit the mode of.</param>
        /// <param name="asynchronousMode">The mode to set.</param>
        public void ChangeAsynchronousMode(Guid groupId, LiveDataMode asynchronousMode)
        {
            if (_liveDataGroups.TryGetValue(groupId, out var group))
            {
                group.AsynchronousMode = asynchronousMode;
            }
        }

        /// <summary>
        /// Try to start the data acquisition for this group.
        /// </summary>
        /// <returns>True if the provider exists and it was not started.
        /// This result is synchronous to the command.</returns>
        public bool TryStartLiveGroup(Guid groupId)
        {
            if (_liveDataGroups.TryGetValue(groupId, out var group))
            {
                // Starting a group twice is logged as an error and returns false without calling
                // Start again.
                if (group.Started)
                {
                    _logger.Error("Trying to start an already started group: {Id}", groupId);
                    return false;
                }
                group.Start();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Try to stop the data acquisition for this group.
        /// </summary>
        /// <returns>True if the provider exists (even if it was already stopped).
        /// This result is synchronous to the command.</returns>
        public bool TryStopLiveGroup(Guid groupId)
        {
            if (_liveDataGroups.TryGetValue(groupId, out var group))
            {
                // Stop is called even when the group is already stopped, so the group itself must
                // accept a repeated stop.
                group.Stop();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if a specific group is present.
        /// </summary>
        /// <param name="groupId">The groupId to check the existence of.</param>
        /// <returns>True if a group with the requested id is found.</returns>
        public bool ContainsGroup(Guid groupId)
        {
            return _liveDataGroups.ContainsKey(groupId);
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // The groups are disposed before the base connection is released, while the service
            // they use is still available.
            Clear();
            base.Dispose();
        }

        /// <summary>
        /// Live data reaches the caller only through the groups' polling, so there are no server
        /// notifications to subscribe to.
        /// </summary>
        protected override void SubscribeToServerNotifications()
        {
            //we only support polling
        }
        protected override void UnsubscribeFromServerNotifications()
        {
            //we only support polling
        }

        private void OnLiveDataGroupDataReceived(Guid groupId, IEnumerable<ILantariaDataItem> data)
        {
            LiveDataReceived?.Invoke(this, new LiveDataReceivedEventArgs(groupId, data));
        }

        private readonly Dictionary<Guid, LiveDataGroup> _liveDataGroups = new Dictionary<Guid, LiveDataGroup>();
        /// <summary>
        /// This static field is initialised with the type, so it can be used by every instance
        /// method.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveDataProvider));
    }
}
