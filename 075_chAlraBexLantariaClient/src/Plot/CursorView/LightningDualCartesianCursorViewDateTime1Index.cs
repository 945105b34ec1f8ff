namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    using System;
    using System.Linq;

    using Arction.WinForms.Charting;
    using Arction.WinForms.Charting.Axes;
    using Arction.WinForms.Charting.SeriesXY;

    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Chart;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
    using ch.AlraBex.Lantaria.Client.Plot.Series;

    /// <summary>Specialized multi-cursor view for data series with DateTime as X dimension.</summary>
    public sealed class LightningDualCartesianCursorViewDateTime1Index : LightningDualCartesianCursorViewBase<DateTime>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningDualCartesianCursorViewDateTime1Index));

        private readonly LightningSingleCartesianCursorViewDateTime1Index _cursorViewA;
        private readonly LightningSingleCartesianCursorViewDateTime1Index _cursorViewB;

        /// <inheritdoc />
        protected override LightningSingleCursorViewBase CursorViewA => this._cursorViewA;

        /// <inheritdoc />
        protected override LightningSingleCursorViewBase CursorViewB => this._cursorViewB;

        /// <summary>Initializes a new instance of the <see cref="LightningDualCartesianCursorViewDateTime1Index" /> class.</summary>
        /// <param name="dataCursor">The data cursor.</param>
        /// <param name="xDimension">The x dimension.</param>
        /// <param name="yDimension">The y dimension.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="axisSystemData">The axis system data.</param>
        /// <param name="yChartAxis">The y chart axis where the curve should be added.</param>
        /// <param name="defaultZone">Where to put default this view, top, bottom or both.</param>
        /// <exception cref="System.ArgumentNullException">xDimension</exception>
        public LightningDualCartesianCursorViewDateTime1Index(
            [NotNull] DualDataCursor1Index dataCursor,
            [NotNull] ITimeDimension xDimension,
            IDimension yDimension,
            [NotNull] CartesianChart chart,
            [NotNull] AxisSystemData axisSystemData,
            [NotNull] ChartAxis yChartAxis,
            DefaultZone defaultZone = DefaultZone.All)
            : base(dataCursor, xDimension, yDimension, chart, axisSystemData, defaultZone)
        {
            // This runs only after the base constructors have run and have already built and added
            // the band.
            if (xDimension == null)
            {
                throw new ArgumentNullException(nameof(xDimension));
            }

            // Both single views use the same dimensions, chart and Y axis; they differ only in
            // their single data cursor.
            this._cursorViewA = new LightningSingleCartesianCursorViewDateTime1Index(
                dataCursor.SingleDataCursorA,
                xDimension,
                yDimension,
                chart,
                axisSystemData,
                yChartAxis);

            this._cursorViewB = new LightningSingleCartesianCursorViewDateTime1Index(
                dataCursor.SingleDataCursorB,
                xDimension,
                yDimension,
                chart,
                axisSystemData,
                yChartAxis);

            // The parent link is set before registering and refreshing, so the child views know
            // their dual view before the first update.
            this._cursorViewA.ParentCursorView = this;
            this._cursorViewB.ParentCursorView = this;

            this.RegisterEvents();

            // The first refresh places the cursors and then the band, once all parts exist.
            this.RefreshView();
        }

        /// <summary>
        /// Dispose of memory (unmanaged).
        /// </summary>
        public override void Dispose()
        {
            try
            {
                base.Dispose();

                // The base is disposed first, since its band removal and Update read the child
                // views; the children follow in reverse order of creation.
                this._cursorViewB?.Dispose();
                this._cursorViewA?.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
    }
}
