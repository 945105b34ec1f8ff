/*
 * Draws a spider chart from a SpiderAxisSystem, giving each visible SingleData one spoke: a
 * ChartSpiderValueAxis kept in a dictionary keyed by that SingleData, and a SpiderChartSeries kept
 * in a list guarded by a reader-writer lock. Initialize builds everything from the axis system's
 * list, and only then subscribes to axis system and plot model events. Dispose unsubscribes and
 * removes every entry, shown or hidden. Hidden entries are parked and watched for a visibility
 * change. A change rebuilds the axes after the newly shown one, so insertion order follows display
 * order. Most changes run between ChartAdapter.BeginUpdate and EndUpdate, and titles, display
 * indexes and series values are recomputed afterwards.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
namespace ch.AlraBex.Lantaria.Client.Chart;

public class SpiderChart : Chart
{
    /// <summary>
    /// Shared by all instances; each debug line carries the instance hash code so that traces from
    /// several charts can be told apart.
    /// </summary>
    private static readonly Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(nameof(SpiderChart));

    /// <summary>
    /// Holds one series per displayed SingleData. Every read and write of this list happens under
    /// m_spiderChartSeriesLock.
    /// </summary>
    private readonly List<SpiderChartSeries> m_spiderChartSeriesList;
    /// <summary>
    /// Recursion support is needed because RemoveSingleData holds the write lock while
    /// RemoveChartAxis calls RefreshDisplayIndexes, which enters the read lock on the same thread.
    /// </summary>
    private readonly ReaderWriterLockSlim m_spiderChartSeriesLock = new(LockRecursionPolicy.SupportsRecursion);
    /// <summary>
    /// Its keys are exactly the SingleData entries that currently have an axis. Entries are added
    /// only by AddChartAxis and removed only by RemoveChartAxis.
    /// </summary>
    private readonly Dictionary<SingleData, ChartSpiderValueAxis> m_chartSpiderValueAxisBySingleData;
    /// <summary>
    /// Records which ValueAxis instances already carry this chart's four handlers, so that the
    /// handlers are attached at most once per ValueAxis.
    /// </summary>
    private readonly List<ValueAxis> m_valueAxesWithAttachedEventHandlers;
    /// <summary>
    /// Displayed, visible entries in the order they were added. ShowHideSingleData and
    /// HandleEndUpdateRanks rely on positions in this list.
    /// </summary>
    private readonly List<SingleData> m_singleDatas;
    /// <summary>
    /// Entries added while not visible. Each one is subscribed to VisibleStateChanged, so that
    /// showing it again reaches ShowHideSingleData.
    /// </summary>
    private readonly List<SingleData> m_hiddenSingleDatas;
    /// <summary>
    /// Dimensions whose ValueChanging opened a ChartAdapter update that no ValueChanged has closed
    /// yet. The list is locked on itself.
    /// </summary>
    private readonly List<SingleDataDimension> m_singleDataDimensionInBeginUpdate = new List<SingleDataDimension>();

    public event ch.AlraBex.Lantaria.EventHandler<SpiderChart, System.EventArgs> ShowLabelsChanged;
    public event ch.AlraBex.Lantaria.EventHandler<SpiderChart, ch.AlraBex.Lantaria.EventArgs<SingleData>> SingleDataAdded;
    public event ch.AlraBex.Lantaria.EventHandler<SpiderChart, ch.AlraBex.Lantaria.EventArgs<SingleData>> SingleDataRemoved;

    /// <summary>
    /// Evaluated lazily and re-sorted on every enumeration. For example, keys with DisplayIndex 2,
    /// 0 and 1 yield their axes in the order 0, 1, 2.
    /// </summary>
    public IEnumerable<ChartSpiderValueAxis> SpiderChartAxes => m_chartSpiderValueAxisBySingleData
        .OrderBy(kv => kv.Key.DisplayIndex)
        .Select(kv => kv.Value);
    public override IEnumerable<ChartAxis> ChartAxes => SpiderChartAxes;

    public SpiderAxisSystem SpiderAxisSystem { get; }

    #region Chart members

    /// <summary>
    /// Single() throws unless the axis system holds exactly one axis.
    /// </summary>
    public override SeriesDimensionType SeriesDimensionType => SpiderAxisSystem.Axes.Single().SeriesDimensionType;

    public bool ShowLabels
    {
        get => m_showLabels;
        set
        {
            // An unchanged value returns early, so ShowLabelsChanged fires only on a real change.
            if (value == m_showLabels)
            {
                return;
            }
            m_showLabels = value;
            NotifyShowLabelsChanged();
        }
    }
    private bool m_showLabels;

    public bool ShowAxisTitles
    {
        get => m_showAxisTitles;
        set
        {
            // Unlike ShowLabels, the value is pushed to every axis even when it has not changed,
            // and no event is raised.
            m_showAxisTitles = value;
            RefreshShowAxisTitles();
        }
    }
    private bool m_showAxisTitles;

    #endregion

    #region Constructors

    /// <summary>
    /// The ChartAdapter and the name-manager subscription are set up here. Axis system and plot
    /// model events wait until Initialize, so no handler fires before the chart is built.
    /// </summary>
    public SpiderChart(IChartOwner owner, SpiderAxisSystem axisSystem) : base(owner, axisSystem, false)
    {
        if (axisSystem == null)
            throw new ArgumentNullException("axisSystem");

        this.SpiderAxisSystem = axisSystem;
        m_spiderChartSeriesList = new List<SpiderChartSeries>();
        m_chartSpiderValueAxisBySingleData = new Dictionary<SingleData, ChartSpiderValueAxis>();
        m_valueAxesWithAttachedEventHandlers = new List<ValueAxis>();
        m_singleDatas = new List<SingleData>();
        m_hiddenSingleDatas = new List<SingleData>();

        LoadChartAdapter();
        RegisterHierarchicalNameManagerEvents();

        _logger.Debug("SpiderChart created ({0:X8})", this.GetHashCode());
    }

    #endregion

    #region IDispose

    /// <summary>
    /// Events are detached first so that no handler re-enters while entries are torn down. All
    /// removals share one adapter update.
    /// </summary>
    public override void Dispose()
    {
      this.UnregisterHierarchicalNameManagerEvents();
      UnregisterPlotModelEvents();
      UnregisterAxisSystemEvents();

      ChartAdapter.BeginUpdate();
      try
      {
        // ToArray takes a snapshot because RemoveSingleData removes items from m_singleDatas, and
        // enumerating the live list would throw. Union drops duplicates.
        foreach (var singleData in m_singleDatas.Union(m_hiddenSingleDatas).ToArray())
        {
          RemoveSingleData(singleData);
        }
      }
      finally
      {
        ChartAdapter.EndUpdate();
      }

      base.Dispose();
      _logger.Debug("SpiderChart disposed ({0:X8})", this.GetHashCode());
    }

    #endregion

    #region Overrides

    /// <summary>
    /// The display indexes are assigned before any entry is added, so that CreateChartAxis receives
    /// them. The events are registered only after EndUpdate.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();

        ChartAdapter.BeginUpdate();
        try
        {
            // For example, with ranks 1, 2 and 3, where rank 2 has data but is not visible, the
            // indexes become 0, -1 and 1.
            RefreshSingleDataDisplayIndexes(SpiderAxisSystem.SingleDataList);
            foreach (var singleData in SpiderAxisSystem.SingleDataList)
            {
                // The default doRefresh is true, so titles and display indexes are recomputed
                // after each added entry.
                AddSingleData(singleData);
            }

            ChartAxes.ForEach(a => a.Initialize());
            RefreshAllSeriesValues();
        }
        finally
        {
            ChartAdapter.EndUpdate();
        }

        RegisterAxisSystemEvents();
        RegisterPlotModelEvents();
        _logger.Debug("SpiderChart initialized ({0:X8})", this.GetHashCode());
    }

    protected virtual SpiderChartSeries CreateSpiderChartSeries(SingleData singleData, ChartSeriesBaselineMode baselineMode)
        => new SpiderChartSeries(this, singleData, baselineMode);

    /// <summary>
    /// Does nothing here: this chart adds and removes its axes and series from the SpiderAxisSystem
    /// SingleData events instead.
    /// </summary>
    protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
    {
    }

    protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
    {
    }

    protected override void HandleAxisSystemDataBaselineModeChanged(AxisSystemData axisSystemData)
    {

    }

    /// <summary>
    /// Every displayed entry is removed and then re-added in rank order, so that rank order and
    /// display index order agree. All of this happens inside one adapter update.
    /// </summary>
    protected override void HandleEndUpdateRanks(IDictionary<int, int> modifiedRanks)
    {
        ChartAdapter.BeginUpdate();
        try
        {
            // Remove SingleDatas that needs to be displayed differently
            var needUpdateSingleDataList = new List<SingleData>();
            // Entries are taken from the end of the list so that the remaining positions do not
            // shift. The loop ends because RemoveSingleData removes each entry from m_singleDatas.
            while (m_singleDatas.Any())
            {
                var singleData = m_singleDatas[m_singleDatas.Count - 1];
                needUpdateSingleDataList.Add(singleData);
                RemoveSingleData(singleData);
            }

            foreach (var singleData in needUpdateSingleDataList.OrderBy(sd => sd.DataSeries.Rank))
            {
                // Each entry gets one past the current maximum, or 0 while nothing visible is
                // shown yet; an entry that is neither visible nor has data gets -1. For example,
                // re-adding ranks 1, 2 and 3 gives 0, 1 and 2.
                singleData.DisplayIndex = singleData.Visible || singleData.HasData
                  ? (m_singleDatas.Any(sd => sd.Visible) ? (m_singleDatas.Select(sd => sd.DisplayIndex).Max() + 1) : 0)
                  : -1;
                AddSingleData(singleData);
            }

            RefreshAllSeriesValues();
        }
        finally
        {
            ChartAdapter.EndUpdate();
        }
    }

    /// <inheritdoc/>
    protected override void RegisterAxisSystemEvents()
    {
      base.RegisterAxisSystemEvents();

      SpiderAxisSystem.SingleDataAdded += OnAxisSystemSingleDataAdded;
      SpiderAxisSystem.BeforeSingleDataRemoved += OnAxisSystemBeforeSingleDataRemoved;
    }

    protected override void UnregisterAxisSystemEvents()
    {
      SpiderAxisSystem.SingleDataAdded -= OnAxisSystemSingleDataAdded;
      SpiderAxisSystem.BeforeSingleDataRemoved -= OnAxisSystemBeforeSingleDataRemoved;

      base.UnregisterAxisSystemEvents();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// The two plot model events open and close one adapter update around the removal of a series,
    /// so that changes made in between are batched.
    /// </summary>
    private void RegisterPlotModelEvents()
    {
      PlotModel.BeforeSeriesRemoved += OnPlotModelBeforeSeriesRemoved;
      PlotModel.SeriesRemoved += OnPlotModelSeriesRemoved;
    }

    private void UnregisterPlotModelEvents()
    {
      PlotModel.BeforeSeriesRemoved -= OnPlotModelBeforeSeriesRemoved;
      PlotModel.SeriesRemoved -= OnPlotModelSeriesRemoved;
    }

    /// <summary>
    /// The Contains check keeps a ValueAxis shared by several SingleData from receiving duplicate
    /// handlers, which would refresh the chart several times per event.
    /// </summary>
    private void RegisterValueAxisEvents(ValueAxis valueAxis)
    {
      // prevent same subscription to be attached several times
      if (!m_valueAxesWithAttachedEventHandlers.Contains(valueAxis))
      {
        valueAxis.ValueModeChanged += OnValueAxisValueModeChanged;
        valueAxis.UnitChanged += OnValueAxisUnitChanged;
        valueAxis.RectifierChanged += OnValueAxisRectifierChanged;
        valueAxis.RangeChanged += OnValueAxisRangeChanged;

        m_valueAxesWithAttachedEventHandlers.Add(valueAxis);
      }
    }

    /// <summary>
    /// Detaching drops the axis from the tracking list, so a later RegisterValueAxisEvents attaches
    /// the handlers again.
    /// </summary>
    private void UnregisterValueAxisEvents(ValueAxis valueAxis)
    {
      if (m_valueAxesWithAttachedEventHandlers.Contains(valueAxis))
      {
        valueAxis.RangeChanged -= OnValueAxisRangeChanged;
        valueAxis.ValueModeChanged -= OnValueAxisValueModeChanged;
        valueAxis.UnitChanged -= OnValueAxisUnitChanged;
        valueAxis.RectifierChanged -= OnValueAxisRectifierChanged;

        m_valueAxesWithAttachedEventHandlers.Remove(valueAxis);
      }
    }

    /// <summary>
    /// Attached in the constructor and detached in Dispose, unlike the other subscriptions, which
    /// wait for Initialize.
    /// </summary>
    private void RegisterHierarchicalNameManagerEvents()
    {
        this.AxisSystem.PlotModel.HierarchicalNameManager.PathsChanged += OnHierarchicalNameManagerPathsChanged;
    }

    private void UnregisterHierarchicalNameManagerEvents()
    {
        this.AxisSystem.PlotModel.HierarchicalNameManager.PathsChanged -= OnHierarchicalNameManagerPathsChanged;
    }

  private void  NotifySingleDataAdded(SingleData singleData)
  {
  SingleDataAdded?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<SingleData> (singleData)) ;
  }
  private void NotifySingleDataRemoved(SingleData singleData)
  {
    SingleDataRemoved?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<SingleData>(singleData));
  }
    /// <summary>
    /// A visible entry gets its events, an axis, a series and a dictionary slot; a hidden one is
    /// only parked and watched. Passing doRefresh false lets batch callers defer the title and
    /// index refresh to one call at the end.
    /// </summary>
    private void AddSingleData(SingleData singleData, bool doRefresh = true)
    {
        if (singleData.Visible)
        {
            RegisterSingleDataEvents(singleData);
            RegisterSingleDataDimensionEvents(singleData.Dimension);
            ChartAdapter.BeginUpdate();
            try
            {
                // DisplayIndex becomes the axis index. CreateChartAxis replaces a value of 0 or
                // below with the current axis count.
                var chartAxis = CreateChartAxis(singleData.Dimension.ValueAxis, singleData.DisplayIndex);
                chartAxis.Initialize();

                m_spiderChartSeriesLock.EnterWriteLock();
                try
                {
                    SpiderChartSeries spiderChartSeries = new SpiderChartSeries(
                        this,
                        singleData,
                        ChartSeriesBaselineMode.Measure);
                    m_spiderChartSeriesList.Add(spiderChartSeries);
                }
                finally
                {
                    m_spiderChartSeriesLock.ExitWriteLock();
                }

                // This throws InvalidOperationException if this SingleData already has an axis.
                AddChartAxis(chartAxis, singleData, doRefresh);
                m_singleDatas.Add(singleData);
            }
            finally
            {
                ChartAdapter.EndUpdate();
            }            
            // Raised after EndUpdate, so subscribers see the finished state.
            NotifySingleDataAdded(singleData);
        }
        else
        {
            // Hidden entries get no dimension events, because they have no series to update.
            singleData.VisibleStateChanged += OnSingleDataVisibleStateChanged;

            m_hiddenSingleDatas.Add(singleData);
        }
    }

    /// <summary>
    /// This can be called for entries without a series or an axis: both lookups tolerate absence,
    /// and the lists ignore missing items. SingleOrDefault throws if two series share one
    /// dimension. SingleDataRemoved is raised for every call.
    /// </summary>
    private void RemoveSingleData(SingleData singleData)
    {
        UnregisterSingleDataEvents(singleData);
        UnregisterSingleDataDimensionEvents(singleData.Dimension);
        ChartAdapter.BeginUpdate();
        try
        {

            m_spiderChartSeriesLock.EnterWriteLock();
            try
            {
                SpiderChartSeries spiderChartSeries =
                    m_spiderChartSeriesList.SingleOrDefault(s => s.SingleDataDimension == singleData.Dimension);
                if (spiderChartSeries != null)
                {
                    m_spiderChartSeriesList.Remove(spiderChartSeries);
                    spiderChartSeries.Dispose();
                    _logger.Debug("Disposed SpiderChartSeries {0:X8}", spiderChartSeries.GetHashCode());
                }

                ChartSpiderValueAxis chartAxis;
                if (m_chartSpiderValueAxisBySingleData.TryGetValue(singleData, out chartAxis))
                {
                    // RemoveChartAxis refreshes titles and indexes while the write lock is held,
                    // which relies on the lock's recursion support.
                    RemoveChartAxis(chartAxis, singleData);
                    chartAxis.Dispose();
                    _logger.Debug("Disposed ChartSpiderValueAxis {0:X8}", chartAxis.GetHashCode());
                }
            }
            finally
            {
                m_spiderChartSeriesLock.ExitWriteLock();
            }

            m_singleDatas.Remove(singleData);
            RefreshAllSeriesValues();
        }
        finally
        {
            ChartAdapter.EndUpdate();
        }
        NotifySingleDataRemoved(singleData);
    }

    /// <summary>
    /// Each SingleData may own one axis. With doRefresh set, the titles and indexes are recomputed
    /// right away.
    /// </summary>
    private void AddChartAxis(ChartSpiderValueAxis chartAxis, SingleData singleData, bool doRefresh)
    {
        if (m_chartSpiderValueAxisBySingleData.Keys.Contains(singleData))
        {
            throw new InvalidOperationException("the same axis must be added only once");
        }

        m_chartSpiderValueAxisBySingleData.Add(singleData, chartAxis);
        RegisterValueAxisEvents(chartAxis.ValueAxis);

        if (doRefresh)
        {
          RefreshAxisTitles();
          RefreshDisplayIndexes();
        }

    _logger.Debug("Added ChartValueAxis {0:X8}.", chartAxis.GetHashCode());
    }

    /// <summary>
    /// Throws if the SingleData has no axis. RemoveSingleData calls this only after TryGetValue has
    /// found one.
    /// </summary>
    private void RemoveChartAxis(ChartValueAxis chartAxis, SingleData singleData)
    {
        if (!m_chartSpiderValueAxisBySingleData.Keys.Contains(singleData))
        {
            throw new InvalidOperationException("the to remove chart axis was never added");
        }

        m_chartSpiderValueAxisBySingleData.Remove(singleData);
        UnregisterValueAxisEvents(chartAxis.ValueAxis);

        RefreshAxisTitles();
        RefreshDisplayIndexes();

        _logger.Debug("Removed ChartValueAxis {0:X8}.", chartAxis.GetHashCode());
    }

    private ChartSpiderValueAxis CreateChartAxis(ValueAxis valueAxis, int? axisIndex = null)
    {
        // For example, an index of 3 stays 3, while an index of 0 or null with two axes already
        // present becomes 2.
        axisIndex = (axisIndex.HasValue && axisIndex.Value > 0) ? axisIndex.Value : m_chartSpiderValueAxisBySingleData.Count;

        // In Single YAxisMode, only the axis at index 0 shows its title; in any other mode, every
        // axis does.
        var showAxisTitle = this.PlotModel.YAxisMode == YAxisMode.Single ? axisIndex == 0 : true;

        var chartAxis = new ChartSpiderValueAxis(this, valueAxis, axisIndex.Value, this.ShowAxisTitles, showAxisTitle);
        _logger.Debug("ChartSpiderValueAxis {0:X8} created.", chartAxis.GetHashCode());

        return chartAxis;
    }

    /// <summary>
    /// The read lock lets refreshes run alongside each other, but never while a series is being
    /// added or removed.
    /// </summary>
    private void RefreshAllSeriesValues()
    {
      m_spiderChartSeriesLock.EnterReadLock();
      try
      {
        m_spiderChartSeriesList.ForEach(s => s.RefreshSeriesValue());
      }
      finally
      {
        m_spiderChartSeriesLock.ExitReadLock();
      }
    }

    /// <summary>
    /// The series are copied out sorted by rank, and the i-th series is paired with the i-th axis
    /// in display order. An entry that has data but is not visible gets -1 and uses no number. For
    /// example, visible, hidden and visible give 0, -1 and 1.
    /// </summary>
    private void RefreshDisplayIndexes()
    {
      int visibleIndex = 0;

      m_spiderChartSeriesLock.EnterReadLock();
      IEnumerable<SpiderChartSeries> spiderChartSeries;
      try
      {
        spiderChartSeries = m_spiderChartSeriesList.OrderBy(s => s.SingleData.DataSeries.Rank)
                                                   .ToArray();
      }
      finally
      {
        m_spiderChartSeriesLock.ExitReadLock();
      }

      var chartAxeS = SpiderChartAxes.ToArray();

      // The loop relies on there being one axis per series: AddSingleData and RemoveSingleData
      // create and remove them together.
      for (var i = 0; i < spiderChartSeries.Count(); i++)
      {
        var series = spiderChartSeries.ElementAt(i);
        var axis = chartAxeS.ElementAt(i);
        int axisIndex = series.SingleData.HasData && !series.Visible ? -1 : visibleIndex++;
        series.DisplayIndex = axisIndex;
        axis.AxisIndex = axisIndex;
      }

      RefreshAllSeriesValues();
    }

    /// <summary>
    /// Applies the same numbering rule as RefreshDisplayIndexes, but to the SingleData objects
    /// themselves. Initialize uses it before any axis exists.
    /// </summary>
    private static void RefreshSingleDataDisplayIndexes(IEnumerable<SingleData> singleDatas)
    {
      var singleDataS = singleDatas.OrderBy(s => s.DataSeries.Rank).ToArray();
      int visibleIndex = 0;

      for (var i = 0; i < singleDataS.Count(); i++)
      {
        var singleData = singleDataS.ElementAt(i);
        int axisIndex = singleData.HasData && !singleData.Visible ? -1 : visibleIndex++;
        singleData.DisplayIndex = axisIndex;
      }
    }

    private void RefreshAxisTitles()
    {
      // show the units only if there are at least two different units
      bool includeUnits = SpiderChartAxes.Select(a => a.ValueAxis.Unit).Distinct().Count() > 1;
      // For example, the units V, V and A give two distinct units, so every title carries its
      // unit. With V, V and V, only the first axis in display order shows the unit line.
      int i = 0;
      foreach (ChartSpiderValueAxis axis in SpiderChartAxes)
      {
        axis.Title = GetAxisTitle(axis, includeUnits || i == 0);
        i++;
      }
    }

    private void RefreshShowAxisTitles()
    {
      foreach (ChartSpiderValueAxis axis in SpiderChartAxes)
      {
        axis.ShowAxisTitle = this.ShowAxisTitles;
      }
    }

    /// <summary>
    /// The Single lookup throws if the axis is not in the dictionary. The name part comes from the
    /// hierarchical name manager, and the unit line is appended after a newline.
    /// </summary>
    private string GetAxisTitle(ChartValueAxis axis, bool includeUnits)
    {
      var series = m_chartSpiderValueAxisBySingleData.Single(kv => kv.Value == axis).Key.DataSeries;
      string sindex = this.PlotModel.HierarchicalNameManager.GetNameSpecificPart(series.HierarchicalNamedNode, NamingOptions.All);
      string unitString = axis.GetTitle();
      if (!includeUnits)
      {
        return sindex;
      }

      return sindex + Environment.NewLine + unitString;
    }

    /// <summary>
    /// Recreates current chart axis adding if not displayed or deleting, 
    /// then adding if displayed in place of current value axis and resets the 
    /// <see cref="ChartValueAxis.AxisIndex"/> property of the current chart 
    /// axis adding if not displayed or deleting
    /// </summary>
    private void ShowHideSingleData(SingleData singleDataToHide)
    {

        // Showing re-adds the entry together with every displayed entry at or after its index, so
        // that list order keeps matching display order. Hiding removes its axis and series and
        // parks it. Both paths renumber at the end.
        ChartAdapter.BeginUpdate();
        try
        {
            if (singleDataToHide.Visible)
            {
                //Is the single data ready to be displayed?
                if (!singleDataToHide.HasData)
                    return;
                _logger.Debug("Adding ChartSpiderAxis for " + singleDataToHide.Name + "'.");
                // For example, a VisibleRank of 2 plus one lower-ranked displayed entry that is
                // hidden but has data gives 3.
                singleDataToHide.DisplayIndex = singleDataToHide.DataSeries.VisibleRank + m_singleDatas.Count(sd => !sd.Visible && sd.HasData && sd.DataSeries.Rank < singleDataToHide.DataSeries.Rank);
                // The handler is detached here because AddSingleData attaches it again through
                // RegisterSingleDataEvents. Without this step, the handler would run twice per
                // change.
                singleDataToHide.VisibleStateChanged -= OnSingleDataVisibleStateChanged;
                var needUpdateSingleDataList = new List<SingleData>();

                int index = singleDataToHide.DisplayIndex;
                // Each removal shrinks the list, so position index always holds the next entry.
                // For example, with four displayed entries and an index of 1, positions 1, 2 and 3
                // are removed in that order.
                while (m_singleDatas.Count > index)
                {
                    SingleData singleData = m_singleDatas[index];
                    needUpdateSingleDataList.Add(singleData);
                    RemoveSingleData(singleData);
                }

                AddSingleData(singleDataToHide);
                foreach (var singleData in needUpdateSingleDataList)
                {
                    // Uses the same rule as HandleEndUpdateRanks: one past the current maximum, 0
                    // while nothing visible is shown, or -1.
                    singleData.DisplayIndex = singleData.Visible || singleData.HasData
                      ? (m_singleDatas.Any(sd => sd.Visible) ? (m_singleDatas.Select(sd => sd.DisplayIndex).Max() + 1) : 0)
                      : -1;
                    AddSingleData(singleData);
                    m_hiddenSingleDatas.Remove(singleDataToHide);
                }
                _logger.Debug("Added ChartSpiderAxis for " + singleDataToHide.Name + "'.");
            }
            else
            {
                _logger.Debug("Removing ChartSpiderAxis for '" + singleDataToHide.Name + "'...");
                RemoveSingleData(singleDataToHide);
                // RemoveSingleData has just detached the handler, so exactly one subscription
                // remains to notice when the entry is shown again.
                singleDataToHide.VisibleStateChanged += OnSingleDataVisibleStateChanged;

                m_hiddenSingleDatas.Add(singleDataToHide);
                _logger.Debug("Removed ChartSpiderAxis for '" + singleDataToHide.Name + "'.");
            }

            // Renumbers the series and axes after either branch, which also refreshes the series
            // values.
            RefreshDisplayIndexes();
        }
        finally
        {
            ChartAdapter.EndUpdate();
        }
    }

    private void RegisterSingleDataEvents(SingleData singleData)
    {
      singleData.VisibleStateChanged += OnSingleDataVisibleStateChanged;
    }

    private void UnregisterSingleDataEvents(SingleData singleData)
    {
      singleData.VisibleStateChanged -= OnSingleDataVisibleStateChanged;
    }

    private void RegisterSingleDataDimensionEvents(SingleDataDimension singleDataDimension)
    {
      singleDataDimension.ValueChanging += OnSingleDataDimensionValueChanging;
      singleDataDimension.ValueChanged += OnSingleDataDimensionValueChanged;
    }

    private void UnregisterSingleDataDimensionEvents(SingleDataDimension singleDataDimension)
    {
      singleDataDimension.ValueChanging -= OnSingleDataDimensionValueChanging;
      singleDataDimension.ValueChanged -= OnSingleDataDimensionValueChanged;
    }

    #endregion

    #region SpiderAxisSystem event handlers

    /// <summary>
    /// The entries are added in rank order with the refresh deferred, so titles and indexes are
    /// recomputed once for the whole batch.
    /// </summary>
    private void OnAxisSystemSingleDataAdded(object sender, SingleDataAddedEventArgs args)
    {
        ChartAdapter.BeginUpdate();
        try
        {
            foreach (var singleData in args.SingleDataList.OrderBy(sd => sd.DataSeries.Rank))
            {
                AddSingleData(singleData, false);
            }

            RefreshAxisTitles();
            RefreshDisplayIndexes();
        }
        finally
        {
            ChartAdapter.EndUpdate();
        }
    }

    private void OnAxisSystemBeforeSingleDataRemoved(object sender, SingleDataRemovedEventArgs args)
    {
        ChartAdapter.BeginUpdate();
        try
        {
            // RemoveSingleData detaches the events and drops the axis and series for displayed
            // entries. It changes nothing else for entries without them.
            foreach (var singleData in args.SingleDataList)
            {
                RemoveSingleData(singleData);
            }
            RefreshAllSeriesValues();
        }
        finally
        {
            ChartAdapter.EndUpdate();
        }
    }

    #endregion

    #region SingleData event handlers

    private void OnSingleDataVisibleStateChanged(
        object sender,
        System.EventArgs e)
    {
        _logger.Debug("Start");
        // The sender must be a SingleData; the cast throws otherwise.
        ShowHideSingleData((SingleData)sender);
        _logger.Debug("Done");
    }

    /// <summary>
    /// Opens one adapter update per ValueChanging and records the dimension, so the matching
    /// ValueChanged can close it.
    /// </summary>
    private void OnSingleDataDimensionValueChanging(object sender, System.EventArgs e)
    {
        SingleDataDimension singleDataDimension = (SingleDataDimension)sender;
        lock (m_singleDataDimensionInBeginUpdate)
        {
            m_singleDataDimensionInBeginUpdate.Add(singleDataDimension);
        }

        ChartAdapter.BeginUpdate();
    }

    private void OnSingleDataDimensionValueChanged(object sender, System.EventArgs e)
    {
        SingleDataDimension singleDataDimension = (SingleDataDimension)sender;

        lock (m_singleDataDimensionInBeginUpdate)
        {
            // EndUpdate runs only if a matching ValueChanging was recorded, so an unpaired
            // ValueChanged leaves the update count alone. Duplicate entries close one update each.
            if (m_singleDataDimensionInBeginUpdate.Remove(singleDataDimension))
            {
                ChartAdapter.EndUpdate();
            }
        }
    }

    #endregion

    #region ChartValueAxis event handlers

    /// <summary>
    /// Any change that affects titles rebuilds all of them, because whether units are shown depends
    /// on every axis together.
    /// </summary>
    private void OnValueAxisValueModeChanged(object sender, System.EventArgs e)
    {
        RefreshAxisTitles();
    }

    private void OnValueAxisUnitChanged(object sender, System.EventArgs e)
    {
        RefreshAxisTitles();
    }

    private void OnHierarchicalNameManagerPathsChanged(object sender, bool commonPathChanged)
    {
        RefreshAxisTitles();
    }


  private void OnValueAxisRectifierChanged(object sender, System.EventArgs e)
  {
    RefreshAxisTitles();
  }

  private void OnValueAxisRangeChanged(object sender, System.EventArgs e)
  {
    // The sender is cast to FloatRange only when debug logging is on. Every range change
    // recomputes all series values.
    if (_logger.DebugEnabled)
    {
      var range = (FloatRange)sender;
      _logger.Debug("Range " + range.GetHashCode() + " changed to " + range.Min + " - " + range.Max);
    }

    this.RefreshAllSeriesValues();
  }

  #endregion

  #region PlotModel event handlers

  private void OnPlotModelBeforeSeriesRemoved(
    SeriesDocumentModel sender,
    SeriesRemovedEventArgs args)
  {
    // Relies on SeriesRemoved following each BeforeSeriesRemoved to close this update.
    ChartAdapter.BeginUpdate();
  }

  private void OnPlotModelSeriesRemoved(
    SeriesDocumentModel sender,
    SeriesRemovedEventArgs args)
  {

    ChartAdapter.EndUpdate();
  }

  #endregion

    #region Property notify methods

    /// <summary>
    /// Raised only by the ShowLabels setter, and only after the value has actually changed.
    /// </summary>
    private void NotifyShowLabelsChanged()
    {
        ShowLabelsChanged?.Invoke(this, System.EventArgs.Empty);
    }

    #endregion

}
