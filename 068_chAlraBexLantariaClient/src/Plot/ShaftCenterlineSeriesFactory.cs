/*
 * Builds a shaft centerline series when exactly one shaft centerline entity is plotted with a
 * data-entity identifier. IsApplicable guards CreateSeries, which casts its inputs without
 * checking them. Data comes from the supplied getter, is filtered by filters built from the
 * identifier's descriptors, and is wrapped in a provider whose item collection the series reads.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ShaftCenterlineSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // The && operators short-circuit, so Single() is reached only when the array holds
            // exactly one entity.
            return (entities.Length == 1) && (
                       (entities.Single() is IShaftCenterlineDataEntity) && 
                       (identifier is IDataEntitySeriesDataIdentifier));
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
        {
            var dataEntity = (IShaftCenterlineDataEntity)entities.Single();
            var dataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;
            // The second argument is fixed to true here; VectorSeriesFactory fills the same
            // argument from UseSharedData instead.
            if (dataItemCollectionGetter(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataItemCollections))
            {
                // When the descriptors cannot be turned into a filter collection, no series is
                // produced and the call ends in NotSupportedException.
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filterCollection))
                    throw new System.NotSupportedException();
                var dataProvider = new DataItemSeriesDataProvider(filterCollection, dataIdentifier, dataItemCollections);
                return new ShaftCenterlineSeries(dataEntity, dataIdentifier, dataProvider, dataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection);
            }

            // A getter that reports failure also ends in an exception; the method never returns
            // null.
            throw new System.NotSupportedException();
        }

        public int GetFactoryPriority()
        {
            // The factories in this document all report priority 1.
            return 1;
        }

        #endregion
    }
}
