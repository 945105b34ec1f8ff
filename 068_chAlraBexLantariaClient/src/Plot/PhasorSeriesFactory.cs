/*
 * Creates a PhasorSeries for exactly one phasor entity. It follows the common path of the
 * SeriesFactory subclasses. It picks shared or unshared data with UseSharedData, fetches item
 * collections through the getter and builds filters from the identifier's descriptors. The
 * collections and filters are wrapped in a DataItemSeriesDataProvider, whose item collection goes
 * to the series with the analysis parameter manager and state items.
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
    public class PhasorSeriesFactory : SeriesFactory
    {
        #region Public methods

        #region SeriesFactory Members

        public override bool IsApplicable(
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities,
            IEntitySeriesDataIdentifier identifier)
        {
            // No plot-model check is made, so a phasor entity qualifies in any plot that passes an
            // IDataEntitySeriesDataIdentifier.
            return entities.Length == 1 && entities.Single() is IPhasorDataEntity && identifier is IDataEntitySeriesDataIdentifier;
        }

        public override IDataSeries CreateSeries(
            DataItemCollectionGetter dataItemCollectionGetter,
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities,
            IEntitySeriesDataIdentifier identifier,
            IAnalysisParameterManager analysisParameterManager, 
            StateItemCollection stateItemCollection)
        {
            var phasorChannelEntity = (IPhasorDataEntity)entities.Single();
            var dataEntitySeriesDataIdentifier = (IDataEntitySeriesDataIdentifier) identifier;

            // Evaluated on each call, so the flag follows the model's live state and smart-loader
            // setting at the moment the series is built.
            var useSharedData = UseSharedData(seriesDocumentModel);

            IEnumerable<IDataEntityItemCollection> dataItemCollections;
            // A false return from the getter and a failed filter build both end in
            // NotSupportedException rather than a null series.
            if (dataItemCollectionGetter.Invoke(phasorChannelEntity, useSharedData, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out dataItemCollections))
            {
                DataEntityItemCollectionFilters dataEntityItemCollectionFilters;
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out dataEntityItemCollectionFilters))
                {
                    throw new NotSupportedException();
                }

                var dataItemSeriesDataProvider = new DataItemSeriesDataProvider(dataEntityItemCollectionFilters, dataEntitySeriesDataIdentifier, dataItemCollections);

                return new PhasorSeries(phasorChannelEntity, dataEntitySeriesDataIdentifier, dataItemSeriesDataProvider, dataItemSeriesDataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Priority 2 beats the 1 of the scalar, frequency-line, orbit and long-waveform factories,
        /// so if an entity passed this test and one of theirs, the manager would build a phasor
        /// series.
        /// </summary>
        public override int GetFactoryPriority()
        {
            return 2;
        }

        #endregion

        #endregion
    } 
}
