/*
 * Builds shaft-centerline measurements from the series' horizontal and vertical gap dimensions.
 * Each dimension is paired with its callback-supplied physical-quantity info and its own
 * measurement data type.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class ShaftCenterlineSingleDataPlotMeasurementsFactory : ISingleDataPlotMeasurementsFactory
{
	public int Priority => 100;

	public bool IsApplicable(ISeries series)
	{
		return series is IShaftCenterlineSeries;
	}

	public SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo>? getPhysicalQuantityInfo)
	{
		IShaftCenterlineSeries shaftCenterlineSeries = (IShaftCenterlineSeries)series;
		// Both gap dimensions must be float-valued, or these casts throw.
		ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)shaftCenterlineSeries[SeriesDimensionType.HorizontalGap];
		ISeriesDimensionFloat seriesDimensionFloat2 = (ISeriesDimensionFloat)shaftCenterlineSeries[SeriesDimensionType.VerticalGap];
		PhysicalQuantityInfo arg = getPhysicalQuantityInfo(seriesDimensionFloat);
		PhysicalQuantityInfo arg2 = getPhysicalQuantityInfo(seriesDimensionFloat2);
		// The horizontal gap is passed before the vertical gap, and each keeps the info obtained
		// for it.
		return new ShaftCenterlineSingleDataPlotMeasurements(shaftCenterlineSeries, new SingleDataPlotMeasurementDimension(arg, seriesDimensionFloat, MeasurementDataType.HorizontalGap), new SingleDataPlotMeasurementDimension(arg2, seriesDimensionFloat2, MeasurementDataType.VerticalGap), currentDisplayDateTime);
	}
}
