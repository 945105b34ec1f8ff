/*
 * Fits every auto-scaled value axis in a group to one shared range that covers all their data plus
 * a margin. RefreshRanges takes the per-axis data ranges from BuildAxisRanges and lets GetRange
 * merge them. GetRange picks a linear or logarithmic widening based on the axes' display scale,
 * then may clamp the minimum at zero. Only axes whose max or min scale mode is Auto get the
 * result. It reads the base class's Lock and axis collection, so it relies on the base class
 * having those set up.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class MarginValueAxisAutoScaleManager : ValueAxisAutoScaleManagerBase, IValueAxisAutoScaleManager
    {
        /// <summary>
        /// Margin fraction used for both ends unless the constructor is given others: 5% of the
        /// span on a linear axis, 0.1 decade on a logarithmic one.
        /// </summary>
        public const float DEFAULT_AXIS_SCALE_INCREASE_PRECENT = 0.05f;

        /// <summary>
        /// Fraction by which the upper bound is pushed past the largest data maximum.
        /// </summary>
        private readonly float m_maximumIncreasePercent;
        /// <summary>
        /// Fraction by which the lower bound is pushed below the smallest data minimum.
        /// </summary>
        private readonly float m_minimumIncreasePercent;

        public MarginValueAxisAutoScaleManager(float maximumIncreasePercent = DEFAULT_AXIS_SCALE_INCREASE_PRECENT, float minimumIncreasePercent = DEFAULT_AXIS_SCALE_INCREASE_PRECENT)
        {
            m_maximumIncreasePercent = maximumIncreasePercent;
            m_minimumIncreasePercent = minimumIncreasePercent;
        }
        public void RefreshRanges(ValueMode valueMode)
        {
            Lock.EnterReadLock();

            try
            {
                // Maps each axis of this value mode to its current data range; an empty map means
                // there is nothing to fit, so the axes are left as they are.
                Dictionary<ValueAxis, FloatRange> valueAxisRanges = BuildAxisRanges(valueMode);
                if (!valueAxisRanges.Any())
                {
                    return;
                }

                // One shared range only makes sense when all axes show values in the same unit
                // mode, so mixed modes are treated as a configuration error.
                if (valueAxisRanges.Keys.Select((a) => a.ValueMode).Distinct().Count() > 1)
                {
                    throw new InvalidOperationException("All axis within one group must have the same ValueMode.");
                }

                // A false result, from mixed display scales, leaves every axis unchanged.
                if (!GetRange(valueAxisRanges, out Range<float> range))
                {
                    return;
                }

                // Max and min are set separately, so an axis with only one bound on Auto keeps its
                // manually set other bound.
                foreach (KeyValuePair<ValueAxis, FloatRange> kvp in valueAxisRanges)
                {
                    if (kvp.Key.MaxScaleMode == ScaleMode.Auto)
                    {
                        kvp.Key.RangeMax = range.Max;
                    }

                    if (kvp.Key.MinScaleMode == ScaleMode.Auto)
                    {
                        kvp.Key.RangeMin = range.Min;
                    }
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns false with a NaN range when the map is empty or when the axes mix linear and
        /// logarithmic scales, because no single widening rule fits both.
        /// </summary>
        protected virtual bool GetRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges, out Range<float> range)
        {
            if (!valueAxisRanges.Any())
            {
                range = new FloatRange(float.NaN, float.NaN);
                return false;
            }

            // The first axis's scale is the reference; any axis that differs from it rejects the
            // whole group.
            AxisDisplayScale axisDisplayScale = valueAxisRanges.Keys.Select((k) => k.AxisDisplayScale).FirstOrDefault();
            if (valueAxisRanges.Any((kvp) => kvp.Key.AxisDisplayScale != axisDisplayScale))
            {
                range = new FloatRange(float.NaN, float.NaN);
                return false;
            }

            switch (axisDisplayScale)
            {
                case AxisDisplayScale.Linear:
                    range = GetLinearRange(valueAxisRanges);
                    break;

                case AxisDisplayScale.Logarithmic:
                    range = GetLogarithmicRange(valueAxisRanges);
                    break;

                default:
                    throw new InvalidOperationException(nameof(axisDisplayScale));
            }

            // Limit the axis range to the values that are possible
            range = CheckRangeLimitations(valueAxisRanges, range);


            return true;
        }

        /// <summary>
        /// Raises a negative lower bound to zero only when every axis's full display range starts
        /// at or above zero and no data minimum is negative, so the margin never pushes an
        /// all-positive plot below zero.
        /// </summary>
        private static Range<float> CheckRangeLimitations(Dictionary<ValueAxis, FloatRange> valueAxisRanges, Range<float> range)
        {

            if (valueAxisRanges
                .Select((v) => v.Key.FullDisplayRange)
                .All((f) => f.Min >= 0))
            {
                if (valueAxisRanges.Values.Min((r) => r.Min) >= 0)
                {
                    range.Min = Math.Max(range.Min, 0);
                }
            }

            return range;
        }

        /// <summary>
        /// Widens the range in decades rather than by span. With the default 0.05, the max is
        /// multiplied and the min divided by 10^0.1 (about 1.26). A data max of 100 becomes about
        /// 125.9. A min of zero or below cannot take a logarithm and becomes 0.
        /// </summary>
        private Range<float> GetLogarithmicRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges)
        {
            float axisRangeMax = valueAxisRanges.Values.Max((r) => r.Max);
            float axisRangeMin = valueAxisRanges.Values.Min((r) => r.Min);

            axisRangeMax = (float)Math.Pow(10, Math.Log10(axisRangeMax) + 2 * m_maximumIncreasePercent);
            axisRangeMin = axisRangeMin > 0 ? (float)Math.Pow(10, Math.Log10(axisRangeMin) - 2 * m_minimumIncreasePercent) : 0;

            return new FloatRange(axisRangeMin, axisRangeMax);
        }

        /// <summary>
        /// Adds a margin proportional to the data span at each end.
        /// </summary>
        private Range<float> GetLinearRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges)
        {
            float axisRangeMax = valueAxisRanges.Values.Max((r) => r.Max);
            float axisRangeMin = valueAxisRanges.Values.Min((r) => r.Min);

            axisRangeMax = (axisRangeMax + (axisRangeMax - axisRangeMin) * m_maximumIncreasePercent);
            // The max has already been widened here, so the min margin uses the widened span. For
            // data 0..100 with 0.05: max = 105, then min = 0 - 105 * 0.05 = -5.25, which
            // CheckRangeLimitations may then raise to 0.
            axisRangeMin = (axisRangeMin - (axisRangeMax - axisRangeMin) * m_minimumIncreasePercent);

            return new FloatRange(axisRangeMin, axisRangeMax);
        }
    }
}
