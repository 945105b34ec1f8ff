/*
 * Holds the process-wide performance counter setup for the OPC drivers. The static constructor
 * registers a single per-second rate counter in one category, and Initialize stores the server
 * instance name that is appended to the instance name pattern.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.Opc.Driver
{
    internal static partial class PerformanceCounters
    {
        private static string m_serverInstanceName;
        private const string CATEGORY_BASE_NAME = "Drivers - OPC";

        public const string DATA_ITEM_ACQUIRED_PER_SECOND = "Data Items Acquired/sec";

        public static LantariaPerformanceCounterCategory CounterCreator { get; }

        /// <summary>
        /// This is rebuilt on each read, so it reflects the name from the latest Initialize call,
        /// which is shared by all drivers.
        /// </summary>
        public static string CounterInstanceNamePattern
        {
            get
            {
                return CounterInstanceNamePatternPrefix + m_serverInstanceName;
            }
        }

        /// <summary>
        /// This runs once, on the first use of the class, before any assignment made in Initialize.
        /// </summary>
        static PerformanceCounters()
        {
            string instanceNamePatternDescription = CounterInstanceNamePatternPrefix + m_serverInstanceName;

            var performanceDescription = new LantariaPerformanceCounterDescriptionCollection();

            performanceDescription.Add(DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, instanceNamePatternDescription);

            CounterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, performanceDescription);
        }

        public static void Initialize(string serverInstanceName)
        {
            m_serverInstanceName = serverInstanceName;
        }
    }
}
