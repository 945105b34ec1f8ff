/*
 * Moves a cursor over a two-index series and adapts the moves to waterfall and cascade series. A
 * move along the second index rescales the first index by the ratio of the line counts at the old
 * and new positions. MoveToClosestPosition searches the extra dimension, which must be time or
 * rotation speed, for the value nearest the requested one. It then moves only the second index
 * there. If the series, values or move check don't allow this, it falls back to the base
 * behaviour. The nearest-value searches are linear scans.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public sealed class WaterfallCascadeDataCursor : SingleDataCursor2Indexes
    {

        public WaterfallCascadeDataCursor(IDataCursorOwner2BaseDimensions owner,
                                          ISeries2Indexes series,
                                          bool snapToPointOnIndex1,
                                          bool snapToPointOnIndex2) : base(owner, series, snapToPointOnIndex1, snapToPointOnIndex2)
        {
            // Initialises both index values once base construction has finished.
            UpdateIndexValue(true, true);
        }

        public override void MoveToIndex(double index, ISeriesDimension dimension, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader)
        {
            // Maps the dimension's type to the first or second index of the series.
            IndexNumberForSeries2Indexes indexNumber = Series2Indexes.GetIndexNumberForDimensionType(dimension.DimensionType);

            double index1;
            double index2;
            switch (indexNumber)
            {
                case IndexNumberForSeries2Indexes.Index1:

                    // A move along the first index leaves Index2 unchanged.
                    index1 = index;
                    index2 = Index2; //Nothing to change

                    break;
                case IndexNumberForSeries2Indexes.Index2:

                    // A move along the second index also rescales the first index to the line
                    // count at the new position; see GetNewIndex1.
                    index1 = GetNewIndex1(Index2, index);
                    index2 = index;

                    break;
                default:
                    // Any dimension that maps to neither index is rejected.
                    throw new ArgumentException("The series is 2 indexes and the given dimension is neither of these, there is no other possibility", nameof(indexNumber));
            }

            // If CanMoveToIndexes refuses the pair, the cursor does not move.
            if (CanMoveToIndexes(index1, index2))
            {
                MoveToIndexes(index1, index2, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
            }
        }

        protected override void MoveToClosestPosition(CursorDataPointValues value1, CursorDataPointValues value2, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader)
        {
            WaterfallCascadeSeries waterfallSeries = Series as WaterfallCascadeSeries;
            // The search needs a waterfall/cascade series with at least one spectrum and both
            // cursor values; otherwise the base behaviour is used.
            if (waterfallSeries != null &&
                waterfallSeries.SpectraCount > 0 &&
                value1 != null &&
                value2 != null)
            {
                ISeriesDimension mainDimension = waterfallSeries[Owner.BaseDimensionType];
                ISeriesDimension extraDimension = waterfallSeries[Owner.BaseDimensionType2];

                if (mainDimension != null && extraDimension != null)
                {
                    if (extraDimension.DimensionType.Equals(SeriesDimensionType.Time))
                    {
                        int index;
                        DateTime timestamp;

                        // Candidates are the extra-dimension values read at first-index position
                        // 0. value2's reference value must be a DateTime here or the cast throws.
                        // The cursor keeps its current Index and moves only the second index.
                        if (FindClosestValue(waterfallSeries.GetValuesAtIndex1<DateTime>(0, extraDimension), (DateTime)value2.CursorValueForReferenceDimension, out index, out timestamp))
                        {
                            if (CanMoveToIndexes(Index, index))
                            {
                                MoveToIndexes(Index, index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
                                return;
                            }
                        }
                    }
                    else if (extraDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
                    {
                        int index;
                        float rpm;

                        if (FindClosestValue(waterfallSeries.GetValuesAtIndex1<float>(0, extraDimension), (float)value2.CursorValueForReferenceDimension, out index, out rpm))
                        {
                            if (CanMoveToIndexes(Index, index))
                             {
                                MoveToIndexes(Index, index, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Any other extra-dimension type throws instead of falling back to the
                        // base behaviour.
                        throw new InvalidOperationException("Waterfall and Cascade diagram should only have a time or RPM dimension for the extra dimension");
                    }
                }
            }

            //default behavior
            base.MoveToClosestPosition(value1, value2, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader);
        }

        private static bool FindClosestValue(IList<float> values, float valueToFind, out int index, out float value)
        {
            int nbValues = values.Count;
            if (nbValues == 0)
            {
                index = -1;
                value = float.NaN;
                return false;
            }

            index = 0;
            value = values[0];
            // Starts with the first value as the best match; e.g. values 10, 20, 30 and target 24
            // give differences 14, 4 and 6, so index 1 and value 20 are returned.
            float smallestDiff = Math.Abs(value - valueToFind);

            for (int i = 1; i < nbValues; i++)
            {
                float newValue = values[i];
                float newDiff = Math.Abs(newValue - valueToFind);

                // Strict less-than keeps the earliest of equally close values; e.g. with 10, 20
                // and target 15, index 0 is returned.
                if (newDiff < smallestDiff)
                {
                    smallestDiff = newDiff;
                    index = i;
                    value = newValue;
                }
            }

            return true;
        }

        private static bool FindClosestValue(IList<DateTime> values, DateTime valueToFind, out int index, out DateTime value)
        {
            int nbValues = values.Count;
            if (nbValues == 0)
            {
                index = -1;
                // An empty list gives index -1, the default DateTime and false, so the caller
                // falls back.
                value = new DateTime();
                return false;
            }

            index = 0;
            value = values[0];
            // Duration makes the difference absolute, so earlier and later timestamps are weighed
            // alike.
            TimeSpan smallestDiff = (value - valueToFind).Duration();

            for (int i = 1; i < nbValues; i++)
            {
                DateTime newValue = values[i];
                TimeSpan newDiff = (newValue - valueToFind).Duration();

                if (newDiff < smallestDiff)
                {
                    smallestDiff = newDiff;
                    index = i;
                    value = newValue;
                }
            }

            return true;
        }

        private double GetNewIndex1(double currentIndex2, double newIndex2)
        {
            WaterfallCascadeSeries waterfallSeries = Series as WaterfallCascadeSeries;
            if (waterfallSeries == null)
            {
                throw new NotSupportedException("Waterfall and cascade data cursor expects a waterfall and cascade series but was " + (Series == null ? "null" : Series.GetType().FullName));
            }

            // Converts both second-index positions to times, then to line counts; e.g. Index 100
            // with 400 lines now and 800 lines at the new position gives 100 * 800 / 400 = 200.
            double linesAtCurrent2 = waterfallSeries.GetLines(waterfallSeries.GetTime(currentIndex2));
            double linesAtNew2 = waterfallSeries.GetLines(waterfallSeries.GetTime(newIndex2));
            // Division is in doubles, so a line count of 0 at the current position gives an
            // infinite or NaN index, which MoveToIndex then passes to CanMoveToIndexes.
            return Index * linesAtNew2 / linesAtCurrent2;
        }
    }
}
