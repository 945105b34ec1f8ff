/*
 * Creates the series for a single frequency-line entity, provided the plot model supports the
 * FrequencyLine data type. CreateSeries fetches the entity's item collections through the getter,
 * asking for shared data only when the base class's UseSharedData allows it. It then builds
 * filters from the identifier's descriptors and wraps filters and collections in a
 * DataItemSeriesDataProvider that feeds a FrequencyLineSeries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class FrequencyLineSeriesFactory : SeriesFactory
    {
        #region SeriesFactory Members

        public override bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Length is tested first so Single() never throws on an empty or multi-entity array;
            // the && chain stops at the first failing test, and the data-type check keeps
            // frequency-line entities out of plots that cannot show them.
            return entities.Length == 1 && entities.Single() is IFrequencyLineDataEntity && seriesDocumentModel.IsDataTypeSupported(DataType.FrequencyLine) && identifier is IDataEntitySeriesDataIdentifier;
        }

        public override IDataSeries CreateSeries(
            DataItemCollectionGetter dataItemCollectionGetter, 
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities, 
            IEntitySeriesDataIdentifier identifier, 
            IAnalysisParameterManager analysisParameterManager, 
            StateItemCollection stateItemCollection)
        {
            var frequencyLineChannelEntity = (IFrequencyLineDataEntity) entities.Single();
            var dataEntitySeriesDataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            // False only for a non-live plot whose model implements the smart-loader interface and
            // sets IsSpeedSmartLoaderRequired; otherwise true.
            var useSharedData = UseSharedData(seriesDocumentModel);

            IEnumerable<IDataEntityItemCollection> dataItemCollections;

            // Both a failed fetch and a failed filter build end in NotSupportedException, so a
            // caller of the manager gets an exception rather than a false return.
            if (dataItemCollectionGetter.Invoke(frequencyLineChannelEntity, useSharedData, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out dataItemCollections))
            {
                DataEntityItemCollectionFilters dataEntityItemCollectionFilters;
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out dataEntityItemCollectionFilters))
                {
                    throw new NotSupportedException();
                }

                var dataItemSeriesDataProvider = new DataItemSeriesDataProvider(dataEntityItemCollectionFilters, dataEntitySeriesDataIdentifier, dataItemCollections);

                // The analysis parameter manager and state items go straight through to the series
                // unchanged.
                return new FrequencyLineSeries(frequencyLineChannelEntity, dataEntitySeriesDataIdentifier,
                                                dataItemSeriesDataProvider, dataItemSeriesDataProvider.SeriesDataItemCollection,
                                                analysisParameterManager, stateItemCollection);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Ties at 1 with the scalar, orbit and long-waveform factories; among equal priorities the
        /// manager keeps the earliest-registered factory.
        /// </summary>
        public override int GetFactoryPriority()
        {
            return 1;
        }

        #endregion
    }
}
