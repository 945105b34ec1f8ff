/*
 * Creates and tracks live event groups that share one data manager, as a core component that
 * depends on the data manager and the configuration manager. Each new group is watched for client
 * communication errors, and a failure removes and disposes that group. Component initialize and
 * uninitialize are passed on to every tracked group, while start and stop do nothing.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData;

public class LiveEventsManager : CoreComponent, ILiveEventsManager
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveEventsManager));

    private readonly IDataManager _dataManager;

    public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.LiveEventsManager;

    /// <summary>
    /// Guarded by locking the list itself in every member that touches it.
    /// </summary>
    private readonly List<LiveEventsGroup> _liveEventsGroups = [];

    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = [
        ComponentIdentifierProvider.DataManager,
        ComponentIdentifierProvider.ConfigurationManager];

    public LiveEventsManager(IDataManager dataManager)
    {
        _dataManager = dataManager;
    }

    public ILiveEventsGroup CreateGroup(
        Guid groupId,
        Func<ILiveEventsGroup, IEnumerable<EventItemNotification>, bool> sendEventNotifications)
    {
        lock (_liveEventsGroups)
        {
            var newLiveEventsGroup = new LiveEventsGroup(groupId, _dataManager, sendEventNotifications);
            newLiveEventsGroup.ClientCommunicationError += OnLiveEventsGroupClientCommunicationError;
            _liveEventsGroups.Add(newLiveEventsGroup);
            return newLiveEventsGroup;
        }
    }

    public void RemoveGroup(ILiveEventsGroup liveEventsGroup)
    {
        lock (_liveEventsGroups)
        {
            // Only groups that were created here and are still listed get disposed; any other
            // instance, or a second removal, does nothing.
            if (liveEventsGroup is LiveEventsGroup liveEventsGroupInternal && _liveEventsGroups.Remove(liveEventsGroupInternal))
            {
                // Unsubscribes before disposing, so the manager's handler stays attached only to
                // groups that are still listed.
                liveEventsGroupInternal.ClientCommunicationError -= OnLiveEventsGroupClientCommunicationError;
                liveEventsGroupInternal.Dispose();
            }
        }
    }

    protected override void OnInitialize()
    {
        lock (_liveEventsGroups)
        {
            foreach (var liveEventsGroup in _liveEventsGroups)
            {
                liveEventsGroup.Initialize();
            }
        }
    }

    protected override void OnUninitialize()
    {
        lock (_liveEventsGroups)
        {
            foreach (var liveEventsGroup in _liveEventsGroups)
            {
                liveEventsGroup.Uninitialize();
            }
        }
    }

    protected override bool OnStart()
    {
        return true;
    }

    protected override void OnStop()
    {
    }

    /// <summary>
    /// Raised on the group's notifier thread; the Dispose that follows calls Stop there, which
    /// skips waiting for and joining its own thread.
    /// </summary>
    private void OnLiveEventsGroupClientCommunicationError(LiveEventsGroup sender, EventArgs args)
    {
        RemoveGroup(sender);
        _logger.Warning("The group was removed because a client communication error occurred");
    }
}
