/*
 * Builds a vector series for a single vector data entity with a data-entity identifier. Unlike the
 * interface-based factories here, it derives from SeriesFactory and asks the base's UseSharedData
 * what to pass as the getter's second argument instead of always passing true. The fetched
 * collections are filtered by the identifier's descriptors and wrapped in a provider whose item
 * collection the series reads.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class VectorSeriesFactory : SeriesFactory
    {
        #region SeriesFactory Members

        public override bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Single() is evaluated only after the length test succeeds, so it always sees exactly
            // one entity.
            return (entities.Length == 1) && 
                        (entities.Single() is IVectorDataEntity) && 
                        (identifier is IDataEntitySeriesDataIdentifier);
        }

        public override IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
        {
            var dataEntity = (IVectorDataEntity)entities.Single();
            var dataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;
            // The decision depends on the document model. This is the only factory shown whose
            // fetch flag varies between calls.
            bool sharedDataUsed = this.UseSharedData(seriesDocumentModel);
            if (dataItemCollectionGetter.Invoke(dataEntity, sharedDataUsed, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataItemCollections))
            {
                // A filter that cannot be built is reported with the same NotSupportedException as
                // a failed fetch, so callers cannot tell the two apart by exception type.
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filterCollection))
                    throw new System.NotSupportedException();
                var dataProvider = new DataItemSeriesDataProvider(filterCollection, dataIdentifier, dataItemCollections);
                return new VectorSeries(dataEntity, dataIdentifier, dataProvider, dataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection);
            }

            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The override returns the same priority 1 that every other factory in this document uses.
        /// </summary>
        public override int GetFactoryPriority()
        {
            return 1;
        }

        #endregion
    }
}
