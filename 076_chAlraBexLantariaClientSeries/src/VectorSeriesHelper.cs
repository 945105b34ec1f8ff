/*
 * Static helpers prepare vector amplitude and phase values for chart series. They cover converted
 * phases with parallel Fsd values, baseline and slow-roll values in a dimension's unit and
 * rectifier or as raw measured values, and each point's deviation from its baseline. Deviation
 * work starts in the int GetBaselineDeviationValue, which subtracts two polar values. The double
 * overloads interpolate between neighbouring integer points, and the Fsd variants scale each
 * deviation by the dimensions' full display ranges. Missing inputs give NaN or null outputs, and a
 * false result where a bool is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Series;

public static class VectorSeriesHelper
{
    /// <summary>
    /// Both lists are presized from Count() and filled in the order of dataItems, so they line up
    /// index by index. The sequence is enumerated twice for the counts and once more in the loop,
    /// so it must yield the same items each time.
    /// </summary>
    public static void InitializePhaseValues(IVectorDataEntity dataEntity, IEnumerable<ILantariaVectorDataItem> dataItems, ISeriesDimensionFloat phaseDimension, out List<float> phaseValues, out List<float> phaseFsdValues)
    {
        phaseValues = new List<float>(dataItems.Count());
        phaseFsdValues = new List<float>(dataItems.Count());
        float min = phaseDimension.FullDisplayRange.Min;
        float max = phaseDimension.FullDisplayRange.Max;
        foreach (ILantariaVectorDataItem dataItem in dataItems)
        {
            // Each phase is converted with the entity's rectifier, and its Fsd value is derived
            // from the converted value.
            float item = phaseDimension.ConvertValue(dataItem.Value.Phase, dataEntity.PhaseMeasuredDataRectifier);
            phaseValues.Add(item);
            phaseFsdValues.Add(SeriesHelper.ComputeFsdValue(item, min, max));
        }
    }

    /// <summary>
    /// A null baseline item, and one whose phase cannot be given in the dimension's unit and
    /// rectifier, both yield NaN for the value and its Fsd value.
    /// </summary>
    public static void GetPhaseBaselineValues(IVectorDataEntity dataEntity, StaticAnalysisParameterItem baselineItem, ISeriesDimensionFloat phaseDimension, out float phaseBaselineValue, out float phaseBaselineFsdValue)
    {
        float min = phaseDimension.FullDisplayRange.Min;
        float max = phaseDimension.FullDisplayRange.Max;
        if (baselineItem == null)
        {
            phaseBaselineValue = float.NaN;
            phaseBaselineFsdValue = float.NaN;
        }
        else if (baselineItem.TryGetPhase(phaseDimension.Unit, phaseDimension.Rectifier, out var phaseValue))
        {
            phaseBaselineValue = phaseValue;
            phaseBaselineFsdValue = SeriesHelper.ComputeFsdValue(phaseValue, min, max);
        }
        else
        {
            phaseBaselineValue = float.NaN;
            phaseBaselineFsdValue = float.NaN;
        }
    }

    /// <summary>
    /// Returns the stored phase without unit or rectifier conversion. A null item or a failed
    /// lookup gives false and null.
    /// </summary>
    public static bool TryGetPhaseBaselineRawValues(StaticAnalysisParameterItem baselineItem, out MeasuredPhysicalValue phaseBaselineValue)
    {
        if (baselineItem != null && baselineItem.TryGetRawPhase(out phaseBaselineValue))
        {
            return true;
        }
        phaseBaselineValue = null;
        return false;
    }

    /// <summary>
    /// A fractional index reads the two neighbouring points. For example, 2.25 reads points 2 and 3
    /// and interpolates their deviations at 2.25. A whole index such as 3.0 goes straight to the
    /// int overload.
    /// </summary>
    public static bool GetBaselineDeviationValue(IBaselineSeries series, double index, out float amplitudeDeviationValue, out float phaseDeviationValue)
    {
        if (!index.HasDecimals())
        {
            return GetBaselineDeviationValue(series, (int)index, out amplitudeDeviationValue, out phaseDeviationValue);
        }
        int num = (int)index;
        int index2 = num + 1;
        // If either neighbour lacks a value or a baseline, both outputs are NaN and the result is
        // false.
        if (!GetBaselineDeviationValue(series, num, out var amplitudeDeviationValue2, out var phaseDeviationValue2) || !GetBaselineDeviationValue(series, index2, out var amplitudeDeviationValue3, out var phaseDeviationValue3))
        {
            amplitudeDeviationValue = float.NaN;
            phaseDeviationValue = float.NaN;
            return false;
        }
        amplitudeDeviationValue = (float)LantariaMath.Interpolate(index, num, index2, amplitudeDeviationValue2, amplitudeDeviationValue3);
        phaseDeviationValue = (float)LantariaMath.Interpolate(index, num, index2, phaseDeviationValue2, phaseDeviationValue3);
        return true;
    }

    /// <summary>
    /// The bool results are dropped. A failed point still holds NaN in both arrays because the int
    /// overload writes NaN on failure.
    /// </summary>
    public static void GetBaselineDeviationValues(IBaselineSeries series, out float[] amplitudeDeviationValues, out float[] phaseDeviationValues)
    {
        int pointCount = series.PointCount;
        amplitudeDeviationValues = new float[pointCount];
        phaseDeviationValues = new float[pointCount];
        for (int i = 0; i < pointCount; i++)
        {
            GetBaselineDeviationValue(series, i, out amplitudeDeviationValues[i], out phaseDeviationValues[i]);
        }
    }

    /// <summary>
    /// Uses the same interpolation scheme, but on Fsd values, each neighbour having been scaled by
    /// its dimension's full display range first. The series must expose both dimensions as
    /// ISeriesDimensionFloat, or the casts throw.
    /// </summary>
    public static bool GetBaselineDeviationFsdValue(IBaselineSeries series, double index, out float amplitudeDeviationFsdValue, out float phaseDeviationFsdValue)
    {
        ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];
        ISeriesDimensionFloat seriesDimensionFloat2 = (ISeriesDimensionFloat)series[SeriesDimensionType.Phase];
        if (!index.HasDecimals())
        {
            return GetBaselineDeviationFsdValue(series, (int)index, seriesDimensionFloat.FullDisplayRange, seriesDimensionFloat2.FullDisplayRange, out amplitudeDeviationFsdValue, out phaseDeviationFsdValue);
        }
        int num = (int)index;
        int num2 = num + 1;
        if (!GetBaselineDeviationFsdValue(series, num, seriesDimensionFloat.FullDisplayRange, seriesDimensionFloat2.FullDisplayRange, out var amplitudeDeviationFsdValue2, out var phaseDeviationFsdValue2) || !GetBaselineDeviationFsdValue(series, num2, seriesDimensionFloat.FullDisplayRange, seriesDimensionFloat2.FullDisplayRange, out var amplitudeDeviationFsdValue3, out var phaseDeviationFsdValue3))
        {
            amplitudeDeviationFsdValue = float.NaN;
            phaseDeviationFsdValue = float.NaN;
            return false;
        }
        amplitudeDeviationFsdValue = (float)LantariaMath.Interpolate(index, num, num2, amplitudeDeviationFsdValue2, amplitudeDeviationFsdValue3);
        phaseDeviationFsdValue = (float)LantariaMath.Interpolate(index, num, num2, phaseDeviationFsdValue2, phaseDeviationFsdValue3);
        return true;
    }

    public static void GetBaselineDeviationFsdValues(IBaselineSeries series, out float[] amplitudeDeviationFsdValues, out float[] phaseDeviationFsdValues)
    {
        int pointCount = series.PointCount;
        amplitudeDeviationFsdValues = new float[pointCount];
        phaseDeviationFsdValues = new float[pointCount];
        // The dimensions are looked up once, outside the loop, and failed points again end up as
        // NaN.
        ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];
        ISeriesDimensionFloat seriesDimensionFloat2 = (ISeriesDimensionFloat)series[SeriesDimensionType.Phase];
        for (int i = 0; i < pointCount; i++)
        {
            GetBaselineDeviationFsdValue(series, i, seriesDimensionFloat.FullDisplayRange, seriesDimensionFloat2.FullDisplayRange, out amplitudeDeviationFsdValues[i], out phaseDeviationFsdValues[i]);
        }
    }

    /// <summary>
    /// Amplitude and phase are resolved independently, so one can be NaN while the other holds a
    /// value. A null item gives NaN for both.
    /// </summary>
    public static void GetSlowRollValues(IVectorDataEntity dataEntity, ISeriesDimensionFloat amplitudeDimension, ISeriesDimensionFloat phaseDimension, StaticAnalysisParameterItem slowRollItem, out float amplitude, out float phase)
    {
        if (slowRollItem == null)
        {
            amplitude = float.NaN;
            phase = float.NaN;
            return;
        }
        amplitude = (slowRollItem.TryGetAmplitude(amplitudeDimension.Unit, amplitudeDimension.Rectifier, out var amplitude2) ? amplitude2 : float.NaN);
        phase = (slowRollItem.TryGetPhase(phaseDimension.Unit, phaseDimension.Rectifier, out var phase2) ? phase2 : float.NaN);
    }

    /// <summary>
    /// This is the raw counterpart of GetSlowRollValues. Each output is null when its own lookup
    /// fails, whatever happens to the other.
    /// </summary>
    public static void GetRawSlowRollValues(StaticAnalysisParameterItem slowRollItem, out MeasuredPhysicalValue amplitude, out MeasuredPhysicalValue phase)
    {
        if (slowRollItem != null)
        {
            if (!slowRollItem.TryGetRawAmplitude(out amplitude))
            {
                amplitude = null;
            }
            if (!slowRollItem.TryGetRawPhase(out phase))
            {
                phase = null;
            }
        }
        else
        {
            amplitude = null;
            phase = null;
        }
    }

    /// <summary>
    /// All four reads must succeed: value and baseline, for both amplitude and phase. If any fails,
    /// both outputs are NaN and the result is false.
    /// </summary>
    public static bool GetBaselineDeviationValue(IBaselineSeries series, int index, out float amplitudeDeviationValue, out float phaseDeviationValue)
    {
        ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)series[SeriesDimensionType.Amplitude];
        ISeriesDimensionFloat seriesDimensionFloat2 = (ISeriesDimensionFloat)series[SeriesDimensionType.Phase];
        if (!series.GetValue(index, seriesDimensionFloat, out float destination) || !series.GetBaselineValue(index, seriesDimensionFloat, out float baselineValue) || !series.GetValue(index, seriesDimensionFloat2, out float destination2) || !series.GetBaselineValue(index, seriesDimensionFloat2, out float baselineValue2))
        {
            amplitudeDeviationValue = float.NaN;
            phaseDeviationValue = float.NaN;
            return false;
        }
        // Both phases are brought into the reference unit so that the radian conversion below
        // starts from reference values.
        destination2 = seriesDimensionFloat2.Unit.ConvertToReference(destination2);
        baselineValue2 = seriesDimensionFloat2.Unit.ConvertToReference(baselineValue2);
        // For the signed cos-lag and cos-lead rectifiers, value and baseline move to the matching
        // all-positive form before subtraction. Any other rectifier leaves the phases unchanged.
        if (object.Equals(seriesDimensionFloat2.Rectifier, SystemRectifierProvider.Phase.PhaseCosLagNegativeAndPositive))
        {
            destination2 = seriesDimensionFloat2.Rectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLagAllPositive, destination2);
            baselineValue2 = seriesDimensionFloat2.Rectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLagAllPositive, baselineValue2);
        }
        else if (object.Equals(seriesDimensionFloat2.Rectifier, SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive))
        {
            destination2 = seriesDimensionFloat2.Rectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLeadAllPositive, destination2);
            baselineValue2 = seriesDimensionFloat2.Rectifier.ConvertTo(SystemRectifierProvider.Phase.PhaseCosLeadAllPositive, baselineValue2);
        }
        // LantariaPolarValue is built from phases in radians, so the reference-unit phase is converted
        // to radians here and back again after the subtraction.
        destination2 = SystemUnitsProvider.Units.Radian.ConvertFromReference(destination2);
        baselineValue2 = SystemUnitsProvider.Units.Radian.ConvertFromReference(baselineValue2);
        LantariaPolarValue lantariaPolarValue = new LantariaPolarValue(destination, destination2);
        LantariaPolarValue lantariaPolarValue2 = new LantariaPolarValue(baselineValue, baselineValue2);
        // The deviation is the difference of the two polar values. Its amplitude is returned
        // without further conversion, while its phase goes through the reverse steps below.
        LantariaPolarValue lantariaPolarValue3 = lantariaPolarValue - lantariaPolarValue2;
        amplitudeDeviationValue = lantariaPolarValue3.Amplitude;
        phaseDeviationValue = lantariaPolarValue3.Phase;
        // The reverse steps take radians back to the reference unit, then the all-positive form
        // back to the dimension's signed rectifier, then the reference unit into the dimension's
        // unit. This puts the phase deviation on the same scale as the series' own phase values.
        phaseDeviationValue = SystemUnitsProvider.Units.Radian.ConvertToReference(phaseDeviationValue);
        if (object.Equals(seriesDimensionFloat2.Rectifier, SystemRectifierProvider.Phase.PhaseCosLagNegativeAndPositive))
        {
            phaseDeviationValue = SystemRectifierProvider.Phase.PhaseCosLagAllPositive.ConvertTo(seriesDimensionFloat2.Rectifier, phaseDeviationValue);
        }
        else if (object.Equals(seriesDimensionFloat2.Rectifier, SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive))
        {
            phaseDeviationValue = SystemRectifierProvider.Phase.PhaseCosLeadAllPositive.ConvertTo(seriesDimensionFloat2.Rectifier, phaseDeviationValue);
        }
        phaseDeviationValue = seriesDimensionFloat2.Unit.ConvertFromReference(phaseDeviationValue);
        return true;
    }

    /// <summary>
    /// Gets the deviation from the int overload and scales amplitude and phase each by its own
    /// range. A failed deviation yields NaN for both and false.
    /// </summary>
    private static bool GetBaselineDeviationFsdValue(IBaselineSeries series, int index, Range<float> amplitudeRange, Range<float> phaseRange, out float amplitudeDeviationFsdValue, out float phaseDeviationFsdValue)
    {
        if (!GetBaselineDeviationValue(series, index, out var amplitudeDeviationValue, out var phaseDeviationValue))
        {
            amplitudeDeviationFsdValue = float.NaN;
            phaseDeviationFsdValue = float.NaN;
            return false;
        }
        amplitudeDeviationFsdValue = SeriesHelper.ComputeFsdValue(amplitudeDeviationValue, amplitudeRange.Min, amplitudeRange.Max);
        phaseDeviationFsdValue = SeriesHelper.ComputeFsdValue(phaseDeviationValue, phaseRange.Min, phaseRange.Max);
        return true;
    }
}
