/*
 * Builds a bar chart on a 2D Cartesian axis system by turning each error-free SingleData into a
 * BarChartSeries. Data present at Initialize goes through AddAxisSystemData, and so does data
 * later reported through the axis system's SingleDataAdded event. The added-event handler first
 * creates a Y chart axis for any value axis that no existing Y chart axis wraps. Removal disposes
 * every series tied to the removed data. Color mode, custom color and alarm-limit visibility are
 * stored here and announced through change events, and the two color settings also refresh axis
 * colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class BarChart : Cartesian2DChart
    {
        /// <summary>
        /// Raised only when ColorMode actually changes and the chart is already initialized.
        /// </summary>
        public event EventHandler<BarChart, EventArgs> BarColorModeChanged;

        /// <summary>
        /// Raised on every actual change of CustomBarColor, whether or not the chart is
        /// initialized.
        /// </summary>
        public event EventHandler<BarChart, EventArgs> CustomBarColorChanged;

        /// <summary>
        /// Raised on every actual change of ShowAlarmLimits; this class triggers no redraw of its
        /// own for it.
        /// </summary>
        public event EventHandler<BarChart, EventArgs> ShowAlarmLimitsChanged;

        /// <summary>
        /// Getting <see cref="ICartesianChartAdapter"/> used by the bar chart.
        /// </summary>
        #region ChartAdapterBar

        private readonly ICartesianChartAdapter _chartAdapterBar;

        #endregion ChartAdapterBar

        /// <summary>
        /// Getting/setting a selection value to allow round corners to the plot cursor line segment.
        /// </summary>
        /// <value>
        /// <para><see langword="true"/>
        /// if round corners ar allowed</para>
        /// <para>
        /// <see langword="false" />if round corners are not allowed.</para>
        /// </value>
        #region RoundCursorSupported

        public override bool IsRoundCursorSupported => false;

        #endregion

        /// <summary>
        /// Enables and disables plot aspect handling
        /// </summary>
        #region UsePlotAspect

        public override bool UsePlotAspect
        {
            // The value lives in the adapter, not in this class, so reads and writes go straight
            // through to it.
            get => _chartAdapterBar.UsePlotAspect;
            set => _chartAdapterBar.UsePlotAspect = value;
        }

        #endregion UsePlotAspect

        #region Private fields

        private ColorMode _colorMode;
        private Color _customBarColor;
        private bool _showAlarmLimits;

        #endregion Private fields

        #region ColorMode

        /// <summary>
        /// Determines the colors used for the bar chart.
        /// </summary>
        /// <value>
        /// The <see cref="ColorMode"/> that specifies the color for
        /// bars in the bar chart.
        /// </value>
        public ColorMode ColorMode
        {
            get => _colorMode;

            set
            {
                // Equal values return early, so setting the current mode neither refreshes axes
                // nor raises an event.
                if (value == _colorMode)
                {
                    return;
                }

                _colorMode = value;
                // Before initialization the new mode is only stored; no axis update or event
                // happens then, and none is raised later for that change.
                if (Initialized)
                {
                    UpdateAxesColor();
                    NotifyBarColorModeChanged();
                }
            }
        }

        #endregion ColorMode

        #region CustomBarColor

        /// <summary>
        /// When the <see cref="ColorMode"/> used for the bar chart is set to
        /// <see cref="ColorMode.CustomColor"/> this <see cref="Color"/> is used,
        /// unless a specific <see cref="Color"/> has been set for a single bar.
        /// </summary>
        /// <value>
        /// The <see cref="Color"/> that specifies the custom bar color for
        /// bars in the bar chart.
        /// </value>
        public Color CustomBarColor
        {
            get => _customBarColor;

            set
            {
                if (value == _customBarColor)
                {
                    return;
                }

                // Unlike ColorMode, there is no Initialized check here: axis colors are updated
                // and the event is raised on every real change.
                _customBarColor = value;
                UpdateAxesColor();
                NotifyCustomBarColorChanged();
            }
        }

        #endregion CustomBarColor

        #region ShowAlarmLimits

        /// <summary>
        /// Determines if alarm limits are shown within the bar chart.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if alarm limits are shown for the bar
        /// chart; otherwise <see langword="false"/>.
        /// </value>
        public bool ShowAlarmLimits
        {
            get => _showAlarmLimits;

            set
            {
                if (value == _showAlarmLimits)
                {
                    return;
                }

                // Only stores and notifies; axis colors are not touched.
                _showAlarmLimits = value;
                NotifyShowAlarmLimitsChanged();
            }
        }

        #endregion ShowAlarmLimits

        #region Constructor

        public BarChart(IChartOwner owner,
            Cartesian2DAxisSystem axisSystem,
            bool isSegmented = false,
            string xAxisTitleFormat = "{0}",
            IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null)
            : base(owner, axisSystem, false, isSegmented, xAxisTitleFormat, yAxisTitleFormats)
        {
            // LoadChartAdapter must run first so that ChartAdapter is set before the type test
            // below.
            LoadChartAdapter();

            // An adapter that lacks ICartesianChartAdapter, or a null adapter, fails this pattern
            // match and throws, so _chartAdapterBar is never null after construction.
            if (!(ChartAdapter is ICartesianChartAdapter chartAdapter))
            {
                throw new NotSupportedException(
                    $"Must implement interface {nameof(ICartesianChartAdapter)}.");
            }

            _chartAdapterBar = chartAdapter;
        }

        #endregion Constructor

        #region Initialize/Dispose/OnLoad

        public override void Initialize()
        {
            base.Initialize();

            // Base initialization runs first; then every SingleData already in the axis system is
            // fed through AddAxisSystemData, the same call used for data added later.
            foreach (SingleData singleData in Cartesian2DAxisSystem.SingleDataList)
            {
                AddAxisSystemData(singleData);
            }
        }

        #endregion Initialize/Dispose/OnLoad

        protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
        {
            // Any other AxisSystemData type throws; only SingleData can become a bar series.
            if (!(axisSystemData is SingleData singleData))
            {
                throw new NotSupportedException(
                    $"{nameof(axisSystemData)} must be of type {typeof(SingleData).Name}");
            }

            // Data flagged with an error is skipped silently, so it gets no series.
            if (singleData.HasError)
            {
                return;
            }

            // Bars use the measure baseline mode.
            var barChartSeries = new BarChartSeries(this, singleData, ChartSeriesBaselineMode.Measure);
            AddChartSeries(barChartSeries);
        }

        protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
        {
            // ToList takes a snapshot so that removing series inside the loop does not change the
            // sequence being enumerated; each series is removed from the chart before it is
            // disposed.
            foreach (var chartSeries in GetChartSeries(axisSystemData).ToList())
            {
                RemoveChartSeries(chartSeries);
                chartSeries.Dispose();
            }
        }

        protected override ChartAxis CreateXChartAxis(Axis axis)
        {
            // The axis is cast directly, so a non-ValueAxis throws InvalidCastException rather
            // than NotSupportedException.
            return new ChartBarXAxis(this, AxisId.CartesianX, (ValueAxis)axis);
        }

        protected override ChartAxis CreateYChartAxis(Axis axis, bool forcePrimaryAxis)
        {
            if (!(axis is ValueAxis valueAxis))
            {
                throw new NotSupportedException($"{nameof(axis)} must be of type {typeof(ValueAxis).Name}");
            }

            // Primary axes take index 0; otherwise the index is the current Y axis count, e.g.
            // with two Y chart axes the new one gets index 2.
            var chartAxisIndex = forcePrimaryAxis ? 0 : YChartAxes.Length;
            return new ChartBarYAxis(this, AxisId.CartesianY, valueAxis, chartAxisIndex, GetYAxisFormat(valueAxis));
        }

        #region RegisterAxisSystemEvents/UnregisterAxisSystemEvents/

        protected override void RegisterAxisSystemEvents()
        {
            base.RegisterAxisSystemEvents();

            // Subscribed after the base registration and removed before the base unregistration,
            // so the two methods mirror each other.
            Cartesian2DAxisSystem.SingleDataAdded +=
                OnAxisSystemSingleDataAdded;
            Cartesian2DAxisSystem.SingleDataRemoved +=
                OnAxisSystemSingleDataRemoved;
        }

        protected override void UnregisterAxisSystemEvents()
        {
            Cartesian2DAxisSystem.SingleDataAdded -=
                OnAxisSystemSingleDataAdded;
            Cartesian2DAxisSystem.SingleDataRemoved -=
                OnAxisSystemSingleDataRemoved;

            base.UnregisterAxisSystemEvents();
        }

        #endregion RegisterAxisSystemEvents/UnregisterAxisSystemEvents/

        #region Notify event methods

        private void NotifyBarColorModeChanged()
        {
            BarColorModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyCustomBarColorChanged()
        {
            CustomBarColorChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyShowAlarmLimitsChanged()
        {
            ShowAlarmLimitsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Notify event methods

        #region Private methods

        #region Event handlers

        #region Event Handlers SingleData

        private void OnAxisSystemSingleDataAdded(object sender, SingleDataAddedEventArgs args)
        {
            foreach (SingleData singleData in args.SingleDataList)
            {
                // Y axis ids come from the data's own axis system; the cast throws if that system
                // is not a Cartesian2DAxisSystem.
                var yAxisIds = ((Cartesian2DAxisSystem)singleData.AxisSystem).YAxes.Select(a => a.Id);
                // Single throws if none, or more than one, of the data's dimensions sits on one of
                // those Y axes, so each SingleData must have exactly one Y dimension.
                var yValueAxis = (ValueAxis)singleData.Dimensions.Select(d => d.Axis).Single(a => yAxisIds.Contains(a.Id));
                // A Y chart axis is created only when no existing one wraps this value axis, so
                // several data sets on the same axis share one chart axis.
                if (YChartAxes.All(
                    a => !a.Axis.Equals(yValueAxis)))
                {
                    var chartAxis = CreateYChartAxis(yValueAxis, false);
                    // The position index is copied from the data before Initialize runs and before
                    // the axis is added to the chart.
                    chartAxis.ChartPositionIndex = singleData.ChartPositionIndex;
                    chartAxis.Initialize();
                    AddYChartAxis(chartAxis);
                }

                // The data is added only after its Y chart axis exists.
                AddAxisSystemData(singleData);
            }
        }

        private void OnAxisSystemSingleDataRemoved(object sender, SingleDataRemovedEventArgs args)
        {
            foreach (var singleData in args.SingleDataList)
            {
                // Each removed data set goes through RemoveAxisSystemData; Y chart axes created on
                // add are not removed here.
                RemoveAxisSystemData(singleData);
            }
        }

        #endregion Event Handlers SingleData

        #endregion Event handlers

        #endregion Private methods
    }
}
