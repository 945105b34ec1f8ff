using System.Diagnostics;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    using static System.Diagnostics.PerformanceCounterType;

    /// <summary>
    /// Performance counters of the data access.
    /// </summary>
    internal static class DataAccessPerformance
    {
        #region Constants and Fields

        /// <summary>
        /// These names are the category and counter names seen by performance monitoring tools.
        /// Renaming one creates a different counter, and callers that look counters up by the old
        /// name no longer find it.
        /// </summary>
        private const string CATEGORY_BASE_NAME = "Data Access";

        public const string EVENTS_INSERTED_PER_SECOND = "Events Inserted/sec";
        public const string EVENTS_UPDATED_PER_SECOND = "Events Updated/sec";
        public const string STATES_INSERTED_PER_SECOND = "States Inserted/sec";
        public const string STATES_UPDATED_PER_SECOND = "States Updated/sec";
       
        #endregion

        #region Properties

        /// <summary>
        /// Gets the performance counter category of type LantariaPerformanceCounterCategory.
        /// </summary>
        public static LantariaPerformanceCounterCategory CounterCreator => m_performanceCounterCategory;

        /// <summary>
        /// Gets the counter instance name, built from the current process name and id.
        /// </summary>
        public static string CounterInstanceName
        {
            get
            {
                // The Process object is disposed once the name has been built. Joining the process
                // name and id, for example "Host_4321", gives two processes with the same name
                // separate counter instances.
                using (var process = Process.GetCurrentProcess())
                {
                    return string.Format("{0}_{1}", process.ProcessName, process.Id);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="DataAccessPerformance"/> class.
        /// </summary>
        static DataAccessPerformance()
        {
            // All four counters use the rate-per-second type, so each shows a rate and not a
            // running total.
            var counterCollection = new LantariaPerformanceCounterDescriptionCollection
            {
                { EVENTS_INSERTED_PER_SECOND, RateOfCountsPerSecond32 },
                { EVENTS_UPDATED_PER_SECOND, RateOfCountsPerSecond32 },
                { STATES_INSERTED_PER_SECOND, RateOfCountsPerSecond32 },
                { STATES_UPDATED_PER_SECOND, RateOfCountsPerSecond32 }
            };

            // The category is built once per AppDomain by this static constructor. Calling any
            // static member, Initialize included, triggers it.
            m_performanceCounterCategory = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counterCollection);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Intentionally left blank in order to prevent static constructor calls.
        /// </summary>
        public static void Initialize()
        {
        }

        #endregion

        #region Private Fields

        private static readonly LantariaPerformanceCounterCategory m_performanceCounterCategory;

        #endregion
    }
}
