/*
 * Builds vector measurements from a series' phase and amplitude dimensions, with a
 * physical-quantity info from the callback for each.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class VectorSingleDataPlotMeasurementsFactory : ISingleDataPlotMeasurementsFactory
{
	/// <summary>
	/// Has the same priority as the scalar factory, so which one is tried first depends on
	/// registration order.
	/// </summary>
	public int Priority => 100;

	public bool IsApplicable(ISeries series)
	{
		return series is IVectorSeries;
	}

	public SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo>? getPhysicalQuantityInfo)
	{
		IVectorSeries vectorSeries = (IVectorSeries)series;
		ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)vectorSeries[SeriesDimensionType.Phase];
		ISeriesDimensionFloat seriesDimensionFloat2 = (ISeriesDimensionFloat)vectorSeries[SeriesDimensionType.Amplitude];
		PhysicalQuantityInfo arg = getPhysicalQuantityInfo(seriesDimensionFloat);
		PhysicalQuantityInfo arg2 = getPhysicalQuantityInfo(seriesDimensionFloat2);
		// Amplitude goes first even though phase was fetched first. arg2 stays with amplitude and
		// arg with phase.
		return new VectorSingleDataPlotMeasurements(vectorSeries, new SingleDataPlotMeasurementDimension(arg2, seriesDimensionFloat2, MeasurementDataType.Amplitude), new SingleDataPlotMeasurementDimension(arg, seriesDimensionFloat, MeasurementDataType.Phase), currentDisplayDateTime);
	}
}
