/*
 * Keeps a circular chart in step with its axis system. It wraps each radial value axis in a chart
 * amplitude axis, turns curves into chart data, and keeps the cursor view matching the plot
 * model's data cursor. The constructor builds the radial chart axes but leaves them uninitialized.
 * Initialize then initializes them, adds every current curve, builds the cursor view, and only
 * afterwards subscribes to axis-system, plot-model and data-cursor events, so later curve and axis
 * changes arrive through the handlers. Dispose disposes the radial axes and unsubscribes the same
 * handlers that Initialize registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents a 2D chart that displays data with an angular and radial axis.
    /// An example is <see cref="PolarChart"/>.
    /// </summary>
    public abstract class Circular2DChart : Chart
    {
        #region Construction and Destruction

        /// <summary>
        /// The base constructor receives axisSystem before the null check below runs. Radial chart
        /// axes are created here but are initialized only in Initialize. Each axis gets the list
        /// count at its creation as its index, so the axes are numbered 0, 1, 2 in the axis
        /// system's order.
        /// </summary>
        protected Circular2DChart(IChartOwner owner, Circular2DAxisSystem axisSystem)
            : base(owner, axisSystem)
        {
            if (axisSystem is null)
            {
                throw new ArgumentNullException(nameof(axisSystem));
            }

            m_axisSystem = axisSystem;

            m_radialChartAxes = new List<ChartPolarAmplitudeAxis>();
            foreach (ValueAxis valueAxis in m_axisSystem.RadialAxes)
            {
                AddRadialChartAxis(CreateRadialChartAxis(valueAxis));
            }

            // Initialize uses this flag to run its one-time setup, and sets it only at its end.
            m_initialized = false;
        }

        #endregion

        #region Public Properties

        /// <inheritdoc />
        public override SeriesDimensionType SeriesDimensionType => AngularChartAxis.Axis.SeriesDimensionType;

        /// <summary>
        /// Gets the angular chart axis.
        /// </summary>
        public abstract ChartCircular2DAngularAxis AngularChartAxis { get; }

        /// <summary>
        /// Gets the collection of <see cref="ChartPolarAmplitudeAxis"/>.
        /// </summary>
        public IEnumerable<ChartPolarAmplitudeAxis> RadialChartAxes => m_radialChartAxes;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called after a radial chart axis has entered the list. The base does nothing, and
        /// derived charts may override it.
        /// </summary>
        protected virtual void HandleRadialChartAxisAdded(ChartPolarAmplitudeAxis chartAxis)
        {
            // Nothing to do here
        }

        protected virtual void HandleRadialChartAxisRemoved(ChartPolarAmplitudeAxis chartAxis)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Removes and disposes every chart series built from the given data. The ToList copy is
        /// taken first, so the loop does not enumerate a sequence that RemoveChartSeries may
        /// change.
        /// </summary>
        protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
        {
            foreach (ChartSeries chartSeries in GetChartSeries(axisSystemData).ToList())
            {
                RemoveChartSeries(chartSeries);
                chartSeries.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the chart series for data whose baseline mode changed by removing the data and
        /// adding it again. Active is cleared during the rebuild and then restored to its earlier
        /// value, so inactive data stays inactive and active data is reactivated only after the new
        /// series exist.
        /// </summary>
        protected override void HandleAxisSystemDataBaselineModeChanged(AxisSystemData axisSystemData)
        {
            bool activeState = axisSystemData.Active;
            axisSystemData.Active = false;
            RemoveAxisSystemData(axisSystemData);
            AddAxisSystemData(axisSystemData);
            axisSystemData.Active = activeState;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A duplicate is rejected with InvalidOperationException before the hook runs, so
        /// HandleRadialChartAxisAdded sees each axis once.
        /// </summary>
        private void AddRadialChartAxis(ChartPolarAmplitudeAxis chartPolarAmplitudeAxis)
        {
            if (m_radialChartAxes.Contains(chartPolarAmplitudeAxis))
            {
                throw new InvalidOperationException(@"Axis is already present in chart.");
            }

            m_radialChartAxes.Add(chartPolarAmplitudeAxis);
            HandleRadialChartAxisAdded(chartPolarAmplitudeAxis);
        }

        /// <summary>
        /// Throws if the axis is not in the list, so the removal hook only runs for axes that were
        /// added.
        /// </summary>
        private void RemoveRadialChartAxis(ChartPolarAmplitudeAxis chartPolarAmplitudeAxis)
        {
            if (!m_radialChartAxes.Contains(chartPolarAmplitudeAxis))
            {
                throw new InvalidOperationException(@"Chart axis is not present in chart.");
            }

            m_radialChartAxes.Remove(chartPolarAmplitudeAxis);
            HandleRadialChartAxisRemoved(chartPolarAmplitudeAxis);
        }

        /// <summary>
        /// Subscribes to series changes on the current data cursor. With no plot model or no data
        /// cursor it does nothing, and a cursor set later is picked up through
        /// OnPlotModelDataCursorChanged.
        /// </summary>
        private void RegisterDataCursorEvents()
        {
            if (m_axisSystem.PlotModel?.DataCursor is null)
            {
                return;
            }

            m_axisSystem.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
        }

        /// <summary>
        /// Detaches from whatever cursor the plot model holds now, so it must run before the plot
        /// model swaps cursors.
        /// </summary>
        private void UnregisterDataCursorEvents()
        {
            if (m_axisSystem.PlotModel?.DataCursor is null)
            {
                return;
            }

            m_axisSystem.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
        }

        private ChartPolarAmplitudeAxis CreateRadialChartAxis(ValueAxis valueAxis)
        {
            int index = m_radialChartAxes.Count;
            // Every radial chart axis is registered under AxisId.CartesianY, the same id that the
            // axis-added and axis-removed handlers match for radial axes.
            return new ChartPolarAmplitudeAxis(this, AxisId.CartesianY, valueAxis, index, @"NAME_SP_RadAxis");
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Adds chart data for every new curve, then decides under an upgradeable read lock whether
        /// the cursor view must be rebuilt.
        /// </summary>
        private void OnAxisSystemCurvesAdded(object sender, CurvesAddedEventArgs e)
        {
            foreach (Curve curve in e.Curves)
            {
                AddAxisSystemData(curve);
            }

            CursorViewLock.EnterUpgradeableReadLock();
            try
            {
                //Re-initialize the cursor in order to handle the cases:
                // 1. We are in table mode and the added Series is the cursor Series
                // 2. We are in chart mode and the originalDataTrend series has been converted to standard Series, and may be the cursor Series 
                if (CursorView is null || (!object.Equals(CursorView.Series, CursorView.DataCursor.Series) && e.Curves.Any(c => c.Series.Equals(CursorView.DataCursor.Series))))
                {
                    // Reached when there is no cursor view yet, or when the view shows a series
                    // other than the data cursor's and one of the added curves carries the data
                    // cursor's series. If the view already matches, it is left alone.
                    InitializeCursorView();
                }
            }
            finally
            {
                // The lock is released in finally, so an exception from InitializeCursorView does
                // not leave it held.
                CursorViewLock.ExitUpgradeableReadLock();
            }
        }

        private void OnAxisSystemCurvesRemoved(object sender, CurvesRemovedEventArgs e)
        {
            foreach (Curve curve in e.Curves)
            {
                RemoveAxisSystemData(curve);
            }

            //Remove the CursorView if there is no more series displayed in the chart
            if (!ChartSeries.Select(s => s.AxisSystemData).Any())
            {
                // The Select above does not filter, so the cursor view is removed exactly when
                // ChartSeries has become empty.
                RemoveCursorView();
            }
        }

        /// <summary>
        /// Only radial axes, identified by AxisId.CartesianY, may be added at runtime. The new axis
        /// is cast to ValueAxis and initialized before it enters the list, unlike constructor-built
        /// axes, which wait for Initialize. The angular axis and any other id throw.
        /// </summary>
        private void OnAxisSystemAxisAdded(object sender, AxisAddedEventArgs e)
        {
            switch (e.AxisId)
            {
                case AxisId.CartesianY:
                    var secAmpAxis = CreateRadialChartAxis((ValueAxis)e.Axis);
                    secAmpAxis.Initialize();
                    AddRadialChartAxis(secAmpAxis);

                    break;
                case AxisId.PolarAngle:
                    throw new InvalidOperationException(@"Adding angular axis is not allowed.");
                default:
                    throw new NotSupportedException($@"AxisId {e.AxisId} not supported.");
            }
        }

        private void OnAxisSystemAxisRemoved(object sender, AxisRemovedEventArgs e)
        {
            switch (e.AxisId)
            {
                case AxisId.CartesianY:
                    // SingleOrDefault yields null when no chart axis wraps the removed axis, and
                    // throws if more than one does.
                    var radialChartAxis = m_radialChartAxes.SingleOrDefault(a => a.ValueAxis == e.Axis);
                    if (radialChartAxis != null)
                    {
                        RemoveRadialChartAxis(radialChartAxis);
                        // The axis is taken out of the list, and the removal hook runs, before it
                        // is disposed.
                        radialChartAxis.Dispose();
                    }

                    break;
                case AxisId.PolarAngle:
                    throw new InvalidOperationException(@"Removing angular axis is not allowed.");
                default:
                    throw new NotSupportedException($@"AxisId {e.AxisId} not supported.");
            }
        }

        /// <summary>
        /// Runs before the plot model swaps its data cursor. Unsubscribing here detaches from the
        /// old cursor, and OnPlotModelDataCursorChanged then subscribes to the new cursor and
        /// rebuilds the view.
        /// </summary>
        private void OnPlotModelBeforeDataCursorChanged(PlotModel plotModel, EventArgs e)
        {
            UnregisterDataCursorEvents();
            RemoveCursorView();
        }

        private void OnPlotModelDataCursorChanged(PlotModel plotModel, EventArgs e)
        {
            RegisterDataCursorEvents();
            InitializeCursorView();
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs e)
        {
            // Series changes on the data cursor rebuild the cursor view only in overlaid display
            // mode; other modes ignore them.
            if (m_axisSystem.PlotModel.DisplayMode == PlotDisplayMode.Overlaid)
            {
                InitializeCursorView();
            }
        }

        #endregion

        /// <summary>
        /// Override to show or hide the chart.
        /// When the chart is visible again the previous cursor position is restored.
        /// </summary>
        public override bool Visible
        {
            get => base.Visible;
            set
            {
                // Returning on an unchanged value keeps repeated assignments from tearing down or
                // rebuilding the cursor view.
                if (value == base.Visible)
                {
                    return;
                }

                base.Visible = value;

                // Reads the property after setting it, so the cursor view follows whatever
                // base.Visible now reports.
                if (!Visible)
                {
                    RemoveCursorView();
                }
                else
                {
                    InitializeCursorView();
                }
            }
        }

        /// <inheritdoc />
        public override void Initialize()
        {
            // This guard keeps a second call from adding every curve again and subscribing the
            // handlers twice.
            if (m_initialized)
            {
                return;
            }

            base.Initialize();

            // Radial axes are initialized before curves are added. The cursor view is built after
            // that, once the curves' series are already in the chart.
            m_radialChartAxes.ForEach(a => a.Initialize());
           
            foreach (var curve in m_axisSystem.Curves)
            {
                AddAxisSystemData(curve);
            }
            InitializeCursorView(); //Force initialisation of curson view for Circular2D chart

            // Events are registered last, so the handlers only ever see a chart whose axes and
            // curves are already set up.
            RegisterAxisSystemEvents();
            RegisterDataCursorEvents();

            m_initialized = true;
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // The null checks keep Dispose from throwing when the fields were never assigned.
            // Removing handlers that were never added has no effect, so this runs whether or not
            // Initialize was called.
            if (m_radialChartAxes is not null)
            {
                foreach (var chartAxis in m_radialChartAxes.Where(a => a is not null))
                {
                    chartAxis.Dispose();
                }
            }

            if (m_axisSystem is not null)
            {
                UnregisterAxisSystemEvents();
                UnregisterDataCursorEvents();
            }

            base.Dispose();
        }

        /// <inheritdoc />
        protected override void RegisterAxisSystemEvents()
        {
            base.RegisterAxisSystemEvents();

            // These subscriptions must match UnregisterAxisSystemEvents one for one. Plot-model
            // handlers attach only if a plot model exists at registration time.
            m_axisSystem.CurvesAdded += OnAxisSystemCurvesAdded;
            m_axisSystem.CurvesRemoved += OnAxisSystemCurvesRemoved;
            m_axisSystem.AxisAdded += OnAxisSystemAxisAdded;
            m_axisSystem.AxisRemoved += OnAxisSystemAxisRemoved;

            if (m_axisSystem.PlotModel is not null)
            {
                m_axisSystem.PlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
                m_axisSystem.PlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            }
        }

        /// <inheritdoc />
        protected override void UnregisterAxisSystemEvents()
        {
            base.UnregisterAxisSystemEvents();

            m_axisSystem.CurvesAdded -= OnAxisSystemCurvesAdded;
            m_axisSystem.CurvesRemoved -= OnAxisSystemCurvesRemoved;
            m_axisSystem.AxisAdded -= OnAxisSystemAxisAdded;
            m_axisSystem.AxisRemoved -= OnAxisSystemAxisRemoved;

            if (m_axisSystem.PlotModel is not null)
            {
                m_axisSystem.PlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
                m_axisSystem.PlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            }
        }

        /// <summary>
        /// Typed reference to the axis system passed to the constructor; every curve, axis and
        /// plot-model subscription goes through it.
        /// </summary>
        private readonly Circular2DAxisSystem m_axisSystem;
        /// <summary>
        /// Radial chart axes in creation order; the count at creation time becomes each new axis's
        /// index.
        /// </summary>
        private readonly List<ChartPolarAmplitudeAxis> m_radialChartAxes;
        private bool m_initialized;
    }
}
