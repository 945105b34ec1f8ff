/*
 * Presents a custom time range model to the UI, keeping one child view model per absolute period
 * and relaying events from the model, the data manager and the time zone reference manager to its
 * own subscribers. Assigning Model detaches from the previous model, disposes its child view
 * models and builds new ones. After that, OnAbsolutePeriodsChanged keeps the child list in step by
 * comparing it with the model's periods. The relative time is exposed as a number string and a
 * unit, and each setter rebuilds the Duration. Refresh runs its change notifications through the
 * ISynchronizeInvoke supplied at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;

public class HistoricalDataCustomTimeRangeViewModel :  IDisposable
{
    public event EventHandler<EventArgs> ConfigurationChanged;

    public event EventHandler<DataManager, EventArgs> DataManagerLoadItemsFinished;

    public event EventHandler<DataManager, EventArgs> DataManagerBeginLoadingItems;

    public event EventHandler<EventArgs<IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>, IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>>> AbsolutePeriodsChanged;

    public event EventHandler<object, EventArgs> TimestampTimeZoneChanged;

    /// <summary>
    /// Starts with an empty handler, which outside code cannot remove, so the event always has at
    /// least one subscriber.
    /// </summary>
    public event EventHandler RelativeTimeNumberChanged = delegate(object sender, EventArgs args)
    {
    };

    public event EventHandler RelativeTimeUnitChanged = delegate(object sender, EventArgs args)
    {
    };

    internal event EventHandler<EventArgs> TimeRangeChanged = delegate(object sender, EventArgs args)
    {
    };

    private HistoricalDataCustomTimeRangeModel m_historicalDataCustomTimeRangeModel;

    private readonly DataManager m_dataManager;

    /// <summary>
    /// This is not null-checked, but Refresh and every child view model use it, so a null value
    /// fails only on the first refresh.
    /// </summary>
    private readonly ISynchronizeInvoke m_uithreadInvoker;

    /// <summary>
    /// Holds one child view model per absolute period of the current model; children for newly
    /// added periods are appended at the end.
    /// </summary>
    private readonly List<HistoricalDataAbsoluteTimeRangeViewModel> m_absoluteTimeRanges;

    /// <summary>
    /// These are the units offered for the relative time; the list is fixed to day, hour and minute
    /// and does not depend on the model.
    /// </summary>
    public readonly IEnumerable<DurationUnit> AvailableUnits;

    public HistoricalDataCustomTimeRangeViewModel(DataManager dataManager, ISynchronizeInvoke uithreadInvoker)
    {
        m_dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
        m_uithreadInvoker = uithreadInvoker;
        m_absoluteTimeRanges = new List<HistoricalDataAbsoluteTimeRangeViewModel>();
        AvailableUnits = new[] { DurationUnit.Day, DurationUnit.Hour, DurationUnit.Minute };
        m_dataManager.BeginLoadingItems += OnDataManagerBeginLoadingItems;
        m_dataManager.LoadItemsFinished += OnDataManagerLoadItemsFinished;
        // Subscribes to the shared time zone manager, so time zone changes reach this instance's
        // subscribers no matter which model is set.
        TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
    }

    public HistoricalDataCustomTimeRangeModel Model
    {
        get
        {
            return m_historicalDataCustomTimeRangeModel;
        }
        set
        {
            // The field still holds the old model here, so UnregisterChangeEvent, which reads
            // Model, detaches from the old model before its children are disposed.
            if (m_historicalDataCustomTimeRangeModel != null)
            {
                UnregisterChangeEvent();
                m_absoluteTimeRanges.ForEach(delegate(HistoricalDataAbsoluteTimeRangeViewModel t)
                {
                    t.Dispose();
                });
                m_absoluteTimeRanges.Clear();
            }
            m_historicalDataCustomTimeRangeModel = value;
            if (m_historicalDataCustomTimeRangeModel != null)
            {
                // Each child gets this instance, the UI invoker and the add and delete callbacks,
                // so it can ask for new periods or for its own removal.
                m_absoluteTimeRanges.AddRange(m_historicalDataCustomTimeRangeModel.AbsolutePeriods.Select((HistoricalDataCustomTimeRangeModelAbsolutePeriod p) => new HistoricalDataAbsoluteTimeRangeViewModel(this, m_uithreadInvoker, HandleNewTimeRange, HandleDeleteTimeRange)
                {
                    Model = p
                }));
                // Handlers are attached only after the child list matches the new model, so
                // OnAbsolutePeriodsChanged always diffs against a consistent list.
                RegisterChangeEvent();
            }
        }
    }

    public bool DataManagerStarted => m_dataManager.Started;

    public bool IsRunningFilter { get; set; }

    public bool FilterChanged { get; set; }

    public TimeRangePeriod TimeRangePeriod
    {
        get
        {
            if (m_historicalDataCustomTimeRangeModel != null)
            {
                return m_historicalDataCustomTimeRangeModel.TimeRangePeriod;
            }
            // Without a model, the view reports a relative period of zero duration.
            return TimeRangePeriod.Relative;
        }
        private set
        {
            // This dereferences the model without a null check, so SetTimeRangePeriod needs Model
            // to be set first.
            m_historicalDataCustomTimeRangeModel.TimeRangePeriod = value;
        }
    }

    public Duration RelativeTime
    {
        get
        {
            if (m_historicalDataCustomTimeRangeModel != null)
            {
                return m_historicalDataCustomTimeRangeModel.RelativeTime;
            }
            return Duration.Zero;
        }
        // The value is dropped when no model is set.
        set
        {
            if (m_historicalDataCustomTimeRangeModel != null)
            {
                m_historicalDataCustomTimeRangeModel.RelativeTime = value;
            }
        }
    }

    public string RelativeTimeNumber
    {
        get
        {
            // The invariant culture keeps the digits independent of the user's locale.
            return RelativeTime.Value.ToString(CultureInfo.InvariantCulture);
        }
        set
        {
            // Text that is not an integer is ignored and the current unit is kept, e.g. "15" with
            // unit Hour gives 15 hours, while "1.5" or "abc" changes nothing.
            if (int.TryParse(value, out var result))
            {
                RelativeTime = new Duration(result, RelativeTime.Unit);
            }
        }
    }

    public DurationUnit RelativeTimeUnit
    {
        get
        {
            return RelativeTime.Unit;
        }
        set
        {
            // Only the unit is replaced and the number is not converted, e.g. 15 hours set to Day
            // becomes 15 days.
            RelativeTime = new Duration(RelativeTime.Value, value);
        }
    }

    public IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel> AbsoluteTimeRanges => m_absoluteTimeRanges;

    public void Refresh()
    {
        // The notifications are bundled so they run together on the UI thread;
        // ISynchronizeInvoke.Invoke waits until the delegate has finished.
        Action method = delegate
        {
            this.RelativeTimeNumberChanged?.Invoke(this, EventArgs.Empty);

            this.RelativeTimeUnitChanged?.Invoke(this, EventArgs.Empty);

            m_absoluteTimeRanges.ForEach(delegate(HistoricalDataAbsoluteTimeRangeViewModel r)
            {
                r.Refresh();
            });
        };
        m_uithreadInvoker.Invoke(method, null);
    }

    public void Activate()
    {
        if (!DataManagerStarted)
        {
            DataManagerStart();
        }
    }

    public void Deactivate()
    {
        if (DataManagerStarted)
        {
            DataManagerStop();
        }
    }

    public void MoveAbsoluteTimeRangeBack()
    {
        // Shifting only applies to absolute periods; in relative mode the call throws
        // NotSupportedException. On success each period moves and the UI is refreshed.
        if (TimeRangePeriod == TimeRangePeriod.Absolute)
        {
            m_absoluteTimeRanges.ForEach(delegate(HistoricalDataAbsoluteTimeRangeViewModel r)
            {
                r.MoveAbsoluteTimeRangeBack();
            });
            Refresh();
            return;
        }
        throw new NotSupportedException();
    }

    public void MoveAbsoluteTimeRangeForward()
    {
        if (TimeRangePeriod == TimeRangePeriod.Absolute)
        {
            m_absoluteTimeRanges.ForEach(delegate(HistoricalDataAbsoluteTimeRangeViewModel r)
            {
                r.MoveAbsoluteTimeRangeForward();
            });
            Refresh();
            return;
        }
        throw new NotSupportedException();
    }

    public void ApplyModifications()
    {
        Model?.ApplyModifications();
    }

    public void DataManagerStart()
    {
        m_dataManager.Start();
    }

    public void DataManagerStop()
    {
        m_dataManager.Stop(false);
    }

    public void DataManagerCancelRunningFilter()
    {
        m_dataManager.CancelRunningFilter();
    }

    public void SetTimeRangePeriod(TimeRangePeriod period)
    {
        TimeRangePeriod = period;
    }

    public void Dispose()
    {
        m_dataManager.BeginLoadingItems -= OnDataManagerBeginLoadingItems;
        m_dataManager.LoadItemsFinished -= OnDataManagerLoadItemsFinished;
    }

    private void HandleDeleteTimeRange(HistoricalDataAbsoluteTimeRangeViewModel timeRange)
    {
        // Deletion is refused when only one period is left, so the model cannot be emptied this
        // way. The matching child view model is dropped in OnAbsolutePeriodsChanged once the model
        // reports the change.
        if (m_historicalDataCustomTimeRangeModel.AbsolutePeriods.Count() > 1)
        {
            m_historicalDataCustomTimeRangeModel.RemoveAbsolutePeriod(timeRange.Model);
        }
    }

    private void HandleNewTimeRange()
    {
        m_historicalDataCustomTimeRangeModel.AddAbsolutePeriod(null);
    }

    private void RegisterChangeEvent()
    {
        if (Model != null)
        {
            // The model's TimeRangeChanged is relayed as this class's internal TimeRangeChanged
            // through OnDataCriterionChanged.
            Model.TimeRangeChanged += OnDataCriterionChanged;
            Model.ConfigurationChanged += OnModelConfigurationChanged;
            Model.AbsolutePeriodsChanged += OnAbsolutePeriodsChanged;
        }
    }

    private void UnregisterChangeEvent()
    {
        if (Model != null)
        {
            Model.TimeRangeChanged -= OnDataCriterionChanged;
            Model.ConfigurationChanged -= OnModelConfigurationChanged;
            Model.AbsolutePeriodsChanged -= OnAbsolutePeriodsChanged;
        }
    }

    private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs e)
    {
        // Forwards the manager's own sender rather than this instance.
        this.TimestampTimeZoneChanged?.Invoke(sender, e);
    }

    private void OnDataManagerLoadItemsFinished(DataManager sender, EventArgs args)
    {
        this.DataManagerLoadItemsFinished?.Invoke(sender, args);
    }

    private void OnDataManagerBeginLoadingItems(DataManager sender, EventArgs args)
    {
        this.DataManagerBeginLoadingItems?.Invoke(sender, args);
    }

    private void OnDataCriterionChanged(object sender, EventArgs args)
    {
        // Re-raises the event with this instance as sender and empty arguments, whatever the model
        // sent.
        this.TimeRangeChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnModelConfigurationChanged(object sender, EventArgs args)
    {
        this.ConfigurationChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnAbsolutePeriodsChanged(object sender, EventArgs e)
    {
        // Two sets are computed by equality through Contains: children whose period has left the
        // model, and periods that have no child yet. Example: children for A and B with the model
        // now holding A and C gives removed [B] and added [C].
        List<HistoricalDataAbsoluteTimeRangeViewModel> list = m_absoluteTimeRanges.Where((HistoricalDataAbsoluteTimeRangeViewModel tr) => !m_historicalDataCustomTimeRangeModel.AbsolutePeriods.Contains(tr.Model)).ToList();
        List<HistoricalDataCustomTimeRangeModelAbsolutePeriod> list2 = m_historicalDataCustomTimeRangeModel.AbsolutePeriods.Where((HistoricalDataCustomTimeRangeModelAbsolutePeriod p) => !m_absoluteTimeRanges.Select((HistoricalDataAbsoluteTimeRangeViewModel t) => t.Model).Contains(p)).ToList();
        foreach (HistoricalDataAbsoluteTimeRangeViewModel historicalDataAbsoluteTimeRangeViewModel in list)
        {
            historicalDataAbsoluteTimeRangeViewModel.Dispose();
            // Each stale child is disposed before it is removed, as in the Model setter.
            m_absoluteTimeRanges.Remove(historicalDataAbsoluteTimeRangeViewModel);
        }
        List<HistoricalDataAbsoluteTimeRangeViewModel> list3 = new List<HistoricalDataAbsoluteTimeRangeViewModel>();
        foreach (HistoricalDataCustomTimeRangeModelAbsolutePeriod historicalDataCustomTimeRangeModelAbsolutePeriod in list2)
        {
            // New children are wired exactly as in the Model setter, so added and initial periods
            // behave the same.
            HistoricalDataAbsoluteTimeRangeViewModel item = new HistoricalDataAbsoluteTimeRangeViewModel(this, m_uithreadInvoker, HandleNewTimeRange, HandleDeleteTimeRange)
            {
                Model = historicalDataCustomTimeRangeModelAbsolutePeriod
            };
            list3.Add(item);
            m_absoluteTimeRanges.Add(item);
        }
        // The first argument carries the added children and the second the removed ones; the
        // removed children are already disposed when subscribers receive them.
        this.AbsolutePeriodsChanged?.Invoke(this, new EventArgs<IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>, IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>>(list3, list));
    }
}
