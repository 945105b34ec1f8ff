/*
 * Keeps a process-wide, lock-guarded list of ISeriesFactory instances and picks one of them to
 * build each series. TryBuildSeries asks every registered factory whether it applies, takes the
 * applicable one with the highest priority, and lets it create the series outside the lock.
 * Afterwards, any float phase dimension of the result gets the phase rectifier from the general
 * plot settings.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SeriesFactoryManager
    {
        #region Fields

        /// <summary>
        /// Every method touches this list only while holding _lock; RegisterFactory does not check
        /// for duplicates, so the same factory can appear more than once.
        /// </summary>
        private readonly List<ISeriesFactory> _factories = new List<ISeriesFactory>();
        private readonly object _lock = new object();

        #endregion

        #region Ctors

        private SeriesFactoryManager()
        { 
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created once by the static initializer; the private constructor leaves this as the only
        /// instance.
        /// </summary>
        public static SeriesFactoryManager Instance
        {
            get;
        } = new SeriesFactoryManager();

        #endregion

        #region Public methods

        public void RegisterFactory(ISeriesFactory factory)
        {
            lock (_lock)
            {
                _factories.Add(factory);
            }
        }

        public void UnregisterFactory(ISeriesFactory factory)
        {
            lock (_lock)
            {
                // List.Remove drops only the first occurrence, so a factory registered twice is
                // still registered once after one call.
                if (_factories.Contains(factory))
                {
                    _factories.Remove(factory);
                }
            }
        }

        public bool TryBuildSeries(
            DataItemCollectionGetter dataItemCollectionGetter, 
            SeriesDocumentModel seriesDocumentModel,
            IEntitySeriesDataIdentifier identifier, 
            ILantariaEntity[] entities, 
            IAnalysisParameterManager analysisParameterManager, 
            StateItemCollection stateItemCollection, 
            out IDataSeries series)
        {
            ISeriesFactory factory;
            lock (_lock)
            {
                // IsApplicable and GetFactoryPriority run under the lock. OrderByDescending is a
                // stable sort, so among equal priorities the first-registered factory wins; with
                // scalar (1) and phasor (2) both applicable, for example, the phasor factory is
                // chosen.
                factory = _factories.Where(f => f.IsApplicable(seriesDocumentModel, entities, identifier)).OrderByDescending(f => f.GetFactoryPriority()).FirstOrDefault();
            }

            if (factory == null)
            {
                series = null;
                return false;
            }

            // Runs outside the lock, so a slow factory does not hold up registration; exceptions
            // thrown by CreateSeries reach the caller, and series is left unassigned on the way.
            series = factory.CreateSeries(dataItemCollectionGetter, seriesDocumentModel, entities, identifier, analysisParameterManager, stateItemCollection);

            // The null-conditional indexer handles a factory that returns null, as the correlation
            // factory can; in that case no rectifier is set and true is still returned, with
            // series null.
            var phaseDimension = series?[SeriesDimensionType.Phase] as ISeriesDimensionFloat;
            if (phaseDimension != null)
            {
                phaseDimension.Rectifier = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.PhaseRectifier;
            }

		    return true;
	    }

		#endregion
    } 
}
