/// <summary>
/// Connects the client's state data interface to a remote states service. The loader registers the
/// server factory and the persistence definitions for specified and discovered server identifiers.
/// ServerStatesReader opens one remote reader when it is constructed, pulls items through it and
/// closes it on Dispose. ServerStatesProvider forwards queries to the service and receives
/// historical and live pushes as a callback. It keeps a map from the local live-group ids it hands
/// out to the server's ids, and fills in each item's Configuration from the configuration provider.
/// A group must be added with AddLiveGroup before identifier or start calls on it have any effect.
/// </summary>
internal class ServerDataInterfaceComponentLoader : ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterfaceComponentLoader {
    /// <summary>
    /// Registers the server factory singleton with DataInterfaceProvider, then adds the element
    /// definitions for specified and discovered server identifiers to the client persistence
    /// registry.
    /// </summary>
    public void Initialize() {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Factory.DataInterfaceProvider.Register((ch.AlraBex.Lantaria.Client.DataInterfaces.Factory.IDataInterfaceFactoryFactory)ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory.ServerDataInterfaceFactoryFactory.Instance);
        ch.AlraBex.Lantaria.Client.ClientPersistence.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition((ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition)ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server.SpecifiedServerIdentifier.PersistanceDefinition);
        ch.AlraBex.Lantaria.Client.ClientPersistence.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition((ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition)ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server.DiscoveredServerIdentifier.PersistanceDefinition);
    }
    public ServerDataInterfaceComponentLoader() {
    }
}
/// <summary>
/// Pulls state items one at a time from a single remote reader, whose id is fixed at construction
/// and used by every read and by Dispose.
/// </summary>
internal class ServerStatesReader : ch.AlraBex.Lantaria.Client.DataInterfaces.States.IDataInterfaceStatesReader, System.IDisposable {
    private readonly ch.AlraBex.Lantaria.Server.WCF.Common.Services.IStatesService m_statesService;
    private readonly ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration.ConfigurationProvider m_configurationProvider;
    /// <summary>
    /// Id returned by OpenReader. TryRead and CloseItemReader use it to address the same remote
    /// reader.
    /// </summary>
    private readonly System.Guid m_readerId;
    private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(BGQFHGEDSF.AXOHJMKSQK(24376));
    /// <summary>
    /// Set by each TryRead: the item just returned on success, null after an empty read or an
    /// error.
    /// </summary>
    public ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem CurrentItem {
        get;
        private set;
    }
    /// <summary>
    /// The filter is not null-checked here and goes to OpenReader as given. The remote reader stays
    /// open from this point until Dispose is called.
    /// </summary>
    public ServerStatesReader(ch.AlraBex.Lantaria.Server.WCF.Common.Services.IStatesService statesService, ch.AlraBex.Lantaria.Common.Configuration.Filters.States.StatesFilter filter, ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration.ConfigurationProvider configurationProvider) {
        if ((object)statesService == null) {
            throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24340));
        }
        if ((object)configurationProvider == null) {
            throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24354));
        }
        m_statesService = statesService;
        m_configurationProvider = configurationProvider;
        // Opened only after both argument checks pass, so a null argument never leaves a remote
        // reader open.
        m_readerId = m_statesService.OpenReader(filter);
    }
    /// <summary>
    /// Returns false both when the service has no more items and when anything throws. Errors are
    /// logged rather than raised, so callers cannot tell the two cases apart from the return value.
    /// </summary>
    public bool TryRead(out ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem stateItem) {
        try {
            if (m_statesService.TryReadEventItem(m_readerId, out stateItem)) {
                // Overwrites whatever Configuration the item carries with the entity looked up
                // from its EntityIdentifier, before the item is exposed through CurrentItem.
                stateItem.Configuration = m_configurationProvider.GetStateEntity(stateItem.EntityIdentifier);
                CurrentItem = stateItem;
                return true;
            }
        } catch (System.Exception exception) {
            _logger.Error(exception);
            stateItem = null;
        }
        // Reached on a false read or after an exception, so CurrentItem never points at a stale
        // item.
        CurrentItem = null;
        return false;
    }
    /// <summary>
    /// Releases the remote reader opened in the constructor. Each reader returned by GetReader
    /// needs this call.
    /// </summary>
    public void Dispose() {
        m_statesService.CloseItemReader(m_readerId);
    }
}
/// <summary>
/// Client side of the states service: forwards queries and live-group commands, and receives
/// historical and live state callbacks, which it re-raises as events with local group ids.
/// </summary>
internal class ServerStatesProvider : ch.AlraBex.Lantaria.WCF.Client.BaseProvider<ch.AlraBex.Lantaria.Server.WCF.Common.Services.IStatesService, ch.AlraBex.Lantaria.Server.WCF.Common.Services.IServerInformationService>, ch.AlraBex.Lantaria.Client.DataInterfaces.States.IStatesProvider, ch.AlraBex.Lantaria.Client.DataInterfaces.IHistoricalItemProvider<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem>, ch.AlraBex.Lantaria.Client.IProvider, ch.AlraBex.Lantaria.Server.WCF.Common.Services.IStatesServiceCallback, ch.AlraBex.Lantaria.WCF.Declarations.IServiceCallback<ch.AlraBex.Lantaria.Server.WCF.Common.Services.IStatesService>, ch.AlraBex.Lantaria.WCF.Declarations.IServiceCallback {
    private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(BGQFHGEDSF.AXOHJMKSQK(24274));
    private readonly ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration.ConfigurationProvider _configurationProvider;
    /// <summary>
    /// Keyed by the local Guid returned from AddLiveGroup. Each entry keeps the server's group id,
    /// the onlyStateChange flag and the identifiers sent, which is enough to rebuild the group on
    /// the server in TryStartLiveGroup.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<System.Guid, ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo> _liveStateGroupInfos = new System.Collections.Generic.Dictionary<System.Guid, ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo>();
    public event System.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem>> HistoricalItemReceived;
    public event System.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.States.LiveStatesReceivedEventArgs> LiveStatesReceived;
    /// <summary>
    /// Asked from the server on every read. It can therefore differ from the number of entries in
    /// _liveStateGroupInfos.
    /// </summary>
    public int LiveGroupCount {
        get {
            return base.Service.GetLiveGroupCount();
        }
    }
    /// <summary>
    /// All three capability flags are constant true for this provider.
    /// </summary>
    public bool AreLiveStatesSupported {
        get {
            return true;
        }
    }
    public bool AreHistoricalStatesSupported {
        get {
            return true;
        }
    }
    public bool IsWritingSupported {
        get {
            return true;
        }
    }
    /// <summary>
    /// Both arguments must be non-null, and so must the ConfigurationProvider of
    /// serverDataInterface. That provider is used for every configuration lookup and
    /// source-identifier translation in this class.
    /// </summary>
    public ServerStatesProvider(ch.AlraBex.Lantaria.WCF.Client.ClientConnection<ch.AlraBex.Lantaria.Server.WCF.Common.Services.IServerInformationService> clientConnection, ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerDataInterface serverDataInterface) : base(clientConnection) {
        if ((object)clientConnection == null) {
            throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24438));
        }
        if (serverDataInterface == null) {
            throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24455));
        }
        _configurationProvider = serverDataInterface.ConfigurationProvider ?? throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24455));
        RegisterDataInterfaceEvents();
    }
    /// <summary>
    /// Counting happens on the server; a null filter is rejected locally before any call is made.
    /// </summary>
    public long GetStatesCount(ch.AlraBex.Lantaria.Common.Configuration.Filters.States.StatesFilter filter) {
        if ((object)filter == null) {
            throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24475));
        }
        return base.Service.GetStatesCount(filter);
    }
    public bool HasStates(ch.AlraBex.Lantaria.Common.Configuration.Filters.States.StatesFilter filter) {
        if ((object)filter == null) {
            throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24482));
        }
        return base.Service.HasStates(filter);
    }
    /// <summary>
    /// Returns immediately without checking the filter. The same requestId is the handle later
    /// passed to CancelRequest.
    /// </summary>
    public void GetStatesAsynch(System.Guid requestId, ch.AlraBex.Lantaria.Common.Configuration.Filters.States.StatesFilter filter) {
        base.Service.AsyncRequest(requestId, filter);
    }
    /// <summary>
    /// Unlike TryRead and the callbacks, this fills Configuration only on items that arrive without
    /// one. Items that already carry a Configuration are left unchanged.
    /// </summary>
    public System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem> GetStates(ch.AlraBex.Lantaria.Common.Configuration.Filters.States.StatesFilter filter) {
        if ((object)filter == null) {
            throw new System.ArgumentNullException(BGQFHGEDSF.AXOHJMKSQK(24489));
        }
        System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem> states = base.Service.SyncRequest(filter);
        foreach (ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem state in states) {
            if ((object)state.Configuration == null) {
                state.Configuration = _configurationProvider.GetStateEntity(state.EntityIdentifier);
            }
        }
        return states;
    }
    /// <summary>
    /// Each call opens a new remote reader through the ServerStatesReader constructor. The caller
    /// owns the result and must dispose it.
    /// </summary>
    public ch.AlraBex.Lantaria.Client.DataInterfaces.States.IDataInterfaceStatesReader GetReader(ch.AlraBex.Lantaria.Common.Configuration.Filters.States.StatesFilter filter) {
        return new ServerStatesReader(base.Service, filter, _configurationProvider);
    }
    public void CancelRequest(System.Guid requestId) {
        base.Service.CancelRequest(requestId);
    }
    /// <summary>
    /// Example: the server returns id R and the caller receives a new local id L. Later callbacks
    /// arrive with R and are mapped back to L. The server call runs before Add, so if it throws
    /// nothing is stored locally.
    /// </summary>
    public System.Guid AddLiveGroup(bool onlyStateChange) {
        System.Guid localId = System.Guid.NewGuid();
        _liveStateGroupInfos.Add(localId, new ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo(){LocalId = localId, RemoteId = base.Service.AddLiveGroup(onlyStateChange), OnlyStateChange = onlyStateChange});
        return localId;
    }
    public bool ContainsLiveGroup(System.Guid groupId) {
        return _liveStateGroupInfos.ContainsKey(groupId);
    }
    /// <summary>
    /// Unknown ids are ignored. The local entry is removed even when disconnected; the server is
    /// told only while connected.
    /// </summary>
    public void RemoveLiveGroup(System.Guid groupId) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        if (_liveStateGroupInfos.TryGetValue(groupId, out groupInfo)) {
            _liveStateGroupInfos.Remove(groupId);
            if (base.IsConnected) {
                base.Service.RemoveLiveGroup(groupInfo.RemoteId);
            }
        }
    }
    /// <summary>
    /// Local groups are dropped unconditionally; the server is cleared only while connected.
    /// </summary>
    public void ClearLiveGroups() {
        _liveStateGroupInfos.Clear();
        if (base.IsConnected) {
            base.Service.ClearLiveGroups();
        }
    }
    /// <summary>
    /// Each identifier is translated to its source identifier before it is stored and sent.
    /// Example: of three identifiers, one has no source; it is logged and dropped, and the other
    /// two go to the group and the server. Unlike removal, the server call is made without checking
    /// IsConnected. An unknown group returns silently.
    /// </summary>
    public void AddLiveIdentifiers(System.Guid groupId, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier> identifiers) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        if (!_liveStateGroupInfos.TryGetValue(groupId, out groupInfo)) {
            return;
        }
        // The identifiers are enumerated twice, once to size the list and once in the loop below.
        System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier> sourceIdentifiers = new System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>(System.Linq.Enumerable.Count<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>(identifiers));
        foreach (ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier identifier in identifiers) {
            ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier sourceIdentifier = _configurationProvider.GetSourceStateEntityIdentifier(identifier);
            if ((object)sourceIdentifier == null) {
                _logger.Warning(string.Format(BGQFHGEDSF.AXOHJMKSQK(24496), (object)identifier), System.Array.Empty<object>());
            } else {
                sourceIdentifiers.Add(sourceIdentifier);
            }
        }
        groupInfo.AddLiveIdentifiers(sourceIdentifiers);
        base.Service.AddLiveIdentifiers(groupInfo.RemoteId, (System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>)sourceIdentifiers);
    }
    /// <summary>
    /// The identifier is matched as given, without source translation, against the group's
    /// LiveIdentifiers. An unknown group yields false.
    /// </summary>
    public bool ContainsLiveIdentifier(System.Guid groupId, ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier identifier) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        return _liveStateGroupInfos.TryGetValue(groupId, out groupInfo) && groupInfo.LiveIdentifiers.Contains(identifier);
    }
    /// <summary>
    /// Identifiers with no source are skipped silently. Returns false for an unknown group, and
    /// true when disconnected after the local removal. Otherwise it returns the server's result.
    /// </summary>
    public bool RemoveLiveIdentifiers(System.Guid groupId, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier> identifiers) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        if (_liveStateGroupInfos.TryGetValue(groupId, out groupInfo)) {
            System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier> sourceIdentifiers = new System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>();
            foreach (ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier identifier in identifiers) {
                ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier sourceIdentifier = _configurationProvider.GetSourceStateEntityIdentifier(identifier);
                if ((object)sourceIdentifier != null) {
                    sourceIdentifiers.Add(sourceIdentifier);
                }
            }
            groupInfo.RemoveLiveIdentifiers((System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>)sourceIdentifiers);
            return !base.IsConnected || base.Service.RemoveLiveIdentifiers(groupInfo.RemoteId, (System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>)sourceIdentifiers);
        }
        return false;
    }
    /// <summary>
    /// An unknown group is a no-op. The local list is cleared even while disconnected.
    /// </summary>
    public void ClearLiveIdentifiers(System.Guid groupId) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        if (_liveStateGroupInfos.TryGetValue(groupId, out groupInfo)) {
            groupInfo.ClearLiveIdentifiers();
            if (base.IsConnected) {
                base.Service.ClearLiveIdentifiers(groupInfo.RemoteId);
            }
        }
    }
    /// <summary>
    /// Returns a copy, so callers cannot change the group's stored identifiers. An unknown group
    /// yields an empty array rather than null.
    /// </summary>
    public System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier> GetLiveIdentifiers(System.Guid groupId) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        if (_liveStateGroupInfos.TryGetValue(groupId, out groupInfo)) {
            return System.Linq.Enumerable.ToList<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>((System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>)groupInfo.LiveIdentifiers);
        }
        return new ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier[0];
    }
    /// <summary>
    /// If the server rejects the stored remote id, the group is rebuilt: a new server group is
    /// created with the saved OnlyStateChange flag, the stored identifiers are re-sent, and the
    /// start is retried once. That retry's result is returned. RemoteId is updated so later
    /// HandleLiveStates calls still find the group.
    /// </summary>
    public bool TryStartLiveGroup(System.Guid groupId, bool notifyCurrentStates) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        if (_liveStateGroupInfos.TryGetValue(groupId, out groupInfo)) {
            if (!base.Service.TryStartLiveGroup(groupInfo.RemoteId, notifyCurrentStates)) {
                _logger.Information(BGQFHGEDSF.AXOHJMKSQK(24538), System.Array.Empty<object>());
                groupInfo.RemoteId = base.Service.AddLiveGroup(groupInfo.OnlyStateChange);
                // The identifiers are copied to an array before being sent.
                base.Service.AddLiveIdentifiers(groupInfo.RemoteId, (System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>)System.Linq.Enumerable.ToArray<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>((System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier>)groupInfo.LiveIdentifiers));
                return base.Service.TryStartLiveGroup(groupInfo.RemoteId, notifyCurrentStates);
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// False for an unknown group. A known group while disconnected counts as stopped and returns
    /// true without a server call.
    /// </summary>
    public bool TryStopLiveGroup(System.Guid groupId) {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo;
        return _liveStateGroupInfos.TryGetValue(groupId, out groupInfo) && (!base.IsConnected || base.Service.TryStopLiveGroup(groupInfo.RemoteId));
    }
    /// <summary>
    /// ClearLiveGroups may reach a connection that is already closed. ObjectDisposedException is
    /// logged at debug level and anything else as an error, so base.Dispose always runs.
    /// </summary>
    public override void Dispose() {
        UnregisterDataInterfaceEvents();
        try {
            ClearLiveGroups();
        } catch (System.ObjectDisposedException) {
            _logger.Debug(BGQFHGEDSF.AXOHJMKSQK(24152), System.Array.Empty<object>());
        } catch (System.Exception exception) {
            _logger.Error(exception, BGQFHGEDSF.AXOHJMKSQK(24180), System.Array.Empty<object>());
        }
        base.Dispose();
    }
    /// <summary>
    /// Server callback for historical data. The work runs through ExecuteClientMethodSafelyAsync.
    /// Configuration is attached to each item before checking for subscribers, so items are updated
    /// even when nobody listens.
    /// </summary>
    public void HandleHistoricalStates(System.Guid id, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem> events, ch.AlraBex.Lantaria.DataPacketIdentifier packetId, int packetNumber) {
        base.ExecuteClientMethodSafelyAsync(BGQFHGEDSF.AXOHJMKSQK(24234), new System.Action(() => {
            if (events != null) {
                System.Linq.EnumerableExtension.ForEach<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem>(events, item => {
                    item.Configuration = _configurationProvider.GetStateEntity(item.EntityIdentifier);
                });
            }
            System.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem>> handler = HistoricalItemReceived;
            if (handler == null) {
                return;
            }
            // The events are copied into a list for the event args. A null batch reaches handlers
            // as a null list. No decimation information is passed.
            System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem> items = events == null ? null : System.Linq.Enumerable.ToList<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem>(events);
            handler(this, new ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateItem>(id, items, (System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DecimationInformation>)null, packetId, packetNumber));
        }), true);
    }
    /// <summary>
    /// The id here is the server's group id. Configuration is attached to each notification's item
    /// before the owning local group is looked up.
    /// </summary>
    public void HandleLiveStates(System.Guid id, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.States.StateItemNotification> eventNotifications, System.DateTime timestamp) {
        base.ExecuteClientMethodSafelyAsync(BGQFHGEDSF.AXOHJMKSQK(24257), new System.Action(() => {
            if (eventNotifications != null) {
                System.Linq.EnumerableExtension.ForEach<ch.AlraBex.Lantaria.Common.Configuration.Items.States.StateItemNotification>(eventNotifications, notification => {
                    notification.Item.Configuration = _configurationProvider.GetStateEntity(notification.Item.EntityIdentifier);
                });
            }
            // Linear search over the groups by RemoteId. Notifications for a group removed
            // locally, or still carrying an id replaced in TryStartLiveGroup, find no match and
            // are dropped.
            ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo groupInfo = System.Linq.Enumerable.FirstOrDefault<ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States.LiveStateGroupInfo>(_liveStateGroupInfos.Values, group => group.RemoteId == id);
            if (groupInfo != null) {
                LiveStatesReceived?.Invoke(this, new ch.AlraBex.Lantaria.Client.DataInterfaces.States.LiveStatesReceivedEventArgs(groupInfo.LocalId, timestamp, eventNotifications));
            }
        }), true);
    }
    /// <summary>
    /// No work is done on heartbeat.
    /// </summary>
    public override void HeartBeat() {
    }
    private void RegisterDataInterfaceEvents() {
    }
    private void UnregisterDataInterfaceEvents() {
    }
}
