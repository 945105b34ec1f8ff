using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

public static partial class SeriesTextHelper
{
    public static string GetFloatValueText(ISeries1Index series, double index, IndexMode indexMode,
        ISeriesDimensionFloat dimension, ISeriesDimension baseDimension,
        ChartSeriesBaselineMode baselineMode, bool applySlowRollCompensation = false, bool displayUnit = true,
        bool? removeTrailingZeros = null, bool? showFrequencyOrder = null)
    {
        return GetFloatValueText(series, index, indexMode, dimension, baseDimension, baselineMode,
            applySlowRollCompensation, displayUnit, true);
    }

    public static string GetFloatValueText(ISeries1Index series, double index, IndexMode indexMode,
        ISeriesDimensionFloat dimension, ISeriesDimension baseDimension,
        ChartSeriesBaselineMode baselineMode, bool applySlowRollCompensation, Unit unit, bool displayUnit = true)
    {
        return GetFloatValueText(series, index, indexMode, dimension, baseDimension, baselineMode,
            applySlowRollCompensation, unit, displayUnit, true);
    }

    public static string GetTimeRangeText(System.DateTime begin, System.DateTime end)
    {
        return GetTimeRangeText(begin, end, true);
    }

    public static string GetFloatValueText(float value, Unit unit, ISeriesDimensionFloat dimension,
        IndexMode indexMode, bool displayUnit = true)
    {
        return GetFloatValueText(value, unit, dimension, indexMode, displayUnit, true);
    }
}
