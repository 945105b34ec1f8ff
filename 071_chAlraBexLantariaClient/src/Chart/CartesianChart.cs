using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Base chart class for charts which draw a depency of arguments and values. Extends the base chart interface by an XChartAxis property.
    /// </summary>
    public abstract class CartesianChart : Chart
    {
        /// <summary>
        /// Gets a value indicating if the plot aspect property must be used to enforce a square plotv filling the entire chart surface area.
        /// </summary>
        public abstract bool UsePlotAspect { get; set; }

        /// <summary>
        /// The x axis.
        /// </summary>
        public abstract ChartAxis XChartAxis { get; }

        /// <summary>
        /// Gets an array containing all the chart value axes. The first item of this array corresponds to the main value axis.
        /// </summary>
        public abstract ChartAxis[] YChartAxes { get; }

        /// <summary>
        /// Gets a format string used to compute the title of the X chart axis.
        /// </summary>
        protected string XAxisTitleFormat { get; }

        /// <summary>
        /// Gets a dictionary of y axes format strings used to compute the title of the chart axes.
        /// </summary>
        protected IDictionary<SeriesDimensionType, string> YAxisTitleFormats { get; }
        
        /// <summary>
        /// Gets the series dimension type of the chart.
        /// </summary>
        public override SeriesDimensionType SeriesDimensionType
        {
            // The dimension type is taken from the X axis, so XChartAxis must be non-null whenever
            // this is read.
            get { return XChartAxis.Axis.SeriesDimensionType; }
        }

        /// <summary>
        /// Snaps the cursor to points with index 1 on the current grid series.
        /// </summary>
        public bool SnapCursorToPointOnIndex1 { get; }

        /// <summary>
        /// Gets a value indicating whether the chart forms a free form line.
        /// </summary>
        public virtual bool IsFreeFormChart
        {
            // Only a rotation-speed X axis makes a free form chart; any other dimension type
            // returns false.
            get { return Equals(XChartAxis.Axis.SeriesDimensionType, SeriesDimensionType.RotationSpeed); }
        }

        #region Init

        /// <summary>
        /// Creates a new instance of the <see cref="CartesianChart"/> class.
        /// </summary>
        protected CartesianChart(IChartOwner owner, AxisSystem.AxisSystem axisSystem, bool snapCursorToPointOnIndex1, bool isSegmented = false, string xAxisTitleFormat = "{0}", IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null)
            : base(owner, axisSystem, isSegmented)
        {
            // YAxisTitleFormats may stay null when no dictionary is passed, so readers must handle
            // a null map.
            XAxisTitleFormat = xAxisTitleFormat;
            YAxisTitleFormats = yAxisTitleFormats;
            SnapCursorToPointOnIndex1 = snapCursorToPointOnIndex1;
        }

        #endregion

        /// <summary>
        /// Runs after the base handler so that snapping is applied to the cursor view just created.
        /// </summary>
        protected override void HandleCursorViewInitialized()
        {
            base.HandleCursorViewInitialized();
            // Only single cartesian cursor views support snapping; other cursor view types keep
            // their default.
            if (CursorView is ISingleCartesianCursorViewBase cursorView)
            {
                cursorView.SnapToPoints = SnapCursorToPointOnIndex1;
            }
        }
    }
}
