/*
 * Extends the data cursor owner contract with read-only state for a second base dimension: its
 * type, its cursor-sync dimension type, the horizontal dimension and two flags.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public interface IDataCursorOwner2BaseDimensions : IDataCursorOwner
    {
        /// <summary>
        /// The sender is typed as a PlotModel, and the arguments carry nothing beyond plain
        /// EventArgs.
        /// </summary>
        public event ch.AlraBex.Lantaria.EventHandler<PlotModel, EventArgs> BaseDimensionType2Changing;

        public SeriesDimensionType BaseDimensionType2 { get; }

        public SeriesDimensionType CursorSyncSeriesDimensionType2 { get; }

        public SeriesDimensionType HorizontalDimension { get; }

        public bool SnapToPointOnIndex2 { get; }

        public bool IsHorizontalDimensionOnIndex1 { get; }
    }
}
