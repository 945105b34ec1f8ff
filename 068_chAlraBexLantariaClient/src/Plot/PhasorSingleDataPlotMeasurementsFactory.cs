/*
 * Builds phasor measurements from three dimensions: phase, amplitude and frequency. It has the
 * highest priority among the factories here, so the manager checks it before the others.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class PhasorSingleDataPlotMeasurementsFactory : ISingleDataPlotMeasurementsFactory
{
	/// <summary>
	/// The manager orders factories by descending priority, so a series that several factories
	/// accept goes to this one first.
	/// </summary>
	public int Priority => 200;

	public bool IsApplicable(ISeries series)
	{
		return series is IPhasorSeries;
	}

	public SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo>? getPhysicalQuantityInfo)
	{
		IPhasorSeries phasorSeries = (IPhasorSeries)series;
		ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)phasorSeries[SeriesDimensionType.Phase];
		ISeriesDimensionFloat seriesDimensionFloat2 = (ISeriesDimensionFloat)phasorSeries[SeriesDimensionType.Amplitude];
		ISeriesDimensionFloat seriesDimensionFloat3 = (ISeriesDimensionFloat)phasorSeries[SeriesDimensionType.Frequency];
		PhysicalQuantityInfo arg = getPhysicalQuantityInfo(seriesDimensionFloat);
		PhysicalQuantityInfo arg2 = getPhysicalQuantityInfo(seriesDimensionFloat2);
		PhysicalQuantityInfo arg3 = getPhysicalQuantityInfo(seriesDimensionFloat3);
		// Constructor order is amplitude, phase, frequency, which differs from the order the
		// dimensions were fetched. Each info must stay paired with its own dimension: arg2 with
		// amplitude and arg with phase.
		return new PhasorSingleDataPlotMeasurements(phasorSeries, new SingleDataPlotMeasurementDimension(arg2, seriesDimensionFloat2, MeasurementDataType.Amplitude), new SingleDataPlotMeasurementDimension(arg, seriesDimensionFloat, MeasurementDataType.Phase), new SingleDataPlotMeasurementDimension(arg3, seriesDimensionFloat3, MeasurementDataType.Frequency), currentDisplayDateTime);
	}
}
