/*
 * Creates CurveWaterfallCascadeSeriesAdapter instances for WaterfallCascadeSeries. With Priority
 * 20 it outranks the generic factory, and because it is registered before the Corbit factory it
 * wins ties at that priority.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

public class CurveWaterfallCascadeSeriesAdapterFactory : ICurveSeries2IndexesAdapterFactory
{
    public int Priority => 20;

    public bool IsApplicable(ISeries2Indexes series)
    {
        return series is WaterfallCascadeSeries;
    }

    public CurveSeries2IndexesAdapter CreateAdapter(ISeries2Indexes series, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber)
    {
        // Catches calls that bypass IsApplicable with another series type.
        if (series is not WaterfallCascadeSeries waterfallCascadeSeries)
        {
            throw new ArgumentException("The series must be a WaterfallCascadeSeries.");
        }

        return new CurveWaterfallCascadeSeriesAdapter(waterfallCascadeSeries, constantIndex, constantIndexNumber);
    }
}
