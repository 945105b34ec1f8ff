/*
 * Turns a data-entity split mode into one filter set whose time-range filters come from the
 * descriptor's time ranges, newest begin timestamp first.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <exclude/>
    class DataEntitySplitModeFilterDescriptorsFactory : ISplitModeFilterDescriptorsFactory
    {
        /// <exclude/>
        public bool IsApplicable(ISeriesSplitModeDescriptor seriesSplitModeDescriptor)
        {
            return seriesSplitModeDescriptor is DataEntitySplitModeDescriptor;
        }

        /// <exclude/>
        public IEnumerable<SeriesDataFilterDescriptors> CreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData)
        {
            // The cast relies on IsApplicable having returned true, because any other descriptor
            // type throws InvalidCastException here.
            DataEntitySplitModeDescriptor dataEntitySeriesSplitModeDescriptor = (DataEntitySplitModeDescriptor)seriesSplitModeDescriptor;

            // Begin timestamps T1 < T2 put T2's filter first, and the ordering and projection run
            // lazily when the sequence is enumerated.
            return new[] { new SeriesDataFilterDescriptors(dataEntitySeriesSplitModeDescriptor.TimeRangeDescriptors.OrderByDescending(d => d.BeginTimestamp).Select(d => new TimeRangeSeriesDataFilterDescriptor(d.BeginTimestamp, d.EndTimestamp, d.Name)), useSharedData) };
        }
    }
}
