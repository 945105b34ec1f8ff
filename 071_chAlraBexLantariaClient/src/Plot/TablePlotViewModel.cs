/*
 * Connects a table plot model to a table view and re-raises the model's changes as this view
 * model's own events. Changes to measurements and display mode are passed on to the view directly.
 * The model's other notifications are forwarded with the model as sender. The view model also
 * holds a global time range, a global quality and a list of quality errors, and each of these
 * raises its own event when set. The time range can be driven by the action bar's selected
 * timestamp.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;
using EventHandler = System.EventHandler;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TablePlotViewModel : BasePlotViewModel, IPlotViewModelWithActionBar
    {
        #region Events

        /// <summary>
        /// Declared with 'new', these events hide the base class events of the same name. Code that
        /// subscribes through a BasePlotViewModel reference therefore attaches to the base events,
        /// not to these.
        /// </summary>
        public new event EventHandler<TablePlotModel, EventArgs<bool>> MeasurementPathsChanged;
        public event EventHandler<TablePlotModel, System.EventArgs> AlarmStateDisplayedChanged;
        public event EventHandler<TablePlotModel, System.EventArgs> AmplitudeVisibleChanged;
        public event EventHandler<TablePlotModel, System.EventArgs> FrequencyVisibleChanged;
        public event EventHandler<TablePlotModel, System.EventArgs> PhaseVisibleChanged;
        public new event EventHandler TitleChanged;

        public new event EventHandler<SeriesDocumentModel, SeriesRemovedEventArgs> SeriesRemoved;
        public new event EventHandler<SeriesDocumentModel, SeriesRemovedEventArgs> AllSeriesRemoved;

        public new event EventHandler<TablePlotViewModel, System.EventArgs> GlobalTimeRangeChanged;
        public new event EventHandler<TablePlotViewModel, System.EventArgs> GlobalQualityChanged;
        public new event EventHandler<TablePlotViewModel, System.EventArgs> QualityErrorsChanged;

        /// <summary>
        /// Re-raised from the table view, not from the model.
        /// </summary>
        public event EventHandler TablePlotRowAdded;

        public new event EventHandler TablePlotDisplayModeChanged;

        #endregion

        #region Members

        /// <summary>
        /// Holds the range exactly as it was set; conversion happens only on read.
        /// </summary>
        private TimeRange m_globalTimeRange;

        private readonly ITablePlotView m_tablePlotView;

        private TablePlotModel m_tablePlotModel;

        private IEnumerable<string> m_qualityErrors;

        private LantariaQuality m_globalQuality;

        #endregion Member

        /// <summary>
        /// The model is set before the view exists, so model handlers are already attached by the
        /// time m_tablePlotView is created. The view is built here from this instance and cannot be
        /// replaced afterwards.
        /// </summary>
        public TablePlotViewModel(PlotDataManager plotDataManager, TablePlotModel tablePlotModel)
        {
            PlotDataManager = plotDataManager;
            TablePlotModel = tablePlotModel;

            m_tablePlotView = new ch.AlraBex.Lantaria.Client.Winform.Plot.TablePlotView(this);
            m_tablePlotView.TablePlotRowAdded += TablePlotViewOnTablePlotRowAdded;

            TablePlotActionBarViewModel = new TablePlotActionBarViewModel(tablePlotModel);
            // The timestamp handler is attached once and never detached.
            TablePlotActionBarViewModel.SelectedTimestampChanged += OnActionBarSelectedTimestampChanged;
        }

        #region Property

        public System.ComponentModel.ISynchronizeInvoke UiThreadInvoker
        {
            get => m_uiThreadInvoker;
            // The invoker is forwarded to the view so that view updates can be marshalled onto the
            // UI thread.
            set
            {
                m_uiThreadInvoker = value;
                if (m_tablePlotView != null)
                {
                    m_tablePlotView.UiThreadInvoker = value;
                }
            }
        }
        private System.ComponentModel.ISynchronizeInvoke m_uiThreadInvoker;

        public ITablePlotView TablePlotView => m_tablePlotView;

        #region TimeRanges

        /// <summary>
        /// Absolute global range in local time (or set to null for live global range)
        /// </summary>
        public override TimeRange GlobalTimeRange
        {
            // Each bound passes through TimestampTimeZoneReferenceManager on read, so callers get
            // converted copies, while null still means a live range.
            get => m_globalTimeRange == null ? null : new TimeRange(TimestampTimeZoneReferenceManager.Instance.Convert(m_globalTimeRange.Min), TimestampTimeZoneReferenceManager.Instance.Convert(m_globalTimeRange.Max));
            set
            {
                // Two nulls, or equal ranges, count as no change and raise nothing. The comparison
                // uses the unconverted stored value.
                if (value == null && m_globalTimeRange == null ||
                    value != null && m_globalTimeRange != null && value.Equals(m_globalTimeRange))
                {
                    return;
                }
                m_globalTimeRange = value;

                NotifyGlobalTimeRangeChanged();
            }
        }



        #endregion TimeRanges

        public override IPlotExporter PlotExporter => CustomPlotExporter<TablePlotExporter, TablePlot>.Instance;

        public HierarchicalNameManager HierarchicalNameManager => m_tablePlotModel?.HierarchicalNameManager;

        public bool RefreshEnabled => true;

        #region Quality

        public LantariaQuality GlobalQuality
        {
            get => m_globalQuality;
            // This raises GlobalQualityChanged only when the new value differs from the current
            // one under Equals.
            set
            {
                if (value.Equals(m_globalQuality))
                {
                    return;
                }
                m_globalQuality = value;

                NotifyGlobalQualityChanged();
            }
        }

        /// <summary>
        /// Potential alarms on acquisition settings that might lead to inconsistent data being visualized on this plot
        /// If enumerable is null, don't show the error message at all
        /// If length of enumeration is zero, show a default error message
        /// If length > 0, show given messages
        /// </summary>
        public IEnumerable<string> QualityErrors
        {
            get => m_qualityErrors;
            // Unlike GlobalQuality, this notifies on every assignment, even when the same value is
            // set again.
            set
            {
                m_qualityErrors = value;
                NotifyQualityErrorsChanged();
            }
        }

        #endregion Quality

        public TablePlotModel TablePlotModel
        {
            get => m_tablePlotModel;
            // Handlers are detached from the old model before the field changes, then attached to
            // the new one. The reverse order would leave handlers on the old model or attach them
            // twice. Setting null only detaches.
            set
            {
                UnregisterTablePlotModelEvents();
                m_tablePlotModel = value;
                RegisterTablePlotViewModelEvents();
            }
        }

        public TablePlotActionBarViewModel TablePlotActionBarViewModel { get; }

        public IActionBarViewModel ActionBarViewModel => TablePlotActionBarViewModel;

        public override SeriesDocumentModel Model => m_tablePlotModel;

        public PlotDataManager PlotDataManager { get; }

        #endregion Property

        #region Quality

        /// <summary>
        /// Counts per quality are worked out by QualityHelper, using this view model's data setting
        /// mode.
        /// </summary>
        public Dictionary<LantariaQuality, int> GetSeriesQualities(IDataSeries series)
        {
            return QualityHelper.GetSeriesQualitiesForDataSettingMode(series, this);
        }

        public IEnumerable<string> GetGlobalQualityErrors()
        {
            return QualityHelper.GetGlobalQualityErrorsForDataSettingMode(this);
        }

        private void NotifyQualityErrorsChanged()
        {
            QualityErrorsChanged?.Invoke(this, System.EventArgs.Empty);
        }

        private void NotifyGlobalQualityChanged()
        {
            GlobalQualityChanged?.Invoke(this, System.EventArgs.Empty);
        }


        #endregion Quality

        /// <summary>
        /// This is public so that callers can also raise the event without changing the range.
        /// </summary>
        public void NotifyGlobalTimeRangeChanged()
        {
            GlobalTimeRangeChanged?.Invoke(this, System.EventArgs.Empty);
        }

        #region Events

        private void RegisterTablePlotViewModelEvents()
        {
            // Each subscription below has a matching removal in UnregisterTablePlotModelEvents,
            // and the two lists must stay in step.
            if (TablePlotModel != null)
            {
                TablePlotModel.MeasurementAdded += OnTablePlotModelMeasurementAdded;
                TablePlotModel.MeasurementRemoved += OnTablePlotModelMeasurementRemoved;
                TablePlotModel.AllMeasurementRemoved += OnTablePlotModelAllMeasurementRemoved;
                TablePlotModel.MeasurementPathsChanged += OnTablePlotModelMeasurementPathsChanged;
                TablePlotModel.AlarmStateDisplayedChanged += OnTablePlotModelAlarmStateDisplayedChanged;
                TablePlotModel.AmplitudeVisibleChanged += OnTablePlotModelAmplitudeVisibleChanged;
                TablePlotModel.FrequencyVisibleChanged += OnTablePlotModelFrequencyVisibleChanged;
                TablePlotModel.PhaseVisibleChanged += OnTablePlotModelPhaseVisibleChanged;
                TablePlotModel.TitleChanged += OnTablePlotModelTitleChanged;
                TablePlotModel.SeriesRemoved += OnTablePlotModelSeriesRemoved;
                TablePlotModel.AllSeriesRemoved += OnTablePlotModelAllSeriesRemoved;
                TablePlotModel.TablePlotDisplayModeChanged += OnTablePlotDisplayModeChanged;                
            }
        }

        /// <summary>
        /// The measurement collections are passed straight to the view, which adds or removes the
        /// matching rows.
        /// </summary>
        private void OnTablePlotModelMeasurementAdded(TablePlotModel sender, EventArgs<IEnumerable<SingleDataPlotMeasurements>> args)
        {
            m_tablePlotView.AddMeasurement(args.Data);
        }

        private void OnTablePlotModelMeasurementRemoved(TablePlotModel sender, EventArgs<IEnumerable<SingleDataPlotMeasurements>> args)
        {
            m_tablePlotView.RemoveMeasurement(args.Data);
        }

        private void OnTablePlotModelAllMeasurementRemoved(TablePlotModel sender, System.EventArgs args)
        {
            m_tablePlotView.RemoveAllMeasurements();
        }

        /// <summary>
        /// These forwarders pass the model as sender, not this view model.
        /// </summary>
        private void OnTablePlotModelMeasurementPathsChanged(TablePlotModel sender, EventArgs<bool> args)
        {
            MeasurementPathsChanged?.Invoke(sender, args);
        }

        private void OnTablePlotModelAlarmStateDisplayedChanged(TablePlotModel sender, System.EventArgs args)
        {
            AlarmStateDisplayedChanged?.Invoke(sender, args);
        }
        private void OnTablePlotModelAmplitudeVisibleChanged(TablePlotModel sender, System.EventArgs args)
        {
            AmplitudeVisibleChanged?.Invoke(sender, args);
        }
        private void OnTablePlotModelFrequencyVisibleChanged(TablePlotModel sender, System.EventArgs args)
        {
            FrequencyVisibleChanged?.Invoke(sender, args);
        }
        private void OnTablePlotModelPhaseVisibleChanged(TablePlotModel sender, System.EventArgs args)
        {
            PhaseVisibleChanged?.Invoke(sender, args);
        }

        private void OnTablePlotModelTitleChanged(object sender, System.EventArgs e)
        {
            TitleChanged?.Invoke(sender, e);
        }

        private void OnTablePlotModelSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
        {
            SeriesRemoved?.Invoke(sender, args);
        }

        private void OnTablePlotModelAllSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
        {
            AllSeriesRemoved?.Invoke(sender, args);
        }

        private void TablePlotViewOnTablePlotRowAdded(object sender, System.EventArgs eventArgs)
        {
            TablePlotRowAdded?.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// The view's columns and rows are rebuilt before subscribers are told, so they see the new
        /// layout.
        /// </summary>
        private void OnTablePlotDisplayModeChanged(object sender, System.EventArgs eventArgs)
        {
            m_tablePlotView.ResetColumnsAndRows();
            TablePlotDisplayModeChanged?.Invoke(sender, eventArgs);
        }

        private void UnregisterTablePlotModelEvents()
        {
            if (TablePlotModel != null)
            {
                TablePlotModel.MeasurementAdded -= OnTablePlotModelMeasurementAdded;
                TablePlotModel.MeasurementRemoved -= OnTablePlotModelMeasurementRemoved;
                TablePlotModel.AllMeasurementRemoved -= OnTablePlotModelAllMeasurementRemoved;
                TablePlotModel.MeasurementPathsChanged -= OnTablePlotModelMeasurementPathsChanged;
                TablePlotModel.AlarmStateDisplayedChanged -= OnTablePlotModelAlarmStateDisplayedChanged;
                TablePlotModel.AmplitudeVisibleChanged -= OnTablePlotModelAmplitudeVisibleChanged;
                TablePlotModel.FrequencyVisibleChanged -= OnTablePlotModelFrequencyVisibleChanged;
                TablePlotModel.PhaseVisibleChanged -= OnTablePlotModelPhaseVisibleChanged;
                TablePlotModel.TitleChanged -= OnTablePlotModelTitleChanged;
                TablePlotModel.SeriesRemoved -= OnTablePlotModelSeriesRemoved;
                TablePlotModel.AllSeriesRemoved -= OnTablePlotModelAllSeriesRemoved;
                TablePlotModel.TablePlotDisplayModeChanged -= OnTablePlotDisplayModeChanged;
            }
        }
        private void OnActionBarSelectedTimestampChanged(object sender, EventArgs<DateTime?> eventArgs)
        {
            // Selecting T gives the range [T, T], and clearing the selection reverts to the live
            // range.
            GlobalTimeRange = eventArgs.Data.HasValue ? new TimeRange(eventArgs.Data.Value, eventArgs.Data.Value) : null;
        }

        #endregion Events
    }
}
