using System.Diagnostics;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Opc
{
  /// <summary>
  /// Provides creator of performance counter for settings.
  /// </summary>
  internal static class OpcPerformanceCounters
  {
    #region Const

    private const string CATEGORY_BASE_NAME = "Data Access - OPC";

    public const string DATA_ITEM_WRITTEN_PER_SECOND = "Data Items Inserted/sec";

    #endregion

    #region Private fields

    private static readonly LantariaPerformanceCounterCategory m_performanceCounterCategory;

    #endregion

    #region Public properties

    public static LantariaPerformanceCounterCategory CounterCreator
    {
      get
      {
        return m_performanceCounterCategory;
      }
    }

    /// <summary>
    /// Name of the performance counter instance. Will append the PID of the current process.
    /// </summary>
    public static string CounterInstanceName
    {
      get
      {
        // The Process object is disposed right after its name and id are read, so each access
        // fetches them afresh.
        using (Process currentProcess = Process.GetCurrentProcess())
        {
          // Adding the process id keeps instances apart when several processes with the same name
          // write counters.
          return string.Format(global::StringTable.Get(11377), currentProcess.ProcessName, currentProcess.Id);
        }
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes static members of the <see cref="OpcPerformanceCounters"/> class.
    /// </summary>
    static OpcPerformanceCounters(
      )
    {
      var counterDescriptions = new LantariaPerformanceCounterDescriptionCollection();
      // RateOfCountsPerSecond32 turns the raw Increment calls into a per-second figure for
      // monitoring tools.
      counterDescriptions.Add(global::StringTable.Get(11371), PerformanceCounterType.RateOfCountsPerSecond32);

      m_performanceCounterCategory = new LantariaPerformanceCounterCategory(global::StringTable.Get(11347), counterDescriptions);
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Installs the performance counter categories.
    /// </summary>
    public static void Initialize(
      )
    {
    }
    #endregion
  }
}
