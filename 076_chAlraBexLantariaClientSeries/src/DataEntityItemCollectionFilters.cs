/*
 * Implements the item filters produced by the factories. The time-range filter keeps items whose
 * timestamp falls in any of its ranges, and the unfiltered variant passes items through untouched.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class TimeRangeDataEntityItemCollectionFilter : IDataEntityItemCollectionFilter
    {
        private readonly IEnumerable<TimeRangeSeriesDataFilterDescriptor> _descriptors;

        public TimeRangeDataEntityItemCollectionFilter(IEnumerable<TimeRangeSeriesDataFilterDescriptor> descriptors)
        {
            _descriptors = descriptors;
        }

        public IEnumerable<ILantariaDataItem> Filter(IEnumerable<ILantariaDataItem> items)
        {
            // Both bounds are inclusive and the ranges combine with OR: with ranges [10,20] and
            // [30,40], timestamps 20 and 30 are kept while 25 is dropped. An empty range set keeps
            // nothing. ToArray evaluates the filter immediately.
            return items.Where(i => _descriptors.Any(descriptor => i.TimeStamp >= descriptor.BeginTimestamp && i.TimeStamp <= descriptor.EndTimestamp)).ToArray();
        }
    }

    public class UnfilteredDataEntityItemCollectionFilter : IDataEntityItemCollectionFilter
    {
        public IEnumerable<ILantariaDataItem> Filter(IEnumerable<ILantariaDataItem> items) => items;
    }
}
