/*
 * Static helpers turn one spectrum data item into float arrays for a chart series, and keep no
 * state between calls. They produce x values as orders or as frequencies in a chosen unit,
 * amplitude and phase values each paired with an Fsd array, decibel values against a reference
 * level, and the line spacing as a PhysicalValue. GetResolution depends on the private
 * GetFrequencyStep.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.Series;

public static class SpectrumSeriesHelper
{
    /// <summary>
    /// When the item cannot supply order-tracked values, an array of NaN sized to LinesCount keeps
    /// the x array as long as the spectrum.
    /// </summary>
    public static float[] GetOrdersValues(ILantariaSpectrumDataItem dataItem)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(global::StringTable.Get(22516));
        }
        if (!dataItem.CanGetFrequencyValues(SamplingMode.OrderTracked))
        {
            return Enumerable.Repeat(float.NaN, dataItem.LinesCount).ToArray();
        }
        // The identity Select followed by ToArray returns a new array, not the item's own
        // sequence.
        return dataItem.GetFrequencyValues(SamplingMode.OrderTracked).Select((float v) => v).ToArray();
    }

    /// <summary>
    /// Same shape as GetOrdersValues, but each fixed-frequency value is converted from the
    /// reference unit into frequencyUnit.
    /// </summary>
    public static float[] GetFrequencyValues(ILantariaSpectrumDataItem dataItem, Unit frequencyUnit)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(global::StringTable.Get(22525));
        }
        if (!dataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
        {
            return Enumerable.Repeat(float.NaN, dataItem.LinesCount).ToArray();
        }
        return dataItem.GetFrequencyValues(SamplingMode.FixedFrequency).Select(frequencyUnit.ConvertFromReference).ToArray();
    }

    public static void GetAmplitudeValues(ILantariaSpectrumDataItem dataItem, ISeriesDimensionFloat amplitudeDimension, out float[] amplitudeValues, out float[] amplitudeFsdValues)
    {
        ISpectrumDataEntity configuration = dataItem.Configuration;
        float[] array = dataItem.AmplitudeValues;
        // Displayed amplitudes come from the dimension's conversion with the entity's rectifier,
        // while the Fsd values below are computed from the raw, unconverted array.
        amplitudeValues = amplitudeDimension.ConvertValues(array, configuration.MeasuredDataRectifier);
        int num = array.Length;
        amplitudeFsdValues = new float[num];
        // Pinning element 0 of an empty array would throw, so an empty item returns here with an
        // empty Fsd array.
        if (num <= 0)
        {
            return;
        }
        unsafe
        {
            fixed (float* value = &array[0])
            {
                fixed (float* ptr = &amplitudeFsdValues[0])
                {
                    float* ptr2 = value;
                    float* ptr3 = ptr;
                    for (int i = 0; i < num; i++)
                    {
                        *ptr3++ = amplitudeDimension.ComputeFsdValueFromRawValue(*ptr2++);
                    }
                }
            }
        }
    }

    public static void GetPhaseValues(ILantariaSpectrumDataItem dataItem, ISeriesDimensionFloat phaseDimension, out float[] phaseValues, out float[] phaseFsdValues)
    {
        ISpectrumDataEntity configuration = dataItem.Configuration;
        float[] array = dataItem.PhaseValues;
        phaseValues = phaseDimension.ConvertValues(array, configuration.PhaseMeasuredDataRectifier);
        // Unlike amplitudes, phase Fsd values are computed from the converted values against the
        // dimension's full display range.
        float min = phaseDimension.FullDisplayRange.Min;
        float max = phaseDimension.FullDisplayRange.Max;
        int num = array.Length;
        phaseFsdValues = new float[num];
        if (num <= 0)
        {
            return;
        }
        unsafe
        {
            // This pins the converted array but loops over the raw length, so ConvertValues must
            // return at least as many elements as PhaseValues.
            fixed (float* value = &phaseValues[0])
            {
                fixed (float* ptr = &phaseFsdValues[0])
                {
                    float* ptr2 = value;
                    float* ptr3 = ptr;
                    for (int i = 0; i < num; i++)
                    {
                        *ptr3++ = SeriesHelper.ComputeFsdValue(*ptr2++, min, max);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each value passes through GetDecibelValue with the same reference level, and an empty input
    /// gives an empty result.
    /// </summary>
    public static void GetDecibelValues(ILantariaSpectrumDataItem dataItem, float[] values, float referenceLevel, out float[] decibelValues)
    {
        int num = values.Length;
        decibelValues = new float[num];
        if (num <= 0)
        {
            return;
        }
        unsafe
        {
            fixed (float* value = &values[0])
            {
                fixed (float* ptr = &decibelValues[0])
                {
                    float* ptr2 = value;
                    float* ptr3 = ptr;
                    for (int i = 0; i < num; i++)
                    {
                        *ptr3++ = LogarithmicHelper.GetDecibelValue(*ptr2++, referenceLevel);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns Hertz for fixed frequency and orders for order tracking. It returns null when the
    /// item has no lines, when the step cannot be derived, or for any other mode.
    /// </summary>
    public static PhysicalValue GetResolution(ILantariaSpectrumDataItem dataItem, SamplingMode displayMode)
    {
        switch (displayMode)
        {
            case SamplingMode.FixedFrequency:
                if (dataItem.LinesCount != 0 && GetFrequencyStep(dataItem, displayMode, out var frequencyStep2))
                {
                    return new PhysicalValue(frequencyStep2, SystemUnitsProvider.Units.Hertz, true);
                }
                return null;
            case SamplingMode.OrderTracked:
                if (dataItem.LinesCount != 0 && GetFrequencyStep(dataItem, displayMode, out var frequencyStep))
                {
                    return new PhysicalValue(frequencyStep, SystemUnitsProvider.Units.Orders, true);
                }
                return null;
            default:
                return null;
        }
    }

    private static bool GetFrequencyStep(ILantariaSpectrumDataItem dataItem, SamplingMode samplingMode, out float frequencyStep)
    {
        frequencyStep = 0f;
        // A full spectrum spans twice the bandwidth, so a bandwidth of 1000 counts as 2000.
        float bandwidth = (dataItem.IsFullSpectrum ? (dataItem.SamplingSettings.Bandwidth * 2f) : dataItem.SamplingSettings.Bandwidth);
        if (dataItem.SamplingSettings.Mode == samplingMode)
        {
            // When the display mode is the acquired mode, the step is the span over the configured
            // line count, e.g. 2000 / 800 = 2.5.
            frequencyStep = bandwidth / dataItem.ConfiguredLinesCount;
            return true;
        }
        // Switching between modes needs a known speed above zero. Without one, no step is reported
        // and GetResolution returns null.
        if (!dataItem.IsSpeedAvailable || !(dataItem.Speed > 0f))
        {
            return false;
        }
        // The count is the number of values actually held, taken from phase when present and from
        // amplitude otherwise.
        int num = (dataItem.HasPhase ? dataItem.PhaseValues.Length : dataItem.AmplitudeValues.Length);
        if (dataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency && samplingMode == SamplingMode.OrderTracked)
        {
            // For fixed frequency shown as orders, a bandwidth of 1000 with 401 values and speed
            // 50 gives 1000 / (400 * 50) = 0.05.
            frequencyStep = bandwidth / ((num - 1) * dataItem.Speed);
            return true;
        }
        if (dataItem.SamplingSettings.Mode == SamplingMode.OrderTracked && samplingMode == SamplingMode.FixedFrequency)
        {
            // For order tracked shown as frequency, a bandwidth of 10 with speed 50 and 401 values
            // gives 10 * 50 / 400 = 1.25.
            frequencyStep = bandwidth * dataItem.Speed / (num - 1);
            return true;
        }
        // Reached when the two modes differ but are not the fixed-frequency and order-tracked
        // pair.
        throw new NotSupportedException();
    }
}
