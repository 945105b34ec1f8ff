/*
 * Holds the Modbus driver's performance counter category, built once in the static constructor
 * with a single rate-per-second counter. It also keeps the server instance name that is used to
 * form counter instance names.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    internal static class ModbusDeviceDriverPerformanceCountersCreator
    {
        #region Fields

        private const string CATEGORY_BASE_NAME = "Driver - Modbus";

        #endregion

        #region Field (Counters Name)

        public const string DATA_ITEM_ACQUIRED_PER_SECOND = "Data Items Acquired/sec";

        #endregion

        #region Static Field

        private static string m_serverInstanceName;

        #endregion

        #region Static Constructor

        static ModbusDeviceDriverPerformanceCountersCreator ()
        {
            // This runs once, when the type is first used, and reads m_serverInstanceName as it
            // stands at that moment.
            var counterCategoryName = CATEGORY_BASE_NAME + " - " + m_serverInstanceName;
            var counterDescription = new LantariaPerformanceCounterDescriptionCollection();

            counterDescription.Add(DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, counterCategoryName);

            CounterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counterDescription);
        }

        #endregion

        public static LantariaPerformanceCounterCategory CounterCreator { get; }

	    /// <summary>
	    /// The pattern is evaluated on each access, so it reflects the latest Initialize call; e.g.
	    /// "Main" gives "* - Main".
	    /// </summary>
	    public static string CounterInstanceNamePattern => "* - " + m_serverInstanceName;
	    
        #region Methods

        public static void Initialize(string serverInstanceName)
        {
            m_serverInstanceName = serverInstanceName;
        }

        #endregion
    }
}
