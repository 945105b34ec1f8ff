/*
 * Hosts a configured CM processing block as a post-processor that turns synchronized input items
 * into derived items and publishes them again. The constructor builds one controller per active
 * processing, sorts the controllers by SortIndex and gathers the source entities of their treated
 * entities for an ItemsSynchronizer. ProcessData hands each consumed item to that synchronizer,
 * whose time-slot event runs the controllers in order and provides their outputs grouped by time
 * stamp. OnStart subscribes to the providers of the block's source entities and starts the usage
 * timer, and OnStop undoes both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ch.AlraBex.Lantaria.Cm.PostProcessing.BandAggregationExtraction;
using ch.AlraBex.Lantaria.Cm.PostProcessing.PeakHold;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Items;

namespace ch.AlraBex.Lantaria.Cm.PostProcessing
{
    /// <summary>
    /// CmProcessingBlockPostProcessing
    /// </summary>
    public class CmProcessingBlockPostProcessing : ch.AlraBex.Lantaria.Common.PostProcessing.PostProcessing
    {
        /// <summary>
        /// Filled by CreateProcessingControllers and kept sorted by ascending SortIndex; disposed
        /// and cleared in OnDispose.
        /// </summary>
        private List<ICmProcessingController> m_processingControllers;
        /// <summary>
        /// Set only between OnStart and OnStop; ClearEntityControllers disposes each controller and
        /// sets the field back to null.
        /// </summary>
        private IEnumerable<IDataConsumerDataEntityController> m_dataConsumerDataEntityControllers;
        /// <summary>
        /// Sum of the controllers' OutputCount values, used only as the initial capacity of each
        /// slot's output list.
        /// </summary>
        private int m_outputCount;
        private readonly CmProcessingBlock m_processingBlock;
        private readonly IPerformanceMonitoringService m_performanceMonitoringService;
        private readonly string m_clientApplicationInstanceName;
        /// <summary>
        /// Distinct source entities of all treated entities, passed to the ItemsSynchronizer as the
        /// entities it synchronizes.
        /// </summary>
        private readonly List<IDataEntity> m_inputDataEntities = new List<IDataEntity>();
        /// <summary>
        /// Running time spans from OnStart to the next counter report, while working time adds up
        /// only the time spent inside slot handlers.
        /// </summary>
        private readonly Stopwatch m_runningTime = new Stopwatch();
        private readonly Stopwatch m_workingTime = new Stopwatch();
        private readonly ItemsSynchronizer m_itemsSynchronizer;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CmProcessingBlockPostProcessing));
        /// <inheritdoc/>
        protected override DataCreationFlag ConsumedDataType { get; } = DataCreationFlag.StandardRateData;
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("46eee4f8-eb02-11dd-9461-f0dd56d89593"));
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name { get; } = "CmProcessingPostProcessing";
        public override TimeSpan MinimumUpdateRate { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="CmProcessingBlockPostProcessing"/>.
        /// </summary>
        public CmProcessingBlockPostProcessing(
            CmProcessingBlock processingBlock,
            IPerformanceMonitoringService performanceMonitoringService,
            string clientApplicationInstanceName,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(processingBlock, alarmEvaluatorFactoryService)
        {
            if (processingBlock == null)
            {
                throw new ArgumentNullException(nameof(processingBlock));
            }
            if (performanceMonitoringService == null)
            {
                throw new ArgumentNullException(nameof(performanceMonitoringService));
            }
            if (clientApplicationInstanceName == null)
            {
                throw new ArgumentNullException(nameof(clientApplicationInstanceName));
            }

            m_processingBlock = processingBlock;
            m_performanceMonitoringService = performanceMonitoringService;
            m_clientApplicationInstanceName = clientApplicationInstanceName;

            MinimumUpdateRate = processingBlock.UpdateRate;

            // The order matters: sorting and dependency collection read the controller list, and
            // the synchronizer below takes the input entity list, so both must be complete first.
            CreateProcessingControllers();
            SortProcessingControllers();
            SetEntityDependencies();

            m_itemsSynchronizer = new ItemsSynchronizer(m_inputDataEntities, "CmProcessingBlockPostProcessing_" + processingBlock.Name, TimeSpan.FromSeconds(10));
            m_itemsSynchronizer.TimeSlotSynchronized += OnItemsSynchronizerTimeSlotSynchronized;
        }

        #region CnProcessingPostProcessing overridden methods

        /// <inheritdoc/>
        protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            // Paired with UnregisterPostProcessor in OnStop; usage counter updates from slot
            // handlers refer to this registered instance.
            CmPostProcessingPerformanceCounters.Instance.RegisterPostProcessor(this, m_performanceMonitoringService, m_clientApplicationInstanceName);
            CreateEntityControllers();
            foreach (var controller in m_dataConsumerDataEntityControllers)
            {
                // Each subscribed input is marked as used and given the block's update rate as its
                // required rate.
                controller.IsUsed = true;
                controller.RequiredUpdateRate = MinimumUpdateRate;
            }
            m_runningTime.Start();
        }

        /// <inheritdoc/>
        protected override void OnStop()
        {
            ClearEntityControllers();
            m_runningTime.Stop();
            CmPostProcessingPerformanceCounters.Instance.UnregisterPostProcessor(this);
        }

        /// <inheritdoc/>
        protected override void OnDispose()
        {
            m_processingControllers.ForEach(c => c.Dispose());
            m_processingControllers.Clear();
            m_itemsSynchronizer.Dispose();
        }

        /// <inheritdoc/>
        protected override void ProcessData(IConsumedData inputData)
        {
            // Nothing is computed here; the work happens in
            // OnItemsSynchronizerTimeSlotSynchronized when the synchronizer raises
            // TimeSlotSynchronized.
            m_itemsSynchronizer.SetConsumedData(inputData);
        }

        #endregion

        private void CreateProcessingControllers()
        {
            m_processingControllers = new List<ICmProcessingController>();

            // Inactive processings get no controller and add nothing to the output count.
            foreach (var activeProcessing in m_processingBlock.Processings.Where(p => p.IsActive))
            {
                var processingController = CreateProcessingController(activeProcessing);
                m_processingControllers.Add(processingController);
                m_outputCount += processingController.OutputCount;
            }
        }

        /// <summary>
        /// Maps each processing configuration type to its controller; any other type throws
        /// NotSupportedException and aborts construction.
        /// </summary>
        private ICmProcessingController CreateProcessingController(CmProcessing processing)
        {
            if (processing is CmSpectralBandsProcessing spectralBandsProcessing)
            {
                return new SpectralBandsProcessingController(spectralBandsProcessing);
            }
            if (processing is CmSpectralLinesProcessing spectralLinesProcessing)
            {
                return new SpectralLinesProcessingController(spectralLinesProcessing);
            }
            if (processing is CmPeakHoldProcessing peakHoldProcessing)
            {
                return new CmPeakHoldProcessingController(peakHoldProcessing);
            }

            throw new NotSupportedException();
        }

        private void CreateEntityControllers()
        {
            var controllers = new List<IDataConsumerDataEntityController>();
            // Collects the distinct source entities of every entity in the block, skipping those
            // this post-processor provides itself and any that are not active.
            var sourceEntities = m_processingBlock.GetEntities<IDataEntity>().SelectMany(e => e.Value.SourceEntities)
                .Distinct()
                .OfType<IDataEntity>()
                .Where(e => !ProvidedEntities.ContainsKey(e.Identifier) && e.ActivationState == ActivationState.Active)
                .ToArray();
            for (int i = 0; i < sourceEntities.Length; i++)
            {
                var sourceEntity = sourceEntities[i];
                // SingleOrDefault throws InvalidOperationException if two providers list the same
                // entity. If no provider lists it, only an error is logged and no controller is
                // created, so startup continues.
                var provider = DataConsumerEntityControllers.RegisteredDataProviders
                    .SingleOrDefault(p => p.ProvidedEntities.ContainsKey(sourceEntity.Identifier));
                if (provider != null)
                {
                    controllers.Add(DataConsumerEntityControllers.GetController(provider, sourceEntity.Identifier, DataCreationFlag.StandardRateData));
                }
                else
                {
                    _logger.Error(
                        "Required data entity '{0}' was not registered by any of the available providers.",
                        sourceEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _));
                }
            }
            m_dataConsumerDataEntityControllers = controllers;
        }

        private void ClearEntityControllers()
        {
            m_dataConsumerDataEntityControllers.ForEach(c => c.Dispose());
            m_dataConsumerDataEntityControllers = null;
        }

        private void SortProcessingControllers()
        {
            // Sorts by ascending SortIndex, so index 1 controllers run before index 2; List.Sort
            // is not stable, so controllers with equal indices keep no fixed order.
            m_processingControllers.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
        }

        private void SetEntityDependencies()
        {
            foreach (var processingController in m_processingControllers)
            {
                // Only treated entities contribute inputs, and each source entity is added once;
                // for example, two extractions on the same spectrum add it a single time.
                foreach (var entity in processingController.TreatedEntities)
                {
                    foreach (var sourceEntity in entity.SourceEntities.OfType<IDataEntity>())
                    {
                        if (!m_inputDataEntities.Contains(sourceEntity))
                        {
                            m_inputDataEntities.Add(sourceEntity);
                        }
                    }
                }
            }
        }

        private void OnItemsSynchronizerTimeSlotSynchronized(object sender, SynchronizationEventArgs e)
        {
            m_workingTime.Start();
                // Slots without a non-null spectrum item are skipped entirely, although their
                // working time is still measured.
                if (e.DataItems.Any(d => d.Value != null && d.Value.DataType.Equals(DataType.Spectrum)))
                {
                    var outputDataItems = new List<ILantariaDataItem>(m_outputCount);
                    foreach (var processingController in m_processingControllers)
                    {
                        // Every controller appends to one shared list, in sorted controller order.
                        processingController.PerformProcessing(e.TimeStamp, e.DataItems, outputDataItems);
                    }
                    // Outputs are grouped by time stamp and provided oldest first, one
                    // ConsumedData per distinct stamp. For example, items at t1, t2, t1 become two
                    // packets: t1 with two items, then t2.
                    foreach (var group in outputDataItems.GroupBy(i => i.TimeStamp).OrderBy(g => g.Key).ToArray())
                    {
                        var consumedData = new ConsumedData(group.Key, Identifier, DataCreationFlag.StandardRateData);
                        consumedData.AddItems(group);
                        ProvideData(consumedData);
                    }
                }
            m_workingTime.Stop();

            // Once running time passes the counter request interval, the working time is reported
            // against it and both stopwatches start over. For example, 150 ms of working time
            // within 1000 ms of running time sends 150 and 1000.
            if (m_runningTime.Elapsed > PerformanceCounterValueGetter.TimeBetweenRequest)
            {
                var workingTime = m_workingTime.ElapsedMilliseconds;
                var runningTime = m_runningTime.ElapsedMilliseconds;
                CmPostProcessingPerformanceCounters.Instance.UpdateUsageCounter(this, workingTime, runningTime);
                m_runningTime.Restart();
                m_workingTime.Reset();
            }
        }
    }
}
