/*
 * Keeps a process-wide registry of split-mode filter factories, guarded by one lock. The private
 * constructor registers three built-in factories. TryCreateFilterDescriptors asks the factories in
 * registration order and uses the first one whose IsApplicable accepts the split mode descriptor.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	internal class SeriesDataFilterDescriptorFactoryManager
	{
        private readonly List<ISplitModeFilterDescriptorsFactory> _factories = new List<ISplitModeFilterDescriptorsFactory>();
		private readonly object _lock = new object();

		public static SeriesDataFilterDescriptorFactoryManager Instance { get; } = new SeriesDataFilterDescriptorFactoryManager();

		private SeriesDataFilterDescriptorFactoryManager()
		{
			RegisterFactory(new NoSplitModeFilterDescriptorsFactory());
			RegisterFactory(new TimeRangeSeriesDataFilterDescriptorFactory());
			RegisterFactory(new DataEntitySplitModeFilterDescriptorsFactory());
		}

		public void RegisterFactory(ISplitModeFilterDescriptorsFactory factory)
		{
			lock (_lock)
			{
				// Duplicates are not checked, so the same factory can be added more than once.
				_factories.Add(factory);
			}
		}

		public void UnregisterFactory(ISplitModeFilterDescriptorsFactory factory)
		{
			lock (_lock)
			{
				// Remove drops only the first occurrence of a factory that was registered twice.
				if (_factories.Contains(factory))
				{
					_factories.Remove(factory);
				}
			}
		}

		public bool TryCreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData,
			out IEnumerable<SeriesDataFilterDescriptors> seriesDataFilterDescriptors)
		{
			ISplitModeFilterDescriptorsFactory factory;
			lock (_lock)
			{
				 // Only the lookup runs under the lock; CreateFilterDescriptors is called after
				 // the lock is released. When several factories match, the earliest registration
				 // takes precedence.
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
