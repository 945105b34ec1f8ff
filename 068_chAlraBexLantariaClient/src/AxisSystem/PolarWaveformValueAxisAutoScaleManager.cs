/*
 * Computes one shared range for a set of value axes and writes it into every axis whose minimum or
 * maximum scale mode is Auto. RefreshRanges builds the per-axis data ranges under the base class
 * lock, rejects axes with mixed value modes and hands them to GetRange. GetRange merges the ranges
 * on a linear or logarithmic scale and pads both ends. It then clamps the result at zero when
 * every axis's full display range lies on one side of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

/// <summary>
///     u wird für den externe Bereichsvergrösserung b.w. innere Bereichsvergrösserung benötigt.
/// </summary>
public class PolarWaveformValueAxisAutoScaleManager : ValueAxisAutoScaleManagerBase, IValueAxisAutoScaleManager
{
    /// <summary>
    /// Padding for the upper end of a non-inverted axis, as a fraction of the span on linear axes
    /// or in decades on logarithmic axes.
    /// </summary>
    public const float DEFAULT_EXTERNAL_INCREASE = 0.05f;

    /// <summary>
    /// Padding for the lower end of a non-inverted axis; inverted axes swap the two paddings.
    /// </summary>
    public const float DEFAULT_INTERNAL_INCREASE = 1f;

    private readonly float m_externalIncreasePercent;
    private readonly float m_internalIncreasePercent;

    public PolarWaveformValueAxisAutoScaleManager(float externalIncrease = DEFAULT_EXTERNAL_INCREASE,
        float internalIncrease = DEFAULT_INTERNAL_INCREASE)
    {
        m_externalIncreasePercent = externalIncrease;
        m_internalIncreasePercent = internalIncrease;
    }

    public void RefreshRanges(ValueMode valueMode)
    {
        // The lock is released in the finally block, so it is freed even when the mixed-mode
        // exception is thrown.
        Lock.EnterReadLock();
        try
        {
            var valueAxisRanges = BuildAxisRanges(valueMode);

            if (!valueAxisRanges.Any())
            {
                return;
            }

            if (valueAxisRanges.Keys.Select(a => a.ValueMode).Distinct().Count() > 1)
            {
                throw new InvalidOperationException("All value axis ranges must have same ValueMode!");
            }

            // GetRange returns false when the axes mix display scales; no axis is then changed.
            if (!GetRange(valueAxisRanges, out var range))
            {
                return;
            }

            foreach (var axisRange in valueAxisRanges)
            {
                if (axisRange.Key.MaxScaleMode == ScaleMode.Auto)
                {
                    axisRange.Key.RangeMax = range.Max;
                }

                if (axisRange.Key.MinScaleMode == ScaleMode.Auto)
                {
                    axisRange.Key.RangeMin = range.Min;
                }
            }
        }
        finally
        {
            Lock.ExitReadLock();
        }
    }

    protected virtual bool GetRange(
        Dictionary<ValueAxis, FloatRange> valueAxisRanges,
        out Range<float> range)
    {
        if (!valueAxisRanges.Any())
        {
            range = new FloatRange(float.NaN, float.NaN);
            return false;
        }

        // The dictionary is non-empty here, so this is the first axis's scale, and any axis that
        // differs rejects the whole set.
        var axisDisplayScale = valueAxisRanges.Keys.Select(k => k.AxisDisplayScale).FirstOrDefault();
        if (valueAxisRanges.Any(v => v.Key.AxisDisplayScale != axisDisplayScale))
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
                throw new InvalidOperationException($"Axis has to be linear or logarithmic!");
        }

        // Zero clamping runs after padding, so padding never pushes the range across zero when all
        // full display ranges lie on one side.
        range = CheckRangeLimitations(valueAxisRanges, range);
        return true;
    }

    private Range<float> CheckRangeLimitations(Dictionary<ValueAxis, FloatRange> valueAxisRanges,
        Range<float> range)
    {
        // If all axis are not rangable, or contains only positive rages, then limit positive. 

        // If all axis are not rangable, or contains only negative rages, then limit negative. 

        if (valueAxisRanges.Select(v => v.Key.FullDisplayRange).All(f => f.Min >= 0))
        {
            // For example, a padded minimum of -10.5 becomes 0 when every full display range
            // starts at zero or above.
            range.Min = Math.Max(range.Min, 0);
        }

        if (valueAxisRanges.Select(v => v.Key.FullDisplayRange).All(f => f.Max <= 0))
        {
            range.Max = Math.Min(range.Max, 0);
        }

        return range;
    }

    private Range<float> GetLogarithmicRange(
        Dictionary<ValueAxis, FloatRange> valueAxisRanges)
    {
        // Don't display values that are not positiv on Logarithmic axes.
        var max = valueAxisRanges.Values.Max(r => r.Max);
        var min = valueAxisRanges.Values.Min(r => r.Min);
        // Only the first axis decides inversion for the whole set.
        var isInverted = valueAxisRanges.Select(v => v.Key).First().AxisInverted;

        // Padding is added to the exponent: a maximum of 100 with 0.05 becomes 10^2.05, about
        // 112.2.
        max = (float)Math.Pow(
            10, Math.Log10(max) +
                (isInverted ? m_internalIncreasePercent : m_externalIncreasePercent));

        // A minimum of zero or below has no logarithm, so it becomes 0; for example, 10 with
        // padding 1 becomes 10^0 = 1.
        min = min > 0
            ? (float)Math.Pow(
                10, Math.Log10(min) -
                    (isInverted ? m_externalIncreasePercent : m_internalIncreasePercent))
            : 0;

        return new FloatRange(min, max);
    }

    private Range<float> GetLinearRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges)
    {
        var max = valueAxisRanges.Values.Max(r => r.Max);
        var min = valueAxisRanges.Values.Min(r => r.Min);
        var isInverted = valueAxisRanges.Select(v => v.Key).First().AxisInverted;

        // Example, not inverted: data 0 to 10 gives max 10 + 10 * 0.05 = 10.5.
        max += (max - min) * (isInverted ? m_internalIncreasePercent : m_externalIncreasePercent);
        // The span uses the already padded max: 0 - (10.5 - 0) * 1 = -10.5.
        min -= (max - min) * (isInverted ? m_externalIncreasePercent : m_internalIncreasePercent);

        return new FloatRange(min, max);
    }
}
