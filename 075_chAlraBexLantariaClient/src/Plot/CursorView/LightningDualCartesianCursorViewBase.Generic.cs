namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    using System;

    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Chart;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
    using ch.AlraBex.Lantaria.Client.Plot.Series;

    /// <summary>Base class for all cartesian multi cursor dual views.</summary>
    /// <typeparam name="T">The type of the 1. index.</typeparam>
    public abstract class LightningDualCartesianCursorViewBase<T> : LightningDualCartesianCursorViewBase
    {
        /// <summary>The x dimension used by this view.</summary>
        protected readonly IDimension XDimension;

        /// <summary>
        /// Initializes a new instance of the <see cref="LightningDualCartesianCursorViewBase" /> class.
        /// </summary>
        /// <param name="dataCursor">The data cursor.</param>
        /// <param name="xDimension">The x dimension.</param>
        /// <param name="yDimension">The y dimension.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="axisSystemData">The axis system data.</param>
        /// <param name="defaultZone">Where to put default this view, top, bottom or both.</param>
        /// <exception cref="System.ArgumentNullException">xDimension</exception>
        protected LightningDualCartesianCursorViewBase(
            DualDataCursor dataCursor,
            IDimension xDimension,
            IDimension yDimension,
            CartesianChart chart,
            AxisSystemData axisSystemData,
            DefaultZone defaultZone = DefaultZone.All)
            : base(dataCursor, yDimension, chart, axisSystemData, defaultZone)
        {
            // Null is rejected only after the base constructor has already built the band.
            this.XDimension = xDimension ?? throw new ArgumentNullException(nameof(xDimension));
        }

        /// <summary>
        /// Gets the dual data cursor in a specialized way.
        /// </summary>
        [NotNull]
        protected DualDataCursor1Index DualDataCursor => (DualDataCursor1Index)this.DataCursor;
    }
}
