/*
 * Sets up one rate-per-second performance counter category for the OPC driver, which is built once
 * in the static constructor. It also holds a server name, supplied later through Initialize, that
 * is used to compose the counter instance name.
 */
namespace LANTARIA.Opc.Driver.Services
{

    using ch.AlraBex.Lantaria;

    using System.Diagnostics;

    internal static class OpcDriverPerformanceCounterCategory

    {

        private const string CATEGORY_BASE_NAME = "Drivers - OPC";

        public const string DATA_ITEM_ACQUIRED_PER_SECOND = "Data Items Acquired/sec";

        private static string m_serverInstanceName;

        public static LantariaPerformanceCounterCategory CounterCreator { get; }

        /// <summary>
        /// Built on every read, so it reflects whatever name Initialize last stored; before
        /// Initialize it ends with an empty name.
        /// </summary>
        public static string CounterInstanceNamePattern => "Data Items Acquired/sec; OPC-Server: " + m_serverInstanceName;

        static OpcDriverPerformanceCounterCategory()

        {

            var helpString = "Number of data items acquired per second from OPC-Server: " + m_serverInstanceName;

            var counters = new LantariaPerformanceCounterDescriptionCollection();

            // The counter is a per-second rate, so callers increment it once per acquired item
            // rather than setting a value.
            counters.Add(DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, helpString);

            CounterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counters);

        }

        /// <summary>
        /// Only stores the name; the category created in the static constructor is not rebuilt.
        /// </summary>
        public static void Initialize(string serverInstanceName)

        {

            m_serverInstanceName = serverInstanceName;

        }
    }
}
