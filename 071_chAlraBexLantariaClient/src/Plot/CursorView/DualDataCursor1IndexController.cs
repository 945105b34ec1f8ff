/*
 * Handles keyboard input for a two-point cursor on a single-index series. Up and Down move the
 * cursor to the previous or next series, and Left and Right step both cursor points together. Each
 * public handler takes the cursor from the plot model and throws InvalidOperationException when it
 * is not a DualDataCursor1Index, the same type IsApplicable tests for. Series switches go through
 * MoveToSeries, which maps both points onto the new series and clamps any point that falls outside
 * it to one of the series ends. The two same-distance helpers step point A by one sample and then
 * place B so the base-dimension gap between A and B stays the same.
 */
#nullable enable

using System;

using ch.AlraBex.Lantaria.Client.Plot.CursorView.Controller;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public class DualDataCursor1IndexController : IDataCursorController
    {
        #region Constants

        private const bool KEEP_SAME_DISTANCE_WHEN_MOVING_LEFT_RIGHT = false;

        #endregion


        /// <summary>
        /// True for DualDataCursor1Index and any subclass, matching the cast every handler below
        /// performs.
        /// </summary>
        public bool IsApplicable(DataCursor.DataCursor dataCursor)
        {
            return dataCursor is DualDataCursor1Index;
        }

        public void ProcessKeyUp(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel?.DataCursor as DualDataCursor1Index;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            // A cursor without a series has nothing to step from, so the key is ignored; the
            // modifier flags are not read in this handler.
            if (dataCursor.Series is not null)
            {
                // Only an ISeries1Index neighbour is accepted; any other series type, or no
                // previous series, leaves the cursor unchanged.
                if (plotModel.GetPreviousSeries(dataCursor.Series) is ISeries1Index previousSeries)
                {
                    MoveToSeries(plotModel, previousSeries);
                }
            }
        }

        public void ProcessKeyDown(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel?.DataCursor as DualDataCursor1Index;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            if (dataCursor.Series is not null)
            {
                // Same rule as ProcessKeyUp, in the forward direction.
                if (plotModel.GetNextSeries(dataCursor.Series) is ISeries1Index nextSeries)
                {
                    MoveToSeries(plotModel, nextSeries);
                }
            }
        }

        public void ProcessKeyLeft(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel?.DataCursor as DualDataCursor1Index;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            // Modifier flags are ignored; the step always moves both points by one index.
            MoveToPrevious(dataCursor);
        }

        public void ProcessKeyRight(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel.DataCursor as DualDataCursor1Index;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            MoveToNext(dataCursor);
        }

        public void MoveToSeries(PlotModel plotModel, IDataSeries dataSeries)
        {
            var dataCursor = plotModel.DataCursor as DualDataCursor1Index;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            if (dataSeries is not ISeries1Index series1Index)
            {
                return;
            }

            // Asks the cursor where its current A and B positions fall in the target series; the
            // out mode reports whether that position lies outside the series.
            var newIndexA = dataCursor.GetIndexMainForSeries(series1Index, out var indexAMode);
            var newIndexB = dataCursor.GetIndexDeltaForSeries(series1Index, out var indexBMode);

            // A point outside the target series is clamped: A goes to the first point and B to the
            // last. For a 50-point series with both points out of range, the cursor spans indices
            // 0 to 49. An empty series gives B the value -1.
            if (indexAMode == IndexMode.OutOfRange)
            {
                newIndexA = 0;
            }

            if (indexBMode == IndexMode.OutOfRange)
            {
                newIndexB = series1Index.PointCount - 1;
            }

            dataCursor.SetSeries(series1Index, newIndexA, newIndexB, propagateSync: true, useCursorSmartLoader: true);
        }

        /// <summary>
        /// Both guards are checked before either point moves, so the pair shifts together and the
        /// index gap is kept. For example, A=3 and B=10 become 2 and 9, while A=0 blocks the whole
        /// step.
        /// </summary>
        private static void MoveToPrevious(DualDataCursor1Index dataCursor)
        {
            if (!dataCursor.CanMoveToPreviousIndexA)
            {
                return;
            }

            if (!dataCursor.CanMoveToPreviousIndexB)
            {
                return;
            }

            dataCursor.MoveToPreviousIndexA();
            dataCursor.MoveToPreviousIndexB();
        }

        /// <summary>
        /// Forward counterpart of MoveToPrevious: if either point is already at its last position,
        /// neither point moves.
        /// </summary>
        private static void MoveToNext(DualDataCursor1Index dataCursor)
        {
            if (!dataCursor.CanMoveToNextIndexA)
            {
                return;
            }

            if (!dataCursor.CanMoveToNextIndexB)
            {
                return;
            }

            dataCursor.MoveToNextIndexA();
            dataCursor.MoveToNextIndexB();
        }

        /// <summary>
        /// Steps A back one index and moves B by the same base-dimension distance, so the span in
        /// values (not in indices) is kept. Values are read from the series dimension selected by
        /// baseDimensionType.
        /// </summary>
        private static void MoveToPreviousWithSameDistance(DualDataCursor1Index dataCursor, SeriesDimensionType baseDimensionType)
        {
            if (!dataCursor.CanMoveToPreviousIndexA)
            {
                return;
            }

            // Assumes the cursor holds an ISeries1Index; any other series type makes this cast
            // throw InvalidCastException.
            var series = (ISeries1Index)dataCursor.Series!;

            if (dataCursor.IndexModeB != IndexMode.OutOfRange)
            {
                var dimension = series[baseDimensionType];

                switch (dimension.ValuesType)
                {
                    case SeriesDimensionValuesType.Float:
                    {
                        // Both current values must be readable before anything moves; otherwise
                        // the cursor is left as it is.
                        if (!series.GetValue(dataCursor.IndexA, dimension, out float valueA) ||
                            !series.GetValue(dataCursor.IndexB, dimension, out float valueB))
                        {
                            return;
                        }

                        // A moves first and its resulting index is read back, so B is placed
                        // relative to where A actually landed.
                        var newIndexA = dataCursor.MoveToPreviousIndexA();

                        if (!series.GetValue(newIndexA, dimension, out float newValueA))
                        {
                            // If A's new value cannot be read, A stays moved and B keeps its old
                            // index.
                            break;
                        }

                        // Example: A at 1.0 and B at 3.0, with A moving to 0.5, gives a B target
                        // of 0.5 + 2.0 = 2.5, which GetIndex then turns into an index.
                        var newValueB = newValueA + (valueB - valueA);

                        var getIndexBResult = series.GetIndex(new(dimension, newValueB), out var newIndexB);

                        // A target that lies outside the series pins B to the last point.
                        if (getIndexBResult == IndexMode.OutOfRange)
                        {
                            newIndexB = series.PointCount - 1;
                        }

                        dataCursor.MoveBToIndex(newIndexB, propagateSync: true);

                        break;
                    }
                    case SeriesDimensionValuesType.DateTime:
                    {
                        // Same steps as the Float case; subtracting two DateTime values gives a
                        // TimeSpan, which is added to A's new time.
                        if (!series.GetValue(dataCursor.IndexA, dimension, out DateTime valueA) ||
                            !series.GetValue(dataCursor.IndexB, dimension, out DateTime valueB))
                        {
                            return;
                        }

                        var newIndexA = dataCursor.MoveToPreviousIndexA();

                        if (!series.GetValue(newIndexA, dimension, out DateTime newValueA))
                        {
                            break;
                        }

                        var newValueB = newValueA + (valueB - valueA);

                        var getIndexBResult = series.GetIndex(new(dimension, newValueB), out var newIndexB);

                        if (getIndexBResult == IndexMode.OutOfRange)
                        {
                            newIndexB = series.PointCount - 1;
                        }

                        dataCursor.MoveBToIndex(newIndexB, propagateSync: true);

                        break;
                    }
                    default:
                        // Thrown before either point moves, because both cases read values before
                        // calling MoveToPreviousIndexA.
                        throw new NotSupportedException($"Not supported values type: {dimension.ValuesType}");
                }
            }
            else
            {
                // With B outside the series there is no gap to keep, so A steps back and B is
                // pinned to the last point.
                dataCursor.MoveToPreviousIndexA();
                dataCursor.MoveBToIndex(series.PointCount - 1, propagateSync: true);
            }
        }

        /// <summary>
        /// Steps A forward one index and moves B by the same base-dimension distance. When B would
        /// run past the series end, B is pinned to the last point and A is realigned to keep the
        /// original gap.
        /// </summary>
        private static void MoveToNextWithSameDistance(DualDataCursor1Index dataCursor, SeriesDimensionType baseDimensionType)
        {
            if (!dataCursor.CanMoveToNextIndexA)
            {
                return;
            }

            // Unlike the backward step, an out-of-range B cancels the whole move.
            if (dataCursor.IndexModeB == IndexMode.OutOfRange)
            {
                return;
            }

            var series = (ISeries1Index)dataCursor.Series!;
            var dimension = series[baseDimensionType];

            switch (dimension.ValuesType)
            {
                case SeriesDimensionValuesType.Float:
                {
                    // A's next value is read at IndexA + 1 before anything moves, so a failed read
                    // leaves both points untouched.
                    if (!series.GetValue(dataCursor.IndexA, dimension, out float valueA) ||
                        !series.GetValue(dataCursor.IndexB, dimension, out float valueB) ||
                        !series.GetValue(dataCursor.IndexA + 1, dimension, out float newValueA))
                    {
                        return;
                    }

                    // Example: A at 2, B at 8 and next A at 3 give a B target of 9.
                    var newValueB = valueB + (newValueA - valueA);

                    var getIndexBResult = series.GetIndex(new(dimension, newValueB), out var newIndexB);

                    if (getIndexBResult != IndexMode.OutOfRange)
                    {
                        // The target lies inside the series, so A takes its one-index step and B
                        // jumps to the matching index.
                        dataCursor.MoveToNextIndexA();
                        dataCursor.MoveBToIndex(newIndexB, propagateSync: true);
                    }
                    else
                    {
                        // B is pinned to the last point. In the example above, a series ending at
                        // 8.5 gives an A target of 2 + (8.5 - 8) = 2.5, so A moves by only the
                        // distance B could still travel.
                        newIndexB = series.PointCount - 1;
                        dataCursor.MoveBToIndex(newIndexB, propagateSync: true);

                        if (!series.GetValue(newIndexB, dimension, out float newValueB2))
                        {
                            break;
                        }

                        newValueA = valueA + (newValueB2 - valueB);

                        var getIndexAResult = series.GetIndex(new(dimension, newValueA), out var newIndexA);

                        // A moves only if its realigned target lies in range; otherwise A keeps
                        // its old index while B has already moved.
                        if (getIndexAResult != IndexMode.OutOfRange)
                        {
                            dataCursor.MoveAToIndex(newIndexA, propagateSync: true);
                        }
                    }

                    break;
                }
                case SeriesDimensionValuesType.DateTime:
                {
                    if (!series.GetValue(dataCursor.IndexA, dimension, out DateTime valueA) ||
                        !series.GetValue(dataCursor.IndexB, dimension, out DateTime valueB) ||
                        !series.GetValue(dataCursor.IndexA + 1, dimension, out DateTime newValueA))
                    {
                        return;
                    }

                    // Same steps as the Float case, using TimeSpan differences between DateTime
                    // values.
                    var newValueB = valueB + (newValueA - valueA);

                    var getIndexBResult = series.GetIndex(new(dimension, newValueB), out var newIndexB);

                    if (getIndexBResult != IndexMode.OutOfRange)
                    {
                        dataCursor.MoveToNextIndexA();
                        dataCursor.MoveBToIndex(newIndexB, propagateSync: true);
                    }
                    else
                    {
                        newIndexB = series.PointCount - 1;
                        dataCursor.MoveBToIndex(newIndexB, propagateSync: true);

                        if (!series.GetValue(newIndexB, dimension, out DateTime newValueB2))
                        {
                            break;
                        }

                        newValueA = valueA + (newValueB2 - valueB);

                        var getIndexAResult = series.GetIndex(new(dimension, newValueA), out var newIndexA);

                        if (getIndexAResult != IndexMode.OutOfRange)
                        {
                            dataCursor.MoveAToIndex(newIndexA, propagateSync: true);
                        }
                    }

                    break;
                }
                default:
                    // Thrown before either point moves, because all reads in the supported cases
                    // come first.
                    throw new NotSupportedException($"Not supported values type: {dimension.ValuesType}");
            }
        }
    }
}
