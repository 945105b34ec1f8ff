/*
 * Exposes one process-wide object that defines an "OPC UA Data Server" performance counter
 * category with a single counter, Queue Length (%). The category and its counter description are
 * built once, in the private constructor behind the static Instance property.
 * GetQueueLengthCounter then creates one counter instance per server instance name. That instance
 * is bounded from 0 to 100, carries a help text about server load, and has a display name made of
 * the OPC UA server node type name followed by the instance name in parentheses.
 */
using System;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.OpcUa.PerformancesMonitoring
{
    internal class PerformanceCounters
    {
        private const string  CATEGORY_BASE_NAME = "OPC UA Data Server";
        public const string QUEUE_LENGTH = "Queue Length (%)";

        private static readonly object _lock = new object();

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static PerformanceCounters Instance { get; } = new PerformanceCounters();

        private readonly LantariaPerformanceCounterCategory _opcServerCategory;

        private PerformanceCounters()
        {
            // The counter is declared as NumberOfItems32, a plain current-value count, so the
            // reported number is whatever is last set rather than a rate.
            var categoryItems = new LantariaPerformanceCounterDescriptionCollection
            {
                {QUEUE_LENGTH, System.Diagnostics.PerformanceCounterType.NumberOfItems32}
            };

            _opcServerCategory = new LantariaPerformanceCounterCategory($"{CATEGORY_BASE_NAME}", categoryItems);
        }

        public IPerformanceCounter GetQueueLengthCounter(global::ch.AlraBex.Lantaria.OpcUa.DataServer.OpcUaDataServer server, string serverInstanceName)
        {
            // A null server is rejected before any counter instance is created.
            if (server == null)
            {
                throw new ArgumentNullException(nameof(server));
            }

            // The bounds 0 and 100 match the percentage declared in the counter name. With
            // instance name "A", the display name becomes the server type name followed by "(A)".
            return _opcServerCategory.CreateCounterInstance(
                                                        QUEUE_LENGTH,
                                                        serverInstanceName,
                                                        new double?(0),
                                                        new double?(100),
                                                        "\r\nThis counter shows the current load of the OPC Server. ",
                                                        $"{OpcUaConfigurationNodeTypeProvider.OpcUaServer.Name}({serverInstanceName})",
                                                        null
                );
        }
    }
}
