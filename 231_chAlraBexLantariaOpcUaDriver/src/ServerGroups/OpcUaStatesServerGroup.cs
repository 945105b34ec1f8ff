/*
 * Turns boolean OPC UA nodes of one server into state notifications. The constructor resolves each
 * state entity's backslash-separated browse path from the root folder to exactly one node, logging
 * and skipping failures. It then creates a monitored item for that node on a subscription that
 * publishes every 100 ms. After InitializeDataAcquisition hooks the data-change event, each batch
 * is filtered to items whose controllers are in use and timestamped as the entity's states group
 * selects. The batch is then converted through StatesItemsCreator and handed to the provided
 * action as one list. Dispose unhooks the handler before disconnecting and deleting the
 * subscription.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using static ch.AlraBex.Lantaria.Common.Configuration.StatesDefinitionProvider;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using Opc.Ua;
using Calrito.Opc.Ua.Client;
using StringExtensions = ch.AlraBex.Lantaria.StringBuilderHandling.StringExtensions;

namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;

class OpcUaStatesServerGroup : IOpcUaServerGroup
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringExtensions.GetShortName(typeof(OpcUaStatesServerGroup)));

    private readonly IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> _dataEntityControllers;
    private readonly Action<IEnumerable<StateItemNotification>> _provideStateItemsAction;
    private readonly ClientSubscription _subscription;
    private readonly StatesItemsCreator _statesItemsCreator;
    public string GroupName { get; }

    /// <summary>
    /// A sampling interval of 0 asks the server for its fastest practical sampling rate, and the
    /// queue keeps up to 100 changes per item, so short state edges between publishes are kept.
    /// </summary>
    private const int SUBSCRIPTION_QUEUE_SIZE = 100;
    private const int PUBLISHING_INTERVAL = 100;
    private const int SAMPLING_INTERVAL = 0;

    /// <summary>
    /// Because the lock is static, handlers of every states group run one at a time, which also
    /// serializes calls to the provide action across servers.
    /// </summary>
    private static readonly object _subscriptionDataChangesReceivedLock = new object();

    public OpcUaStatesServerGroup(ClientSession session, IOpcUaDevice opcUaDevice, IEnumerable<OpcUaStateEntity> stateEntities, IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> dataEntityControllers, Action<IEnumerable<StateItemNotification>> provideStateItemsAction)
    {
        if (session == null) throw new ArgumentNullException(nameof(session));
        if (opcUaDevice == null) throw new ArgumentNullException(nameof(opcUaDevice));
        if (stateEntities == null) throw new ArgumentNullException(nameof(stateEntities));
        if (dataEntityControllers == null) throw new ArgumentNullException(nameof(dataEntityControllers));
        if (provideStateItemsAction == null) throw new ArgumentNullException(nameof(provideStateItemsAction));
        _statesItemsCreator = new StatesItemsCreator(stateEntities);
        _dataEntityControllers = dataEntityControllers;
        _provideStateItemsAction = provideStateItemsAction;

        GroupName = "OPC UA states group of server " + opcUaDevice.OpcUaServerUrl;

        _subscription = new ClientSubscription(session, GroupName)
        {
            PublishingInterval = PUBLISHING_INTERVAL
        };

        foreach (var stateEntity in stateEntities)
        {
            // Same path handling as the data groups: blank segments are dropped and the rest are
            // parsed as qualified names below RootFolder.
            string[] splitted = stateEntity.OpcUaNode.Split('\\');

            var qualifiedNames = new List<QualifiedName>();

            foreach (string subString in splitted.Where(s => !string.IsNullOrWhiteSpace(s)))
            {
                QualifiedName qualifiedName = QualifiedName.Parse(subString);
                qualifiedNames.Add(qualifiedName);
            }

            IList<NodeId> nodeIds;
            try
            {
                nodeIds = session.TranslateBrowsePathToNodeIds(ObjectIds.RootFolder, qualifiedNames);
            }
            catch (ServiceResultException e)
            {
                _logger.Error(e, e.Message);
                continue;
            }

            if (nodeIds.Count > 1)
            {
                _logger.Error($"More than one node found at node path {nodeIds.Count} {qualifiedNames}");
                continue;
            }

            if (nodeIds.Count == 0)
            {
                _logger.Error($"No node found at node path {qualifiedNames}");
                continue;
            }

            NodeId nodeId = nodeIds.Single();

            var monitoredItem = new LantariaStateEntityClientMonitoredItem(stateEntity, _subscription, nodeId, stateEntity.Name)
            {
                SamplingInterval = SAMPLING_INTERVAL,
                QueueSize = SUBSCRIPTION_QUEUE_SIZE
            };
        }
    }

    /// <summary>
    /// Each call adds another handler, so calling this twice would deliver every batch twice.
    /// </summary>
    public void InitializeDataAcquisition(DateTime now)
    {
        _subscription.DataChangesReceived += OnSubscriptionDataChangesReceived;
    }

    /// <summary>
    /// The handler is unhooked first so that no new batch reaches it while the subscription is torn
    /// down.
    /// </summary>
    public void Dispose()
    {
        _subscription.DataChangesReceived -= OnSubscriptionDataChangesReceived;
        _subscription.Disconnect(true);
        _subscription.Delete();
    }

    private void OnSubscriptionDataChangesReceived(object sender, DataChangesNotificationEventArgs e)
    {
        lock (_subscriptionDataChangesReceivedLock)
        {
            var data = new List<StateItemNotification>();

            foreach (MonitoredItemNotificationEx monitoredItemNotification in e.DataChangeNotifications)
            {
                // The controller lookup throws if the entity's identifier is missing from the
                // dictionary.
                if (monitoredItemNotification.MonitoredItem is LantariaStateEntityClientMonitoredItem clientMonitoredItem
                    && _dataEntityControllers[clientMonitoredItem.StateEntity.Identifier].IsUsed)
                {
                    // CymedorServerTimestamp takes the local clock at receipt rather than a value
                    // from the notification. An unknown setting throws out of the handler, and no
                    // list is delivered for that batch.
                    DateTime timestamp = clientMonitoredItem.StateEntity.OpcUaStatesGroup.Timestamping switch
                    {
                        OpcUaTimestamping.OpcUaSourceTimestamp => monitoredItemNotification.Value.SourceTimestamp,
                        OpcUaTimestamping.OpcUaServerTimestamp => monitoredItemNotification.Value.ServerTimestamp,
                        OpcUaTimestamping.CymedorServerTimestamp => LantariaEnvironment.Instance.Now,
                        _ => throw new ArgumentOutOfRangeException()
                    };

                    if (TryCreateStateItem(clientMonitoredItem, timestamp, monitoredItemNotification.Value, out IEnumerable<StateItemNotification> stateItemNotification))
                    {
                        data.AddRange(stateItemNotification);
                    }
                }
            }

            // Invoked even when nothing qualified, so receivers can get an empty list.
            _provideStateItemsAction.Invoke(data);
        }
    }

    /// <summary>
    /// Only boolean state entities are handled; any other entity type, or a null value, returns
    /// false. Convert.ToBoolean maps 0 to False and 5 to True. Strings other than "True" or "False"
    /// throw FormatException, which this method does not catch.
    /// </summary>
    private bool TryCreateStateItem(LantariaStateEntityClientMonitoredItem monitoredItem, DateTime timestamp, DataValue dataValue, out IEnumerable<StateItemNotification> stateItemNotifications)
    {
        if (dataValue == null || monitoredItem.StateEntity is not OpcUaBooleanStateEntity booleanStateEntity)
        {
            stateItemNotifications = null;
            return false;
        }

        LantariaStateValue value = Convert.ToBoolean(dataValue.Value) ? BooleanStateValues.True : BooleanStateValues.False;

        // The creator's result can hold any number of notifications, and the caller appends all of
        // them.
        stateItemNotifications = _statesItemsCreator.CreateStates(booleanStateEntity.Identifier, value, timestamp);

        return true;
    }
}
