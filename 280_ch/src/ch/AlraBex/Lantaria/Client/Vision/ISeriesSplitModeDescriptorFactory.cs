/*
 * Contract for factories that report a priority, test whether they apply to a series document and
 * time range, and then build a split-mode descriptor from both.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	interface ISeriesSplitModeDescriptorFactory
	{
		int Priority { get; }

		bool IsApplicable(SeriesDocumentModel seriesDocumentModel, TimeRangeModel timeRangeModel);

		ISeriesSplitModeDescriptor CreateDescriptor(
			TimeRangeModel timeRangeModel,
			SeriesDocumentModel seriesDocumentModel);
	}
}
