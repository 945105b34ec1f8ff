/*
 * Fallback factory that wraps any two-index series in the plain CurveSeries2IndexesAdapter.
 */
using ch.AlraBex.Lantaria.Client.Series;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

public class CurveSeries2IndexesAdapterFactory : ICurveSeries2IndexesAdapterFactory
{
    public int Priority => 10;

    public bool IsApplicable(ISeries2Indexes series)
    {
        // It accepts every series, so with a Priority of 10 it is chosen only when no
        // higher-priority factory applies.
        return true;
    }

    public CurveSeries2IndexesAdapter CreateAdapter(ISeries2Indexes series, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber)
    {
        return new CurveSeries2IndexesAdapter(series, constantIndex, constantIndexNumber);
    }
}
