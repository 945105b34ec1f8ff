/*
 * Groups charts that share one chart owner under an axis system group, and keeps their page layout
 * and header text current as charts are added, removed, shown or hidden, and as the layout
 * changes. The base class's reader-writer Lock guards the chart list: reads take a read lock,
 * while AddChart and RemoveChart hold an upgradeable read lock and take the write lock only to
 * change the list and event subscriptions. Layout events all call the abstract AdjustToPageLayout,
 * so derived classes decide where the charts go. Header text is built from the owner, this group's
 * series and all data series in the plot model.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public abstract class ChartGroup : ChartPageLayoutElementBase, IChartGroup
    {
        /// <summary>
        /// Comes from the axis system group, so it is null for groups built from a chart list,
        /// since that constructor leaves AxisSystemGroup unset.
        /// </summary>
        protected sealed override PlotModel PlotModel => AxisSystemGroup?.PlotModel;

        /// <summary>
        /// Every chart here has the same owner, the one held in ChartOwner.
        /// </summary>
        private readonly List<Chart> _charts;

        public IEnumerable<Chart> Charts
        {
            get
            {
                Lock.EnterReadLock();

                try
                {
                    // A copy is taken under the read lock, so callers enumerate a snapshot
                    // that later changes to the list do not affect.
                    return _charts.ToArray();
                }
                finally { Lock.ExitReadLock(); }
            }
        }

        /// <summary>
        /// Null while the group has no charts; the first chart added sets it, and it is cleared
        /// when the last chart is removed.
        /// </summary>
        public IChartOwner ChartOwner { get; private set; }

        public AxisSystemGroup AxisSystemGroup { get; }

        public override IAxisSystemElement AxisSystemElement => AxisSystemGroup;

        protected ChartGroup(AxisSystemGroup axisSystemGroup)
        {
            AxisSystemGroup = axisSystemGroup ?? throw new ArgumentNullException(nameof(axisSystemGroup));

            _charts = new List<Chart>();

            // With an empty list no chart is visible, so ComputeHeaderText returns null here.
            UpdateHeader();
        }

        protected ChartGroup(IEnumerable<Chart> charts)
        {
            if (charts == null)
            {
                throw new ArgumentNullException(nameof(charts));
            }

            // Three charts with the same owner give one distinct entry, and that owner is used; an
            // empty input gives none, so SingleOrDefault yields a null owner.
            var chartOwners = charts.Select(c => c.Owner).Distinct();

            if (chartOwners.Count() > 1)
            {
                throw new InvalidOperationException("Charts cannot be owned by different chart owners.");
            }

            _charts = new List<Chart>(charts);

            SetChartOwner(chartOwners.SingleOrDefault());

            // Register to events
            foreach (var chart in _charts)
            {
                RegisterChartEvents(chart);
            }
        }

        public void AddChart(Chart chart)
        {
            // The upgradeable read lock is held across the duplicate and owner checks and the
            // layout and header updates so no other writer can change the list in between, and
            // the same chart is never subscribed twice.
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (_charts.Contains(chart))
                {
                    throw new ArgumentException($"The chart '{chart}' is already added to this '{this}'.");
                }

                // Owners are compared as object references, because interfaces cannot overload the
                // != operator.
                if (ChartOwner == null)
                {
                    SetChartOwner(chart.Owner);
                }
                else if (chart.Owner != ChartOwner)
                {
                    throw new InvalidOperationException("Charts with different owners cannot be added to the same chart group.");
                }

                // Avoid redirections of series elsewhere while adding the chart
                Lock.EnterWriteLock();

                try
                {
                    _charts.Add(chart);

                    RegisterChartEvents(chart);
                }
                finally { Lock.ExitWriteLock(); }

                // The list change is already visible to readers when layout and header are
                // recomputed, but the upgradeable lock still keeps other writers out.
                AdjustToPageLayout();

                UpdateHeader();
            }
            finally { Lock.ExitUpgradeableReadLock(); }
        }

        public void RemoveChart(Chart chart)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (!_charts.Contains(chart))
                {
                    throw new ArgumentException($"The chart '{chart}' is not added to this '{this}'.");
                }

                // Avoid redirections of series elsewhere while removing the chart
                Lock.EnterWriteLock();

                try
                {
                    _charts.Remove(chart);

                    // Clearing the owner on the last removal lets the next chart added bring a
                    // different owner.
                    if (_charts.Count == 0)
                    {
                        SetChartOwner(null);
                    }

                    UnregisterChartEvents(chart);

                    // A removed chart is disposed here, so callers must not reuse it afterwards.
                    chart.Dispose();

                    AdjustToPageLayout();
                }
                finally { Lock.ExitWriteLock(); }

                AdjustToPageLayout();
            }
            finally { Lock.ExitUpgradeableReadLock(); }
        }

        public override void Refresh()
        {
            // Layout is adjusted only while the group is attached to a page layout.
            if (ChartPageLayout != null)
            {
                AdjustToPageLayout();
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            if (ChartOwner != null)
            {
                // Errors are logged rather than thrown, so the charts below are still released.
                try
                {
                    UnregisterChartOwnerEvents(ChartOwner);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            // ToArray creates a copy, to avoid modification errors when using colelction element below
            foreach (var chart in _charts.ToArray())
            {
                // Each chart has its own try block, so one failing chart does not stop the others
                // from being detached and disposed.
                try
                {
                    UnregisterChartEvents(chart);

                    chart.HandleParentDetachedFromLayout();

                    chart.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            _charts.Clear();
        }

        /// <summary>
        /// Derived classes position their charts here; it runs after chart list and visibility
        /// changes and after move, layout and resize events.
        /// </summary>
        protected abstract void AdjustToPageLayout();

        protected override string ComputeHeaderText()
        {
            if (AxisSystemGroup == null)
            {
                return null;
            }

            var plotModel = AxisSystemGroup.PlotModel;
            var yAxisMode = plotModel.YAxisMode;

            if (plotModel.DisplayMode == PlotDisplayMode.Overlaid
                // If no overlaid mode (or just 1)
                && plotModel.OverlaidModeProperties.RowsPerPage == 1 && plotModel.OverlaidModeProperties.ColumnCount == 1
                // And only one chart per overlaid element
                && plotModel.OverlaidAxisSystemElements[yAxisMode].Count() <= 1)
            {
                // No condition to overwrite the header text by the axis group header
                return null;
            }

            // A group with no visible chart, or with no owner, gets no header text.
            if (!_charts.Any(c => c.Visible) || ChartOwner == null)
            {
                return null;
            }

            var chartAxisSystemGroupSeries = plotModel.GetAxisSystemElementSeries(AxisSystemGroup, yAxisMode).ToArray(); // ToArray important to get a copy for multithreading safety (because the collection will be affected by series reassignment to other group)

            var allSeries = plotModel.Series.OfType<IDataSeries>();

            // The overload receives the shared owner, this group's series for the current y-axis
            // mode, and every data series in the plot model.
            return ComputeHeaderText(ChartOwner, chartAxisSystemGroupSeries, allSeries);
        }

        protected override void HandleDetachingFromLayout()
        {
            // Do nothing
        }

        protected override void HandleAttachingToLayout()
        {
            Lock.EnterReadLock();

            try
            {
                // First add the charts to chart control
                foreach (var chart in _charts)
                {
                    ChartPageLayout.ChartControl.AddChart(chart);
                }

                // Then call on all the charts to initialize
                foreach (var chart in _charts)
                {
                    ((ISubLayoutElement)chart).Parent = this;
                    // This loop runs only after every chart has been added to the chart control,
                    // so each chart's attach handling sees all its siblings already in the
                    // control.
                    chart.HandleParentAtachingToLayout();
                }

                AdjustToPageLayout();
            }
            finally { Lock.ExitReadLock(); }
        }

        protected override void HandleDetachedFromLayout()
        {
            Lock.EnterReadLock();

            try
            {
                foreach (var chart in _charts)
                {
                    chart.HandleParentDetachedFromLayout();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        protected override void HandleElementMoved()
        {
            AdjustToPageLayout();
        }

        protected override void HandleLayoutModified()
        {
            AdjustToPageLayout();
        }

        protected override void HandleChartControlResize()
        {
            AdjustToPageLayout();
        }

        protected override void HandleSeriesNameManagerCommonPathChanged()
        {
            UpdateHeader();
        }

        /// <summary>
        /// Returns the live list rather than a snapshot like Charts, so the caller must not change
        /// the list while enumerating it.
        /// </summary>
        protected override IEnumerable<Chart> GetCharts()
        {
            return _charts;
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ChartGroup));

        protected void RegisterChartEvents(Chart chart)
        {
            chart.VisibleChanged += OnChartVisibleChanged;
        }

        protected void UnregisterChartEvents(Chart chart)
        {
            chart.VisibleChanged -= OnChartVisibleChanged;
        }

        /// <summary>
        /// The old owner's handlers are removed before the swap; a null argument just clears the
        /// owner.
        /// </summary>
        private void SetChartOwner(IChartOwner chartOwner)
        {
            if (ChartOwner != null)
            {
                UnregisterChartOwnerEvents(ChartOwner);
            }

            ChartOwner = chartOwner;

            if (ChartOwner != null)
            {
                RegisterChartOwnerEvents(chartOwner);
            }
        }

        private void OnChartVisibleChanged(object sender, EventArgs args)
        {
            // The header is updated before the layout is adjusted, so the layout works with the
            // current header.
            UpdateHeader();
            AdjustToPageLayout();
        }
    }
}
