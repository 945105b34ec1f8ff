/*
 * Process-wide registry that picks the factory used to build a ChartControl for a plot. Factories
 * are added and removed at run time. Each request takes the highest-priority factory whose
 * IsApplicable accepts the plot. A single lock guards the list for registration and selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Chart;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class ChartControlFactoryManager
	{
		public static ChartControlFactoryManager Instance { get; } = new ChartControlFactoryManager();

		private readonly List<IChartControlFactory> m_factories = new List<IChartControlFactory>();
		private readonly object m_lock = new object();

		private ChartControlFactoryManager()
		{
		}

		public ChartControl CreateChartControl(Plot plot, Control owner, bool useHardwareAcceleration = false)
		{
			if(plot is null)
			{
				throw new ArgumentNullException(nameof(plot));
			}

			if(owner is null)
			{
				throw new ArgumentNullException(nameof(owner));
			}

			IChartControlFactory factory;
			lock(m_lock)
			{
				// OrderByDescending is stable, so among equal priorities the one registered first
				// wins. The lock covers only selection; CreateChartControl runs outside it.
				factory = m_factories.OrderByDescending(f => f.GetFactoryPriority()).FirstOrDefault(f => f.IsApplicable(plot));
			}
			// Returns null when no registered factory is applicable.
			return factory?.CreateChartControl(plot, owner, useHardwareAcceleration);
		}

		public void RegisterFactory(IChartControlFactory factory)
		{
			if(factory is null)
			{
				throw new ArgumentNullException(nameof(factory));
			}

			lock(m_lock)
			{
				// Duplicates are not rejected, so the same factory can sit in the list more than
				// once.
				m_factories.Add(factory);
			}
		}

		public void UnregisterFactory(IChartControlFactory factory)
		{
			if(factory is null)
			{
				throw new ArgumentNullException(nameof(factory));
			}

			lock(m_lock)
			{
				if(m_factories.Contains(factory))
				{
					// Remove takes out only the first occurrence, so a factory registered twice
					// still remains once.
					m_factories.Remove(factory);
				}
			}
		}
	}
}
