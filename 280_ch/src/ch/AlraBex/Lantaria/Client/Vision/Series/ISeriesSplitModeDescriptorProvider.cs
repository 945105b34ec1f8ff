/*
 * Declares providers that report an integer priority, test a series document and time range, and
 * build a split mode descriptor.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;

namespace ch.AlraBex.Lantaria.Client.Vision.Series;

internal interface ISeriesSplitModeDescriptorProvider
{
    int Priority
    {
        get;
    }

    bool IsApplicable(SeriesDocumentModel seriesDocumentModel, TimeRangeModel timeRangeModel);

    /// <summary>
    /// Parameter order is reversed relative to IsApplicable.
    /// </summary>
    ISeriesSplitModeDescriptor CreateDescriptor(TimeRangeModel timeRangeModel, SeriesDocumentModel seriesDocumentModel);
}
