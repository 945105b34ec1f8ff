/*
 * Delivers data pushed by the server instead of polling for it. Once InitializeDataAcquisition
 * hooks the data-change event, each batch is filtered to items whose controllers are in use. Each
 * value is stamped with the source or server timestamp that the entity's processing block selects.
 * The timestamp is then passed through a shared rounding manager on a 100 ms grid, converted with
 * TryCreateDataItem, and delivered as one list.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.OpcUa.Data;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;

class OpcUaSubscriptionDataServerGroup : OpcUaDataServerGroup
{
    private static readonly TimeSpan _roundingAlignment = TimeSpan.FromMilliseconds(100);

    /// <summary>
    /// Shared by all instances; values for which it returns no rounded timestamp are dropped.
    /// </summary>
    private static readonly TimeStampRoundingManager _timeStampRoundingManager = new TimeStampRoundingManager(_roundingAlignment);

    /// <summary>
    /// The static lock serializes handlers of all subscription groups, and with them every use of
    /// the shared rounding manager.
    /// </summary>
    private static readonly object _subscriptionDataChangesReceivedLock = new object();

    private const string GROUP_NAME_PATTERN = "OPC UA subscription data group of server {0} (Update rate = {1})";

    public OpcUaSubscriptionDataServerGroup(ClientSession session, IOpcUaDevice opcUaDevice, IEnumerable<OpcUaDataEntity> dataEntities, IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> dataEntityControllers, TimeSpan updateRate, Action<IEnumerable<ILantariaDataItem>> provideDataItemsAction)
        : base(session, opcUaDevice, dataEntities, dataEntityControllers, updateRate, provideDataItemsAction, GROUP_NAME_PATTERN)
    {
    }

    public override void InitializeDataAcquisition(DateTime now)
    {
        Subscription.DataChangesReceived += OnSubscriptionDataChangesReceived;
    }

    /// <summary>
    /// The handler is unhooked before the base disconnects and deletes the subscription.
    /// </summary>
    public override void Dispose()
    {
        Subscription.DataChangesReceived -= OnSubscriptionDataChangesReceived;
        base.Dispose();
    }

    private void OnSubscriptionDataChangesReceived(object sender, DataChangesNotificationEventArgs e)
    {
        lock (_subscriptionDataChangesReceivedLock)
        {
            var dataItems = new List<OpcUaDataItem>();

            foreach (MonitoredItemNotificationEx monitoredItemNotification in e.DataChangeNotifications)
            {
                if (monitoredItemNotification.MonitoredItem is LantariaDataEntityClientMonitoredItem clientMonitoredItem
                    && DataEntityControllers[clientMonitoredItem.DataEntity.Identifier].IsUsed)
                {
                    // Only source and server timestamps are accepted here. Any other setting,
                    // including CymedorServerTimestamp, throws out of the handler, and no list is
                    // delivered for that batch.
                    DateTime serverTimestamp = clientMonitoredItem.DataEntity.OpcUaProcessingBlock.Timestamping switch
                    {
                        OpcUaTimestamping.OpcUaSourceTimestamp => monitoredItemNotification.Value.SourceTimestamp,
                        OpcUaTimestamping.OpcUaServerTimestamp => monitoredItemNotification.Value.ServerTimestamp,
                        _ => throw new ArgumentOutOfRangeException()
                    };

                    if (_timeStampRoundingManager.TryGetRoundedTimeStamp(clientMonitoredItem.DataEntity, serverTimestamp, out DateTime time) && TryCreateDataItem(clientMonitoredItem, time, monitoredItemNotification.Value, out OpcUaDataItem dataItem))
                    {
                        dataItems.Add(dataItem);
                    }
                }
            }

            // Invoked even when no item was created, so receivers can get an empty list.
            ProvideDataItemsAction.Invoke(dataItems);
        }
    }
}
