/*
 * Declares the two counters of the client data-handling category once, in the static constructor.
 * It exposes the resulting category object and an instance name that differs per process.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public static class PerformanceCounters
{
    public const string DELAY_BUFFER_QUEUE_ELEMENTS = "Main buffer elements count";
    public const string DELAY_BUFFER_QUEUE_SKIPED_ELEMENTS_PER_SEC = "Main buffer skipped elements per second";
    private const string CATEGORY_BASE_NAME = "Client DataHandling";

    public static LantariaPerformanceCounterCategory CounterCreator { get; }

    /// <summary>
    /// Combines process name and id: a process named viewer with id 4711 gives viewer_4711_Read.
    /// The Process object is disposed after it is read.
    /// </summary>
    public static string CounterInstanceName
    {
        get
        {
            using (var currentProcess = Process.GetCurrentProcess())
            {
                return $"{currentProcess.ProcessName}_{currentProcess.Id}_Read";
            }
        }
    }

    static PerformanceCounters()
    {
        var counters = new LantariaPerformanceCounterDescriptionCollection();
        counters.Add(DELAY_BUFFER_QUEUE_ELEMENTS, PerformanceCounterType.NumberOfItems32);
        counters.Add(DELAY_BUFFER_QUEUE_SKIPED_ELEMENTS_PER_SEC, PerformanceCounterType.RateOfCountsPerSecond32);
        CounterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counters);
    }

    /// <summary>
    /// The body is empty, so a call only makes sure the static constructor has run and the category
    /// object exists from then on.
    /// </summary>
    public static void Initialize()
    {}
}
