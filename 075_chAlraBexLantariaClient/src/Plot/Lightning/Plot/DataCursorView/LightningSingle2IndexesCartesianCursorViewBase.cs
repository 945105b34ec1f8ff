/*
 * Moves a data cursor over a series addressed by two indexes in response to new axis values on a
 * cartesian chart, and tests whether values lie inside that series. For a new X value, the series
 * value of the other base dimension at the cursor's current indexes is kept fixed, and the series
 * is asked for the index pair that best matches the new X value combined with that fixed value. A
 * new Y value is handled the same way. The cursor then moves to the found pair, or the view is
 * only refreshed when no pair is found. C is the type of the X values, and derived classes supply
 * its conversion to and from the axis double.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning.Plot.DataCursorView
{
    /// <summary>
    /// Shared by the float and DateTime cursor views; every method casts the cursor to
    /// SingleDataCursor2Indexes and the series to ISeries2Indexes, so it only works with cursors
    /// and series of those kinds.
    /// </summary>
    internal abstract class LightningSingle2IndexesCartesianCursorViewBase<C> :
        LightningSingleCartesianCursorViewBase<C>
    {
        /// <summary>
        /// The axis-system data handed to the base is taken from the Y dimension, not the X
        /// dimension.
        /// </summary>
        protected LightningSingle2IndexesCartesianCursorViewBase(SingleDataCursor dataCursor, IDimension xDimension,
                                                                 IValueDimension yDimension, CartesianChart chart,
                                                                 ChartValueAxis yChartAxis)
            : base(dataCursor, xDimension, yDimension, chart, yDimension.AxisSystemData, yChartAxis)
        {
        }


        #region LightningCursorViewBase members implementation

        /// <summary>
        /// Called with an X position in axis units. The X value is converted to C, and one base
        /// dimension is held at its current cursor value while the other takes the new X value;
        /// ISeries2Indexes.GetIndexes then returns the best index pair. Example: the cursor is at
        /// indexes (3, 5), where the held dimension reads 2.5, and the new X is 7, so the lookup is
        /// done for (7, 2.5).
        /// </summary>
        protected override void UpdateVerticalDataCursor(double xValue)
        {
            var dataCursor = (SingleDataCursor2Indexes) DataCursor;
            var series = (ISeries2Indexes) dataCursor.Series;

            dataCursor.GetIndexesForSeries(series, out var fixedIndex, out var fixedIndexMode, out var secondaryIndex,
                                           out var secondaryIndexMode);

            // With either current index unused there is no point to read the held value from, so
            // the view is redrawn at its old state.
            if (fixedIndexMode == IndexMode.Unused ||
                secondaryIndexMode == IndexMode.Unused)
            {
                RefreshView();
                return;
            }
            // The two base dimensions of the series; whichever one is not shown on X supplies the
            // value that is held fixed.
            var xSeriesDimension = series[series.BaseDimensionType];
            var ySeriesDimension = series[series.BaseDimensionType2];

            // Tells whether the X dimension drives the first or the second index, which decides
            // the argument order of GetIndexes.
            var indexNumberForXSeriesDimension = series.GetIndexNumberForDimensionType(XDimension.SeriesDimensionType);
            var newXValue = GetXValueFromDouble(xValue);
            double bestFixedIndex;
            double bestDependentIndex;
            IndexMode newFixedIndexMode;
            IndexMode newSecondaryIndexMode;

            switch (indexNumberForXSeriesDimension)
            {
                case IndexNumberForSeries2Indexes.None:
                    throw new InvalidOperationException("Invalid dimensions for this dependent value axis");

                // X drives the first index, so the value of the second base dimension is read at
                // the current indexes and passed as the second lookup coordinate.
                case IndexNumberForSeries2Indexes.First:
                    switch (ySeriesDimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.FloatingPoint:
                        {
                            if (series.GetValue(fixedIndex, secondaryIndex, ySeriesDimension,
                                                out float value))
                                series.GetIndexes(
                                    new CursorDataPointValues(XDimension.SeriesDimension, newXValue),
                                    new CursorDataPointValues(ySeriesDimension, value),
                                    out newFixedIndexMode,
                                    out newSecondaryIndexMode,
                                    out bestFixedIndex, out bestDependentIndex);
                            else
                            {
                                // A failed read gives NaN indexes and unused modes, which leads to
                                // the refresh branch below instead of a move.
                                bestDependentIndex = double.NaN;
                                bestFixedIndex = double.NaN;
                                newFixedIndexMode = IndexMode.Unused;
                                newSecondaryIndexMode = IndexMode.Unused;
                            }

                            break;
                        }

                        case SeriesDimensionValuesType.Date:
                        {
                            if (series.GetValue(fixedIndex, secondaryIndex, ySeriesDimension,
                                                out DateTime value))
                                series.GetIndexes(
                                    new CursorDataPointValues(XDimension.SeriesDimension, newXValue),
                                    new CursorDataPointValues(ySeriesDimension, value),
                                    out newFixedIndexMode,
                                    out newSecondaryIndexMode, out bestFixedIndex, out bestDependentIndex);
                            else
                            {
                                bestDependentIndex = double.NaN;
                                bestFixedIndex = double.NaN;
                                newFixedIndexMode = IndexMode.Unused;
                                newSecondaryIndexMode = IndexMode.Unused;
                            }

                            break;
                        }

                        default:
                        {
                            throw new NotSupportedException(
                                $"Series values of type {ySeriesDimension.ValuesType} is not managed.");
                        }
                    }

                    break;

                // X drives the second index, so the first base dimension's value is held and
                // passed first, with the new X value second.
                case IndexNumberForSeries2Indexes.Second:
                    switch (xSeriesDimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.FloatingPoint:
                        {
                            if (series.GetValue(fixedIndex, secondaryIndex, xSeriesDimension,
                                                out float value))
                                series.GetIndexes(new CursorDataPointValues(xSeriesDimension, value),
                                                  new CursorDataPointValues(XDimension.SeriesDimension, newXValue),
                                                  out newFixedIndexMode,
                                                  out newSecondaryIndexMode, out bestFixedIndex,
                                                  out bestDependentIndex);
                            else
                            {
                                bestDependentIndex = double.NaN;
                                bestFixedIndex = double.NaN;
                                newFixedIndexMode = IndexMode.Unused;
                                newSecondaryIndexMode = IndexMode.Unused;
                            }

                            break;
                        }

                        case SeriesDimensionValuesType.Date:
                        {
                            if (series.GetValue(fixedIndex, secondaryIndex, xSeriesDimension,
                                                out DateTime value))
                                series.GetIndexes(new CursorDataPointValues(xSeriesDimension, value),
                                                  new CursorDataPointValues(XDimension.SeriesDimension, newXValue),
                                                  out newFixedIndexMode,
                                                  out newSecondaryIndexMode, out bestFixedIndex,
                                                  out bestDependentIndex);
                            else
                            {
                                bestDependentIndex = double.NaN;
                                bestFixedIndex = double.NaN;
                                newFixedIndexMode = IndexMode.Unused;
                                newSecondaryIndexMode = IndexMode.Unused;
                            }

                            break;
                        }

                        default:
                        {
                            throw new NotSupportedException(
                                $"Series values of type {xSeriesDimension.ValuesType} is not managed.");
                        }
                    }

                    break;

                default:
                    throw new NotSupportedException(
                        $"Index of series number {indexNumberForXSeriesDimension} is not managed.");
            }

            // The cursor moves only when the series found both indexes; otherwise the view is
            // redrawn so it returns to the cursor's unchanged position.
            if (newFixedIndexMode != IndexMode.Unused && newSecondaryIndexMode != IndexMode.Unused)
            {
                // The flag is raised only around the call that moves the cursor from this view and
                // is lowered right after it.
                IsNotifyingModel = true;
                dataCursor.MoveToIndexes(bestFixedIndex, bestDependentIndex, true, true, false);
                IsNotifyingModel = false;
            }
            else
            {
                RefreshView();
            }
        }

        /// <summary>
        /// Moves the cursor along the vertical axis, keeping the second index unchanged when the
        /// vertical axis drives the first index.
        /// </summary>
        protected override void UpdateHorizontalDataCursor(double yValue)
        {
            var dataCursor = (SingleDataCursor2Indexes) DataCursor;

            // Unlike the X path, the modes are read directly from the cursor's own properties, and
            // an unused mode returns without a refresh.
            if (dataCursor.IndexMode == IndexMode.Unused ||
                dataCursor.IndexMode2 == IndexMode.Unused)
                return;

            var series = (ISeries2Indexes) dataCursor.Series;
            var xSeriesDimension = series[series.BaseDimensionType];
            var ySeriesDimension = series[series.BaseDimensionType2];

            // Finds which index the Y dimension drives.
            var indexNumberForYSeriesDimension = series.GetIndexNumberForDimensionType(YDimension.SeriesDimensionType);

            dataCursor.GetIndexesForSeries(series, out var fixedIndex, out var fixedIndexMode, out var secondaryIndex,
                                           out var secondaryIndexMode);

            double bestFixedIndex;
            // Starts from the cursor's current Index2, so this value survives when the lookup
            // discards the dependent index.
            double bestDependentIndex = dataCursor.Index2;
            IndexMode newIndexMode;
            IndexMode newSecondaryIndexMode;

            switch (indexNumberForYSeriesDimension)
            {
                case IndexNumberForSeries2Indexes.None:
                    throw new InvalidOperationException("Invalid dimensions for this dependent value axis");

                case IndexNumberForSeries2Indexes.First:
                    // The held dimension is read as a DateTime here, and the dependent index
                    // returned by GetIndexes is dropped.
                    if (series.GetValue(fixedIndex, secondaryIndex, ySeriesDimension,
                                        out DateTime value))
                        series.GetIndexes(
                            new CursorDataPointValues(YDimension.SeriesDimension, (float)yValue),
                            new CursorDataPointValues(ySeriesDimension, value),
                            out newIndexMode, out newSecondaryIndexMode,
                            out bestFixedIndex, out _);
                    else
                    {
                        // Only the values used after the switch are set; the other out values keep
                        // what they had.
                        bestFixedIndex = double.NaN;
                        newIndexMode = IndexMode.Unused;
                    }

                    break;

                case IndexNumberForSeries2Indexes.Second:
                    // The first base dimension is read as a float and held while the new Y value
                    // fills the second coordinate.
                    if (series.GetValue(fixedIndex, secondaryIndex, xSeriesDimension,
                                        out float value2))
                        series.GetIndexes(new CursorDataPointValues(xSeriesDimension, value2),
                                          new CursorDataPointValues(YDimension.SeriesDimension, (float)yValue),
                                          out newIndexMode,
                                          out newSecondaryIndexMode, out bestFixedIndex,
                                          out bestDependentIndex);
                    else
                    {
                        bestFixedIndex = double.NaN;
                        newIndexMode = IndexMode.Unused;
                    }

                    break;

                default:
                    throw new NotSupportedException(
                        $"Index of series number {indexNumberForYSeriesDimension} is not managed.");
            }

            // Only the first mode is tested; when the vertical axis drives the first index the move
            // passes the current Index2 rather than the one found.
            if (newIndexMode != IndexMode.Unused)
            {
                IsNotifyingModel = true;
                dataCursor.MoveToIndexes(bestFixedIndex, bestDependentIndex, true, true, false);
                IsNotifyingModel = false;
            }
            else
            {
                RefreshView();
            }
        }

        /// <summary>
        /// Reads the series value of the X dimension at the cursor's current index pair. When
        /// either index is unused, or the read fails, it returns false, and xValue is default(C) in
        /// the first of these cases.
        /// </summary>
        protected override bool GetXValue(out C xValue)
        {
            // This helper lists the modes before the indexes, unlike GetIndexesForSeries.
            GetIndexesForSeries2Indexes(out var fixedIndexMode, out var fixedIndex,
                                        out var secondaryIndexMode, out var secondaryIndex);
            if (fixedIndexMode != IndexMode.Unused && secondaryIndexMode != IndexMode.Unused)
                return ((ISeries2Indexes) Series).GetValue(fixedIndex, secondaryIndex, XDimension.SeriesDimension,
                                                           out xValue);
            xValue = default(C);
            return false;
        }

        /// <summary>
        /// Checks whether xValue can be matched to an index pair while the other base dimension
        /// keeps its value at the current cursor position. It runs the same lookup as
        /// UpdateVerticalDataCursor without moving anything and returns true only when both modes
        /// are used.
        /// </summary>
        protected override bool IsXValueInDimensionRange(C xValue)
        {
            var series = (ISeries2Indexes) Series;
            var xSeriesDimension = series[series.BaseDimensionType];
            var ySeriesDimension = series[series.BaseDimensionType2];
            var dataCursor = (SingleDataCursor2Indexes) DataCursor;

            dataCursor.GetIndexesForSeries(series, out var fixedIndex, out var fixedIndexMode,
                                           out var secondaryIndex, out var secondaryIndexMode);
            if (fixedIndexMode == IndexMode.Unused || secondaryIndexMode == IndexMode.Unused)
                return false;

            // Despite its name, this variable holds the index number of the X dimension.
            var indexNumberForYSeriesDimension = series.GetIndexNumberForDimensionType(XDimension.SeriesDimensionType);
            switch (indexNumberForYSeriesDimension)
            {
                // Where the X path of the update throws, this check returns false.
                case IndexNumberForSeries2Indexes.None:
                    return false;

                case IndexNumberForSeries2Indexes.First:
                    switch (ySeriesDimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.FloatingPoint:
                        {
                            if (!series.GetValue(fixedIndex, secondaryIndex, ySeriesDimension,
                                                 out float value))
                                return false;
                            series.GetIndexes(new CursorDataPointValues(XDimension.SeriesDimension, xValue),
                                              new CursorDataPointValues(ySeriesDimension, value),
                                              out var indexMode, out var secondaryIndexMode2,
                                              out var actualFixedIndex, out var actualDependentIndex);
                            return indexMode != IndexMode.Unused && secondaryIndexMode2 != IndexMode.Unused;
                        }

                        case SeriesDimensionValuesType.Date:
                        {
                            if (!series.GetValue(fixedIndex, secondaryIndex, ySeriesDimension,
                                                 out DateTime value))
                                return false;
                            series.GetIndexes(new CursorDataPointValues(XDimension.SeriesDimension, xValue),
                                              new CursorDataPointValues(ySeriesDimension, value),
                                              out var indexMode, out var secondaryIndexMode2,
                                              out var actualFixedIndex, out var actualDependentIndex);
                            return indexMode != IndexMode.Unused && secondaryIndexMode2 != IndexMode.Unused;
                        }

                        default:
                            throw new NotSupportedException(
                                $"Series values of type {ySeriesDimension.ValuesType} is not managed.");
                    }

                case IndexNumberForSeries2Indexes.Second:
                    switch (xSeriesDimension.ValuesType)
                    {
                        case SeriesDimensionValuesType.FloatingPoint:
                            if (series.GetValue(fixedIndex, secondaryIndex, xSeriesDimension,
                                                out float value))
                            {
                                series.GetIndexes(new CursorDataPointValues(xSeriesDimension, value),
                                                  new CursorDataPointValues(XDimension.SeriesDimension, xValue),
                                                  out var indexMode, out var secondaryIndexMode2,
                                                  out var actualFixedIndex, out var actualDependentIndex);
                                return indexMode != IndexMode.Unused && secondaryIndexMode2 != IndexMode.Unused;
                            }

                            return false;

                        case SeriesDimensionValuesType.Date:
                            if (series.GetValue(fixedIndex, secondaryIndex, xSeriesDimension,
                                                out DateTime value2))
                            {
                                series.GetIndexes(new CursorDataPointValues(xSeriesDimension, value2),
                                                  new CursorDataPointValues(XDimension.SeriesDimension, xValue),
                                                  out var indexMode, out var secondaryIndexMode3,
                                                  out var actualFixedIndex2, out var actualDependentIndex2);
                                return indexMode != IndexMode.Unused && secondaryIndexMode3 != IndexMode.Unused;
                            }

                            return false;

                        default:
                            throw new NotSupportedException(
                                $"Series values of type {xSeriesDimension.ValuesType} is not managed.");
                    }

                default:
                    throw new NotSupportedException(
                        $"Index of series number {indexNumberForYSeriesDimension} is not managed.");
            }
        }

        /// <summary>
        /// Inclusive test against the Y dimension's value range in the series. With a range of 0 to
        /// 10, a value of 10 passes, 10.5 fails, and NaN fails because every comparison with it is
        /// false.
        /// </summary>
        protected override bool IsYValueInDimensionRange(float yValue)
        {
            Series.GetValueRange(YDimension.SeriesDimension, out float minYValue, out float maxYValue);
            return minYValue <= yValue && yValue <= maxYValue;
        }

        #endregion
    }
}
