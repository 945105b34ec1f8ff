using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot.Series
{
    /// <summary>
    /// Implements a series factory that provides DataItemSeries instance(s) for Corbit series. 
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Client.Series.ISeriesFactory" />
    public class CorbitSeriesFactory
        : ISeriesFactory
    {
        /// <summary>
        /// Determines whether the specified factory is applicable (e.g. to check if the specified identifier is supported by the factory).
        /// </summary>
        /// <remarks>
        /// Doesn't check whether the factory is applicable for the specified data item entity type, this is checked in <see cref="SeriesFactoryManager"/>.
        /// </remarks>
        /// <returns>
        /// <c>true</c>, if the instance is able to create a series for the specified identifier, otherwise <c>false</c>.
        /// </returns>
        /// <param name="seriesDocumentModel">The series document model.</param>
        /// <param name="entities">The entities.</param>
        /// <param name="identifier">The identifier.</param>
        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // The Length check runs first, so Single is only called with exactly one entity and
            // cannot throw. Empty or multi-entity input returns false.
            return (entities.Length == 1) &&
                   (entities.Single() is IOrbitDataEntity) &&
                   (seriesDocumentModel.Type is CorbitPlotType) &&
                   (identifier is IDataEntitySeriesDataIdentifier);
        }

        /// <summary>
        /// Creates an data series instance.
        /// </summary>
        /// <returns>Created series</returns>
        /// <param name="dataItemCollectionGetter">The data item collection getter.</param>
        /// <param name="seriesDocumentModel">The series document model.</param>
        /// <param name="entities">The entities.</param>
        /// <param name="identifier">The data series identifier.</param>
        /// <param name="analysisParameterManager">The analysis parameter manager.</param>
        /// <param name="stateItemCollection">The state item collection.</param>
        /// <exception cref="System.NotSupportedException">Occurs if no data item collections or no filter can be obtained.</exception>
        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
        {
            // These casts depend on IsApplicable having returned true; without that check they can
            // throw.
            var corbitDataEntity = (IOrbitDataEntity)entities.Single();
            var dataItemSeriesDataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            // Passes true and the document and plot type IDs to the getter. A false result means
            // no collections, which is reported as NotSupportedException.
            if (dataItemCollectionGetter.Invoke(corbitDataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataItemCollections))
            {
                // The filter is built from the identifier's descriptors; if none can be built, the
                // series cannot be created.
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filter))
                {
                    throw new System.NotSupportedException();
                }
                var seriesDataProvider = new DataItemSeriesDataProvider(filter, dataItemSeriesDataIdentifier, dataItemCollections);

                // The provider supplies both the data source and its SeriesDataItemCollection, so
                // the series and the provider share one collection.
                var series = new CorbitSeries(corbitDataEntity, identifier, seriesDataProvider, seriesDataProvider.SeriesDataItemCollection, stateItemCollection);

                return series;
            } 
            
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Gets a value indicating the factory priority when there is several factories that can create a series. The higher value, the higher the priority.
        /// </summary>
        /// <returns>Priority of the factory</returns>
        public int GetFactoryPriority()
        {
            // A fixed priority of 1; a factory that returns a higher value wins when both are
            // applicable.
            return 1;
        }
    }
}
