/*
 * Creates a ScalarSeries for exactly one scalar entity, in any plot model. The getter is asked for
 * shared or unshared collections according to UseSharedData, and filters are built from the
 * identifier's descriptors. A DataItemSeriesDataProvider over both is passed to the series along
 * with its SeriesDataItemCollection. If the getter or the filter factory fails,
 * NotSupportedException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ScalarSeriesFactory : SeriesFactory
    {
        #region SeriesFactory Members

        public override bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Length == 1 is checked before Single() so an empty or multi-entity array yields
            // false instead of an exception.
            return entities.Length == 1 && entities.Single() is IScalarDataEntity && identifier is IDataEntitySeriesDataIdentifier;
        }

        public override IDataSeries CreateSeries(
            DataItemCollectionGetter dataItemCollectionGetter, 
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities,
            IEntitySeriesDataIdentifier identifier,
            IAnalysisParameterManager analysisParameterManager, 
            StateItemCollection stateItemCollection)
        {
            var scalarChannelEntity = (IScalarDataEntity)entities.Single();
            var dataEntitySeriesDataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            // A live plot always gets true; a non-live plot whose model sets
            // IsSpeedSmartLoaderRequired gets false, and that false is what the getter receives.
            var useSharedData = UseSharedData(seriesDocumentModel);

            IEnumerable<IDataEntityItemCollection> dataItemCollections;
            if (dataItemCollectionGetter.Invoke(scalarChannelEntity, useSharedData, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out dataItemCollections))
            {
                DataEntityItemCollectionFilters dataEntityItemCollectionFilters;
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out dataEntityItemCollectionFilters))
                {
                    throw new NotSupportedException();
                }

                var dataItemSeriesDataProvider = new DataItemSeriesDataProvider(dataEntityItemCollectionFilters, dataEntitySeriesDataIdentifier, dataItemCollections);

                return new ScalarSeries(scalarChannelEntity, dataEntitySeriesDataIdentifier, dataItemSeriesDataProvider, dataItemSeriesDataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Lowest priority, shared with three other factories; an applicable phasor factory (2) or
        /// correlation factory (2048) is preferred.
        /// </summary>
        public override int GetFactoryPriority()
        {
            return 1;
        }

        #endregion
    }
}
