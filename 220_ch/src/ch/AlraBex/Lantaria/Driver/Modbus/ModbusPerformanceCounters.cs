/*
 * Holds the performance counter category for Modbus drivers and the per-server instance naming.
 * Initialize must be called before CounterInstanceNamePattern is read, because the pattern appends
 * the stored server instance name on every read.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.Driver.Modbus
{
    internal static class ModbusPerformanceCounters
    {
        private static string m_serverInstanceName;

        private const string CATEGORY_BASE_NAME = "Driver - Modbus";

        // Do not change this string...
        public const string DATA_ITEM_ACQUIRED_PER_SECOND = "Data Items Acquired/sec";

        /// <summary>
        /// Runs once, at the type's first use, and builds the category name from whatever
        /// m_serverInstanceName holds at that moment; a single rate-per-second counter is
        /// registered for it.
        /// </summary>
        static ModbusPerformanceCounters()
        {
            var categoryName = CATEGORY_BASE_NAME + "." + m_serverInstanceName;


            var counters = new LantariaPerformanceCounterDescriptionCollection();
            counters.Add(DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32,
                categoryName);

            CounterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counters);
        }

        public static LantariaPerformanceCounterCategory CounterCreator { get; }

        public static string CounterInstanceNamePattern => "Modbus Server {0} on " + m_serverInstanceName;

        public static void Initialize(string serverInstanceName)
        {
            m_serverInstanceName = serverInstanceName;
        }
    }
}
