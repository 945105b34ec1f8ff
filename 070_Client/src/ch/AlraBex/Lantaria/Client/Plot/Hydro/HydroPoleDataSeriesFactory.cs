/*
 * Builds the data series for a single entity that implements IHydroPoleDataEntity. Unlike the
 * rotor and waveform factories, it derives from the SeriesFactory base class and asks the
 * inherited UseSharedData for the shared-data flag instead of always passing true. CreateSeries
 * trusts the checks in IsApplicable, fetches the item collections and builds the filter from the
 * identifier's descriptors. It wraps these in a DataItemSeriesDataProvider for a
 * HydroPoleDataSeries, which receives no data setting mode or timestamp.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Client.Hydro.HydroPoleData;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroPoleDataSeriesFactory : SeriesFactory
    {
        public override bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Matches on the interface with no measurement identifier check, so any pole data
            // entity with a data-entity identifier is accepted.
            return entities.Length == 1 &&
                   entities.Single() is IHydroPoleDataEntity &&
                   identifier is IDataEntitySeriesDataIdentifier;
        }

        public override IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, 
                                                SeriesDocumentModel seriesDocumentModel,
                                                ILantariaEntity[] entities,
                                                IEntitySeriesDataIdentifier identifier,
                                                IAnalysisParameterManager analysisParameterManager,
                                                StateItemCollection stateItemCollection)
        {
            var dataEntity = (IHydroPoleDataEntity) entities.Single();

            var dataEntityIdentifier = (IDataEntitySeriesDataIdentifier) identifier;

            // The base class computes this from the document model, and the getter receives it
            // where the other hydro factories pass a constant true.
            var useSharedData = UseSharedData(seriesDocumentModel);

            if (dataItemCollectionGetter(dataEntity, useSharedData, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataEntityItemCollections))
            {
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filter))
                {
                    // Both this failure and a failed fetch below raise NotSupportedException
                    // rather than returning null.
                    throw new NotSupportedException();
                }

                var dataProvider = new DataItemSeriesDataProvider(filter, dataEntityIdentifier, dataEntityItemCollections);

                return new HydroPoleDataSeries(dataEntity,
                                                dataEntityIdentifier, 
                                                dataProvider,
                                                dataProvider.SeriesDataItemCollection,
                                                analysisParameterManager,
                                                stateItemCollection);
            }

            throw new NotSupportedException();
        }

        public override int GetFactoryPriority()
        {
            return 1025; // Default priority for Hydro
        }
    }
}
