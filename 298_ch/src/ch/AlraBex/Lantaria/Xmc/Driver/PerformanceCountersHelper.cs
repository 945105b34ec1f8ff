using System.Diagnostics;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.Xmc.Driver;

/// <summary>
/// Central definition location for hardcoded performance counters related string values.
/// </summary>
internal static class PerformanceCountersHelper
{
    /// <summary>
    /// Performance counter category base name.
    /// </summary>
    private const string CATEGORY_BASE_NAME = "Driver - XMC16/XMV16"; 

    /// <summary>
    /// Gets the performance categories creator helper
    /// </summary>
    public static LantariaPerformanceCounterCategory CounterCreator { get; }

    /// <summary>
    /// The {0} placeholder is filled with the device name, giving one counter instance per device.
    /// </summary>
    public static string CounterInstanceNamePattern => 
        $"Xmc16 {DeviceInformation.XMC32_CARD_ASIC_TEMPERATURE_REFERENCE} - {{0}}";

    #region Category.Instances.Counters - Instances name pattern

    /// <summary>
    /// Spectrum data items per second.
    /// </summary>
    public const string SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND = "Spectrum Data Items Acquired/sec";

    /// <summary>
    /// Waveform data items per second.
    /// </summary>
    public const string WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND = "Waveform Data Items Acquired/sec";

    /// <summary>
    /// Delay since the last acquisition on the currently used channel.
    /// </summary>
    public const string WAVEFORM_ACQUISITION_DELAY = "Waveform acquisition delay(ms)";

    /// <summary>
    /// Extracted data per second.
    /// </summary>
    public const string EXTRACTED_DATA_ITEM_ACQUIRED_PER_SECOND = "Extracted Data Items Acquired/sec";

    /// <summary>
    /// Events per second.
    /// </summary>
    public const string EVENTS_ACQUIRED_PER_SECOND = "Events Acquired/sec";

    /// <summary>
    /// States per second.
    /// </summary>
    public const string STATES_ACQUIRED_PER_SECOND = "States Acquired/sec";

    #endregion 

    /// <summary>
    /// Custructor allowing to make sure that the helper is properly initialized.
    /// </summary>
    static PerformanceCountersHelper()
    {
        // Runs once on first use of the class, so CounterCreator is ready before any reader
        // creates counter instances; Initialize exists only to force this.
        LantariaPerformanceCounterDescriptionCollection counterDescriptions = new();

        #region Category.Instances.Counters

        counterDescriptions.Add(SPECTRUM_DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "");
        counterDescriptions.Add(WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "");
        counterDescriptions.Add(EXTRACTED_DATA_ITEM_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "");
        counterDescriptions.Add(EVENTS_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "");
        counterDescriptions.Add(STATES_ACQUIRED_PER_SECOND, PerformanceCounterType.RateOfCountsPerSecond32, "");
        // A plain value counter rather than a rate, because it holds a delay in milliseconds
        // written as a raw value.
        counterDescriptions.Add(WAVEFORM_ACQUISITION_DELAY, PerformanceCounterType.NumberOfItems32);

        #endregion

        CounterCreator = new LantariaPerformanceCounterCategory(CATEGORY_BASE_NAME, counterDescriptions);
    }

    /// <summary>
    /// Makes sure that the component is initialized
    /// </summary>
    public static void Initialize()
    {
        // See constructor for actual definition
    }
}
