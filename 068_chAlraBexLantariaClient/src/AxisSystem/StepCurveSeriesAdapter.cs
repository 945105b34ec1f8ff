/*
 * Adapts a rotor step series for plotting at a fixed five curve points per series point. Amplitude
 * values stay constant across each block, while other dimensions are expanded into steps by
 * PoleValueOrdering, using the step size and direction from the IStepSeries. When the series has a
 * pole dimension, GetValues and GetFsdValues also reorder values by pole and fill m_poleIndexMap
 * and m_emptyPoleIndexMap. PointCount and both index conversions read those maps, so they behave
 * like the base adapter until such a read has run. Missing angle values in the pole order are
 * filled by stepping from a neighbouring valid angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class StepCurveSeriesAdapter : InterpolatedCurveSeriesAdapter
    {
        public override Int32 PointCount
        {
            get
            {
                // Empty poles add curve points with no series data behind them, so once the maps
                // exist the count grows by the size of the empty-pole list.
                return !Series.IsDimensionAvailable(SeriesDimensionType.Pole) || m_emptyPoleIndexMap == null ? base.PointCount : base.PointCount + m_emptyPoleIndexMap.Count;
            }
        }

        public StepCurveSeriesAdapter(ISeries1Index series, IStepSeries stepSeries) : base(series)
        {
            // Construction fails unless a step series is given and the series configuration is a
            // RotorSeriesConfiguration, whose PoleCount the pole ordering uses.
            if (stepSeries == null)
                throw new ArgumentNullException("stepSeries");

            m_rotorSeriesConfiguration = series.SeriesConfiguration as RotorSeriesConfiguration;
            if (m_rotorSeriesConfiguration == null)
            {
                throw new ArgumentException(Resources.LantariaErrorNotRotorSeries + Environment.NewLine +
                    Resources.LantariaCurveSeriesMustBeRotorSeries, "series");
            }

            m_stepSeries = stepSeries;
        }

        public override Double GetCurveIndex(Double seriesIndex)
        {
            // Double.Equals treats NaN as equal to NaN, unlike ==, so this check does catch a NaN
            // input.
            if (seriesIndex.Equals(Double.NaN))
                return Double.NaN;

            var index = base.GetCurveIndex(seriesIndex);
            // Without a pole dimension, or before the maps exist, the plain curve index is
            // returned. Otherwise it is moved to its position in pole order, and an index absent
            // from the map gives NaN.
            if (!Series.IsDimensionAvailable(SeriesDimensionType.Pole) || m_poleIndexMap == null)
                return index;
            double poleIndex;
            if (!TryConvertCurveIndexToCurvePoleIndex(index, out poleIndex))
                return Double.NaN;
            return poleIndex;
        }

        public override Boolean TryGetSeriesIndex(Double curveIndex, out Double seriesIndex)
        {
            if (curveIndex.Equals(Double.NaN))
            {
                seriesIndex = Double.NaN;
                return false;
            }
            // Conversion happens only when both maps exist. A pole-order index falling on an empty
            // pole has no series point, so the call fails.
            if (Series.IsDimensionAvailable(SeriesDimensionType.Pole) && m_emptyPoleIndexMap != null && m_poleIndexMap != null &&
                !TryConvertCurvePoleIndexToCurveIndex(curveIndex, out curveIndex))
            {
                seriesIndex = Double.NaN;
                return false;
            }
            return base.TryGetSeriesIndex(curveIndex, out seriesIndex);
        }

        public override T[] GetValues<T>(ISeriesDimension seriesDimension)
        {
            if (Series.IsDimensionAvailable(SeriesDimensionType.Pole))
            {
                //return the poleValues and the switch of poleValue
                var poleDimension = Series[SeriesDimensionType.Pole];
                // The requested dimension is looked up again on Series by type. Both it and the
                // pole values are read as Single through the base adapter and then reordered
                // together.
                var currentSeriesDimension = Series[seriesDimension.DimensionType];
                var currentSeriesValues = base.GetValues<Single>(currentSeriesDimension);
                var poleValues = base.GetValues<Single>(poleDimension);
                // ReorderValues also refreshes both index maps, which the index conversions rely
                // on.
                return ReorderValues(seriesDimension, poleValues, currentSeriesValues).Cast<T>().ToArray();
            }

            return base.GetValues<T>(seriesDimension);
        }
        public override Single[] GetFsdValues(ISeriesDimension seriesDimension)
        {
            if (Series.IsDimensionAvailable(SeriesDimensionType.Pole))
            {
                //return the poleValues and the switch of poleValue
                var poleDimension = Series[SeriesDimensionType.Pole];
                var currentSeriesDimension = Series[seriesDimension.DimensionType];
                var currentSeriesValues = base.GetFsdValues(currentSeriesDimension);
                // Only the requested dimension is read as FSD; the pole values are still read as
                // plain values, as in GetValues.
                var poleValues = base.GetValues<Single>(poleDimension);

                return ReorderValues(seriesDimension, poleValues, currentSeriesValues);
            }

            return base.GetFsdValues(seriesDimension);
        }
        protected override Int32 GetPointPerIndex()
        {
            // The factor is fixed at five, whatever the point count, instead of the base rule.
            return POINTS_PER_INDEX;
        }

        protected override Double GetInterpolatedIndex(Double index, ISeriesDimension seriesDimension)
        {
            // Amplitude snaps to its block, so it reads as a flat step, while other dimensions use
            // the fractional base mapping. Example: curve index 12.6 reads amplitude through block
            // 2, but angle at 2.52.
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
                return GetNonInterpolatedIndex(index);
            return base.GetInterpolatedIndex(index, seriesDimension);
        }

        protected override T[] GetGenericValues<T>(ISeriesDimension seriesDimension, Func<ISeriesDimension, T[]> getAllValuesMethod, Func<Double, ISeriesDimension, T> getSingleValue, Func<Double, ISeriesDimension, Int32, Int32, T> getSingleValueWithIndexLimits)
        {
            int nbPointPerIndex = GetPointPerIndex();
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                var allValues = getAllValuesMethod.Invoke(seriesDimension);
                T[] values;
                Lock.EnterReadLock();
                try
                {

                    if (DataLimitation == null)
                        values = allValues;
                    else if (allValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0)
                        values = new T[0];
                    else
                    {
                        // The copy length is capped at the elements remaining after MinIndex.
                        var answerLength = Math.Min(DataLimitation.PointCount, allValues.Length - DataLimitation.MinIndex);
                        values = new T[answerLength];
                        Array.Copy(allValues, DataLimitation.MinIndex, values, 0, answerLength);
                    }
                    // Each value is repeated five times, so [a, b] becomes a,a,a,a,a,b,b,b,b,b,
                    // matching the flat steps GetInterpolatedIndex gives amplitude.
                    var syncValues = new T[values.Length * nbPointPerIndex];
                    int j = 0;
                    foreach (var value in values)
                    {
                        for (int i = 0; i < nbPointPerIndex; i++)
                        {
                            syncValues[j++] = value;
                        }
                    }
                    return syncValues;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            // The step size is fetched before the lock and passed on as a Single. This path and
            // the Cast<Single> below need T to be Single, since unboxing to any other type throws.
            var stepSize = m_stepSeries.GetStepSize<T>(seriesDimension);

            var stepValues = getAllValuesMethod.Invoke(seriesDimension);
            Lock.EnterReadLock();
            try
            {
                // reduce size of stepValues when necessary (useful for big array sizes, enhances performance)
                if (DataLimitation != null && DataLimitation.PointCount < stepValues.Length)
                {
                    // An empty window returns an empty array before any copy.
                    if (DataLimitation.PointCount == 0) return new T[0];
                    T[] values = new T[DataLimitation.PointCount];
                    Array.Copy(stepValues, DataLimitation.MinIndex, values, 0, DataLimitation.PointCount);
                    stepValues = values;
                }


                bool isIncreasing;

                // Without a known direction for this dimension no steps are built, and an empty
                // array is returned.
                if (m_stepSeries.TryGetAreValuesIncreasing(seriesDimension, out isIncreasing))
                    return PoleValueOrdering.ConstructStepsValues(stepValues.Cast<Single>().ToArray(), isIncreasing, (Single)(Object)stepSize, nbPointPerIndex).Cast<T>().ToArray();

                return new T[0];
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private Single[] ReorderValues(ISeriesDimension seriesDimension, Single[] poleValues, Single[] otherValues)
        {
            var poleDimension = Series[SeriesDimensionType.Pole];

            bool isIncrasing;
            // If the pole direction is unknown, no ordering is done, the maps keep their previous
            // contents and an empty array is returned.
            if (!m_stepSeries.TryGetAreValuesIncreasing(poleDimension, out isIncrasing)) return new Single[0];

            var poleStepSize = m_stepSeries.GetStepSize<Single>(poleDimension);

            Single[] poleValuesSorted;
            Single[] amplitudeSorted;

            // Sorts pole and other values together by pole and overwrites both index map fields,
            // which PointCount and the index conversions read afterwards.
            PoleValueOrdering.OrderPoleAndAmplitudeValues(POINTS_PER_INDEX,
                                                              m_rotorSeriesConfiguration.PoleCount,
                                                              poleStepSize,
                                                              isIncrasing,
                                                              poleValues,
                                                              otherValues,
                                                              out poleValuesSorted,
                                                              out amplitudeSorted,
                                                              out m_poleIndexMap,
                                                              out m_emptyPoleIndexMap);

            switch (seriesDimension.DimensionType)
            {
                //sort angle values
                case SeriesDimensionType dimensionType when dimensionType.Equals(SeriesDimensionType.Angle):
                    // Angle gaps, which are NaN entries in the pole order, are filled from
                    // neighbouring angles. This requires a float dimension with an angle
                    // convention.
                    var angleDimension = seriesDimension as ISeriesDimensionFloat;
                    if (angleDimension == null)
                        throw new NotSupportedException(Resources.LantariaCurveInvalidDimensionTypeAngle);

                    var minimumAngleValue = angleDimension.Unit.ConvertFromReference(angleDimension.AngleConvention.MinimumValue.Value);
                    var maximumAngleValue = angleDimension.Unit.ConvertFromReference(angleDimension.AngleConvention.MaximumValue.Value);
                    var angleStepSize = m_stepSeries.GetStepSize<Single>(seriesDimension);
                    for (int i = 0; i < amplitudeSorted.Count(); i++)
                    {
                        if (Single.IsNaN(amplitudeSorted[i]))
                        {
                            bool otherIsIncreasing;
                            if (!m_stepSeries.TryGetAreValuesIncreasing(seriesDimension, out otherIsIncreasing))
                                return new Single[0];
                            // Filled angles step forward when the angle and pole directions agree,
                            // and backward otherwise.
                            var isTheSameDirection = isIncrasing == otherIsIncreasing;

                            int previousValidIndex;
                            Single value;
                            // Filled entries are written back in place, so a run of gaps is filled
                            // one after another from the nearest valid value on the left. Example:
                            // a valid 350 at i - 2, with step 10 and the same direction, gives
                            // 370.
                            if (TryGetPreviousValidValueIndex(amplitudeSorted, i - 1, out previousValidIndex))
                            {
                                value = isTheSameDirection ? amplitudeSorted[previousValidIndex] + (i - previousValidIndex) * angleStepSize :
                                    amplitudeSorted[previousValidIndex] - (i - previousValidIndex) * angleStepSize;
                            }
                            else
                            {
                                int nextValidIndex;
                                if (TryGetNextValidValueIndex(amplitudeSorted, i + 1, out nextValidIndex))
                                {
                                    value = isTheSameDirection ? amplitudeSorted[nextValidIndex] - (nextValidIndex - i) * angleStepSize :
                                    amplitudeSorted[nextValidIndex] + (nextValidIndex - i) * angleStepSize;
                                }
                                else
                                {
                                    // With no valid angle on either side, the entry stays NaN.
                                    value = amplitudeSorted[i];
                                }
                            }
                            // Wraps once by the maximum: with a maximum of 360, the 370 above
                            // becomes 10. A value that is still NaN fails both tests and passes
                            // through unchanged.
                            if (value < minimumAngleValue)
                                value += maximumAngleValue;
                            if (value > maximumAngleValue)
                                value -= maximumAngleValue;

                            amplitudeSorted[i] = value;
                        }
                    }
                    return amplitudeSorted;
                //don't sort amplitude values
                case SeriesDimensionType dimensionType when dimensionType.Equals(SeriesDimensionType.Amplitude):
                    // Amplitude values are returned in pole order without any gap filling.
                    return amplitudeSorted;
                case SeriesDimensionType dimensionType when dimensionType.Equals(SeriesDimensionType.Pole):
                    return poleValuesSorted;
                default:
                    throw new NotSupportedException(string.Format(Resources.LantariaCurveInvalidDimensionType));
            }
        }

        private static Boolean TryGetPreviousValidValueIndex(Single[] array, Int32 startIndex, out Int32 index)
        {
            index = -1;
            // Scans backwards from startIndex. A start of 0 or less, or past the end, fails at
            // once, so element 0 is reached only by scanning down from a higher start.
            if (startIndex <= 0 || startIndex > array.Length - 1)
                return false;
            for (Int32 i = startIndex; i >= 0; --i)
            {
                if (!Single.IsNaN(array[i]))
                {
                    index = i;
                    return true;
                }
            }
            return false;
        }

        private static Boolean TryGetNextValidValueIndex(Single[] array, Int32 startIndex, out Int32 index)
        {
            index = -1;
            // Scans forward from startIndex. A start below 0, or at the last element or beyond,
            // fails at once.
            if (startIndex < 0 || startIndex >= array.Length - 1)
                return false;
            for (Int32 i = startIndex; i < array.Length; ++i)
            {
                if (!Single.IsNaN(array[i]))
                {
                    index = i;
                    return true;
                }
            }
            return false;
        }

        private Boolean TryConvertCurveIndexToCurvePoleIndex(Double index, out Double poleIndex)
        {
            // The position of a curve index in m_poleIndexMap is its pole-order index. Fractional
            // indices interpolate between the positions of the two neighbours: index 4.5, with 4
            // at position 7 and 5 at position 8, gives 7.5. If either neighbour is missing, the
            // conversion fails.
            var indexInt = (Int32)index;
            var clockwiseIndex = m_poleIndexMap.IndexOf(indexInt);
            if (clockwiseIndex == -1)
            {
                poleIndex = Double.NaN;
                return false;
            }
            if (index.HasDecimals())
            {
                var nextIndexInt = indexInt + 1;
                var nextClockwise = m_poleIndexMap.IndexOf(nextIndexInt);
                if (nextClockwise == -1)
                {
                    poleIndex = Double.NaN;
                    return false;
                }

                poleIndex = LantariaMath.Interpolate(index, indexInt, nextIndexInt, clockwiseIndex, nextClockwise);
            }
            else
            {
                poleIndex = clockwiseIndex;
            }
            return true;
        }

        private Boolean TryConvertCurvePoleIndexToCurveIndex(Double poleIndex, out Double index)
        {
            int indexInt = (Int32)poleIndex;
            // Inverse lookup: the pole-order index is used as a position in m_poleIndexMap. An
            // index listed as an empty pole, or a fractional one next to an empty pole, has no
            // curve point, so the conversion fails.
            if (m_emptyPoleIndexMap.Contains(indexInt))
            {
                index = Double.NaN;
                return false;
            }

            if (poleIndex.HasDecimals())
            {
                var nextIndexInt = indexInt + 1;
                if (m_emptyPoleIndexMap.Contains(nextIndexInt))
                {
                    index = Double.NaN;
                    return false;
                }

                var clockwiseIndex = m_poleIndexMap[indexInt];
                var nextClockwiseIndex = m_poleIndexMap[nextIndexInt];

                index = LantariaMath.Interpolate(poleIndex, indexInt, nextIndexInt, clockwiseIndex, nextClockwiseIndex);
            }
            else
                index = m_poleIndexMap[indexInt];
            return true;
        }

        /// <summary>
        /// Both maps are filled by ReorderValues and stay null until a pole-ordered GetValues or
        /// GetFsdValues has run.
        /// </summary>
        private List<Int32> m_poleIndexMap;
        private List<Int32> m_emptyPoleIndexMap;

        private readonly RotorSeriesConfiguration m_rotorSeriesConfiguration;
        private readonly IStepSeries m_stepSeries;

        private const Int32 POINTS_PER_INDEX = 5;
    }
}
