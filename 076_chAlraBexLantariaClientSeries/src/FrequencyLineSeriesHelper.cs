using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Provides helper methods to initialize frequency-line series values and baselines.
/// </summary>
/// <remarks>
/// This helper centralizes the conversion logic used by frequency-line series initialization:
/// raw frequency values are converted to the dimension unit and corresponding fsd values are
/// computed from the same raw values.
/// </remarks>
public static class FrequencyLineSeriesHelper
{
    /// <summary>
    /// Initializes frequency values and fsd frequency values from the measured frequency-line items.
    /// </summary>
    /// <param name="dataEntity">Frequency-line data entity providing measurement metadata.</param>
    /// <param name="dataItems">Measured frequency-line data items.</param>
    /// <param name="frequencyDimension">Target frequency dimension.</param>
    /// <param name="frequencyValues">Output display frequency values.</param>
    /// <param name="frequencyFsdValues">Output fsd frequency values.</param>
    public static void InitializeFrequencyValues(IFrequencyLineDataEntity dataEntity, IEnumerable<ILantariaFrequencyLineDataItem> dataItems, ISeriesDimensionFloat frequencyDimension, out List<float> frequencyValues, out List<float> frequencyFsdValues)
    {
        // dataItems is enumerated three times here (two Count calls and the loop), so a lazily
        // produced sequence is evaluated once per pass.
        frequencyValues = new(dataItems.Count());
        frequencyFsdValues = new(dataItems.Count());

        foreach (ILantariaFrequencyLineDataItem frequencyItem in dataItems)
        {
            // The display value and the fsd value are both derived from the same raw frequency, so
            // the two lists stay index-aligned with dataItems.
            frequencyValues.Add(frequencyDimension.ConvertValue(frequencyItem.Value.Frequency));
            frequencyFsdValues.Add(frequencyDimension.ComputeFsdValueFromRawValue(frequencyItem.Value.Frequency));
        }
    }

    /// <summary>
    /// Gets the frequency baseline display and fsd values from the configured static baseline item.
    /// </summary>
    /// <param name="dataEntity">Frequency-line data entity providing measurement metadata.</param>
    /// <param name="baselineItem">Configured static frequency baseline item.</param>
    /// <param name="frequencyDimension">Target frequency dimension.</param>
    /// <param name="frequencyBaselineValue">Output display baseline frequency value.</param>
    /// <param name="frequencyBaselineFsdValue">Output fsd baseline frequency value.</param>
    public static void GetFrequencyBaselineValues(IFrequencyLineDataEntity dataEntity, StaticAnalysisParameterItem baselineItem, ISeriesDimensionFloat frequencyDimension, out float frequencyBaselineValue, out float frequencyBaselineFsdValue)
    {
        // A missing baseline yields NaN for both outputs instead of throwing, so callers can treat
        // NaN as "no baseline".
        if (baselineItem == null)
        {
            frequencyBaselineValue = float.NaN;
            frequencyBaselineFsdValue = float.NaN;
            return;
        }

        // The display value is read directly in the dimension unit, while the fsd value below is
        // read in the reference unit, because the fsd computation takes a raw reference value.
        frequencyBaselineValue = baselineItem.TryGetFrequency(frequencyDimension.Unit, out float temp1) ? temp1 : float.NaN;
        // Each lookup can fail on its own, so one output may be NaN while the other holds a value.
        frequencyBaselineFsdValue = baselineItem.TryGetFrequency(frequencyDimension.Unit.ReferenceUnit, out float tempFsd) ? frequencyDimension.ComputeFsdValueFromRawValue(tempFsd) : float.NaN;
    }

    /// <summary>
    /// Attempts to get the raw frequency value from the configured static baseline item.
    /// </summary>
    /// <param name="baselineItem">Configured static frequency baseline item.</param>
    /// <param name="frequencyBaselineValue">Output raw baseline frequency value.</param>
    /// <returns>
    /// <see langword="true"/> when the raw baseline value is available; otherwise
    /// <see langword="false"/>.
    /// </returns>
    public static bool TryGetFrequencyBaselineRawValues(StaticAnalysisParameterItem baselineItem, out MeasuredPhysicalValue frequencyBaselineValue)
    {
        // The out value is assigned by TryGetRawFrequency only when baselineItem is not null; the
        // fallback below covers every other path.
        if (baselineItem != null && baselineItem.TryGetRawFrequency(out frequencyBaselineValue))
        {
            return true;
        }

        frequencyBaselineValue = null;
        return false;
    }
}
