/*
 * Holds the static performance counter category shared by OPC UA drivers of one server instance,
 * with two per-second rate counters for data and state items. Initialize must run before
 * CounterCreator or CounterInstanceNamePattern is used, and each call replaces both the stored
 * instance name and the category.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.OpcUa.Driver
{
    internal static class PerformanceCounters
    {
        #region Fields

        private static string _serverInstanceName;

        #endregion Fields

        #region Constants

        private const string CATEGORY_BASE_NAME = "Drivers - OPC UA";

        public const string DATA_ITEM_ACQUIRED_PER_SECOND = "Data items acquired/sec";
        public const string STATE_ITEM_ACQUIRED_PER_SECOND = "State items acquired/sec";

        #endregion Constants

        #region Properties

        public static LantariaPerformanceCounterCategory CounterCreator { get; private set; }

        /// <summary>
        /// Example: device "Press1" with instance "Main" gives the counter instance "Press1 -
        /// Main".
        /// </summary>
        public static string CounterInstanceNamePattern => "{0} - " + _serverInstanceName;

        #endregion Properties

        #region Methods

        public static void Initialize(string serverInstanceName)
        {
            _serverInstanceName = serverInstanceName;
            // Example: instance "Main" gives the category "Drivers - OPC UA - Main".
            string categoryName = CATEGORY_BASE_NAME + " - " + _serverInstanceName;

            LantariaPerformanceCounterDescriptionCollection counters = new();

            // RateOfCountsPerSecond32 reports how many increments occurred per second.
            counters.Add(DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32,
                categoryName);

            counters.Add(STATE_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32,
                categoryName);

            CounterCreator = new LantariaPerformanceCounterCategory(categoryName, counters);
        }

        #endregion Methods
    }
}
