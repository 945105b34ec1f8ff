/*
 * Checks whether it handles a given split mode descriptor and builds filter descriptors from it,
 * with or without shared data.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal interface ISeriesFilterDescriptorsProvider
    {
        bool IsApplicable(ISeriesSplitModeDescriptor seriesSplitModeDescriptor);

        IEnumerable<SeriesDataFilterDescriptors> CreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData);
    }
}
