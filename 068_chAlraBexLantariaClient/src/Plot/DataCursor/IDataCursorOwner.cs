using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    /// <summary>
    /// Identifies the two data cursors, A and B.
    /// </summary>
    public enum CursorsKey
    {
        CursorA,
        CursorB
    }

    /// <summary>
    /// Plot that hosts a data cursor. It supplies the series, the dimensions and the navigation the
    /// cursor works with.
    /// </summary>
    public interface IDataCursorOwner
    {
        /// <summary>
        /// Raised before and after the cursor changes, so that listeners can bracket the update.
        /// </summary>
        event EventHandler<PlotModel, EventArgs> BeforeDataCursorChanged;

        event EventHandler<PlotModel, EventArgs> DataCursorChanged;

        event EventHandler<PlotModel, EventArgs> BaseDimensionTypeChanging;

        // Tell what dimension controls the rest of the Data Cursor, i.e. the checkbox synchronization. For instance:
        // - For a Trend plot, it is SeriesDimensionType.DateTime. When the start time of Cursor A goes from 8:00 to 8:01,
        // the Cursor B moves to keep the width between cursor A and B.
        // -For a Frf plot, it is SeriesDimensionType.Speed.
        SeriesDimensionType CursorSyncSeriesDimensionType { get; }

        DataCursor DataCursor { get; }

        /// <summary>
        /// Gets a value that indicates if the Data Cursor is wrappable on the X axis. For example, for a trend plot, the
        /// Data Cursor is not wrappable. For a FRF plot, the data cursor is wrappable.
        /// </summary>
        bool IsDataCursorWrappable { get; }

        /// <summary>
        /// These are the series the cursor reads from, which may be fewer than DataSeries.
        /// </summary>
        IList<IDataSeries> DataCursorSeries { get; }

        IList<IDataSeries> DataSeries { get; }

        IEnumerable<AxisSystemData> AxisSystemData { get; }

        SeriesDimensionType BaseDimensionType { get; }

        IEnumerable<DataCursorType> SupportedDataCursorTypes { get; }

        /// <summary>
        /// When true, the cursor snaps to an actual data point on index 1.
        /// </summary>
        bool SnapToPointOnIndex1 { get; }

        /// <summary>
        /// Moves through the series list for cursor navigation.
        /// </summary>
        IDataSeries GetPreviousSeries(IDataSeries currentSeries);

        IDataSeries GetNextSeries(IDataSeries currentSeries);

        bool CanShowDataCursorForSeries(IDataSeries series);

        /// <summary>
        /// Calculates the offset between the NOT syncronized Data Cursor B and the first data point of the series
        /// A simple BinarySearch() is not enough as certain data are roughly sorted (STARs for example).
        /// </summary>
        float GetValueOffset(ISeriesDimensionFloat dimension);
    }
}
