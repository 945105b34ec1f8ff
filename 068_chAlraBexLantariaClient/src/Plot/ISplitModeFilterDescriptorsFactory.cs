using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot;

public interface ISplitModeFilterDescriptorsFactory
{
	bool IsApplicable(ISeriesSplitModeDescriptor seriesSplitModeDescriptor);

	IEnumerable<SeriesDataFilterDescriptors> CreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData);
}
