/*
 * Describes a performance counter category for the live data manager of one server instance,
 * holding a count of pending client calls and a rate of data items sent to clients. It creates
 * named instances of either counter. Every instance name carries both the caller's name and the
 * server instance name, and disposing releases the category helper.
 */
using System.Diagnostics;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData;

internal class PerformanceCounterManager : IDisposable
{
    private const string CATEGORY_BASE_NAME = "Live Data Manager";
    private const string PENDING_CLIENT_CALL_COUNT_NAME = "Pending Client Calls";
    private const string DATA_ITEM_SENT_TO_CLIENT = "Data Items Sent to Client(s)/sec";

    private readonly string _serverInstanceName;
    private readonly LantariaPerformanceCounterCategory _counterCreator;

    /// <summary>
    /// With counterInstanceName "clientA" and server instance "S1", the pattern formats to "Live
    /// Data Manager - clientA - S1".
    /// </summary>
    private string CounterInstanceNamePattern => CATEGORY_BASE_NAME + " - {0} - " + _serverInstanceName;

    public PerformanceCounterManager(string serverInstanceName)
    {
        _serverInstanceName = serverInstanceName;

        // The counter descriptions use this instance-specific category name, while the category
        // object at the end of the constructor gets only the base name.
        var categoryName = CATEGORY_BASE_NAME + " - " + _serverInstanceName;
        // NumberOfItems64 reports the current count, while RateOfCountsPerSecond32 turns
        // increments into a per-second rate.
        var performanceCounterDescriptions = new LantariaPerformanceCounterDescriptionCollection
        {
            { PENDING_CLIENT_CALL_COUNT_NAME, PerformanceCounterType.NumberOfItems64, categoryName },
            { DATA_ITEM_SENT_TO_CLIENT, PerformanceCounterType.RateOfCountsPerSecond32, categoryName }
        };

        _counterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, performanceCounterDescriptions);
    }

    public IPerformanceCounter CreatePendingClientCallCountCounter(string counterInstanceName)
    {
        // Format fills the {0} slot, so two callers passing the same name get the same instance
        // name.
        var properInstanceName = string.Format(CounterInstanceNamePattern, counterInstanceName);
        return _counterCreator.CreateCounterInstance(PENDING_CLIENT_CALL_COUNT_NAME, properInstanceName);
    }

    public IPerformanceCounter CreateDataItemSentToClientCounter(string counterInstanceName)
    {
        var properInstanceName = string.Format(CounterInstanceNamePattern, counterInstanceName);
        return _counterCreator.CreateCounterInstance(DATA_ITEM_SENT_TO_CLIENT, properInstanceName);
    }

    public void Dispose()
    {
        _counterCreator.Dispose();
    }
}
