/*
 * Describes two historical data service counters, a count of pending client calls and a per-second
 * rate of data items sent, and keeps them in CounterCreator. The static constructor builds them
 * with no server name. Initialize stores the name and rebuilds them, so it must run before
 * CounterCreator is used if the instance name should carry the server name.
 */
using System;
using System.Diagnostics;
using ch.AlraBex.Lantaria;

internal static partial class SourceGeneratedPerformanceCounters
{
    #region Category: Historical Data Service

    private const String CATEGORY_BASE_NAME = "Historical Data Service";

    /// <summary>
    /// Plain concatenation with no separator: Initialize("A") gives "Historical Data ServiceA".
    /// Before Initialize the null name adds nothing.
    /// </summary>
    public static String CounterInstanceNamePattern {
        get {
            return CATEGORY_BASE_NAME + m_serverInstanceName;
        }
    }

    public static LantariaPerformanceCounterCategory CounterCreator { get; private set; }

    public const String PENDING_CLIENT_CALL_COUNT_NAME = "Pending Client Calls";
    public const String DATA_ITEM_SENT_TO_CLIENT = "Data Items Sent to Client(s)/sec";
    private static String m_serverInstanceName;

    /// <summary>
    /// Builds the counter descriptions using whatever m_serverInstanceName currently holds.
    /// </summary>
    static SourceGeneratedPerformanceCounters ( ) => BuildCounterCreator();

    private static void BuildCounterCreator ( )
    {
        // Built the same way as CounterInstanceNamePattern, so the two match after each rebuild.
        var instanceName = CATEGORY_BASE_NAME + m_serverInstanceName;

        LantariaPerformanceCounterDescriptionCollection counterDescriptions = new();

        counterDescriptions.Add(PENDING_CLIENT_CALL_COUNT_NAME, PerformanceCounterType.NumberOfItems32, instanceName);
        counterDescriptions.Add(DATA_ITEM_SENT_TO_CLIENT, PerformanceCounterType.RateOfCountsPerSecond32, instanceName);

        CounterCreator = new(BASE_LANTARIA_CATEGORY_NAME, counterDescriptions);
    }

    /// <summary>
    /// Stores the name and rebuilds CounterCreator so its instance name matches
    /// CounterInstanceNamePattern.
    /// </summary>
    public static void Initialize (String serverInstanceName)
    {
        m_serverInstanceName = serverInstanceName;
        BuildCounterCreator();
    }

    #endregion
}
