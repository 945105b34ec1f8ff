/*
 * Serves as the shared base for data groups of one OPC UA server at one update rate. The
 * constructor creates one client subscription whose publishing interval is the update rate. It
 * resolves each data entity's backslash-separated browse path from the root folder to a single
 * node and builds a monitored item for that node. Entities whose path fails to translate, or maps
 * to zero or several nodes, are logged and skipped, so MonitoredItemList can hold fewer items than
 * the entities given. Subclasses choose how values are gathered through InitializeDataAcquisition
 * and turn a received DataValue into a scaled scalar item with TryCreateDataItem.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.OpcUa.Data;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;
using Opc.Ua;
using Calrito.Opc.Ua.Client;
using StringExtensions = ch.AlraBex.Lantaria.StringBuilderHandling.StringExtensions;

namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;

abstract class OpcUaDataServerGroup : IOpcUaServerGroup
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringExtensions.GetShortName(typeof(OpcUaDataServerGroup)));

    /// <summary>
    /// Number of values the server may queue for each monitored item between two publishes.
    /// </summary>
    private const int SUBSCRIPTION_QUEUE_SIZE = 100;

    /// <summary>
    /// Subclasses index this dictionary directly by entity identifier, so every monitored entity's
    /// identifier must be present; a missing key throws KeyNotFoundException.
    /// </summary>
    protected readonly IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> DataEntityControllers;
    protected readonly Action<IEnumerable<ILantariaDataItem>> ProvideDataItemsAction;

    protected readonly ClientSubscription Subscription;
    public string GroupName { get; }
    protected readonly TimeSpan UpdateRate;

    /// <summary>
    /// Holds only entities whose browse path resolved to exactly one node.
    /// </summary>
    protected readonly List<LantariaDataEntityClientMonitoredItem> MonitoredItemList = new List<LantariaDataEntityClientMonitoredItem>();

    protected OpcUaDataServerGroup(ClientSession session, IOpcUaDevice opcUaDevice, IEnumerable<OpcUaDataEntity> dataEntities, IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> dataEntityControllers, TimeSpan updateRate, Action<IEnumerable<ILantariaDataItem>> provideDataItemsAction, string groupNamePattern)
    {
        if (session == null) throw new ArgumentNullException(nameof(session));
        if (opcUaDevice == null) throw new ArgumentNullException(nameof(opcUaDevice));
        if (dataEntities == null) throw new ArgumentNullException(nameof(dataEntities));
        if (dataEntityControllers == null) throw new ArgumentNullException(nameof(dataEntityControllers));
        if (provideDataItemsAction == null) throw new ArgumentNullException(nameof(provideDataItemsAction));

        DataEntityControllers = dataEntityControllers;
        ProvideDataItemsAction = provideDataItemsAction;
        UpdateRate = updateRate;

        // The pattern receives the server URL as {0} and the update rate as {1}; for example, a
        // 500 ms rate formats as "00:00:00.5000000".
        GroupName = string.Format(groupNamePattern, opcUaDevice.OpcUaServerUrl, updateRate);

        // The cast truncates fractional milliseconds, so an update rate of 1.5 ms publishes every
        // 1 ms.
        Subscription = new ClientSubscription(session, GroupName)
        {
            PublishingInterval = (int)UpdateRate.TotalMilliseconds
        };

        foreach (var dataEntity in dataEntities)
        {
            // A path such as "\Objects\Plant\Temp" splits into "", "Objects", "Plant" and "Temp";
            // the filter below drops blank segments, so leading, trailing or doubled backslashes
            // do no harm.
            string[] splitted = dataEntity.OpcUaNode.Split('\\');

            var qualifiedNames = new List<QualifiedName>();

            foreach (string subString in splitted.Where(s => !string.IsNullOrWhiteSpace(s)))
            {
                QualifiedName qualifiedName = QualifiedName.Parse(subString);
                qualifiedNames.Add(qualifiedName);
            }

            IList<NodeId> nodeIds;
            try
            {
                // Translation starts at RootFolder, so the configured paths must be absolute. Only
                // ServiceResultException is caught; any other exception escapes the constructor.
                nodeIds = session.TranslateBrowsePathToNodeIds(ObjectIds.RootFolder, qualifiedNames);
            }
            catch (ServiceResultException e)
            {
                _logger.Error(e, e.Message);
                continue;
            }

            // An ambiguous path is rejected instead of picking one of the matches.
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

            // The sampling interval equals the publishing interval, so the server samples the node
            // once per publish.
            var monitoredItem = new LantariaDataEntityClientMonitoredItem(dataEntity, Subscription, nodeId, dataEntity.Name)
            {
                SamplingInterval = Subscription.PublishingInterval,
                QueueSize = SUBSCRIPTION_QUEUE_SIZE
            };

            MonitoredItemList.Add(monitoredItem);
        }
    }

    /// <summary>
    /// Subclasses that override this must call the base so the subscription is disconnected and
    /// then deleted.
    /// </summary>
    public virtual void Dispose()
    {
        Subscription.Disconnect(true);
        Subscription.Delete();
    }

    public abstract void InitializeDataAcquisition(DateTime now);

    /// <summary>
    /// Returns false, with a null item, when there is no value, when the entity is not scalar, or
    /// when the value cannot convert to float. Otherwise the value is scaled and converted to the
    /// unit's reference. The item gets the given timestamp, a quality taken from the status code,
    /// and the source timestamp kept beside it.
    /// </summary>
    protected bool TryCreateDataItem(LantariaDataEntityClientMonitoredItem monitoredItem, DateTime timestamp, DataValue dataValue, out OpcUaDataItem dataItem)
    {
        if (dataValue == null || monitoredItem.DataEntity is not OpcUaScalarDataEntity dataEntity)
        {
            dataItem = null;
            return false;
        }

        float value;
        try
        {
            // Linear scaling happens before unit conversion; for example, raw 20 with ScaleFactor
            // 0.5 and Offset 3 gives 13. A null Value converts to 0. Non-numeric strings raise
            // FormatException and non-convertible types raise InvalidCastException; both are
            // caught below.
            value = Convert.ToSingle(dataValue.Value) * dataEntity.ScaleFactor + dataEntity.Offset;
        }
        catch (Exception e) when (e is InvalidCastException or FormatException)
        {
            _logger.Error(e);
            dataItem = null;
            return false;
        }

        dataItem = new OpcUaScalarDataItem(dataEntity, timestamp, dataEntity.Unit.ConvertToReference(value), new OpcUaQuality(dataValue.StatusCode.Code), dataValue.SourceTimestamp);

        _logger.Debug($"Data entity {dataEntity.Name} has return the following data item {timestamp:HH:mm:ss.fff} for the group {GroupName}");

        return true;
    }
}
