/*
 * Describes a data cursor that the mouse can move: it resolves a series index from cursor point
 * values, then moves to an index or switches to another series.
 */
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public interface IMouseMoveableDataCursor
    {
        IndexMode TryGetSeriesIndex(CursorDataPointValues cursorDataPointValues, out double index);

        void MoveToIndex(double index, ISeriesDimension dimension, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader);

        void SetSeries(ISeries series, double index, ISeriesDimension dimension, bool propagateSync, bool useCursorSmartLoader);
    }
}
