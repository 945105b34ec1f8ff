/*
 * Builds a StateSeries for a trend or long-waveform plot of exactly one state entity with a state
 * identifier. IsApplicable screens the inputs, and CreateSeries depends on that screening for its
 * casts.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Plot.Series.SeriesFactories
{
    public class StateSeriesFactory : ISeriesFactory
    {
        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Length is tested before Single(), so an empty or multi-entity array yields false
            // instead of throwing.
            var isApplicable = entities.Length == 1 && entities.Single() is ILantariaStateEntity && 
                (seriesDocumentModel.Type is TrendPlotType || seriesDocumentModel.Type is LongWaveformPlotType);

            return isApplicable && identifier is IStateEntitySeriesDataIdentifier;
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection)
        {
            // Single() and both casts succeed only for inputs that passed IsApplicable.
            var stateEntity = (ILantariaStateEntity)entities.Single();
            var identifierTyped = (IStateEntitySeriesDataIdentifier)identifier;

            // The third argument is null, and the getter, document model and analysis parameter
            // manager go unused.
            return new StateSeries(stateEntity, identifierTyped, null, stateItemCollection);
        }

        public int GetFactoryPriority()
        {
            return 1;
        }
    }
}
