/*
 * Builds the series for waterfall/cascade and spectrogram plots of a single spectrum entity; its
 * condition is the exact opposite of SpectrumSeriesFactory's. CreateSeries computes the decibel
 * reference and fetches and filters data into a provider. It then requires a Cartesian3DPlotModel
 * so it can read the model's two snap-to-point indices. Unlike the spectrum factory, it passes no
 * analysis parameter manager to the series.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaterfallCascadeSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Both a spectrum entity and one of the two 3D plot types are required; a spectrum on
            // any other plot type is left to SpectrumSeriesFactory.
            return (entities.Length == 1) && 
                   (entities.Single() is ISpectrumDataEntity && (seriesDocumentModel.Type is WaterfallCascadePlotType || seriesDocumentModel.Type is SpectrogramPlotType)) && 
                   (identifier is IDataEntitySeriesDataIdentifier);
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
        {
            var dataEntity = (ISpectrumDataEntity)entities.Single();
            var dataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;
            // This is the same lookup as in SpectrumSeriesFactory: the configured level for the
            // entity's quantity, expressed in its default unit, or 1 when none is configured.
            float decibelManualReferenceLevel = DecibelHelper.GetDefaultDecibelManualReferenceLevel(dataEntity.PhysicalQuantity, dataEntity.DefaultUnit);
            if (dataItemCollectionGetter.Invoke(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataItemCollections))
            {
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filterCollection))
                    throw new System.NotSupportedException();
                var dataProvider = new DataItemSeriesDataProvider(filterCollection, dataIdentifier, dataItemCollections);
                // The model check comes after the fetch and provider construction, so a model that
                // is not 3D still causes the data to be fetched before the exception is thrown.
                var model = seriesDocumentModel as Cartesian3DPlotModel;
                if (model == null)
                    throw new System.NotSupportedException("Snap to point is not compatible with this type of spectrum plot.");
                // The two snap-to-point indices are read from the 3D model at creation time and
                // passed in as values.
                return new WaterfallCascadeSeries(dataEntity, dataIdentifier, dataProvider, dataProvider.SeriesDataItemCollection, stateItemCollection, decibelManualReferenceLevel, model.SnapToPointOnIndex1, model.SnapToPointOnIndex2);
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
