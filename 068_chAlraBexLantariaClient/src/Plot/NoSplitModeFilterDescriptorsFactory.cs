/*
 * Supplies the filter set used when no split mode is given: a single set with no filters.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <exclude/>
    class NoSplitModeFilterDescriptorsFactory : ISplitModeFilterDescriptorsFactory
    {
        /// <exclude/>
        public bool IsApplicable(ISeriesSplitModeDescriptor seriesSplitModeDescriptor)
        {
            // Only a null descriptor matches, so this factory handles the case where no split mode
            // is set.
            return seriesSplitModeDescriptor == null;
        }

        /// <exclude/>
        public IEnumerable<SeriesDataFilterDescriptors> CreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData)
        {
            // One entry is still returned, with an empty filter list and only the shared-data
            // flag.
            return new[] { new SeriesDataFilterDescriptors(System.Array.Empty<ISeriesDataFilterDescriptor>(), useSharedData) };
        }
    }
}
