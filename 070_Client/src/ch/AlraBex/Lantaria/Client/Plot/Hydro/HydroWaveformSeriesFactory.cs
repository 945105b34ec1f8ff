/*
 * Builds the data series for any single HydroWaveformDataEntity with a data-entity identifier.
 * IsApplicable does not look at the measurement identifier, so layer stator shape entities also
 * match HydroLayerWaveformSeriesFactory, which reports priority 1026 against this factory's 1025.
 * CreateSeries casts the arguments that IsApplicable checked, fetches shared item collections and
 * builds a filter from the identifier's descriptors. It returns a HydroWaveformSeries over a
 * DataItemSeriesDataProvider, with the document's data setting mode and timestamp.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroWaveformSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // A null entities array throws on Length, while an empty or multi-element array
            // returns false before Single is reached.
            return entities.Length == 1 &&
                   entities.Single() is HydroWaveformDataEntity &&
                   identifier is IDataEntitySeriesDataIdentifier;
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, 
                                        SeriesDocumentModel seriesDocumentModel,
                                        ILantariaEntity[] entities, 
                                        IEntitySeriesDataIdentifier identifier,
                                        IAnalysisParameterManager analysisParameterManager,
                                        StateItemCollection stateItemCollection)
        {
            var dataEntity = (HydroWaveformDataEntity) entities.Single();

            var dataEntityIdentifier = (IDataEntitySeriesDataIdentifier) identifier;

            // Shared data is always requested; a failed fetch and a failed filter creation both
            // end in NotSupportedException.
            if (dataItemCollectionGetter(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataEntityItemCollections))
            {
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filter))
                {
                    throw new NotSupportedException();
                }

                var dataProvider = new DataItemSeriesDataProvider(filter, dataEntityIdentifier, dataEntityItemCollections);

                return new HydroWaveformSeries(dataEntity,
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
            return 1025; // Default priority for Hydro
        }

        #endregion
    }
}
