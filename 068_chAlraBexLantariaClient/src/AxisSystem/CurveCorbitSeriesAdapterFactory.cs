/*
 * Creates adapters for CorbitSeries; with a Priority of 20 it outranks the generic factory's 10,
 * so the manager picks it for these series.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

public class CurveCorbitSeriesAdapterFactory : ICurveSeries2IndexesAdapterFactory
{
    public int Priority => 20;

    public bool IsApplicable(ISeries2Indexes series)
    {
        return series is CorbitSeries;
    }

    public CurveSeries2IndexesAdapter CreateAdapter(ISeries2Indexes series, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber)
    {
        // Catches calls that skip IsApplicable with another series type.
        if (series is not CorbitSeries corbitSeries)
        {
            throw new ArgumentException("The series must be a CorbitSeries.");
        }

        return new CurveCorbitSeriesAdapter(corbitSeries, constantIndex, constantIndexNumber);
    }
}
