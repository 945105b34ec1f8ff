namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    using System;

    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Chart;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
    using ch.AlraBex.Lantaria.Client.Plot.Series;

    /// <summary>Specialized multi-cursor view for data series with Float as X dimension.</summary>
    public sealed class LightningDualCartesianCursorViewFloat1Index : LightningDualCartesianCursorViewBase<float>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningDualCartesianCursorViewFloat1Index));

        private readonly LightningSingleCartesianCursorViewFloat1Index _cursorViewA;
        private readonly LightningSingleCartesianCursorViewFloat1Index _cursorViewB;

        /// <inheritdoc />
        protected override LightningSingleCursorViewBase CursorViewA => this._cursorViewA;

        /// <inheritdoc />
        protected override LightningSingleCursorViewBase CursorViewB => this._cursorViewB;

        /// <summary>Initializes a new instance of the <see cref="LightningDualCartesianCursorViewFloat1Index" /> class.</summary>
        /// <param name="dataCursor">The data cursor.</param>
        /// <param name="xDimension">The x dimension.</param>
        /// <param name="yDimension">The y dimension.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="axisSystemData">The axis system data.</param>
        /// <param name="yChartAxis">The y chart axis where the curve should be added.</param>
        /// <param name="defaultZone">Where to put default this view, top, bottom or both.</param>
        /// <exception cref="System.ArgumentNullException">xDimension</exception>
        public LightningDualCartesianCursorViewFloat1Index(
            [NotNull] DualDataCursor1Index dataCursor,
            [NotNull] IValueDimension xDimension,
            [NotNull] IDimension yDimension,
            [NotNull] CartesianChart chart,
            [NotNull] AxisSystemData axisSystemData,
            [NotNull] ChartAxis yChartAxis,
            DefaultZone defaultZone = DefaultZone.All)
            : base(dataCursor, xDimension, yDimension, chart, axisSystemData, defaultZone)
        {
            // This check runs after the base constructor, which has already thrown for a null X
            // dimension.
            if (xDimension == null)
            {
                throw new ArgumentNullException(nameof(xDimension));
            }

            // A and B differ only in their single data cursor; the X dimension, Y axis and chart
            // are shared.
            this._cursorViewA = new LightningSingleCartesianCursorViewFloat1Index(
                dataCursor.SingleDataCursorA,
                xDimension,
                yDimension,
                chart,
                axisSystemData,
                yChartAxis);

            this._cursorViewB = new LightningSingleCartesianCursorViewFloat1Index(
                dataCursor.SingleDataCursorB,
                xDimension,
                yDimension,
                chart,
                axisSystemData,
                yChartAxis);

            // The parent must be set before RegisterEvents and RefreshView so the children refer
            // to this view from the first update.
            this._cursorViewA.ParentCursorView = this;
            this._cursorViewB.ParentCursorView = this;

            this.RegisterEvents();

            this.RefreshView();
        }

        /// <summary>
        /// Dispose of memory (unmanaged).
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // The band and event handlers go first, then the cursor views that the band
                // followed.
                base.Dispose();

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
