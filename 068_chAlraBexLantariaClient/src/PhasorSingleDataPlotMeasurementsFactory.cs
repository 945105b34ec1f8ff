/// <summary>
/// Builds the measurement set for a phasor series. For an IPhasorSeries it reads the phase,
/// amplitude and frequency dimensions as float dimensions. It pairs each with the physical quantity
/// info returned by the caller's lookup and with the matching measurement data type, then passes
/// all three and the display time to PhasorSingleDataPlotMeasurements.
/// </summary>
internal class PhasorSingleDataPlotMeasurementsFactory : ch.AlraBex.Lantaria.Client.Plot.ISingleDataPlotMeasurementsFactory
{
    /// <summary>
    /// 200 is above the 100 returned by the scalar, shaft-centerline and vector factories.
    /// </summary>
    public int Priority => 200;

    public bool IsApplicable(ch.AlraBex.Lantaria.Client.Series.ISeries series)
    {
        return series is ch.AlraBex.Lantaria.Client.Series.IPhasorSeries;
    }

    public ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ch.AlraBex.Lantaria.Client.Series.ISeries series, System.Nullable<System.DateTime> currentDisplayDateTime, System.Func<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat, ch.AlraBex.Lantaria.Client.Plot.PhysicalQuantityInfo> getPhysicalQuantityInfo)
    {
        // Assumes IsApplicable accepted the series. Any other series type, or a dimension that is
        // not ISeriesDimensionFloat, makes these casts throw InvalidCastException.
        var phasorSeries = (ch.AlraBex.Lantaria.Client.Series.IPhasorSeries)series;
        var phaseDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)phasorSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.Phase];
        var amplitudeDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)phasorSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.Amplitude];
        var frequencyDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)phasorSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.Frequency];
        // Arguments are evaluated left to right, so the lookup is called for amplitude, then
        // phase, then frequency, whatever order the dimensions were read in.
        return new ch.AlraBex.Lantaria.Client.Plot.PhasorSingleDataPlotMeasurements(phasorSeries, new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(amplitudeDimension), amplitudeDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.Amplitude), new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(phaseDimension), phaseDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.Phase), new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(frequencyDimension), frequencyDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.Frequency), currentDisplayDateTime);
    }
}
