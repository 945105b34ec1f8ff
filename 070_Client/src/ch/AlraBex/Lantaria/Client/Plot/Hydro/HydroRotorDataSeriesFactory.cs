/*
 * Builds the data series for a single hydro rotor data entity measured as a probe rotor signature
 * or a flux probe signature. IsApplicable does the type, identifier and measurement checks.
 * CreateSeries then casts without checking and fetches shared item collections through the
 * supplied getter. It builds a filter from the identifier's descriptors and returns a
 * HydroRotorDataSeries, fed by a DataItemSeriesDataProvider and by the document's data setting
 * mode and timestamp.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroRotorDataSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            if (entities.Length == 1)
            {
                // The as-cast yields null for any other entity type, which falls through to false.
                var hydroRotorDataEntity = entities.Single() as HydroRotorDataEntity;

                // HydroLayerRotorDataSeriesFactory tests the same entity type against the layer
                // rotor signature identifier instead, so which rotor factory applies depends on
                // this identifier.
                if (hydroRotorDataEntity != null &&
                    (hydroRotorDataEntity.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId ||
                     hydroRotorDataEntity.MeasurementIdentifier == HydroGlobalProvider.DataEntityFluxProbeSignatureMeasurementId))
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
            var dataEntity = (HydroRotorDataEntity)entities.Single();

            var dataEntityIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            // A false return from the getter is treated as unsupported, not as an empty series.
            if (dataItemCollectionGetter(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataEntityItemCollections))
            {
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filter))
                {
                    throw new NotSupportedException();
                }

                var dataProvider = new DataItemSeriesDataProvider(filter, dataEntityIdentifier, dataEntityItemCollections);

                return new HydroRotorDataSeries(dataEntity,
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
            // This is the same priority as the layer rotor factory; the two differ only in which
            // measurement identifiers they accept.
            return 1025;
        }

        #endregion
    }
}
