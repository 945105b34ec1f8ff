namespace ch.AlraBex.Lantaria.Client.Mimic.DataHandling;

using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Represents a performance data manager for data displayed for mimic.
/// </summary>
public class MimicDataManager : DataManager
{
    #region Private fields

    /// <summary>
    /// These rates are static, so a value set through any instance is seen by every
    /// MimicDataManager and by the state criterion built in UpdateFilterToLiveData.
    /// </summary>
    private static TimeSpan m_variableDataLiveUpdateRate = TimeSpan.FromSeconds(1);
    private static TimeSpan m_otherDataLiveUpdateRate = TimeSpan.FromSeconds(1);
    /// <summary>
    /// Variable data keeps 30 minutes of samples and other data keeps 1 minute; the state buffer
    /// takes the larger of the two.
    /// </summary>
    private static readonly TimeSpan m_variableDataLiveDataBufferDuration = TimeSpan.FromMinutes(30);
    private static readonly TimeSpan m_otherDataLiveDataBufferDuration = TimeSpan.FromMinutes(1);

    private PerformanceLoadData m_currentPerformanceLoadData;

    #endregion

    #region Properties

    /// <inheritdoc />
    public override PerformanceLoadData CurrentPerformanceLoad => m_currentPerformanceLoadData;

    /// <summary>
    /// Gets or sets the rate at which the variable data values are updated.
    /// If used, shall be set before starting updating the mimics view.
    /// </summary>
    public TimeSpan VariableDataLiveUpdateRate
    {
        get => m_variableDataLiveUpdateRate;
        set => m_variableDataLiveUpdateRate = value;
    }

    /// <summary>
    /// Gets or sets the rate at which the other data values are updated.
    /// If used, shall be set before starting to update the mimics view.
    /// </summary>
    public TimeSpan OtherDataLiveUpdateRate
    {
        get => m_otherDataLiveUpdateRate;
        set => m_otherDataLiveUpdateRate = value;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MimicDataManager"/> class.
    /// </summary>
    /// <param name="dataProvider">The application to be used for data acquisition.</param>
    public MimicDataManager(IDataHandlingDataProvider dataProvider) : base(dataProvider)
    {
    }

    #endregion

    #region Methods

    /// <inheritdoc />
    /// <remarks>Data for the mimic view is just visualized, it has to return false.</remarks>
    protected override bool IsCurrentTimeRangeSupportingSmartLoading { get => false; }

    /// <inheritdoc />
    /// <remarks>Is overwritten to apply live filters.</remarks>
    public override void UpdateFilters(
        bool timeRangeChanged,
        bool clearData = false,
        bool applyFilters = true,
        bool forceFullRefresh = false)
    {
        // Filters are re-applied only when the live criteria were actually rebuilt in this call.
        var filteredTimeRangeCriteriaUpdated = false;
        lock (FilterModificationLock)
        {
            // Both criteria must exist before they can be switched to live mode; until then only
            // the base update runs.
            if (VariablesDataFilterTimeRangeCriterion != null && OtherDataFilterTimeRangeCriterion != null)
            {

                UpdateFilterToLiveData();
                filteredTimeRangeCriteriaUpdated = true;
                // Calls the parameterless overload, which is not shown here; the criterion
                // overload below always returns zero load.
                m_currentPerformanceLoadData = ComputePerformanceLoad();
            }
            // The base is called with its defaults, so timeRangeChanged, clearData and
            // forceFullRefresh from this call are not passed on.
            base.UpdateFilters();
            if (filteredTimeRangeCriteriaUpdated && Started && applyFilters)
            {
                ApplyFilters(forceFullRefresh);
            }
        }
    }

    /// <inheritdoc />
    protected override PerformanceLoadData ComputePerformanceLoad(HistoricalTimeRangeCriterion criterion) => new (0, 0);


    /// <inheritdoc />
    protected override void UpdateStateFilter()
    {
    }

    /// <summary>
    /// A new criterion is built on each call, so a rate changed since the last update takes effect
    /// on the next UpdateFilters.
    /// </summary>
    private static LiveTimeRangeCriterion GetVariableDataLiveCriterion()
    {
        // Starting with an empty buffer and dropping the oldest samples keeps the buffer at most
        // BufferDuration long.
        return new LiveTimeRangeCriterion
        {
            UpdateRate = Lantaria.Duration.FromTimeSpan(m_variableDataLiveUpdateRate),
            IsStartWithEmptyBuffer = true,
            BufferLimitationMode = BufferLimitationMode.ByTimeSpan,
            BufferDuration = Lantaria.Duration.FromTimeSpan(m_variableDataLiveDataBufferDuration)
        };
    }

    private static LiveTimeRangeCriterion GetOtherDataLiveCriterion()
    {
        return new LiveTimeRangeCriterion
        {
            UpdateRate = Lantaria.Duration.FromTimeSpan(m_otherDataLiveUpdateRate),
            IsStartWithEmptyBuffer = true,
            BufferLimitationMode = BufferLimitationMode.ByTimeSpan,
            BufferDuration = Lantaria.Duration.FromTimeSpan(m_otherDataLiveDataBufferDuration)
        };
    }

    private void UpdateFilterToLiveData()
    {
        var variableDataLiveTimeRangeCriterion = GetVariableDataLiveCriterion();
        var otherDataLiveTimeRangeCriterion = GetOtherDataLiveCriterion();

        // Copies the live settings into the existing filter criterion rather than replacing it.
        UpdateLiveData(variableDataLiveTimeRangeCriterion, VariablesDataFilterTimeRangeCriterion);
        UpdateLiveData(otherDataLiveTimeRangeCriterion, OtherDataFilterTimeRangeCriterion);

        //State data all
        StatesFilterTimeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Live;
        // States must cover every stream, so their buffer is the longest of the two and their rate
        // the fastest.
        StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.IsStartWithEmptyBuffer = true;
        StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.BufferLimitationMode = BufferLimitationMode.ByTimeSpan;

        //Look for the biggest BufferDuration and the smallest update rate
        var bufferDuration = m_variableDataLiveDataBufferDuration > m_otherDataLiveDataBufferDuration ? m_variableDataLiveDataBufferDuration : m_otherDataLiveDataBufferDuration;
        // Example: variable rate 1 s and other rate 2 s gives a state update rate of 1 s; the
        // buffer stays 30 minutes.
        var updateRate = m_variableDataLiveUpdateRate < m_otherDataLiveUpdateRate ? m_variableDataLiveUpdateRate : m_otherDataLiveUpdateRate;

        StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.BufferDuration = Lantaria.Duration.FromTimeSpan(bufferDuration);
        // Converts twice, which gives the same duration as converting once, assuming the round
        // trip keeps the value.
        StatesFilterTimeRangeCriterion.LiveTimeRangeCriterion.UpdateRate = Lantaria.Duration.FromTimeSpan(Lantaria.Duration.FromTimeSpan(updateRate));
    }

    #endregion
}
