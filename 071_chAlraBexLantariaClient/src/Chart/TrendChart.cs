/*
 * A two-dimensional Cartesian chart that insists on a Cartesian chart adapter, decides whether Y
 * value axes show alarm limits, and keeps one machine chart series per machine data entry of the
 * axis system. Machine data enters at Initialize and through the axis system's MachineDataAdded
 * and MachineDataRemoved events, and each batch ends by recomputing line indexes and then machine
 * names. Alarm limit display is recomputed when a Y axis is added or removed, when element
 * visibility is updated, and when the plot model changes its ShowAlarmLimits flag. Dispose unhooks
 * plot model events and disposes the machine series before the base chart is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public partial class TrendChart : Cartesian2DChart
    {
        /// <summary>
        /// Typed view of ChartAdapter, set once in the constructor, so that UsePlotAspect can
        /// forward without casting each time.
        /// </summary>
        private readonly ICartesianChartAdapter m_cartesianChartAdapter;
        /// <summary>
        /// Requested display only: it starts from the constructor argument and later follows the
        /// plot model, but CanShowAlarmLimits adds a condition on the Y axes.
        /// </summary>
        private bool m_showAlarmLimits;

        public TrendChart(IChartOwner owner, Cartesian2DAxisSystem axisSystem, bool snapCursorToPointOnIndex1 = false,
            bool isSegmented = false,
            bool showAlarmLimits = false,
            IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null)
            : base(owner, axisSystem, snapCursorToPointOnIndex1, isSegmented, CHART_TITLE, yAxisTitleFormats)
        {
            // ChartAdapter is read right after this call, so the adapter must be loaded before the
            // type check, which throws NotSupportedException for a non-Cartesian adapter.
            LoadChartAdapter();
            if (!(ChartAdapter is ICartesianChartAdapter))
            {
                throw new NotSupportedException("This chart requires a chart adapter that implements ICartesianChartAdapter");
            }
            m_cartesianChartAdapter = (ICartesianChartAdapter)ChartAdapter;

            m_showAlarmLimits = showAlarmLimits;
            RegisterAlarmLimitsPlotModelEvents();
            // Creates the HierarchicalNameManager and the machine series list, which Initialize,
            // the event handlers and HasMachineChartSeries all use.
            MachineryConstruct();
        }

        public override bool UsePlotAspect
        {
            get { return m_cartesianChartAdapter.UsePlotAspect; }
            set { m_cartesianChartAdapter.UsePlotAspect = value; }
        }

        public override void Dispose()
        {
            // Events are unhooked before the machine series are disposed, so no plot model handler
            // runs against series that are being torn down.
            UnregisterAlarmLimitsPlotModelEvents();
            MachineryDispose();
            base.Dispose();
        }

        protected override void HandleYChartAxisAdded(ChartAxis chartAxis)
        {
            RefreshAlarmLimits();
        }

        protected override void HandleYChartAxisRemoved(ChartAxis chartAxis)
        {
            RefreshAlarmLimits();
        }

        protected override void UpdateChartElementsVisibility()
        {
            // Also reached from the MachineAxisLinesCount setter, so a change in machine line
            // count refreshes alarm limits as well.
            RefreshAlarmLimits();
            base.UpdateChartElementsVisibility();
        }

        private void RegisterAlarmLimitsPlotModelEvents()
        {
            // If the plot model lacks IAlarmLimitsPlotModel, no handler is hooked and
            // m_showAlarmLimits keeps its constructor value for the chart's lifetime.
            var alarmLimitsPlotModel = PlotModel as IAlarmLimitsPlotModel;
            if (alarmLimitsPlotModel == null)
            {
                return;
            }

            alarmLimitsPlotModel.ShowAlarmLimitsChanged += OnAlarmLimitsPlotModelShowAlarmLimitsChanged;
        }

        private void UnregisterAlarmLimitsPlotModelEvents()
        {
            var alarmLimitsPlotModel = PlotModel as IAlarmLimitsPlotModel;
            if (alarmLimitsPlotModel == null)
            {
                return;
            }

            alarmLimitsPlotModel.ShowAlarmLimitsChanged -= OnAlarmLimitsPlotModelShowAlarmLimitsChanged;
        }

        private void RefreshAlarmLimits()
        {
            // Only ChartValueAxis instances among the Y axes are touched, and each of them gets
            // the same flag, evaluated again for every axis.
            YChartAxes.OfType<ChartValueAxis>().ForEach(a =>
            {
                a.ShowAlarmLimits = CanShowAlarmLimits();
                a.RefreshAlarmLimits();
            });
        }

        private bool CanShowAlarmLimits()
        {
            if (!m_showAlarmLimits)
            {
                return false;
            }

            // Limits are shown only if exactly one Y axis has dimensions that are all Amplitude;
            // an axis without dimensions never counts. Example: two amplitude-only axes give a
            // count of 2 and false; one amplitude-only axis plus one axis of another dimension
            // type gives true.
            return YChartAxes.Count(a => a.Axis.Dimensions.Any() &&
                                         a.Axis.Dimensions.All(d =>
                                             Equals(d.SeriesDimensionType, SeriesDimensionType.Amplitude))) == 1;
        }
        private void OnAlarmLimitsPlotModelShowAlarmLimitsChanged(IAlarmLimitsPlotModel sender, EventArgs args)
        {
            // The plot model's value replaces whatever was passed to the constructor.
            m_showAlarmLimits = sender.ShowAlarmLimits;
            RefreshAlarmLimits();
        }


        #region Machinery

        /// <summary>
        /// Recursion is supported so that a thread already holding this lock can enter it again
        /// without throwing.
        /// </summary>
        private readonly ReaderWriterLockSlim _machineryChartSeriesLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Sorted and re-indexed by UpdateLineIndexes; every entry stays subscribed to
        /// ItemsModified until it is removed or disposed.
        /// </summary>
        private List<MachineChartSeries> _machineChartSeriesList;

        public HierarchicalNameManager HierarchicalNameManager { get; private set; }
        /// <summary>
        /// Sum of LinesCount over all machine series. The setter returns early when the value is
        /// unchanged, so a visibility update runs only on a real change.
        /// </summary>
        public int MachineAxisLinesCount
        {
            get { return _machineAxisLinesCount; }
            private set
            {
                if (_machineAxisLinesCount == value)
                {
                    return;
                }

                _machineAxisLinesCount = value;
                UpdateChartElementsVisibility();
            }
        }
        private int _machineAxisLinesCount;

        public bool HasMachineChartSeries
        {
            get { return _machineChartSeriesList.Any(); }
        }

        public override void Initialize()
        {
            base.Initialize();

            // The machinery series are registered with the name manager first, so
            // UpdateMachinesNames at the end can resolve names for the new series.
            HierarchicalNameManager.AddHierarchicalObjects(
                Cartesian2DAxisSystem.MachineDataList.Select(md => md.MachinerySeries));

            foreach (MachineData machineData in Cartesian2DAxisSystem.MachineDataList)
            {
                AddMachineData(machineData);
            }
            UpdateLineIndexes();

            UpdateMachinesNames();
        }

        protected override void RegisterAxisSystemEvents()
        {
            base.RegisterAxisSystemEvents();

            Cartesian2DAxisSystem.MachineDataAdded += OnAxisSystemMachineDataAdded;
            Cartesian2DAxisSystem.MachineDataRemoved += OnAxisSystemMachineDataRemoved;
        }

        protected override void UnregisterAxisSystemEvents()
        {
            Cartesian2DAxisSystem.MachineDataAdded -= OnAxisSystemMachineDataAdded;
            Cartesian2DAxisSystem.MachineDataRemoved -= OnAxisSystemMachineDataRemoved;

            base.UnregisterAxisSystemEvents();
        }

        private void MachineryConstruct()
        {
            HierarchicalNameManager = new HierarchicalNameManager(ConfigurationView.Machinery,
                REFERENCE_COMPONENT_DEFAULT_CAPTION, SeriesBase.NameHierarchyDefaultHiddenTypes, true, false);

            _machineChartSeriesList = new List<MachineChartSeries>();
        }

        private void UpdateLineIndexes()
        {
            _machineryChartSeriesLock.EnterWriteLock();
            try
            {
                // The order comes from MachineChartSeries' own comparison, and both MachineIndex
                // and StartingLineIndex follow it.
                _machineChartSeriesList.Sort();

                int lineIndex = 0;
                int machineIndex = 0;
                foreach (MachineChartSeries machineChartSeries in _machineChartSeriesList)
                {
                    machineChartSeries.MachineIndex = machineIndex++;
                    machineChartSeries.StartingLineIndex = lineIndex;
                    // Example: sorted series with LinesCount 2, 3 and 1 get StartingLineIndex 0, 2
                    // and 5, and MachineAxisLinesCount becomes 6.
                    lineIndex += machineChartSeries.LinesCount;
                }

                MachineAxisLinesCount = lineIndex;
            }
            finally
            {
                _machineryChartSeriesLock.ExitWriteLock();
            }
        }

        private void UpdateMachinesNames()
        {
            _machineryChartSeriesLock.EnterReadLock();
            try
            {
                foreach (MachineChartSeries machineChartSeries in _machineChartSeriesList)
                {
                    machineChartSeries.UpdateMachineName();
                }
            }
            finally
            {
                _machineryChartSeriesLock.ExitReadLock();
            }
        }

        private void AddMachineData(MachineData machineData)
        {
            _machineryChartSeriesLock.EnterWriteLock();
            try
            {
                var machineChartSeries = new MachineChartSeries(this, machineData, PlotModel.DisplayMode);
                // The subscription makes any later item change re-run UpdateLineIndexes; this
                // method does not index, so callers do it once after a batch.
                machineChartSeries.ItemsModified += OnMachineChartSeriesItemsModified;
                _machineChartSeriesList.Add(machineChartSeries);
            }
            finally
            {
                _machineryChartSeriesLock.ExitWriteLock();
            }


        }

        private void RemoveMachineData(MachineData machineData)
        {
            _machineryChartSeriesLock.EnterWriteLock();
            try
            {
                // Single throws InvalidOperationException if no series, or more than one, belongs
                // to this machine data.
                MachineChartSeries machineChartSeries = _machineChartSeriesList.Single(s => s.MachineData == machineData);
                _machineChartSeriesList.Remove(machineChartSeries);
                machineChartSeries.ItemsModified -= OnMachineChartSeriesItemsModified;
                machineChartSeries.Dispose();
            }
            finally
            {
                _machineryChartSeriesLock.ExitWriteLock();
            }
        }

        private void MachineryDispose()
        {
            _machineryChartSeriesLock.EnterWriteLock();
            try
            {
                foreach (MachineChartSeries machineChartSeries in _machineChartSeriesList)
                {
                    // Unsubscribing first keeps a disposing series from triggering
                    // UpdateLineIndexes while the write lock is held.
                    machineChartSeries.ItemsModified -= OnMachineChartSeriesItemsModified;
                    machineChartSeries.Dispose();
                }
                _machineChartSeriesList.Clear();
            }
            finally
            {
                _machineryChartSeriesLock.ExitWriteLock();
            }
        }

        private void OnAxisSystemMachineDataAdded(object sender, MachineDataAddedEventArgs args)
        {
            HierarchicalNameManager.AddHierarchicalObjects(args.MachineDataList.Select(md => md.MachinerySeries));

            foreach (MachineData machineData in args.MachineDataList)
            {
                // A new machine axis is created only when no Y axis uses this ChartPositionIndex
                // yet; its index is the current Y axis count, so it goes after the existing axes.
                if (YChartAxes.All(a => a.ChartPositionIndex != machineData.ChartPositionIndex))
                {
                    ChartValueAxis chartAxis = new ChartMachineAxis(this, AxisId.CartesianY, machineData.Dimension.ValueAxis, YChartAxes.Length, REFERENCE_COMPONENT_DEFAULT_CAPTION)
                    {
                        ChartPositionIndex = machineData.ChartPositionIndex
                    };
                    chartAxis.Initialize();
                    AddYChartAxis(chartAxis);
                }

                AddMachineData(machineData);
            }
            // Indexing and naming run once per event, after every machine data in the batch has
            // been added.
            UpdateLineIndexes();

            UpdateMachinesNames();
        }

        private void OnAxisSystemMachineDataRemoved(object sender, MachineDataRemovedEventArgs args)
        {
            // The hierarchy entries are removed first, and indexes and names are rebuilt once
            // after all series are gone.
            HierarchicalNameManager.RemoveHierarchicalObjects(args.MachineDataList.Select(md => md.MachinerySeries));

            foreach (MachineData machineData in args.MachineDataList)
            {
                RemoveMachineData(machineData);
            }

            UpdateLineIndexes();

            UpdateMachinesNames();
        }

        private void OnMachineChartSeriesItemsModified(object sender, EventArgs e)
        {
            // A change in a series' items can change its LinesCount, so every starting index and
            // the total are recomputed.
            UpdateLineIndexes();
        }

        #endregion
    }
}
