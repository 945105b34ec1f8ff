/*
 * Creates a waveform series when one waveform data entity is plotted with a data-entity
 * identifier. Data is fetched through the supplied getter with the second argument fixed to true.
 * It is then filtered by the identifier's descriptors and wrapped in a provider. The series also
 * receives the document model's data setting mode and specific value timestamp.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaveformSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // The && operators short-circuit, so Single() runs only on a one-element array.
            return (entities.Length == 1) && 
                   (entities.Single() is IWaveformDataEntity) && 
                   (identifier is IDataEntitySeriesDataIdentifier);
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
        {
            var dataEntity = (IWaveformDataEntity)entities.Single();
            var dataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;
            // A false return from the getter skips series creation and ends in the
            // NotSupportedException at the bottom.
            if (dataItemCollectionGetter.Invoke(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataItemCollections))
            {
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filterCollection))
                    throw new System.NotSupportedException();
                var dataProvider = new DataItemSeriesDataProvider(filterCollection, dataIdentifier, dataItemCollections);
                // The mode and timestamp are read from the base document model without a cast,
                // whereas SpectrumSeriesFactory reads them through a SpectrumPlotModel.
                return new WaveformSeries(dataEntity, dataIdentifier, dataProvider, dataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection, seriesDocumentModel.DataSettingMode, seriesDocumentModel.SpecificValueTimestamp);
            }

            throw new System.NotSupportedException();
        }

        public int GetFactoryPriority()
        {
            return 1;
        }

        #endregion
    }
}
