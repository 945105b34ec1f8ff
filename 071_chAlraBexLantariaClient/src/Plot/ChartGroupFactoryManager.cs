/*
 * Process-wide registry that chooses the factory building the chart group for an axis-system group
 * within a plot. Callers register and unregister factories at any time under a shared lock.
 * Creation selects the applicable factory with the highest GetFactoryPriority. It returns null
 * when none accepts the pair of arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Chart;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class ChartGroupFactoryManager
	{
		private static readonly ChartGroupFactoryManager m_instance = new ChartGroupFactoryManager();
		public static ChartGroupFactoryManager Instance => m_instance;

		private readonly List<IChartGroupFactory> m_factories = new List<IChartGroupFactory>();
		private readonly object m_lock = new object();

		private ChartGroupFactoryManager()
		{
		}


		public IChartGroup CreateChartGroup(AxisSystem.AxisSystemGroup axisSystemGroup, Plot plot)
		{
			if (axisSystemGroup is null)
			{
				throw new ArgumentNullException(nameof(axisSystemGroup));
			}

			if (plot is null)
			{
				throw new ArgumentNullException(nameof(plot));
			}

			IChartGroupFactory factory;
			lock (m_lock)
			{
				// Ties in priority are resolved by registration order because the sort is stable.
				// Only the selection is locked; the factory's own creation call runs unlocked.
				factory = m_factories.OrderByDescending(f => f.GetFactoryPriority()).FirstOrDefault(f => f.IsApplicable(axisSystemGroup, plot));
			}
			if (factory != null)
			{
				return factory.CreateChartGroup(axisSystemGroup, plot);
			}
			else
			{
				return null;
			}
		}

		public void RegisterFactory(IChartGroupFactory factory)
		{
			if (factory is null)
			{
				throw new ArgumentNullException(nameof(factory));
			}

			lock (m_lock)
			{
				// Adding does not check for an existing entry, so repeated registration creates
				// duplicates.
				m_factories.Add(factory);
			}
		}

		public void UnregisterFactory(IChartGroupFactory factory)
		{
			if (factory is null)
			{
				throw new ArgumentNullException(nameof(factory));
			}

			lock (m_lock)
			{
				// An unknown factory is ignored instead of raising an error. Only one copy of a
				// duplicate is removed.
				if (m_factories.Contains(factory))
				{
					m_factories.Remove(factory);
				}
			}
		}
	}
}
