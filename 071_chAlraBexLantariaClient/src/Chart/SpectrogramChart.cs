using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Three-dimensional chart for spectrograms with fixed default box dimensions and a cursor that
    /// tracks the secondary mouse.
    /// </summary>
    public sealed class SpectrogramChart : Cartesian3DChart
    {
        /// <summary>
        /// Default box extents handed to Chart3DDimensions; X is twice Y and Z, 160 against 80.
        /// </summary>
        public const float DEFAULT_X_DIMENSION = 160.0f;
        public const float DEFAULT_Y_DIMENSION = 80.0f;
        public const float DEFAULT_Z_DIMENSION = 80.0f;

        /// <summary>
        /// Provides the series dimension type of Z chart axis.
        /// </summary>
        public SeriesDimensionType SeriesZDimensionType
        {
            get
            {
                return ZChartAxis.Axis.SeriesDimensionType;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpectrogramChart" /> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="axisSystem">The axis system.</param>
        /// <param name="snapCursorToPointOnIndex1">If true the cursor readout is snapped to nearest data point reading for chart index 1, else free reading.</param>
        /// <param name="snapCursorToPointOnIndex2">If true the cursor readout is snapped to nearest data point reading for chart index 2, else free reading.</param>
        public SpectrogramChart(IChartOwner owner, Cartesian3DAxisSystem axisSystem, bool snapCursorToPointOnIndex1, bool snapCursorToPointOnIndex2)
                                          : base(owner, axisSystem, new Chart3DViewPoint(), new Chart3DDimensions(DEFAULT_X_DIMENSION, DEFAULT_Y_DIMENSION, DEFAULT_Z_DIMENSION), snapCursorToPointOnIndex1, snapCursorToPointOnIndex2)
        {
            LoadChartAdapter();
        }

        protected override void HandleCursorViewInitialized()
        {
            base.HandleCursorViewInitialized();

            // The base may leave no cursor view, in which case none of the cursor options apply.
            if ( CursorView == null )
            {
                return;
            }

            CursorView.IsSecondaryMouseTrackingSupported = true;

            if ( CursorView is ISingleCartesianCursorViewBase singleCartesianCursorView)
            {
                // Only single cartesian cursor views can draw the horizontal cursor line across
                // all charts; other views keep their own setting.
                singleCartesianCursorView.DisplayHorizontalLineOnAllCharts = true;
            }
        }
    }
}
