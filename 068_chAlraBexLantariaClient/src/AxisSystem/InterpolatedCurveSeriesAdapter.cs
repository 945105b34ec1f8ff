/*
 * Stretches a one-index series into a denser curve for plotting. When the series, or its
 * DataLimitation window, has fewer than 360 points, each series point becomes floor(360 / count)
 * curve points; otherwise it becomes one. PointCount, the value getters and the index conversions
 * all use that factor, so curve index c reads the series at c / factor, shifted by
 * DataLimitation.MinIndex when a non-empty limit is set. GetGenericValues builds whole arrays the
 * same way, either copying the series values or sampling them at fractional indices, and
 * point-change events are expanded by the factor. A recursive ReaderWriterLockSlim guards the
 * reads of DataLimitation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class InterpolatedCurveSeriesAdapter : CurveSeries1IndexAdapter
    {
        protected ISeries1Index Series1Index { get { return m_series; } }

        private readonly ISeries1Index m_series;
        public override Int32 PointCount
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    // The factor comes from the same count that is multiplied. Example: a
                    // 100-point series gives a factor of 3 and 300 curve points, and a 40-point
                    // limit window gives 9 per point and 360 curve points.
                    return DataLimitation == null ? m_series.PointCount * GetPointPerIndex() : DataLimitation.PointCount * GetPointPerIndex();
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public InterpolatedCurveSeriesAdapter(ISeries1Index series) : base(series)
        {
            m_series = series;
        }

        public override Boolean GetValue<T>(Double index, ISeriesDimension seriesDimension, out T value)
        {
            Lock.EnterReadLock();
            try
            {
                var indexInterp = GetInterpolatedIndex(index, seriesDimension);
                // The interpolated index is relative to the limit window, so MinIndex is added
                // back to address the full series, and an empty window is treated as no window.
                // Example: factor 3, curve index 7.5 and MinIndex 10 read series index 12.5.
                var indexOffset = DataLimitation == null || DataLimitation.PointCount == 0 ? indexInterp : indexInterp + DataLimitation.MinIndex;
                return m_series.GetValue(indexOffset, seriesDimension, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override Boolean GetFsdValue(Double index, ISeriesDimension seriesDimension, out Single fsdValue)
        {
            Lock.EnterReadLock();
            try
            {
                var indexInterp = GetInterpolatedIndex(index, seriesDimension);
                var indexOffset = DataLimitation == null || DataLimitation.PointCount == 0 ? indexInterp : indexInterp + DataLimitation.MinIndex;
                return m_series.GetFsdValue(indexOffset, seriesDimension, out fsdValue);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override Boolean GetDecibelValue<T>(Double index, ISeriesDimension seriesDimension, out T value)
        {
            Lock.EnterReadLock();
            try
            {
                var indexInterp = GetInterpolatedIndex(index, seriesDimension);
                var indexOffset = DataLimitation == null || DataLimitation.PointCount == 0 ? indexInterp : indexInterp + DataLimitation.MinIndex;
                return m_series.GetDecibelValue(indexOffset, seriesDimension, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override Boolean GetDecibelFsdValue(Double index, ISeriesDimension seriesDimension, out Single fsdValue)
        {
            Lock.EnterReadLock();
            try
            {
                var indexInterp = GetInterpolatedIndex(index, seriesDimension);
                var indexOffset = DataLimitation == null || DataLimitation.PointCount == 0 ? indexInterp : indexInterp + DataLimitation.MinIndex;
                return m_series.GetDecibelFsdValue(indexOffset, seriesDimension, out fsdValue);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public override Boolean GetSlowRollVector(out Single amplitudeValue, out Single phaseValue)
        {
            // DataLimitation is not read here, so no lock is taken. A series without slow-roll
            // support yields NaN for both outputs and false.
            var slowRollSeries = m_series as ISlowRollSeries;
            if (slowRollSeries == null)
            {
                amplitudeValue = Single.NaN;
                phaseValue = Single.NaN;
                return false;
            }
            return slowRollSeries.GetSlowRollVector(out amplitudeValue, out phaseValue);
        }

        public override Double GetCurveIndex(Double seriesIndex)
        {
            // Places the series point at the middle of its block of curve points, then wraps by
            // PointCount. Example: factor 3 and series index 2 give 2*3 + 1 = 7, the centre of
            // curve points 6..8. If PointCount is 0, the double remainder is NaN.
            var index = base.GetCurveIndex(seriesIndex);
            int nbPointPerIndex = GetPointPerIndex();
            return (index * nbPointPerIndex + (nbPointPerIndex - 1) / 2d) % PointCount;
        }
        public override Boolean TryGetSeriesIndex(Double curveIndex, out Double seriesIndex)
        {
            int nbPointPerIndex = GetPointPerIndex();
            // Inverse of GetCurveIndex: (7 - 1) / 3 gives back series index 2, and curve points
            // between block centres give fractional series indices.
            var index = (curveIndex - (nbPointPerIndex - 1) / 2d) / nbPointPerIndex;
            return base.TryGetSeriesIndex(index, out seriesIndex);
        }

        protected virtual Int32 GetPointPerIndex()
        {
            int seriesPointNumber = DataLimitation == null ? m_series.PointCount : DataLimitation.PointCount;
            // Zero points yields 1, so callers never divide by zero. Counts from 181 to 359 also
            // give 1 through the floor, and 120 gives 3.
            return seriesPointNumber >= 360 || seriesPointNumber == 0 ? 1 : (Int32)Math.Floor(360d / seriesPointNumber);
        }

        protected virtual Double GetInterpolatedIndex(Double index, ISeriesDimension seriesDimension)
        {
            // Linear mapping: curve index 4 with factor 3 passes series index 1.333 to the series.
            return index / GetPointPerIndex();
        }

        protected Double GetNonInterpolatedIndex(Double curveIndex)
        {
            int nbPointPerIndex = GetPointPerIndex();
            // Drops the position inside the block: curve index 7.4 with factor 3 gives (7.4 - 1.4)
            // / 3 = 2, so every curve point of a block maps to the same series point. A failed
            // lookup returns NaN.
            var index = (curveIndex - curveIndex % nbPointPerIndex) / nbPointPerIndex;
            double seriesIndex;
            if (base.TryGetSeriesIndex(index, out seriesIndex))
                return seriesIndex;
            return Double.NaN;
        }

        protected override void OnSeriesPointsChanged(Object sender, MultipleOrderedItemsEventsArgs<Int32> e)
        {
            // Change events are forwarded only when no DataLimitation is set; otherwise they are
            // dropped here.
            if (DataLimitation != null)
                return;
            NotifyPointsChanged(MultiplyEvents(e.ItemsChanges));
        }

        protected virtual T[] GetGenericValues<T>(ISeriesDimension seriesDimension, Func<ISeriesDimension, T[]> getAllValuesMethod, Func<Double, ISeriesDimension, T> getSingleValue, Func<Double, ISeriesDimension, Int32, Int32, T> getSingleValueWithIndexLimits)
        {
            int nbPointPerIndex = GetPointPerIndex();
            if (nbPointPerIndex == 1)
            {
                // The delegate runs before the lock is taken, and only the slicing by
                // DataLimitation happens under it.
                var allValues = getAllValuesMethod.Invoke(seriesDimension);
                Lock.EnterReadLock();
                try
                {
                    if (DataLimitation == null)
                        return allValues;
                    // A window starting past the end of the data, or holding no points, gives an
                    // empty array. Otherwise the copy takes PointCount elements starting at
                    // MinIndex.
                    if (allValues.Length <= DataLimitation.MinIndex || DataLimitation.PointCount == 0)
                        return new T[0];
                    var values = new T[DataLimitation.PointCount];
                    Array.Copy(allValues, DataLimitation.MinIndex, values, 0, DataLimitation.PointCount);
                    return values;
                }
                finally
                {
                    Lock.ExitReadLock();
                }

            }

            // Sampling starts half a series step before the first point, so each block of curve
            // points spans from i - 0.5 to i + 0.5.
            double currentIndex = DataLimitation == null ? -0.5 : DataLimitation.MinIndex - 0.5;
            int nbPoint = DataLimitation == null ? m_series.PointCount : DataLimitation.PointCount;
            // The factor is at least 2 on this path, so the step is finite. Example: factor 3
            // gives a step of 0.5 and samples -0.5, 0, 0.5 for the first point, then 0.5, 1, 1.5
            // for the next, so block edges are sampled twice.
            double stepOffset = 1d / (nbPointPerIndex - 1);
            var stepValuesNonInterp = new T[nbPoint * nbPointPerIndex];
            int j = 0;
            for (int i = 0; i < nbPoint; i++)
            {
                for (int k = 0; k < nbPointPerIndex; k++)
                {
                    // With a window, the limited getter receives MinIndex and MaxIndex with each
                    // sample.
                    stepValuesNonInterp[j++] = DataLimitation == null ? getSingleValue((currentIndex + i) + k * stepOffset, seriesDimension) : getSingleValueWithIndexLimits(currentIndex + i + k * stepOffset, seriesDimension, DataLimitation.MinIndex, DataLimitation.MaxIndex);
                }
            }

            return stepValuesNonInterp;
        }

        private IEnumerable<KeyValuePair<OperationType, Int32>> MultiplyEvents(IEnumerable<KeyValuePair<OperationType, int>> itemsChanges)
        {
            int pointPerIndex = GetPointPerIndex();
            var changes = new List<KeyValuePair<OperationType, int>>();
            foreach (KeyValuePair<OperationType, int> change in itemsChanges)
            {
                // Each changed series index i becomes curve indices i*factor through i*factor +
                // factor - 1 and keeps its operation type. With factor 3, index 4 becomes 12, 13
                // and 14.
                int index = change.Value * pointPerIndex;
                for (Int32 i = 0; i < pointPerIndex; ++i)
                    changes.Add(new KeyValuePair<OperationType, int>(change.Key, index + i));
            }
            return changes;
        }

        /// <summary>
        /// These helpers wrap out-parameter series reads into return values that match the delegate
        /// shapes GetGenericValues takes. The success flag of each read is discarded, so the caller
        /// gets whatever the series wrote.
        /// </summary>
        private T Value<T>(Double index, ISeriesDimension dimension)
        {
            T value;
            m_series.GetValue(index, dimension, out value);
            return value;
        }
        private T Min<T>(Double index, ISeriesDimension dimension, Int32 beginIndex, Int32 endIndex)
        {
            T min;
            m_series.GetValue(index, dimension, beginIndex, endIndex, out min);
            return min;
        }
        private Single FsdValue(Double index, ISeriesDimension dimension)
        {
            Single fsdValue;
            m_series.GetFsdValue(index, dimension, out fsdValue);
            return fsdValue;
        }
        private Single FsdMin(Double index, ISeriesDimension dimension, Int32 beginIndex, Int32 endIndex)
        {
            Single fsdValue;
            m_series.GetFsdValue(index, dimension, beginIndex, endIndex, out fsdValue);
            return fsdValue;
        }
        private T DecibelValue<T>(Double index, ISeriesDimension dimension)
        {
            T value;
            m_series.GetDecibelValue(index, dimension, out value);
            return value;
        }
        private Single DecibelFsdValue(Double index, ISeriesDimension dimension)
        {
            Single fsdValue;
            m_series.GetDecibelFsdValue(index, dimension, out fsdValue);
            return fsdValue;
        }

        /// <summary>
        /// Recursion is allowed, so a thread that already holds the lock can take the read lock
        /// again.
        /// </summary>
        protected ReaderWriterLockSlim Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    }
}
