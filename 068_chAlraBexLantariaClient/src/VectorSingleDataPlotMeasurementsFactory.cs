/// <summary>
/// Builds the measurement set for vector series. For an IVectorSeries it reads the phase and
/// amplitude dimensions as float dimensions and pairs each with physical quantity info from the
/// caller's lookup and its data type. It passes both and the display time to
/// VectorSingleDataPlotMeasurements. Unlike the phasor factory, it takes no frequency dimension.
/// </summary>
internal class VectorSingleDataPlotMeasurementsFactory : ch.AlraBex.Lantaria.Client.Plot.ISingleDataPlotMeasurementsFactory
{
    public int Priority => 100;

    public bool IsApplicable(ch.AlraBex.Lantaria.Client.Series.ISeries series)
    {
        return series is ch.AlraBex.Lantaria.Client.Series.IVectorSeries;
    }

    public ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ch.AlraBex.Lantaria.Client.Series.ISeries series, System.Nullable<System.DateTime> currentDisplayDateTime, System.Func<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat, ch.AlraBex.Lantaria.Client.Plot.PhysicalQuantityInfo> getPhysicalQuantityInfo)
    {
        // Relies on IsApplicable having accepted the series. Another series type, or a dimension
        // that is not ISeriesDimensionFloat, throws InvalidCastException.
        var vectorSeries = (ch.AlraBex.Lantaria.Client.Series.IVectorSeries)series;
        var phaseDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)vectorSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.Phase];
        var amplitudeDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)vectorSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.Amplitude];
        // Amplitude comes before phase in the constructor, so the lookup runs for amplitude first.
        return new ch.AlraBex.Lantaria.Client.Plot.VectorSingleDataPlotMeasurements(vectorSeries, new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(amplitudeDimension), amplitudeDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.Amplitude), new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(phaseDimension), phaseDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.Phase), currentDisplayDateTime);
    }
}
