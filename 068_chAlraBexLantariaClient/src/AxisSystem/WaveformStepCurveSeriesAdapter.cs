/*
 * Presents a rotor step waveform series as a curve in which each sample becomes three points. For
 * most dimensions these are the lower step bound, the value and the upper step bound; for
 * amplitude the value is repeated three times. When poles form the x axis, GetValues and
 * GetFsdValues reorder pole and amplitude together so the curve starts at the lowest pole, insert
 * NaN-amplitude placeholders for poles absent from the data, and rebuild both index map fields.
 * GetCurveIndex, TryGetSeriesIndex and PointCount read those maps, so a pole-ordered value request
 * must come before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class WaveformStepCurveSeriesAdapter : InterpolatedCurveSeriesAdapter
    {
        /// <summary>
        /// Each series sample becomes this many curve points. The placeholder insertion and the
        /// index maps assume the same count.
        /// </summary>
        private const int POINT_PER_INDEX = 3; 

        private readonly IStepSeries m_stepSeries;
        private readonly RotorSeriesConfiguration m_rotorSeriesConfiguration;
        private readonly SeriesDimensionType m_xSeriesDimensionType;

        /// <summary>
        /// Maps each position in the reordered pole arrays to its original curve index. Every
        /// ReorderValues call rebuilds it.
        /// </summary>
        private List<int> m_poleIndexMap;
        /// <summary>
        /// Positions in the reordered arrays whose amplitude is NaN, which includes every
        /// placeholder for a missing pole.
        /// </summary>
        private List<int> m_emptyPoleIndexMap;

        public bool DisplayKeyPhaserMarks
        {
            get { return !m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole); }
        }

        public override int PointCount
        {
            // Placeholder positions for missing poles are added to the base count, but only after
            // a pole reorder has filled the map.
            get { return Series.IsDimensionAvailable(SeriesDimensionType.Pole) && m_emptyPoleIndexMap != null ? base.PointCount + m_emptyPoleIndexMap.Count : base.PointCount; }
        }

        /// <summary>
        /// Requires a non-null step series and a series whose configuration is a
        /// RotorSeriesConfiguration; its pole count drives the missing-pole check.
        /// </summary>
        public WaveformStepCurveSeriesAdapter(ISeries1Index series, IStepSeries stepSeries, SeriesDimensionType xSeriesDimensionType)
            : base(series)
        {
            if (stepSeries == null)
            {
                throw new ArgumentNullException("stepSeries");
            }

            m_rotorSeriesConfiguration = series.SeriesConfiguration as RotorSeriesConfiguration;

            if (m_rotorSeriesConfiguration == null)
            {
                throw new ArgumentException("The step waveform series does not have rotor series configuration.", "series");
            }

            m_stepSeries = stepSeries;
            m_xSeriesDimensionType = xSeriesDimensionType;
        }

        public override double GetCurveIndex(double seriesIndex)
        {
            // double.Equals, unlike ==, treats NaN as equal to NaN, so this test does catch NaN
            // input.
            if (seriesIndex.Equals(double.NaN))
            {
                return double.NaN;
            }

            var curveIndex = base.GetCurveIndex(seriesIndex);

            // With poles on the x axis, the base curve index is translated into its position in
            // the reordered arrays. An index with no position gives NaN.
            if (m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole))
            {
                double poleCurveIndex;
                return ConvertCurveIndexToCurvePoleIndex(curveIndex, out poleCurveIndex) ? poleCurveIndex : double.NaN;
            }

            return curveIndex;
        }

        public override bool TryGetSeriesIndex(double curveIndex, out double seriesIndex)
        {
            if (curveIndex.Equals(double.NaN))
            {
                seriesIndex = double.NaN;
                return false;
            }

            var index = curveIndex;

            // The reverse translation fails for positions that hold missing-pole placeholders,
            // because no series sample lies behind them.
            if (m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole) && !ConvertCurvePoleIndexToCurveIndex(curveIndex, out index))
            {
                seriesIndex = double.NaN;
                return false;
            }

            return base.TryGetSeriesIndex(index, out seriesIndex);
        }

        public override T[] GetValues<T>(ISeriesDimension seriesDimension)
        {
            // Amplitude and pole are reordered together so the n-th amplitude stays paired with
            // the n-th pole. Both are fetched as float, so the Cast succeeds only when T is float
            // or object.
            if (m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole) && (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude) || seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole)))
            {
                var ampDimension = Series[SeriesDimensionType.Amplitude];
                var poleDimension = Series[SeriesDimensionType.Pole];
                var ampAllValues = base.GetValues<float>(ampDimension);
                var poleAllValues = base.GetValues<float>(poleDimension);

                return ReorderValues(seriesDimension, poleAllValues, ampAllValues).Cast<T>().ToArray();
            }

            return base.GetValues<T>(seriesDimension);
        }

        public override float[] GetFsdValues(ISeriesDimension seriesDimension)
        {
            if (m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole) && (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude) || seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole)))
            {
                var ampDimension = Series[SeriesDimensionType.Amplitude];
                var poleDimension = Series[SeriesDimensionType.Pole];

                // Only the amplitude side comes from GetFsdValues. The poles still come from
                // GetValues, so the ordering matches the one GetValues produces.
                var ampFsdValues = base.GetFsdValues(ampDimension);
                var poleAllValues = base.GetValues<float>(poleDimension);

                return ReorderValues(seriesDimension, poleAllValues, ampFsdValues);
            }

            return base.GetFsdValues(seriesDimension);
        }

        protected override int GetPointPerIndex()
        {
            return POINT_PER_INDEX;
        }

        protected override double GetInterpolatedIndex(double index, ISeriesDimension seriesDimension)
        {
            // Amplitude is one flat value repeated across a step's three points, so it is not
            // interpolated between samples; other dimensions use the base interpolation.
            if (!seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return base.GetInterpolatedIndex(index, seriesDimension);
            }
            
            return GetNonInterpolatedIndex(index);
        }

        protected override T[] GetGenericValues<T>(ISeriesDimension seriesDimension, Func<ISeriesDimension, T[]> getAllValuesMethod, Func<double, ISeriesDimension, T> getSingleValue,
            Func<double, ISeriesDimension, int, int, T> getSingleValueWithIndexLimits)
        {
            // Amplitude has no step range, so each sample value is simply repeated POINT_PER_INDEX
            // times.
            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                var allValues = getAllValuesMethod(seriesDimension);

                Lock.EnterReadLock();

                try
                {
                    Array allLimitedValues;
                    if (DataLimitation == null)
                    {
                        allLimitedValues = allValues;
                    }
                    else
                    {
                        // An empty window, or a MinIndex at or past the end, gives an empty result
                        // rather than an exception.
                        if (allValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0)
                        {
                            allLimitedValues = new T[0];
                        }
                        else
                        {
                            // The copy length is capped at the elements remaining after MinIndex.
                            var answerLength = Math.Min(DataLimitation.PointCount, allValues.Length - DataLimitation.MinIndex);
                            // Example: 10 values, MinIndex 7 and PointCount 5 copy min(5, 3) = 3
                            // values.
                            allLimitedValues = new T[answerLength];
                            Array.Copy(allValues, DataLimitation.MinIndex, allLimitedValues, 0, answerLength);
                        }
                    }

                    Array ans = new T[allLimitedValues.Length * POINT_PER_INDEX];

                    int j = 0;

                    // Each value fills three consecutive slots: for example [a, b] becomes [a, a,
                    // a, b, b, b].
                    foreach (var value in (T[])allLimitedValues)
                    {
                        for (var i = 0; i < POINT_PER_INDEX; i++)
                        {
                            ans.SetValue(value, j++);
                        }
                    }

                    return (T[]) ans;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
            
            // Values and step ranges are read inside one series read operation so that both arrays
            // reflect the same series state. The adapter's own lock is taken only afterwards.
            Series.BeginReadOperation();
            StepValueRange<T>[] stepValues;
            T[] allStepValues;

            try
            {
                allStepValues = getAllValuesMethod(seriesDimension);
                stepValues = m_stepSeries.GetStepValueRanges<T>(seriesDimension);
            }
            finally
            {
                Series.EndReadOperation();
            }

            Lock.EnterReadLock();

            try
            {
                // Here the window is applied only when it is shorter than the data, and the copy
                // length is not capped. MinIndex plus PointCount must not exceed either array's
                // length, or Array.Copy throws ArgumentException.
                if (DataLimitation != null && DataLimitation.PointCount < allStepValues.Length)
                {
                    if (DataLimitation.PointCount == 0)
                    {
                        return new T[0];
                    }
                    var answer = new T[DataLimitation.PointCount];
                    Array.Copy(allStepValues, DataLimitation.MinIndex, answer, 0, DataLimitation.PointCount);

                    allStepValues = answer;

                    var answerRange = new StepValueRange<T>[DataLimitation.PointCount];
                    Array.Copy(stepValues, DataLimitation.MinIndex, answerRange, 0, DataLimitation.PointCount);

                    stepValues = answerRange;
                }

                var retVal = new T[allStepValues.Length * POINT_PER_INDEX];
                var i2 = 0;

                // Each sample writes lower bound, value, upper bound. For example, value 5 with
                // range 4.5 to 5.5 gives 4.5, 5, 5.5, which draws the step.
                for (var i = 0; i < allStepValues.Length; i++)
                {
                    retVal[i2++] = stepValues[i].LowerBound;
                    retVal[i2++] = allStepValues[i];
                    retVal[i2++] = stepValues[i].UpperBound;
                }

                return retVal;
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #region Converting methods

        private float[] ReorderValues(ISeriesDimension seriesDimension, float[] poleValues, float[] amplitudeValues)
        {
            float[] ampValues;

            var poleDimension = Series[SeriesDimensionType.Pole];
            bool areValuesIncreasing;

            // If the step series cannot report the pole direction, the result is empty and the
            // index maps keep their previous contents.
            if (!m_stepSeries.TryGetAreValuesIncreasing(poleDimension, out areValuesIncreasing))
            {
                return new float[0];
            }
                
            var stepSize = m_stepSeries.GetStepSize<float>(poleDimension);

            // Besides ordering the values, this call overwrites both index map fields, which is
            // how GetValues and GetFsdValues supply the maps to the index conversions and
            // PointCount.
            PoleValueOrdering.OrderPoleAndAmplitudeValues(POINT_PER_INDEX, m_rotorSeriesConfiguration.PoleCount, stepSize, areValuesIncreasing,
                poleValues, amplitudeValues, out var poleValuesOrdered, out ampValues, out m_poleIndexMap, out m_emptyPoleIndexMap);

            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude))
            {
                return ampValues;
            }

            if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole))
            {
                return poleValuesOrdered;
            }

            throw new NotSupportedException("this function must not be called for dimensions other than amplitude or pole");
        }

        private bool ConvertCurveIndexToCurvePoleIndex(double index, out double poleIndex)
        {
            // The cast truncates toward zero, so for non-negative indices this is the floor: 4.5
            // gives 4, and its upper neighbour is 5.
            var lowerIndex = (int)index;

            // IndexOf finds where the original curve index landed after reordering. With the map
            // [3, 4, 5, 0, 1, 2], index 1 lands at position 4.
            var lowerIndexReordered = m_poleIndexMap.IndexOf(lowerIndex);
            if (lowerIndexReordered == -1 )
            {
                poleIndex= double.NaN;
                return false;
            }

            if (index.HasDecimals())
            {
                var higherIndex = lowerIndex + 1;
                var higherIndexReordered = m_poleIndexMap.IndexOf(higherIndex);
                if (higherIndexReordered == -1)
                {
                    poleIndex = double.NaN;
                    return false;
                }

                // A fractional index is mapped by passing its floor and floor+1, with their
                // reordered positions, to LantariaMath.Interpolate. Both neighbours must be
                // present in the map.
                poleIndex = Common.Configuration.Helpers.LantariaMath.Interpolate(index, lowerIndex, higherIndex, lowerIndexReordered, higherIndexReordered);
            }
            else
            {
                poleIndex = lowerIndexReordered; 
            }

            return true;
        }

        private bool ConvertCurvePoleIndexToCurveIndex(double poleIndex, out double index)
        {
            var lowerPoleIndex = (int)poleIndex;

            // Placeholder positions are rejected before the lookup, because the map gives them
            // entries that point past the original data.
            if (m_emptyPoleIndexMap.Contains(lowerPoleIndex))
            {
                index = double.NaN;
                return false;
            }

            if (poleIndex.HasDecimals())
            {
                var higherPoleIndex = lowerPoleIndex + 1;
                if (m_emptyPoleIndexMap.Contains(higherPoleIndex))
                {
                    index = double.NaN;
                    return false;
                }
                // These are direct list lookups, so a position at or beyond the map's count throws
                // ArgumentOutOfRangeException.
                var lowerIndex = m_poleIndexMap[lowerPoleIndex];
                var higherIndex = m_poleIndexMap[higherPoleIndex];

                index = Common.Configuration.Helpers.LantariaMath.Interpolate(poleIndex, lowerPoleIndex, higherPoleIndex, lowerIndex, higherIndex);
            }
            else
            {
                index = m_poleIndexMap[lowerPoleIndex];
            }
            return true;
        }
        #endregion Converting methods
    }

    /// <summary>
    /// Stateless helpers. One rotates pole and amplitude arrays so that the poles start at their
    /// minimum; the others build step-shaped pole values, including placeholders for poles absent
    /// from the data.
    /// </summary>
    internal static class PoleValueOrdering
    {
        /// <summary>
        /// If needed, sort discontinued pole and amplitude values by ascending pole values and add empty values between poles that did not rotate. -> Normal orientation of values.
        /// If needed sort discontinued pole and amplitude values by descending pole values and add empty values between poles that did not rotate. -> Inverted orientation of values.
        /// </summary>
        /// <param name="poleValues">discntinued pole values</param>
        /// <param name="amplitudeValues">discntinued amplitude values</param>
        /// <param name="orderedPoleValues">ordered pole values</param>
        /// <param name="orderedAmplitudeValues">ordered amplitude values with unrotated poles</param>
        /// <param name="poleIndexMap">map from index to index of ordered pole values</param>
        public static void OrderPoleAndAmplitudeValues(int pointsPerIndex, int poleCount, float stepSize, bool areValuesIncreasing, float[] poleValues, float[] amplitudeValues,
            out float[] orderedPoleValues, out float[] orderedAmplitudeValues, out List<int> poleIndexMap, out List<int> emptyPoleIndexMap)
        {
            if (poleValues == null)
            {
                throw new ArgumentNullException(nameof(poleValues));
            }

            if (amplitudeValues == null)
            {
                throw new ArgumentNullException(nameof(amplitudeValues));
            }

            // A length mismatch returns empty results instead of throwing, unlike
            // ReorderPoleAndAmplitudeValues.
            if (poleValues.Length != amplitudeValues.Length)
            {
                orderedPoleValues = new float[0];
                orderedAmplitudeValues = new float[0];
                poleIndexMap = new List<int>();

                emptyPoleIndexMap = new List<int>();

                return;
            }

            var allPoles = Enumerable.Range(1, poleCount);
            // Only whole-number pole values count as present, so the step bounds around each pole
            // are ignored. Missing poles are handled in ascending order because each insert
            // position assumes that every lower pole already fills its slots.
            var actualPoles = poleValues.Where(v => (v % 1).Equals(0)).Select(v => (int) v);
            var missingPoles = allPoles.Where(p => !actualPoles.Contains(p)).OrderBy(x => x);

            emptyPoleIndexMap = new List<int>();
            if (missingPoles.Any())
            {
                ReorderPoleAndAmplitudeValues(areValuesIncreasing, poleValues, amplitudeValues, out orderedPoleValues, out orderedAmplitudeValues, out poleIndexMap);

                var orderedPoleValuesList = orderedPoleValues.ToList();
                var orderedAmplitudeValuesList = orderedAmplitudeValues.ToList();

                foreach (var missingPoleValue in missingPoles)
                {
                    // Example: poleCount 4, poles 1, 2 and 4 present with three points each (9
                    // entries). Pole 3 is inserted at (3−1)×3 = 6.
                    var index = (missingPoleValue - 1) * pointsPerIndex;

                    // Placeholder pole values are always built in increasing shape, centred on the
                    // pole number. With step size 1 that gives 2.5, 3, 3.5.
                    var stepValues = ConstructStepValues(missingPoleValue, true, stepSize, pointsPerIndex);
                    orderedPoleValuesList.InsertRange(index, stepValues);

                    var stepAmplitudeValues = Enumerable.Repeat(float.NaN, pointsPerIndex).ToArray();
                    orderedAmplitudeValuesList.InsertRange(index, stepAmplitudeValues);

                    // The new map entries are the last pointsPerIndex indices of the grown list,
                    // reversed for decreasing data. In the example the count is 12, giving 9, 10,
                    // 11.
                    var intList = Enumerable.Range(orderedPoleValuesList.Count - pointsPerIndex, pointsPerIndex);

                    if (!areValuesIncreasing)
                    {
                        intList = intList.Reverse();
                    }

                    poleIndexMap.InsertRange(index, intList);
                }

                orderedAmplitudeValues = orderedAmplitudeValuesList.ToArray();
                orderedPoleValues = orderedPoleValuesList.ToArray();

                // Every NaN amplitude is recorded, so NaN values already present in the input
                // count as empty too, alongside the placeholders (6, 7, 8 in the example).
                for (var i = 0; i < orderedAmplitudeValues.Length; i++)
                {
                    if (float.IsNaN(orderedAmplitudeValues[i]))
                    {
                        emptyPoleIndexMap.Add(i);
                    }
                }
            }
            else
            {
                ReorderPoleAndAmplitudeValues(areValuesIncreasing, poleValues, amplitudeValues, out orderedPoleValues, out orderedAmplitudeValues, out poleIndexMap);
            }
        }

        public static float[] ConstructStepsValues(float[] array, bool areValuesIncreasing, float stepSize, int pointsPerStep)
        {
            // Applies the same odd-count rule as ConstructStepValues, checked before any work is
            // done.
            if (pointsPerStep % 2 == 0)
            {
                throw new ArgumentException("The number of points must be an odd number.", nameof(pointsPerStep));
            }

            // One step is built per input value and the steps are concatenated. For example, [1,
            // 2] with step 1 and three points gives 0.5, 1, 1.5, 1.5, 2, 2.5.
            var values = new List<float>();
            foreach (var x in array)
            {
                 values.AddRange(ConstructStepValues(x, areValuesIncreasing, stepSize, pointsPerStep));
            }

            return values.ToArray();
        }

        /// <summary>
        /// Behaves like the pole-count overload without the missing-pole placeholders: a length
        /// mismatch returns empties, and otherwise only the rotation is applied.
        /// </summary>
        public static void OrderPoleAndAmplitudeValues(bool areValuesIncreasing, float[] poleValues, float[] amplitudeValues,
            out float[] orderedPoleValues, out float[] orderedAmplitudeValues, out List<int> poleIndexMap)
        {
            if (poleValues == null)
            {
                throw new ArgumentNullException(nameof(poleValues));
            }

            if (amplitudeValues == null)
            {
                throw new ArgumentNullException(nameof(amplitudeValues));
            }

            if (poleValues.Length != amplitudeValues.Length)
            {
                orderedPoleValues = new float[0];
                orderedAmplitudeValues = new float[0];
                poleIndexMap = new List<int>();
                return;
            }

            ReorderPoleAndAmplitudeValues(areValuesIncreasing, poleValues, amplitudeValues, out orderedPoleValues, out orderedAmplitudeValues, out poleIndexMap);
        }

        private static IEnumerable<float> ConstructStepValues(float centerValue, bool areValuesIncreasing, float stepSize, int pointsPerStep)
        {
            // An odd count puts the middle point exactly on the centre value.
            if (pointsPerStep % 2 == 0)
            {
                throw new ArgumentException("The number of points must be an odd number.", nameof(pointsPerStep));
            }

            var values = new float[pointsPerStep];
            // Points are spaced stepSize/(pointsPerStep−1) apart. They run up from
            // centre−stepSize/2, or down from centre+stepSize/2 when decreasing.
            var odd = stepSize / (pointsPerStep - 1);

            var start = areValuesIncreasing ? centerValue - (stepSize / 2) : centerValue + (stepSize / 2);
            for (var i = 0; i < pointsPerStep; i++)
            {
                values[i] = areValuesIncreasing ? start + (i * odd) : start - (i * odd);
            }

            return values;
        }

        /// <summary>
        /// Rotates the arrays so the minimum pole value comes first and records, for each new
        /// position, the original index it came from.
        /// </summary>
        internal static void ReorderPoleAndAmplitudeValues(bool areValuesIncreasing, float[] poleValues, float[] amplitudeValues,
            out float[] orderedPoleValues, out float[] orderedAmplitudeValues, out List<int> poleIndexMap)
        {
            if (poleValues == null)
            {
                throw new ArgumentNullException(nameof(poleValues));
            }

            if (amplitudeValues == null)
            {
                throw new ArgumentNullException(nameof(amplitudeValues));
            }

            if (poleValues.Length != amplitudeValues.Length)
            {
                // Throws here, whereas the public wrappers return empty results on mismatched
                // lengths.
                throw new ArgumentException("poleValues and amplitudeValues must have the same length");
            }

            if (poleValues.Length == 0)
            {
                orderedAmplitudeValues = amplitudeValues;
                orderedPoleValues = poleValues;
                poleIndexMap = new List<int>();
                return;
            }

            orderedAmplitudeValues = new float[amplitudeValues.Length];
            orderedPoleValues = new float[poleValues.Length];

            var indexArray = Enumerable.Range(0, poleValues.Length).ToArray();
            var orderedIndexArray = new int[poleValues.Length];

            if (!areValuesIncreasing)
            {
                // For decreasing data the values and the index list are reversed first, and the
                // map still points to original indices. For example, poles [2, 1, 4, 3] become [3,
                // 4, 1, 2] with indices [3, 2, 1, 0], and the rotation then gives the map [1, 0,
                // 3, 2].
                poleValues = poleValues.FastReverse().ToArray();
                amplitudeValues = amplitudeValues.FastReverse().ToArray();
                indexArray = indexArray.FastReverse().ToArray();
            }

            // Increasing example: poles [3, 4, 1, 2] have their minimum at 2. Copying the tail [1,
            // 2] and then the head [3, 4] gives [1, 2, 3, 4] and the map [2, 3, 0, 1].
            var minIndex = poleValues.IndexOfMin();

            if (minIndex != 0)
            {
                Array.Copy(poleValues, minIndex, orderedPoleValues, 0, poleValues.Length - minIndex);
                Array.Copy(amplitudeValues, minIndex, orderedAmplitudeValues, 0, amplitudeValues.Length - minIndex);
                Array.Copy(indexArray, minIndex, orderedIndexArray, 0, indexArray.Length - minIndex);

                Array.Copy(poleValues, 0, orderedPoleValues, poleValues.Length - minIndex, minIndex);
                Array.Copy(amplitudeValues, 0, orderedAmplitudeValues, poleValues.Length - minIndex, minIndex);
                Array.Copy(indexArray, 0, orderedIndexArray, indexArray.Length - minIndex, minIndex);

                poleIndexMap = orderedIndexArray.ToList();
            }
            else
            {
                // When the minimum is already first, the newly allocated arrays are dropped. For
                // increasing data the outputs are then the caller's own arrays, not copies.
                orderedPoleValues = poleValues;
                orderedAmplitudeValues = amplitudeValues;
                poleIndexMap = indexArray.ToList();
            }
        }
    }
}
