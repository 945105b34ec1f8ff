/*
 * Declares a factory that checks whether series filter descriptors apply and extracts a matching
 * item filter.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface IDataEntityItemCollectionFilterFactory
    {
        bool IsApplicable(SeriesDataFilterDescriptors descriptors);

        IDataEntityItemCollectionFilter ExtractFilter(SeriesDataFilterDescriptors descriptors);
    }
}
