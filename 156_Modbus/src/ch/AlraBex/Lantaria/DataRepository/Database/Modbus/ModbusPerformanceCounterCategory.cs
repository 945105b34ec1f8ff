using System;
using System.Diagnostics;
using System.Globalization;

using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Modbus
{
    /// <summary>
    /// Descriptions of the performance counters written by the Modbus module.
    /// </summary>
    internal static class ModbusPerformanceCounterCategory
    {
        // counter category base name
        private const string CATEGORY_BASE_NAME = "Data Access - Modbus";

        // counter names //
        public const string DATA_ITEM_WRITTEN_PER_SECOND = "Data Items Inserted/sec";

        /// <summary>
        /// Initialization. Does nothing as the constructor files the <b>phantom</b> instance.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        static ModbusPerformanceCounterCategory()
        {
            // The static constructor runs once, on first use of the class. Calling the empty
            // Initialize is therefore enough to create the category before any counter is
            // requested.
            LantariaPerformanceCounterDescriptionCollection descriptions = new LantariaPerformanceCounterDescriptionCollection();

            // RateOfCountsPerSecond32 shows each Increment call as part of a per-second rate, not
            // as a running total.
            descriptions.Add(DATA_ITEM_WRITTEN_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32);

            m_performanceCounterCategory = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, descriptions);
        }

        /// <summary>
        /// Returns an instance of <see cref="LantariaPerformanceCounterCategory"/>.
        /// </summary>
        public static LantariaPerformanceCounterCategory CounterCreator
        {
            get
            {
                return m_performanceCounterCategory;
            }
        }

        /// <summary>
        /// Returns a string used by perfmon.exe to distinguish between shared performance counter instances.
        /// </summary>
        public static string CounterInstanceName
        {
            get
            {
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    // Process name plus id keeps instances from several processes apart; for
                    // example, a process named Service with id 1234 gives "Service[1234]". The
                    // Process object is disposed right after both values are read.
                    return String.Format(CultureInfo.InvariantCulture, "{0}[{1}]", currentProcess.ProcessName, currentProcess.Id);
                }
            }
        }

        /// <summary>
        /// An <see cref="LantariaPerformanceCounterCategory"/> instance.
        /// </summary>
        private static readonly LantariaPerformanceCounterCategory m_performanceCounterCategory;
    }
}
