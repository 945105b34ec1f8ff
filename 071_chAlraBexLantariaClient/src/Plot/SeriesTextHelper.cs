/*
 * Turns plot series values into legend text: float values, named states, dates, time spans and
 * time ranges. The overloads that read from a series first check the index mode and then read a
 * value through the series, using a baseline mode, decibels or two indexes. They pass that value
 * to the overload that formats a plain float value. That overload picks the number of decimals,
 * formats for a linear or logarithmic axis, and then appends the unit and rectifier. When a read
 * fails, the not-available text is returned, while an out-of-range index gives the no-data text.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public static partial class SeriesTextHelper
{
    /// <summary>
    /// Seconds are rounded to this many decimals in the long time format, which matches the single
    /// ".f" digit of that format.
    /// </summary>
    private const int TIMESPAN_MILLISECOND_DIGITS = 1;
    /// <summary>
    /// Spans of at least one second use the hours:minutes:seconds format, and shorter spans are
    /// shown in milliseconds.
    /// </summary>
    private const double MINIMUM_SECONDS_FOR_BIG_FORMAT = 1.0;
    /// <summary>
    /// Sub-second spans of 100 ms or more print with one decimal, and smaller ones print the raw
    /// double as it is.
    /// </summary>
    private const double MINIMUM_MILLISECONDS_FOR_INTERMEDIATE_FORMAT = 100.0;
    
    /// <summary>
    /// Formats the value in the dimension's own unit. The offset is added to the value returned by
    /// the series, after the baseline and decibel handling and before formatting.
    /// </summary>
    public static string GetFloatValueText(ISeries1Index series, double index, IndexMode indexMode,
        ISeriesDimensionFloat dimension, ISeriesDimension baseDimension,
        ChartSeriesBaselineMode baselineMode, bool applySlowRollCompensation, bool displayUnit, bool displayRectifier,
        bool useDecibel = false, AxisDisplayScale axisDisplayScale = default, float offset = 0)
    {
        if (indexMode == IndexMode.OutOfRange)
        {
            return Resources.PlotLegend_NoData;
        }

        if (series.GetValueForBaselineMode(index, dimension, baseDimension, baselineMode,
                applySlowRollCompensation, out var value, useDecibel))
        {
            return GetFloatValueText(value + offset, dimension.Unit, dimension, indexMode, displayUnit, displayRectifier,
                useDecibel, axisDisplayScale);
        }

        return Resources.PlotLegend_NotAvailable;
    }
    
    /// <summary>
    /// Formats the value in a chosen target unit instead of the dimension's unit. Decibel mode and
    /// axis scale are not passed on, so the formatting overload uses its defaults.
    /// </summary>
    public static string GetFloatValueText(ISeries1Index series, double index, IndexMode indexMode,
        ISeriesDimensionFloat dimension, ISeriesDimension baseDimension,
        ChartSeriesBaselineMode baselineMode, bool applySlowRollCompensation,
        Unit unit, bool displayUnit, bool displayRectifier)
    {
        if (indexMode == IndexMode.OutOfRange)
        {
            return Resources.PlotLegend_NoData;
        }

        // This check runs after the out-of-range check, so an out-of-range index returns the
        // no-data text without throwing even when the units don't match.
        if (!dimension.Unit.UnitsGroup.Equals(unit.UnitsGroup))
        {
            throw new InvalidOperationException("The unit '" + dimension.Unit.Symbol +
                                                "' cannot be expressed in the target unit '" + unit.Symbol);
        }

        if (!series.GetValueForBaselineMode(index, dimension, baseDimension, baselineMode,
                applySlowRollCompensation, out var value))
        {
            return Resources.PlotLegend_NotAvailable;
        }

        // Converts in two steps: from the dimension's unit to the reference unit of their shared
        // group, then from the reference unit to the target.
        value = dimension.Unit.ConvertToReference(value);
        value = unit.ConvertFromReference(value);

        return GetFloatValueText(value, unit, dimension, indexMode, displayUnit, displayRectifier);
    }
    
    /// <summary>
    /// Reads a value from a two-index series, such as a grid. Both indexes must be in range, and
    /// their two modes are merged into one mode for formatting.
    /// </summary>
    public static string GetFloatValueText(ISeries2Indexes series, double index1, IndexMode indexMode1, double index2,
        IndexMode indexMode2, ISeriesDimensionFloat dimension, bool displayUnit, bool displayRectifier,
        bool useDecibel = false, AxisDisplayScale axisDisplayScale = default)
    {
        if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange)
        {
            return Resources.PlotLegend_NoData;
        }

        float value;
        
        // The decibel flag decides which read is used. A failed read in either branch falls
        // through to the not-available text.
        if (useDecibel == false)
        {
            if (series.GetValue(index1, index2, dimension, out value))
            {
                return GetFloatValueText(value, dimension.Unit, dimension, indexMode1.GetCombinedIndexMode(indexMode2),
                    displayUnit, displayRectifier, false, axisDisplayScale);    
            }
        }
        else if (series.GetDecibelValue(index1, index2, dimension, out value))
        {
            return GetFloatValueText(value, dimension.Unit, dimension, indexMode1.GetCombinedIndexMode(indexMode2),
                displayUnit, displayRectifier, true, axisDisplayScale);
        }
        
        return Resources.PlotLegend_NotAvailable;
    }
    
    public static string GetFloatValueText(float value, Unit unit, ISeriesDimensionFloat dimension,
        IndexMode indexMode, bool displayUnit, bool displayRectifier, bool useDecibels = false,
        AxisDisplayScale axisDisplayScale = default)
    {
        // Unlike the series-reading overloads, this returns an empty string for an out-of-range
        // index, and it treats NaN as no value.
        if (indexMode == IndexMode.OutOfRange || float.IsNaN(value))
        {
            return string.Empty;
        }

        var seriesUnit = dimension.Unit;
        var rectifier = dimension.Rectifier;

        string valueText;
        var decimals = dimension.DecimalPlaces;
        // When the value is shown in a unit other than the series unit, the decimals are
        // recomputed from the full display range in that unit. A null or invalid range keeps the
        // dimension's decimals.
        if (unit != null && seriesUnit != null && !unit.Equals(seriesUnit))
        {
            var fullRange = dimension.GetFullDisplayRange(unit, rectifier, dimension.AngleConvention);
            if (fullRange is { IsValid: true })
            {
                decimals = CalculationHelper.CalculateDecimalCount(fullRange.Min, fullRange.Max);
            }
        }

        // Any scale other than Linear or Logarithmic throws a NotSupportedException.
        switch (axisDisplayScale)
        {
            case AxisDisplayScale.Linear:
                
                valueText = ValueTextHelper.GetText(value, decimals);
                break;
            
            case AxisDisplayScale.Logarithmic:
                
                valueText = GetLogarithmicFloatText(value, decimals);
                break;

            default:
                throw new NotSupportedException($"The axis scale is not supported: {axisDisplayScale}");
        }
        
        string resultText;
        if (displayUnit && unit != null)
        {
            // Angles are written by the angle convention in the given unit with zero decimals, so
            // they bypass valueText and decimals.
            if (dimension.DimensionType.Equals(SeriesDimensionType.Angle))
            {
                resultText = dimension.AngleConvention.ToString(unit,
                    value, true, false, ValueTextHelper.GetFloatFormat(0));
            }
            else
            {
                // In decibel mode the decibel label replaces the unit symbol.
                resultText = useDecibels
                    ? valueText + ValueTextHelper.UnitSeparator + Resources.Decibel
                    : ValueTextHelper.GetValueAndUnitText(valueText, unit);
            }
        }
        else
        {
            resultText = valueText;
        }

        // The rectifier suffix is added even when the unit is hidden, but never in decibel mode.
        if (displayRectifier && rectifier != null && !useDecibels)
        {
            resultText = resultText + ValueTextHelper.UnitSeparator + rectifier.Abbreviation;
        }

        return resultText;
    }

    /// <summary>
    /// Always appends the unit and uses the given decimals as they are, with no range-based
    /// adjustment.
    /// </summary>
    public static string GetFloatValueText(PhysicalValue physicalValue, int decimals)
    {
        return ValueTextHelper.GetValueAndUnitText(
            ValueTextHelper.GetText(physicalValue.Value, decimals),
            physicalValue.Unit);
    }
    
    public static string GetDateTimeText(DateTime dateTime, IndexMode indexMode)
    {
        return indexMode != IndexMode.OutOfRange
            ? dateTime.GetDateTimeText()
            : string.Empty;
    }

    /// <summary>
    /// Negative spans have fewer than one second in total, so they take the millisecond branch. For
    /// example, 250.44 ms prints "250.4 ms", and 12.5 ms prints "12.5 ms".
    /// </summary>
    public static string GetTimeSpanText(TimeSpan timeSpan, IndexMode indexMode)
    {
        var totalSeconds = timeSpan.TotalSeconds;

        string valueText;
        if (totalSeconds >= MINIMUM_SECONDS_FOR_BIG_FORMAT)
        {
            // Rounding to one decimal first keeps the text consistent with the ".f" format. For
            // example, 1.96 s becomes 2.0 s and prints "0:00:02.0". The hours part is the total
            // number of whole hours, so whole days are included in it.
            var roundedSpan = TimeSpan.FromSeconds(Math.Round(totalSeconds, TIMESPAN_MILLISECOND_DIGITS));
            valueText = (int)roundedSpan.TotalHours + roundedSpan.ToString("\\:mm\\:ss\\.f");
        }
        else
        {
            valueText = timeSpan.TotalMilliseconds >= MINIMUM_MILLISECONDS_FOR_INTERMEDIATE_FORMAT
                ? $"{timeSpan.TotalMilliseconds:F1} ms"
                : $"{timeSpan.TotalMilliseconds} ms";
        }

        // Any mode other than OnDataPoint marks the text as a difference, with the "Δt = " prefix
        // and the time suffix.
        return indexMode != IndexMode.OnDataPoint
            ? "Δt = " + valueText + Resources.TimeSuffix
            : valueText;
    }

    /// <summary>
    /// Formats a time range in the given time zone. Equal timestamps give a single timestamp and
    /// never a duration. When both ends fall on the same date, the end shows only its time.
    /// </summary>
    public static string GetTimeRangeText(DateTime begin, DateTime end, bool addDuration,
        TimeDisplay.TimestampTimeZone timestampTimeZone)
    {
        if (begin.Equals(end))
        {
            return begin.GetDateTimeText(timestampTimeZone);
        }

        var text = string.Format(Resources.TimeRangeFormat, begin.GetDateTimeText(timestampTimeZone),
            begin.Date.Equals(end.Date)
                ? end.GetTimeText(timestampTimeZone)
                : end.GetDateTimeText(timestampTimeZone));
        if (!addDuration)
        {
            return text;
        }

        // Both ends are converted to UTC before subtracting, so the duration counts elapsed time
        // even if the two local times straddle a change in UTC offset.
        return text + " (" + GetDurationText(end.ToUniversalTime() - begin.ToUniversalTime()) + ")";
    }
    
    /// <summary>
    /// Works the same as the time-zone overload but uses the default time display. The duration is
    /// put in square brackets instead of parentheses.
    /// </summary>
    public static string GetTimeRangeText(DateTime begin, DateTime end, bool addDuration)
    {
        if (begin.Equals(end))
        {
            return begin.GetDateTimeText();
        }

        var text = string.Format(Resources.TimeRangeFormat, begin.GetDateTimeText(),
            begin.Date.Equals(end.Date)
                ? end.GetTimeText()
                : end.GetDateTimeText());
        if (!addDuration)
        {
            return text;
        }

        return text + " [" + GetDurationText(end.ToUniversalTime() - begin.ToUniversalTime()) + "]";
    }
    
    /// <summary>
    /// Returns false with two empty texts unless the series has float amplitude and phase
    /// dimensions and a slow-roll vector can be read.
    /// </summary>
    public static bool GetSlowRollValueTexts(ISlowRollSeries series, bool displayUnit, bool displayRectifier,
        out string amplitudeText, out string phaseText)
    {
        var amplitudesSeriesDimension = series[SeriesDimensionType.Amplitude] as ISeriesDimensionFloat;
        var phasesSeriesDimension = series[SeriesDimensionType.Phase] as ISeriesDimensionFloat;
        if (amplitudesSeriesDimension == null || phasesSeriesDimension == null ||
            series.GetSlowRollVector(out var amplitude, out var phase) == false)
        {
            amplitudeText = string.Empty;
            phaseText = string.Empty;
            
            return false;
        }
        
        amplitudeText = GetFloatValueText(amplitude, amplitudesSeriesDimension.Unit,
            amplitudesSeriesDimension, IndexMode.OnDataPoint,
            displayUnit, displayRectifier);
        
        // The non-short-circuit OR is still correct here because both sides are plain booleans.
        // The phase unit is shown whenever it is the system degree unit, even if displayUnit is
        // false.
        var displayUnitPhase = phasesSeriesDimension.Unit == SystemUnitsProvider.Units.Degree | displayUnit;
        phaseText = GetFloatValueText(phase, phasesSeriesDimension.Unit,
            phasesSeriesDimension, IndexMode.OnDataPoint,
            displayUnitPhase, displayRectifier);
        return true;
    }

    public static string GetStateValueText(ISeries1Index series, double index, IndexMode indexMode,
        ISeriesDimensionState seriesDimensionState, ISeriesDimension baseDimension)
    {
        if (indexMode == IndexMode.OutOfRange)
        {
            return Resources.PlotLegend_NoData;
        }

        // The read is limited to the whole point range, from 0 to PointCount - 1.
        if (!series.GetValue(index, seriesDimensionState, 0, series.PointCount - 1, out float value))
        {
            return Resources.PlotLegend_NotAvailable;
        }

        return GetStateTextForNumericValue(seriesDimensionState.StateDefinition, value);
    }

    /// <summary>
    /// Logarithmic text uses at least three decimals. For example, decimals 1 builds the format
    /// with 3, and decimals 5 keeps 5.
    /// </summary>
    public static string GetLogarithmicFloatText(float value, int decimals)
    {
        var format = $"{ValueTextHelper.FLOAT_FORMAT_CHARACTER}{(decimals > 3 ? decimals : 3)}";
        return value.ToString(format);
    }

    private static string GetDurationText(TimeSpan timeSpan)
    {
        return timeSpan.ToLocalizedString();
    }
    
    /// <summary>
    /// The float is used as a position in the state list. For example, 2.0 gives the name of the
    /// third state, while 2.5 gives the not-available text.
    /// </summary>
    private static string GetStateTextForNumericValue(ILantariaStateDefinition stateDefinition, float value)
    {
        if (value.HasDecimals())
        {
            return Resources.PlotLegend_NotAvailable;
        }

        // Count and ElementAt walk StateValues as a sequence. An index below zero or past the end
        // throws instead of falling back to a text.
        var index = (int)value;
        if (index < 0 || index >= stateDefinition.StateValues.Count())
        {
            throw new InvalidOperationException($"Invalid index value for state decoder!");
        }

        return stateDefinition.StateValues.ElementAt(index).Name;
    }
}
