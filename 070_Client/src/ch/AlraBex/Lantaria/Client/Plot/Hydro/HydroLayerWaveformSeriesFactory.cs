/*
 * Builds the data series for a single hydro waveform entity measured as layer stator shape.
 * IsApplicable filters the entity. CreateSeries then casts without checking and fetches the shared
 * item collections. It builds a filter from the identifier's descriptors, wraps both in a
 * DataItemSeriesDataProvider and returns a HydroLayerWaveformSeries.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroLayerWaveformSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            if (entities.Length == 1)
            {
                // HydroWaveformSeriesFactory accepts every HydroWaveformDataEntity, so a layer
                // stator shape entity satisfies both factories; only the measurement identifier
                // check below sets this one apart.
                var hydroLayerStatorShapeDataEntity = entities.Single() as HydroWaveformDataEntity;

                if (hydroLayerStatorShapeDataEntity != null &&
                    hydroLayerStatorShapeDataEntity.MeasurementIdentifier == HydroGlobalProvider.DataEntityLayerStatorShapeMeasurementId)
                {
                    return identifier is IDataEntitySeriesDataIdentifier;
                }
            }

            return false;
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, 
                                        SeriesDocumentModel seriesDocumentModel,
                                        ILantariaEntity[] entities, 
                                        IEntitySeriesDataIdentifier identifier,
                                        IAnalysisParameterManager analysisParameterManager,
                                        StateItemCollection stateItemCollection)
        {
            var dataEntity = (HydroWaveformDataEntity)entities.Single();

            var dataEntityIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            // Passes true for the shared-data flag; a false result from the getter means there are
            // no collections, which ends in NotSupportedException below.
            if (dataItemCollectionGetter(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataEntityItemCollections))
            {
                // Throws when no filter can be built from the descriptors, even though the data
                // was already fetched.
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filter))
                {
                    throw new NotSupportedException();
                }

                var dataProvider = new DataItemSeriesDataProvider(filter, dataEntityIdentifier, dataEntityItemCollections);

                // The document's data setting mode and specific value timestamp are passed through
                // unchanged.
                return new HydroLayerWaveformSeries(dataEntity,
                                            dataEntityIdentifier, 
                                            dataProvider,
                                            dataProvider.SeriesDataItemCollection,
                                            analysisParameterManager,
                                            stateItemCollection,
                                            seriesDocumentModel.DataSettingMode,
                                            seriesDocumentModel.SpecificValueTimestamp);
            }

            throw new NotSupportedException();
        }

        public int GetFactoryPriority()
        {
            return 1026; // above HydroWaveformSeriesFactory
        }

        #endregion
    }
}
