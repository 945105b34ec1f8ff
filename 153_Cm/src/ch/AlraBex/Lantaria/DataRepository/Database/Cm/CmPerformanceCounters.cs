using System.Diagnostics;
using System.Globalization;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
internal static class CmPerformanceCounters
{
    private const string CATEGORY_BASE_NAME = "Data Access - Cm";

    public const string DATA_ITEM_WRITTEN_PER_SECOND = "Spectrum data items written per second";

    private static readonly LantariaPerformanceCounterCategory m_performanceCounterCategory;

    public static LantariaPerformanceCounterCategory CounterCreator => m_performanceCounterCategory;

    public static string CounterInstanceName
    {
        get
        {
            using (Process currentProcess = Process.GetCurrentProcess())
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}[{1}]", currentProcess.ProcessName, currentProcess.Id);
            }
        }
    }

    static CmPerformanceCounters()
    {
        var descriptions = new LantariaPerformanceCounterDescriptionCollection();
        descriptions.Add(DATA_ITEM_WRITTEN_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32);
        m_performanceCounterCategory = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, descriptions);
    }
}
