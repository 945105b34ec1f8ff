using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Holds the filter descriptor factories; the first applicable factory in registration order
	/// wins.
	/// </summary>
	internal class SeriesDataFilterDescriptorFactoryManager
	{
        private readonly List<SeriesDataFilterDescriptorFactory> _factories = new List<SeriesDataFilterDescriptorFactory>();
		private readonly object _lock = new object();

		public static SeriesDataFilterDescriptorFactoryManager Instance { get; } = new SeriesDataFilterDescriptorFactoryManager();

		private SeriesDataFilterDescriptorFactoryManager()
		{
			// Default is registered first, so if it claims a descriptor the later factories are
			// never asked.
			RegisterFactory(new DefaultSeriesDataFilterDescriptorFactory());
			RegisterFactory(new TimeRangeSeriesDataFilterDescriptorFactory());
			RegisterFactory(new FragmentSeriesDataFilterDescriptorFactory());
		}

		public void RegisterFactory(SeriesDataFilterDescriptorFactory factory)
		{
			lock (_lock)
			{
				_factories.Add(factory);
			}
		}

		public void UnregisterFactory(SeriesDataFilterDescriptorFactory factory)
		{
			lock (_lock)
			{
				// Removes only the first match if the same factory was registered twice.
				if (_factories.Contains(factory))
				{
					_factories.Remove(factory);
				}
			}
		}

		public bool TryCreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData,
			out IEnumerable<SeriesDataFilterDescriptors> seriesDataFilterDescriptors)
		{
			SeriesDataFilterDescriptorFactory factory;
			lock (_lock)
			{
				 // The factory is picked under the lock, but CreateFilterDescriptors runs outside
				 // it.
				 factory = _factories.FirstOrDefault(f => f.IsApplicable(seriesSplitModeDescriptor));
			}

			if (factory == null)
			{
				seriesDataFilterDescriptors = null;
				return false;
			}

			seriesDataFilterDescriptors = factory.CreateFilterDescriptors(seriesSplitModeDescriptor, useSharedData);
			return true;
		}
	}
}
