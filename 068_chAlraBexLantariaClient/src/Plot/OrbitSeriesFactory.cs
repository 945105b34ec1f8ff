/*
 * Creates an OrbitSeries for one orbit entity, and only inside a plot whose type is OrbitPlotType.
 * The item collections are fetched with shared data always requested and filtered by the
 * identifier's descriptors through a DataItemSeriesDataProvider. The series also receives the
 * model's DataSettingMode and SpecificValueTimestamp. A failed fetch or filter build is reported
 * as NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class OrbitSeriesFactory : ISeriesFactory
    {
        #region Public methods

        public bool IsApplicable(
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities, 
            IEntitySeriesDataIdentifier identifier)
        {
            // Because the type check is on seriesDocumentModel.Type, an orbit entity in another
            // kind of plot is rejected here, and TryBuildSeries returns false unless another
            // factory accepts it.
            return entities.Length == 1 && entities.Single() is IOrbitDataEntity && seriesDocumentModel.Type is OrbitPlotType && identifier is IDataEntitySeriesDataIdentifier;
        }

        public IDataSeries CreateSeries(
            DataItemCollectionGetter dataItemCollectionGetter, 
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities, 
            IEntitySeriesDataIdentifier identifier, 
            IAnalysisParameterManager analysisParameterManager, 
            StateItemCollection stateItemCollection)
        {
            var orbitChannelEntity = (IOrbitDataEntity)entities.Single();

            var dataEntitySeriesDataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            IEnumerable<IDataEntityItemCollection> dataItemCollections;
            if (dataItemCollectionGetter.Invoke(orbitChannelEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out dataItemCollections))
            {
                DataEntityItemCollectionFilters dataEntityItemCollectionFilters;
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out dataEntityItemCollectionFilters))
                {
                    throw new NotSupportedException();
                }

                var dataItemSeriesDataProvider = new DataItemSeriesDataProvider(dataEntityItemCollectionFilters, dataEntitySeriesDataIdentifier, dataItemCollections);

                // Unlike the other single-entity series, this one is also given the model's data
                // setting mode and specific-value timestamp as they stand when the series is
                // created.
                return new OrbitSeries(orbitChannelEntity, dataEntitySeriesDataIdentifier, dataItemSeriesDataProvider, dataItemSeriesDataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection, seriesDocumentModel.DataSettingMode, seriesDocumentModel.SpecificValueTimestamp);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Priority 1; it only competes with factories whose own checks also accept an orbit plot
        /// holding this entity.
        /// </summary>
        public int GetFactoryPriority()
        {
            return 1;
        }

        #endregion
    } 
}
