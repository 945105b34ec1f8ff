/*
 * Handles keyboard input for mirror-style data cursors on single-index series. With Control, Up
 * and Down make a single mirror cursor jump to an index found by an amplitude search within the
 * plot's current dimension ranges, and the code chooses which of the two cursor keys moves.
 * Without Control, Up and Down switch to the previous or next series through MoveToSeries. With
 * Control, Left and Right send the cursor to the start or end of the plot's Float range; without
 * Control they step the cursor by one index. Each handler throws InvalidOperationException when
 * the plot model's cursor is not a MirrorDataCursorBase.
 */
#nullable enable

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Plot.CursorView.Controller;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public class MirrorDataCursorController : IDataCursorController
    {
        /// <summary>
        /// Matches MirrorDataCursorBase and its subclasses; among them, only SingleMirrorDataCursor
        /// reacts to the Control jump in Up and Down.
        /// </summary>
        public bool IsApplicable(DataCursor.DataCursor dataCursor)
        {
            return dataCursor is MirrorDataCursorBase;
        }

        public void ProcessKeyUp(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel?.DataCursor as MirrorDataCursorBase;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            // Without a single-index series, which includes a cursor with no series at all, the
            // key is ignored.
            if (dataCursor.Series is not ISeries1Index series)
            {
                return;
            }

            if (isControlPressed)
            {
                // Only the single mirror variant supports the Control jump; other mirror cursors
                // ignore it.
                if (dataCursor is not SingleMirrorDataCursor singleMirrorDataCursor)
                {
                    return;
                }

                // All series reads are bracketed by Begin/EndReadOperation, and the finally block
                // runs EndReadOperation even on the early return or the exception below.
                series.BeginReadOperation();
                try
                {
                    IEnumerable<ISeriesDimensionRange> dimensionRanges = plotModel.GetDimensionRanges(false);
                    // Up uses the second index reported by TryGetIndexOfMinMaxAmplitudeInRange and
                    // Down uses the first; when the search finds nothing, the cursor stays where
                    // it is.
                    if (series.TryGetIndexOfMinMaxAmplitudeInRange(dimensionRanges, out _, out var index))
                    {
                        var baseDimensionType = plotModel.BaseDimensionType;
                        var baseDimension = series[baseDimensionType];

                        switch (baseDimension.ValuesType)
                        {
                            case SeriesDimensionValuesType.Float:
                            {
                                CursorsKey key;

                                // On a full spectrum, the sign of the point's base-dimension value
                                // picks the side: -3.5 moves CursorA, while 0 or 2.0 moves
                                // CursorB. Otherwise CursorB is always moved.
                                if (singleMirrorDataCursor.IsSeriesFullSpectrum)
                                {
                                    if (!series.GetValue(index, baseDimension, out float value))
                                    {
                                        return;
                                    }

                                    key = value < 0 ? CursorsKey.CursorA : CursorsKey.CursorB;
                                }
                                else
                                {
                                    key = CursorsKey.CursorB;
                                }

                                singleMirrorDataCursor.MoveToIndex(key, index, propagateSync: true);

                                break;
                            }
                            // A DateTime base dimension leaves the cursor where it is.
                            case SeriesDimensionValuesType.DateTime:
                                break;
                            default:
                                throw new NotSupportedException($"Not supported values type: {baseDimension.ValuesType}");
                        }
                    }
                }
                finally
                {
                    series.EndReadOperation();
                }
            }
            else
            {
                // If the previous series is missing or is not single-index, MoveToSeries returns
                // without any change.
                MoveToSeries(plotModel, plotModel.GetPreviousSeries(dataCursor.Series));
            }
        }

        public void ProcessKeyDown(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel?.DataCursor as MirrorDataCursorBase;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            if (dataCursor.Series is not ISeries1Index series)
            {
                return;
            }

            if (isControlPressed)
            {
                if (dataCursor is not SingleMirrorDataCursor singleMirrorDataCursor)
                {
                    return;
                }

                series.BeginReadOperation();
                try
                {
                    IEnumerable<ISeriesDimensionRange> dimensionRanges = plotModel.GetDimensionRanges(false);
                    // Mirrors ProcessKeyUp, but takes the first reported index and switches to the
                    // next series.
                    if (series.TryGetIndexOfMinMaxAmplitudeInRange(dimensionRanges, out var index, out _))
                    {
                        var baseDimensionType = plotModel.BaseDimensionType;
                        var baseDimension = series[baseDimensionType];

                        switch (baseDimension.ValuesType)
                        {
                            case SeriesDimensionValuesType.Float:
                            {
                                CursorsKey key;

                                if (singleMirrorDataCursor.IsSeriesFullSpectrum)
                                {
                                    if (!series.GetValue(index, baseDimension, out float value))
                                    {
                                        return;
                                    }

                                    key = value < 0 ? CursorsKey.CursorA : CursorsKey.CursorB;
                                }
                                else
                                {
                                    key = CursorsKey.CursorB;
                                }

                                singleMirrorDataCursor.MoveToIndex(key, index, propagateSync: true);

                                break;
                            }
                            case SeriesDimensionValuesType.DateTime:
                                break;
                            default:
                                throw new NotSupportedException($"Not supported values type: {baseDimension.ValuesType}");
                        }
                    }
                }
                finally
                {
                    series.EndReadOperation();
                }
            }
            else
            {
                MoveToSeries(plotModel, plotModel.GetNextSeries(dataCursor.Series));
            }
        }

        public void ProcessKeyLeft(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel?.DataCursor as MirrorDataCursorBase;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            if (isControlPressed)
            {
                // Control navigation requires the cursor's series to be an ISpectrumSeries; any
                // other type makes this cast throw.
                var series = (ISpectrumSeries)dataCursor.Series!;
                var baseDimensionType = plotModel.BaseDimensionType;
                var baseDimension = series[baseDimensionType];

                // Only a Float base dimension is handled. With another value type, or when
                // TryGetRange reports no range, the cursor stays where it is.
                if (baseDimension is not null && baseDimension.ValuesType == SeriesDimensionValuesType.Float)
                {
                    if (plotModel.TryGetRange(series, baseDimensionType, out float startRangeValue, out float endRangeValue))
                    {
                        // The range is rebuilt from the two bounds that the plot model reports for
                        // this series and base dimension.
                        dataCursor.MoveToBeginingOfRange(new FloatRange(startRangeValue, endRangeValue));
                    }
                }
            }
            else
            {
                MoveToPrevious(dataCursor);
            }
        }

        public void ProcessKeyRight(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            var dataCursor = plotModel?.DataCursor as MirrorDataCursorBase;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            if (isControlPressed)
            {
                var series = (ISpectrumSeries)dataCursor.Series!;
                var baseDimensionType = plotModel.BaseDimensionType;
                var baseDimension = series[baseDimensionType];

                if (baseDimension is not null && baseDimension.ValuesType == SeriesDimensionValuesType.Float)
                {
                    if (plotModel.TryGetRange(series, baseDimensionType, out float startRangeValue, out float endRangeValue))
                    {
                        // Same range lookup as ProcessKeyLeft, sending the cursor to the range end
                        // instead of the start.
                        dataCursor.MoveToEndOfRange(new FloatRange(startRangeValue, endRangeValue));
                    }
                }
            }
            else
            {
                MoveToNext(dataCursor);
            }
        }

        public void MoveToSeries(PlotModel plotModel, IDataSeries dataSeries)
        {
            var dataCursor = plotModel?.DataCursor as MirrorDataCursorBase;

            if (dataCursor is null)
            {
                throw new InvalidOperationException();
            }

            if (dataSeries is not ISeries1Index series1Index)
            {
                return;
            }

            // Each cursor key is looked up in the target series separately, and each comes with
            // its own range mode.
            var newIndexA = dataCursor.GetIndexForSeries(CursorsKey.CursorA, series1Index, out var indexAMode);
            var newIndexB = dataCursor.GetIndexForSeries(CursorsKey.CursorB, series1Index, out var indexBMode);

            // An out-of-range CursorA goes to the first point and an out-of-range CursorB to the
            // last. For a 20-point series, that gives 0 and 19.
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
        /// Tolerates null, but its only caller has already thrown on a missing cursor.
        /// </summary>
        private static void MoveToPrevious(MirrorDataCursorBase? mirrorDataCursor)
        {
            mirrorDataCursor?.MoveToPreviousIndex();
        }

        private static void MoveToNext(MirrorDataCursorBase? mirrorDataCursor)
        {
            mirrorDataCursor?.MoveToNextIndex();
        }
    }
}
