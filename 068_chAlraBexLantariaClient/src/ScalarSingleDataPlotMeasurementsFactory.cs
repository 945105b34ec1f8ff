/// <summary>
/// Builds the measurement set for scalar series. It accepts any IScalarSeries and takes only its
/// amplitude dimension as a float dimension. It pairs that dimension with the caller's physical
/// quantity info and the Amplitude data type, then returns ScalarSingleDataPlotMeasurements
/// carrying the display time.
/// </summary>
internal class ScalarSingleDataPlotMeasurementsFactory : ch.AlraBex.Lantaria.Client.Plot.ISingleDataPlotMeasurementsFactory
{
    public int Priority => 100;

    public bool IsApplicable(ch.AlraBex.Lantaria.Client.Series.ISeries series)
    {
        return series is ch.AlraBex.Lantaria.Client.Series.IScalarSeries;
    }

    public ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ch.AlraBex.Lantaria.Client.Series.ISeries series, System.Nullable<System.DateTime> currentDisplayDateTime, System.Func<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat, ch.AlraBex.Lantaria.Client.Plot.PhysicalQuantityInfo> getPhysicalQuantityInfo)
    {
        var scalarSeries = (ch.AlraBex.Lantaria.Client.Series.IScalarSeries)series;
        // Throws InvalidCastException if the series is not scalar or its amplitude dimension is
        // not ISeriesDimensionFloat.
        var amplitudeDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)scalarSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.Amplitude];
        return new ch.AlraBex.Lantaria.Client.Plot.ScalarSingleDataPlotMeasurements(scalarSeries, new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(amplitudeDimension), amplitudeDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.Amplitude), currentDisplayDateTime);
    }
}
