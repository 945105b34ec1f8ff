/*
 * Process-wide registry mapping a data cursor on a chart to a cursor view. Factories are
 * registered and unregistered under one lock. Each request picks the highest-priority factory
 * whose IsApplicable accepts the cursor and chart pair. When none matches, the result is null
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class CursorViewFactoryManager
	{
		public static CursorViewFactoryManager Instance { get; } = new CursorViewFactoryManager();

		private readonly List<ICursorViewFactory> m_factories = new List<ICursorViewFactory>();
		private readonly object m_lock = new object();

		private CursorViewFactoryManager()
		{
		}

		public ICursorView CreateCursorView(DataCursor.DataCursor dataCursor, Chart.Chart chart)
		{
			if(dataCursor is null)
			{
				throw new ArgumentNullException(nameof(dataCursor));
			}

			if(chart is null)
			{
				throw new ArgumentNullException(nameof(chart));
			}

			ICursorViewFactory factory;
			lock(m_lock)
			{
				// Stable descending sort: with equal priority the earliest-registered applicable
				// factory is chosen.
				factory = m_factories.OrderByDescending(f => f.GetFactoryPriority()).FirstOrDefault(f => f.IsApplicable(dataCursor, chart));
			}
			// Null-conditional call, so callers must handle a null view when no factory applies.
			return factory?.CreateCursorView(dataCursor, chart);
		}

		public void RegisterFactory(ICursorViewFactory factory)
		{
			if (factory is null)
			{
				throw new ArgumentNullException(nameof(factory));
			}

			lock(m_lock)
			{
				// Registration does not guard against adding the same factory twice.
				m_factories.Add(factory);
			}
		}

		public void UnregisterFactory(ICursorViewFactory factory)
		{
			if (factory is null)
			{
				throw new ArgumentNullException(nameof(factory));
			}

			lock(m_lock)
			{
				if(m_factories.Contains(factory))
				{
					// Removes just the first matching entry; unregistered factories are silently
					// ignored.
					m_factories.Remove(factory);
				}
			}
		}
	}
}
