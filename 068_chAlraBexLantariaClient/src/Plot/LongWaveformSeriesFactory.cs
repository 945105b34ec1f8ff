/*
 * Creates a LongWaveformSeries for exactly one waveform point entity, with no check on the plot
 * model. CreateSeries fetches item collections through the getter, with the shared-data flag fixed
 * to true. It builds filters from the identifier's descriptors and hands a
 * DataItemSeriesDataProvider over those collections to the series, together with the provider's
 * SeriesDataItemCollection.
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
    public class LongWaveformSeriesFactory : ISeriesFactory
    {
        #region Public methods

        public bool IsApplicable(
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities, 
            IEntitySeriesDataIdentifier identifier)
        {
            // The plot model is not examined, so any plot holding one waveform point entity
            // qualifies; the manager would still prefer a higher-priority factory that also
            // applies.
            return entities.Length == 1 && entities.Single() is IWaveformPointDataEntity && identifier is IDataEntitySeriesDataIdentifier;
        }

        public IDataSeries CreateSeries(
            DataItemCollectionGetter dataItemCollectionGetter, 
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities, 
            IEntitySeriesDataIdentifier identifier,
            IAnalysisParameterManager analysisParameterManager, 
            StateItemCollection stateItemCollection)
        {
            var waveformChannelEntity = (IWaveformPointDataEntity)entities.Single();

            var dataEntitySeriesDataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            IEnumerable<IDataEntityItemCollection> dataItemCollections;
            // Unlike the SeriesFactory subclasses, this always requests shared data, whether or
            // not the plot is live.
            if (dataItemCollectionGetter.Invoke(waveformChannelEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out dataItemCollections))
            {
                DataEntityItemCollectionFilters dataEntityItemCollectionFilters;
                // An unsupported set of filter descriptors raises NotSupportedException, as does a
                // false return from the getter below.
                if(!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out dataEntityItemCollectionFilters))
                {
                    throw new NotSupportedException();
                }

                var dataItemSeriesDataProvider = new DataItemSeriesDataProvider(dataEntityItemCollectionFilters, dataEntitySeriesDataIdentifier, dataItemCollections);

                return new LongWaveformSeries(waveformChannelEntity, dataEntitySeriesDataIdentifier, dataItemSeriesDataProvider, dataItemSeriesDataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection);
            }
            else
            {
                throw new NotSupportedException();
            } 
        }

        /// <summary>
        /// Priority 1, equal to the scalar, orbit and frequency-line factories.
        /// </summary>
        public int GetFactoryPriority()
        {
            return 1;
        }

        #endregion
    } 
}
