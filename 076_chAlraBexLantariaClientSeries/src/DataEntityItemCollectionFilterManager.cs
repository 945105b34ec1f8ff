/*
 * Builds the item filters for a series from filter descriptors and applies them in sequence. The
 * singleton factory manager holds a list of factories, and each factory decides whether a given
 * set of descriptors concerns it. TryCreateFilter asks every applicable factory for one filter and
 * wraps them in a DataEntityItemCollectionFilters object. That object's Filter passes the items
 * through each filter in turn, so an item must pass all of them to survive.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Wraps an ordered sequence of filters so callers can apply them all with one call; the
    /// constructor rejects null but accepts an empty sequence.
    /// </summary>
    public class DataEntityItemCollectionFilters
    {
        private readonly IEnumerable<IDataEntityItemCollectionFilter> m_filters;

        public DataEntityItemCollectionFilters(IEnumerable<IDataEntityItemCollectionFilter> filters)
        {
            if (filters == null)
            {
                throw new ArgumentNullException(nameof(filters));
            }

            m_filters = filters;
        }

        /// <summary>
        /// Each filter receives the previous filter's output, so the filters combine as a logical
        /// AND; with no filters the input comes back unchanged apart from being copied into a list.
        /// </summary>
        public IList<ILantariaDataItem> Filter(IEnumerable<ILantariaDataItem> items)
        {
            foreach (IDataEntityItemCollectionFilter filter in m_filters)
            {
                items = filter.Filter(items);
            }
            // Materializing here forces any deferred filter results, so the caller gets a fixed
            // list rather than a lazy sequence over the source.
            return items.ToList();
        }
    }

    /// <summary>
    /// Process-wide registry of filter factories, reached through Instance; registration and
    /// removal are serialized by _lock.
    /// </summary>
    public class DataEntityItemCollectionFilterFactoryManager
    {
        public static DataEntityItemCollectionFilterFactoryManager Instance { get => _instance; }
        private static readonly DataEntityItemCollectionFilterFactoryManager _instance = new DataEntityItemCollectionFilterFactoryManager();

        private readonly List<IDataEntityItemCollectionFilterFactory> _factories = new List<IDataEntityItemCollectionFilterFactory>();
        private readonly object _lock = new object();

        /// <summary>
        /// The time-range factory is registered up front, so time-range descriptors are understood
        /// without any caller registering a factory.
        /// </summary>
        private DataEntityItemCollectionFilterFactoryManager()
        {
            RegisterFactory(new TimeRangeDataEntityItemCollectionFilterFactory());
        }

        /// <summary>
        /// Registers a factory for creating <see cref="IDataEntityItemCollectionFilter"/> instances.
        /// </summary>
        /// <param name="factory">The factory to register.</param>
        public void RegisterFactory(IDataEntityItemCollectionFilterFactory factory)
        {
            lock (_lock)
            {
                _factories.Add(factory);
            }
        }

        /// <summary>
        /// Unregister a factory previously registered.
        /// </summary>
        /// <param name="factory">The factory to unregister.</param>
        public void UnregisterFactory(IDataEntityItemCollectionFilterFactory factory)
        {
            lock (_lock)
            {
                // Remove deletes only the first match, so a factory registered twice stays active
                // after a single unregister.
                if (_factories.Contains(factory))
                {
                    _factories.Remove(factory);
                }
            }
        }

        /// <summary>
        /// Try to create a combined filter object, containing all applicable 
        /// registered filter, from the specified <paramref name="descriptors"/>.
        /// </summary>
        /// <param name="descriptors">The descriptors describing the data entity item collection filters.</param>
        /// <param name="filters">A combined filter object containing all applicable filters.</param>
        /// <returns>True if descriptors are correctly understood, otherwise false.</returns>
        public bool TryCreateFilter(SeriesDataFilterDescriptors descriptors, out DataEntityItemCollectionFilters filters)
        {
            List<IDataEntityItemCollectionFilter> filterList = new List<IDataEntityItemCollectionFilter>();

            // Factories are consulted in registration order, and that order becomes the order in
            // which their filters run.
            foreach (var factory in _factories.Where(f => f.IsApplicable(descriptors)))
            {
                filterList.Add(factory.ExtractFilter(descriptors));
            }

            filters = new DataEntityItemCollectionFilters(filterList);
            // Every call returns true; when no factory applies, the resulting filter set is empty
            // and lets all items through.
            return true;
        }
    }

    /// <summary>
    /// Applies whenever at least one time-range descriptor is present, and bundles all such
    /// descriptors into one filter.
    /// </summary>
    class TimeRangeDataEntityItemCollectionFilterFactory : IDataEntityItemCollectionFilterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(SeriesDataFilterDescriptors descriptors) => descriptors.FilterDescriptors.OfType<TimeRangeSeriesDataFilterDescriptor>().Any();

        /// <inheritdoc />
        public IDataEntityItemCollectionFilter ExtractFilter(SeriesDataFilterDescriptors descriptors) => new TimeRangeDataEntityItemCollectionFilter(descriptors.FilterDescriptors.OfType<TimeRangeSeriesDataFilterDescriptor>());
    }

    /// <summary>
    /// Applies when there are no descriptors at all, whether the descriptors object is null or its
    /// list is empty; its filter returns the items unchanged.
    /// </summary>
    class UnfilteredDataEntityItemCollectionFilterFactory : IDataEntityItemCollectionFilterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(SeriesDataFilterDescriptors descriptors) => descriptors == null || !descriptors.FilterDescriptors.Any();

        /// <inheritdoc />
        public IDataEntityItemCollectionFilter ExtractFilter(SeriesDataFilterDescriptors descriptors) => new UnfilteredDataEntityItemCollectionFilter();
    }
}
