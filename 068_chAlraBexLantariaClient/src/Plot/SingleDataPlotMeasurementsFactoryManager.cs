/*
 * Keeps one registry of measurement factories shared across the process and picks one for each
 * series. RegisterFactory adds to a static list, so every instance, including Instance, sees the
 * same factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class SingleDataPlotMeasurementsFactoryManager
{
	/// <summary>
	/// Static, so it is shared by all instances. Duplicates are not rejected, and it starts empty.
	/// </summary>
	private static readonly List<ISingleDataPlotMeasurementsFactory> m_factories = new List<ISingleDataPlotMeasurementsFactory>();

	/// <summary>
	/// A process-wide handle used to call RegisterFactory, since that method is an instance member.
	/// </summary>
	public static SingleDataPlotMeasurementsFactoryManager Instance { get; } = new SingleDataPlotMeasurementsFactoryManager();


	internal static SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo>? getPhysicalQuantityInfo)
	{
		if (series is null)
			throw new ArgumentNullException("series");
		// OrderByDescending is a stable sort, so among equal priorities the factory registered
		// first wins. For example, if scalar (100) and phasor (200) are registered in that order,
		// phasor is tested first.
		ISingleDataPlotMeasurementsFactory singleDataPlotMeasurementsFactory = m_factories.OrderByDescending((ISingleDataPlotMeasurementsFactory f) => f.Priority).FirstOrDefault((ISingleDataPlotMeasurementsFactory f) => f.IsApplicable(series));
		// This also happens when nothing is registered, since FirstOrDefault then returns null.
		if (singleDataPlotMeasurementsFactory == null)
			throw new NotSupportedException("No factory found for series of type " + series.GetType().FullName + ".");
		return singleDataPlotMeasurementsFactory.CreateSingleDataPlotMeasurements(series, currentDisplayDateTime, getPhysicalQuantityInfo);
	}

	public void RegisterFactory(ISingleDataPlotMeasurementsFactory factory)
	{
		if (factory == null)
			throw new ArgumentNullException("factory");
		m_factories.Add(factory);
	}
}
