/// <summary>
/// Builds the measurement set for shaft-centerline series. For an IShaftCenterlineSeries it reads
/// the horizontal and vertical gap dimensions as float dimensions. It pairs each with physical
/// quantity info from the caller's lookup and the matching gap data type, then passes both and the
/// display time to ShaftCenterlineSingleDataPlotMeasurements.
/// </summary>
internal class ShaftCenterlineSingleDataPlotMeasurementsFactory : ch.AlraBex.Lantaria.Client.Plot.ISingleDataPlotMeasurementsFactory
{
    /// <summary>
    /// Same priority as the scalar and vector factories; only the phasor factory is higher, at 200.
    /// </summary>
    public int Priority => 100;

    public bool IsApplicable(ch.AlraBex.Lantaria.Client.Series.ISeries series)
    {
        return series is ch.AlraBex.Lantaria.Client.Series.IShaftCenterlineSeries;
    }

    public ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ch.AlraBex.Lantaria.Client.Series.ISeries series, System.Nullable<System.DateTime> currentDisplayDateTime, System.Func<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat, ch.AlraBex.Lantaria.Client.Plot.PhysicalQuantityInfo> getPhysicalQuantityInfo)
    {
        // A series of another type, or a gap dimension that is not ISeriesDimensionFloat, makes
        // these casts throw InvalidCastException.
        var shaftCenterlineSeries = (ch.AlraBex.Lantaria.Client.Series.IShaftCenterlineSeries)series;
        var horizontalGapDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)shaftCenterlineSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.HorizontalGap];
        var verticalGapDimension = (ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat)shaftCenterlineSeries[ch.AlraBex.Lantaria.Client.Series.SeriesDimensionType.VerticalGap];
        // Horizontal is passed before vertical, so the lookup is called in that order.
        return new ch.AlraBex.Lantaria.Client.Plot.ShaftCenterlineSingleDataPlotMeasurements(shaftCenterlineSeries, new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(horizontalGapDimension), horizontalGapDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.HorizontalGap), new ch.AlraBex.Lantaria.Client.Plot.SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(verticalGapDimension), verticalGapDimension, ch.AlraBex.Lantaria.Client.Plot.MeasurementDataType.VerticalGap), currentDisplayDateTime);
    }
}
