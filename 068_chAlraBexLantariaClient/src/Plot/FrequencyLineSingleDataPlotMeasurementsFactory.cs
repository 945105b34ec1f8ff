/*
 * Turns a frequency-line series into measurements by pulling its amplitude and frequency
 * dimensions, getting a physical-quantity description for each, and wrapping both in measurement
 * dimensions.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class FrequencyLineSingleDataPlotMeasurementsFactory : ISingleDataPlotMeasurementsFactory
{
	/// <summary>
	/// Has the same priority as the scalar, vector and shaft-centerline factories. The manager
	/// tries the phasor factory's 200 before any of these.
	/// </summary>
	public int Priority => 100;

	public bool IsApplicable(ISeries series)
	{
		return series is IFrequencyLineSeries;
	}

	public SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo>? getPhysicalQuantityInfo)
	{
		IFrequencyLineSeries frequencyLineSeries = (IFrequencyLineSeries)series;
		// A direct cast throws InvalidCastException if the dimension is not an
		// ISeriesDimensionFloat.
		ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)frequencyLineSeries[SeriesDimensionType.Amplitude];
		ISeriesDimensionFloat seriesDimensionFloat2 = (ISeriesDimensionFloat)frequencyLineSeries[SeriesDimensionType.Frequency];
		// The callback runs once per dimension, amplitude first.
		PhysicalQuantityInfo arg = getPhysicalQuantityInfo(seriesDimensionFloat);
		PhysicalQuantityInfo arg2 = getPhysicalQuantityInfo(seriesDimensionFloat2);
		return new FrequencyLineSingleDataPlotMeasurements(frequencyLineSeries, new SingleDataPlotMeasurementDimension(arg, seriesDimensionFloat, MeasurementDataType.Amplitude), new SingleDataPlotMeasurementDimension(arg2, seriesDimensionFloat2, MeasurementDataType.Frequency), currentDisplayDateTime);
	}
}
