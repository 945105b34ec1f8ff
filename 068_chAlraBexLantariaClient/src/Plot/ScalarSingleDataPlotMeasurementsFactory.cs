/*
 * Builds measurements for a scalar series, which has only an amplitude dimension. Its
 * physical-quantity info comes from the caller's callback.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class ScalarSingleDataPlotMeasurementsFactory : ISingleDataPlotMeasurementsFactory
{
	public int Priority => 100;

	public bool IsApplicable(ISeries series)
	{
		return series is IScalarSeries;
	}

	public SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo>? getPhysicalQuantityInfo)
	{
		IScalarSeries scalarSeries = (IScalarSeries)series;
		// Throws InvalidCastException if the amplitude dimension is not float-valued.
		ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)scalarSeries[SeriesDimensionType.Amplitude];
		PhysicalQuantityInfo arg = getPhysicalQuantityInfo(seriesDimensionFloat);
		return new ScalarSingleDataPlotMeasurements(scalarSeries, new SingleDataPlotMeasurementDimension(arg, seriesDimensionFloat, MeasurementDataType.Amplitude), currentDisplayDateTime);
	}
}
