/*
 * Emits the latest value held by each monitored item at scheduled update times, instead of
 * reacting to notifications. A caller starts the schedule with InitializeDataAcquisition and polls
 * GetTimeUntilNextUpdate. When that returns zero, the caller calls CreateDataItemsWithLastValue
 * and then ComputeNextUpdateTime. Items are stamped with the current slot time, so they take the
 * due slot only if they are created before the schedule advances.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.OpcUa.Data;
using ch.AlraBex.Lantaria.StringBuilderHandling;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;

class OpcUaPollingDataServerGroup : OpcUaDataServerGroup
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(OpcUaPollingDataServerGroup).GetShortName());

    /// <summary>
    /// True when no monitored entity's controller is in use; the setter logs only real transitions.
    /// </summary>
    private bool _standby;
    private DateTime _nextUpdateTime;
    public const string GROUP_NAME_PATTERN = "OPC UA polling data group of server {0} (Update rate = {1})";

    private bool Standby
    {
        set
        {
            if (_standby != value)
            {
                _standby = value;
                _logger.Information(_standby ? "Enter standby " + GroupName + " group." : "Exit standby " + GroupName + " group.");
            }
        }
    }

    /// <summary>
    /// Caches the most recent result of GetTimeUntilNextUpdate.
    /// </summary>
    public TimeSpan LastComputedTimeUntilNextUpdate { get; private set; }

    public OpcUaPollingDataServerGroup(ClientSession session, IOpcUaDevice opcUaDevice, IEnumerable<OpcUaDataEntity> dataEntities, IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> dataEntityControllers, TimeSpan updateRate, Action<IEnumerable<ILantariaDataItem>> provideDataItemsAction)
        : base(session, opcUaDevice, dataEntities, dataEntityControllers, updateRate, provideDataItemsAction, GROUP_NAME_PATTERN)
    { }

    /// <summary>
    /// Clamps to zero once the slot is due or overdue, so callers never receive a negative wait.
    /// </summary>
    public TimeSpan GetTimeUntilNextUpdate(DateTime now)
    {
        if (now >= _nextUpdateTime)
        {
            LastComputedTimeUntilNextUpdate = TimeSpan.Zero;
        }
        else
        {
            LastComputedTimeUntilNextUpdate = _nextUpdateTime - now;
        }

        return LastComputedTimeUntilNextUpdate;
    }

    public override void InitializeDataAcquisition(DateTime now)
    {
        // The schedule starts from whatever GetNextAlignedOn returns for the update rate.
        _nextUpdateTime = now.GetNextAlignedOn(UpdateRate);
    }

    public void ComputeNextUpdateTime(DateTime now)
    {
        // Stepping by a fixed amount keeps slots on one grid. If the caller fell behind, it
        // realigns instead of firing the missed slots back to back. For example, at a 1 s rate
        // with the slot at 10:00:01 and now at 10:00:03.5, the step gives 10:00:02, which is
        // before now, so it realigns from now.
        _nextUpdateTime += UpdateRate;
        if (now > _nextUpdateTime)
        {
            _nextUpdateTime = now.GetNextAlignedOn(UpdateRate);
            _logger.Warning("Next upgrade time overflow of " + GroupName + " group.");
        }
    }

    public void CreateDataItemsWithLastValue()
    {
        var dataItems = new List<OpcUaDataItem>();

        bool standby = true;

        // Only entities whose controller is in use are read; if none are, the group enters
        // standby.
        foreach (var monitoredItem in MonitoredItemList.Where(monitoredItem => DataEntityControllers[monitoredItem.DataEntity.Identifier].IsUsed))
        {
            standby = false;

            // Items that have not yet received a value are skipped. The action below is still
            // invoked, possibly with an empty list.
            if (monitoredItem.LastValue != null && TryCreateDataItem(monitoredItem, _nextUpdateTime, monitoredItem.LastValue.Wrapped, out OpcUaDataItem dataItem))
            {
                dataItems.Add(dataItem);
            }
        }

        Standby = standby;

        ProvideDataItemsAction.Invoke(dataItems);
    }
}
