/*
 * Client-side access to state data: counts, existence checks, synchronous and streamed historical
 * queries, readers and grouped live subscriptions. Query methods wrap a filter in a request, send
 * it to Service, and fill in each returned state item's Configuration from the
 * ConfigurationProvider taken from the ServerDataInterface. A streamed historical query is read
 * inside a task started through MonitoredTask, and each reply packet is raised on
 * HistoricalItemReceived tagged with its request id. Live subscriptions are LiveStatesGroup
 * objects held in a Guid-keyed dictionary; each group reports back through
 * OnLiveGroupStatesReceived, which raises LiveStatesReceived, and ClearLiveGroups and Dispose
 * dispose every group. The base-class server-notification hooks are left empty because nothing
 * here subscribes to push notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ch.AlraBex.Lantaria.Threading;
using Grpc.Core;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States;

public class StatesProvider : BaseProvider<IStatesService, IServerInformationService>, IStatesProvider
{
    #region Members

    /// <summary>
    /// Taken from the server data interface at construction and shared with every reader and live
    /// group this provider creates, so all of them resolve state configuration the same way.
    /// </summary>
    private readonly ConfigurationProvider _configurationProvider;

    #endregion

    #region Events

    public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaStateItem>>? HistoricalItemReceived;

    public event EventHandler<LiveStatesReceivedEventArgs>? LiveStatesReceived;

    #endregion Events

    #region Properties

    /// <summary>
    /// Both capability flags are constant true for this provider.
    /// </summary>
    public bool AreLiveStatesSupported => true;

    public bool AreHistoricalStatesSupported => true;

    #endregion

    #region Constructors

    public StatesProvider(ClientConnection<IServerInformationService> clientConnection, ServerDataInterface serverDataInterface)
        : base(clientConnection)
    {
        // This check runs only after the base constructor has already been given the same
        // argument.
        if (clientConnection == null)
        {
            throw new ArgumentNullException(nameof(clientConnection));
        }

        if (serverDataInterface == null)
        {
            throw new ArgumentNullException(nameof(serverDataInterface));
        }

        // A null ConfigurationProvider is rejected as well, reported under the serverDataInterface
        // parameter name.
        _configurationProvider = serverDataInterface.ConfigurationProvider ?? throw new ArgumentNullException(nameof(serverDataInterface));
    }

    #endregion

    #region Public methods

    /// <summary>
    /// The default token is an empty CancellationToken, so the count can only be cancelled when the
    /// caller supplies one.
    /// </summary>
    public long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = new())
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        return Service.GetStatesCount(new GetStatesCountRequest(filter), cancellationToken).Count;
    }

    /// <summary>
    /// Unlike GetStatesCount, this call takes no cancellation token.
    /// </summary>
    public bool HasStates(StatesFilter filter)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        return Service.HasStates(new HasStatesRequest(filter)).HasStates;
    }

    /// <summary>
    /// Fire-and-forget: results arrive through HistoricalItemReceived tagged with requestId, until
    /// the stream has finished.
    /// </summary>
    public void GetStatesAsync(Guid requestId,
                               StatesFilter filter)
    {
        // With CancellationToken.None the call context's token can never fire, so the read loop
        // below runs until the stream ends or fails; CancelRequest takes the same requestId.
        var callOptions = new CallOptions(cancellationToken: CancellationToken.None);
        var callContext = new CallContext(callOptions);
        var dataAsync = Service.GetStatesAsync(new GetStatesAsyncRequest(filter,
                                                                         requestId),
                                               callContext);
        // The returned Task is discarded, so this method returns before any packet has arrived.
        GetHistoricalStatesAsync(dataAsync,
                                 callContext.CancellationToken);
    }

    public IEnumerable<ILantariaStateItem> GetStates(StatesFilter filter)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        // The ??= keeps any configuration already present on an item and only looks it up when it
        // is missing; a null States reply is returned as null.
        var retVal = Service.GetStatesSync(new GetStatesRequest(filter)).States;
        if (retVal != null)
        {
            foreach (var item in retVal)
            {
                item.Configuration ??= _configurationProvider.GetStateEntity(item.EntityIdentifier);
            }
        }

        return retVal;
    }

    /// <summary>
    /// The filter is handed to the reader unchecked, together with Service and the shared
    /// configuration provider.
    /// </summary>
    public IDataInterfaceStatesReader GetReader(StatesFilter filter)
    {
        return new DataInterfaceStatesReader(Service, filter, _configurationProvider);
    }

    public void CancelRequest(Guid requestId)
    {
        Service.CancelRequest(new CancelRequest(requestId));
    }

    /// <summary>
    /// Each group is created with a new Guid and with OnLiveGroupStatesReceived as its callback, so
    /// every group's states end up on LiveStatesReceived.
    /// </summary>
    public Guid AddLiveGroup()
    {
        var groupId = Guid.NewGuid();
        _liveStatesGroups.Add(groupId, new LiveStatesGroup(this, Service, _configurationProvider, groupId, OnLiveGroupStatesReceived));
        return groupId;
    }

    public bool ContainsLiveGroup(Guid groupId)
    {
        return _liveStatesGroups.ContainsKey(groupId);
    }

    public void RemoveLiveGroup(Guid groupId)
    {
        // The group is disposed before it is removed from the dictionary; an unknown id is ignored
        // silently.
        if (_liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup))
        {
            liveStatesGroup.Dispose();
            _ = _liveStatesGroups.Remove(groupId);
        }
    }

    public void ClearLiveGroups()
    {
        // If one group's Dispose throws, Clear is not reached and the exception goes to the
        // caller; Dispose below catches and logs it.
        _liveStatesGroups.Values.ForEach(g => g.Dispose());
        _liveStatesGroups.Clear();
    }

    public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers)
    {
        if (!_liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup))
        {
            // Cannot add if group doesn't exist
            return;
        }

        // An empty sequence does not reach the group at all.
        if (identifiers.Any())
        {
            liveStatesGroup.AddLiveIdentifiers(identifiers);
        }
    }

    public bool ContainsLiveIdentifier(Guid groupId, ILantariaStateEntityIdentifier identifier)
    {
        // Returns false both when the group does not exist and when the identifier is not in it.
        return _liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup) && liveStatesGroup.LiveIdentifiers.Contains(identifier);
    }

    /// <summary>
    /// True means only that the group was found, not that any of the identifiers were actually
    /// present in it.
    /// </summary>
    public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers)
    {
        if (_liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup))
        {
            liveStatesGroup.RemoveLiveIdentifiers(identifiers);
            return true;
        }

        // Group was not found
        return false;
    }

    public void ClearLiveIdentifiers(Guid groupId)
    {
        if (_liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup))
        {
            liveStatesGroup.ClearLiveIdentifiers();
            return;
        }

        // Group was not found
    }

    public IEnumerable<ILantariaStateEntityIdentifier> GetLiveIdentifiers(Guid groupId)
    {
        // ToList returns a snapshot, so later adds and removes do not change the caller's list; an
        // unknown group yields an empty array rather than null.
        return _liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup) ? liveStatesGroup.LiveIdentifiers.ToList() : Array.Empty<ILantariaStateEntityIdentifier>();
    }

    public bool TryStartLiveGroup(Guid groupId,
                                  bool notifyCurrentStates)
    {
        if (_liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup))
        {
            // An already started group is logged as an error and reported with false, the same
            // result as a missing group.
            if (liveStatesGroup.Started)
            {
                _logger.Error("Cannot start a group that is already started (groupId: {GroupId})", groupId);
                return false;
            }

            liveStatesGroup.Start(notifyCurrentStates);
            return true;
        }

        // Group was not found
        return false;
    }

    public bool TryStopLiveGroup(Guid groupId)
    {
        if (_liveStatesGroups.TryGetValue(groupId, out var liveStatesGroup))
        {
            // Stop is called whatever the group's Started state; true means only that the group
            // exists.
            liveStatesGroup.Stop();
            return true;
        }

        // Group was not found
        return false;
    }

    /// <summary>
    /// ObjectDisposedException is logged only at debug level, any other exception as an error, and
    /// base.Dispose still runs in every one of these cases.
    /// </summary>
    public override void Dispose()
    {
        try
        {
            ClearLiveGroups();
        }
        catch(ObjectDisposedException)
        {
            _logger.Debug("Dispose exception ignored");
        }
        catch (Exception exception)
        {
            _logger.Error(exception, "Exception occurred during dispose.");
        }

        base.Dispose();
    }

    #endregion

    #region Protected methods

    protected override void SubscribeToServerNotifications()
    {
        /* Nothing to do here */
    }

    protected override void UnsubscribeFromServerNotifications()
    {
        /* Nothing to do here */
    }

    #endregion

    #region Private methods

    /// <summary>
    /// The local function is async void, so any exception left uncaught could not reach a caller;
    /// all three catch blocks end it inside instead.
    /// </summary>
    private Task GetHistoricalStatesAsync(IAsyncEnumerable<GetStatesAsyncReply> dataAsync, CancellationToken token)
    {
        async void OnHistoricalItemReceived()
        {
            try
            {
                // The token passed from GetStatesAsync is CancellationToken.None, so this loop is
                // not stopped by a token from the client side.
                await foreach (var historicalItemInfo in dataAsync.WithCancellation(token))
                {
                    // Set configuration
                    historicalItemInfo.States?.ForEach(i => i.Configuration = _configurationProvider.GetStateEntity(i.EntityIdentifier));

                    // Configuration was overwritten for every item just before, unlike the ??= in
                    // GetStates; when States is null the event is still raised with null items,
                    // and PacketId and PacketNumber are passed through unchanged.
                    HistoricalItemReceived?.Invoke(this, new HistoricalItemReceivedEventArgs<ILantariaStateItem>(historicalItemInfo.RequestId, historicalItemInfo.States, null, historicalItemInfo.PacketId,
                                                                                                            historicalItemInfo.PacketNumber));
                }
            }
            catch(RpcException exception)
            {
                // Cancellation is the normal end of a cancelled request and is not logged as an
                // error.
                if (exception.StatusCode != Grpc.Core.StatusCode.Cancelled)
                {
                    _logger.Error(exception);
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled read counts as a normal end and is logged only at debug level.
                _logger.Debug("Historical states request cancelled");
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Exception occurred while receiving historical states.");
            }
        }

        return MonitoredTask.ExecuteTask(OnHistoricalItemReceived, nameof(GetHistoricalStatesAsync));
    }

    /// <summary>
    /// Forwards a group's notifications on LiveStatesReceived, tagged with that group's id.
    /// </summary>
    private void OnLiveGroupStatesReceived(Guid groupId, IEnumerable<StateItemNotification> notifications)
    {
        LiveStatesReceived?.Invoke(this, new LiveStatesReceivedEventArgs(groupId, notifications));
    }

    #endregion

    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StatesProvider));
    /// <summary>
    /// Keyed by the Guid returned from AddLiveGroup; every group-based method looks its group up
    /// here and treats a missing key as a no-op or a false result.
    /// </summary>
    private readonly Dictionary<Guid, LiveStatesGroup> _liveStatesGroups = new Dictionary<Guid, LiveStatesGroup>();

    #endregion
}
