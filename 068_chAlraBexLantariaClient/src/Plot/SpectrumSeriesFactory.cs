/*
 * Builds spectrum series for a single spectrum entity on any plot type except waterfall/cascade
 * and spectrogram, which WaterfallCascadeSeriesFactory handles. CreateSeries first derives a
 * manual decibel reference through DecibelHelper and then branches on the identifier's concrete
 * class. A peak-hold identifier yields a SpectrumPeakHoldSeries whose sampling mode is chosen from
 * the plot's x dimension. A plain data-entity identifier yields a SpectrumSeries. Both branches
 * fetch, filter and wrap the data the same way, and pass on the model's data setting mode and
 * timestamp.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpectrumSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // The plot-type exclusion is the exact negation of the condition in
            // WaterfallCascadeSeriesFactory. With the other tests identical, at most one of the
            // two factories accepts a given input.
            return (entities.Length == 1) && 
                   (entities.Single() is ISpectrumDataEntity &&
                   !(seriesDocumentModel.Type is WaterfallCascadePlotType || seriesDocumentModel.Type is SpectrogramPlotType)) && 
                   (identifier is IDataEntitySeriesDataIdentifier);
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
        {
            var dataEntity = (ISpectrumDataEntity)entities.Single();
            var dataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;
            // This is computed before the switch, so it also runs when a later branch throws.
            float decibelManualReferenceLevel = DecibelHelper.GetDefaultDecibelManualReferenceLevel(dataEntity.PhysicalQuantity, dataEntity.DefaultUnit);
            // The document model must be a SpectrumPlotModel; a model of any other class makes
            // this cast throw InvalidCastException.
            SpectrumPlotModel spectrumModel = (SpectrumPlotModel)seriesDocumentModel;
            // Switch cases are tested in order, so an identifier that matches the peak-hold
            // pattern never reaches the plain data-entity case.
            switch (identifier)
            {
                case SpectrumPeakHoldSeriesDataIdentifier pocDentifier:
                {
                    SamplingMode samplingMode;
                    // A Frequency x axis maps to FixedFrequency and Orders maps to OrderTracked.
                    // Any other dimension throws with that dimension's name, before any data is
                    // fetched.
                    if (spectrumModel.XDimensionType.Equals(SeriesDimensionType.Frequency))
                        samplingMode = SamplingMode.FixedFrequency;
                    else if (spectrumModel.XDimensionType.Equals(SeriesDimensionType.Orders))
                        samplingMode = SamplingMode.OrderTracked;
                    else
                        throw new System.NotSupportedException("Spectrum XDimension type is not supported: " + spectrumModel.XDimensionType.Name);
                    
                    // As in the other factories, true is passed for the getter's second argument,
                    // and a failed fetch leads to the throw after this block.
                    if (dataItemCollectionGetter.Invoke(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataItemCollections))
                    {
                        if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filterCollection))
                            throw new System.NotSupportedException();
                        var dataProvider = new DataItemSeriesDataProvider(filterCollection, dataIdentifier, dataItemCollections);
                        return new SpectrumPeakHoldSeries(dataEntity, pocDentifier, samplingMode, dataProvider, dataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection, decibelManualReferenceLevel, spectrumModel.DataSettingMode, spectrumModel.SpecificValueTimestamp);
                    }

                    throw new System.NotSupportedException();
                }
                // The discard pattern matches any DataEntitySeriesDataIdentifier. The series still
                // receives it through dataIdentifier, which was cast to the interface earlier.
                case DataEntitySeriesDataIdentifier _:
                {
                    if (dataItemCollectionGetter.Invoke(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataItemCollections))
                    {
                        if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filterCollection))
                            throw new System.NotSupportedException();
                        var dataProvider = new DataItemSeriesDataProvider(filterCollection, dataIdentifier, dataItemCollections);
                        return new SpectrumSeries(dataEntity, dataIdentifier, dataProvider, dataProvider.SeriesDataItemCollection, analysisParameterManager, stateItemCollection, decibelManualReferenceLevel, spectrumModel.DataSettingMode, spectrumModel.SpecificValueTimestamp);
                    }

                    throw new System.NotSupportedException();
                }
            }

            // This is reached by an identifier that implements IDataEntitySeriesDataIdentifier, as
            // IsApplicable requires, but is neither of the two classes matched above.
            throw new System.NotSupportedException();            
        }

        public int GetFactoryPriority()
        {
            return 1;
        }

        #endregion
    }
}
