/*
 * Turns standard-rate input for one hydro processing block into probe results and layer
 * interpretations, and measures how busy that work keeps the block. The constructor builds one
 * processor per parent of the active entities, and probes under the same layer share one waveform
 * synchronizer. Each ProcessData call runs all probe processors in parallel. It then walks their
 * output in timestamp order, feeding rotor items to every layer processor and forwarding all probe
 * items downstream. Layer results come back separately through the DataProcessed event. Working
 * and running time are collected here and pushed to the shared performance monitor, which OnStart
 * registers with and OnStop leaves.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.Hydro.PostProcessing.EntityProcessors;
using ch.AlraBex.Lantaria.Hydro.PostProcessing.Processors;
using ch.AlraBex.Lantaria.PostProcessing.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;

namespace ch.AlraBex.Lantaria.Hydro.PostProcessing
{
    public class HydroProcessingBlockPostProcessing : Common.PostProcessing.PostProcessing
    {
        #region Members

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroProcessingBlockPostProcessing));

        /// <summary>
        /// The same revolutions-per-waveform value is passed to every synchronizer and to every
        /// probe and flux processor created here.
        /// </summary>
        private const int REVOLUTION_PER_WAVEFORMS = 2;

        /// <summary>
        /// Runs from OnStart until OnStop and restarts at each usage report; it is the denominator
        /// of the usage ratio.
        /// </summary>
        private readonly Stopwatch _runningTime = new Stopwatch();
        /// <summary>
        /// Runs only inside ProcessData, so it sums the processing time between two reports; it is
        /// reset when a report is sent.
        /// </summary>
        private readonly Stopwatch _workingTime = new Stopwatch();
        private readonly List<HydroLayerInterpretationModule> _layerProcessors = new List<HydroLayerInterpretationModule>();
        private readonly List<ProbeProcessor> _probeProcessors = new List<ProbeProcessor>();

        private readonly HydroProcessingBlockBase _hydroProcessingBlock;
        private readonly IPerformanceMonitoringService _performanceMonitoringService;
        private readonly string _clientApplicationInstanceName;
        /// <summary>
        /// At most one flux probe processor is kept, and it stays null when the block has no flux
        /// probe parent, so every use goes through a null check.
        /// </summary>
        private FluxProbeProcessor _fluxProbeEntityProcessor;

        protected override DataCreationFlag ConsumedDataType { get; }
            = DataCreationFlag.StandardRateData;

        #endregion // Members

        #region Properties

        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("c8a2f0c4-e782-42c6-a0fd-283e213a82ae"));
        public override string Name { get; } = @"Hydro Processing Block";
        /// <summary>
        /// Taken from the block's UpdateRate and also handed to the probe and flux processors.
        /// </summary>
        public override TimeSpan MinimumUpdateRate { get; }

        #endregion // Properties

        /// <summary>
        /// All three references are required; the alarm evaluator factory is only passed on to the
        /// base class.
        /// </summary>
        public HydroProcessingBlockPostProcessing(HydroProcessingBlockBase hydroProcessingBlock, 
            IPerformanceMonitoringService performanceMonitoringService, 
            string clientApplicationInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(hydroProcessingBlock, alarmEvaluatorFactoryService)
        {
            _hydroProcessingBlock = hydroProcessingBlock ??
                                    throw new ArgumentNullException(nameof(hydroProcessingBlock));
            _performanceMonitoringService = performanceMonitoringService ??
                                            throw new ArgumentNullException(nameof(performanceMonitoringService));
            _clientApplicationInstanceName = clientApplicationInstanceName ??
                                             throw new ArgumentNullException(nameof(clientApplicationInstanceName));
            MinimumUpdateRate = hydroProcessingBlock.UpdateRate;

            // Has to come after MinimumUpdateRate is set, because the probe and flux processors
            // receive that value in their constructors.
            CreateProcessingControllers();
        }

        /// <summary>
        /// One input packet passes two stages: probes first, then layers fed from this packet's
        /// probe output.
        /// </summary>
        protected override void ProcessData(IConsumedData inputData)
        {
            _workingTime.Start();

            // A ConcurrentBag because the probe processors write into it from several threads at
            // once; it keeps no order, hence the sort by timestamp below.
            var probeOutputDataItems = new ConcurrentBag<ILantariaDataItem>();
            Parallel.ForEach(_probeProcessors, p =>
            {
                p.ProcessDataItems(inputData, probeOutputDataItems);
            });
            // The flux processor runs after the parallel loop, on the calling thread, and writes
            // into the same bag.
            _fluxProbeEntityProcessor?.ProcessDataItems(inputData, probeOutputDataItems);

            // When no probe produced anything, nothing is provided and only the timing step below
            // runs.
            if (probeOutputDataItems.Any())
            {
                // Compute the layer only if there is HydroRotorDataItem
                foreach (var probeOutputDataGroupByDate in probeOutputDataItems.GroupBy(t => t.TimeStamp).OrderBy(t => t.Key))
                {
                    // Only rotor items go to the layer stage, while every item is still forwarded.
                    // Example: a group with one rotor item and two other items at one timestamp
                    // sends one item to the layers and all three downstream.
                    var rotorDataItems = probeOutputDataGroupByDate.OfType<HydroRotorDataItem>();
                    if (rotorDataItems.Any())
                    {
                        var inputDataForLayer = new ConsumedData(probeOutputDataGroupByDate.Key, Identifier,
                            DataCreationFlag.StandardRateData);
                        inputDataForLayer.AddItems(rotorDataItems);

                        // Every layer processor gets the same input object; their results return
                        // through OnProcessorDataProcessed rather than here.
                        Parallel.ForEach(_layerProcessors, x =>
                        {
                            x.ProcessDataItems(inputDataForLayer);
                        });
                    }

                    // Built per timestamp, so each provided packet holds a single timestamp, and
                    // packets are provided oldest first.
                    var dataToProvide = new ConsumedData(probeOutputDataGroupByDate.Key, Identifier,
                        DataCreationFlag.StandardRateData);
                    dataToProvide.AddItems(probeOutputDataGroupByDate);

                    this.ProvideData(dataToProvide);
                }
            }

            _workingTime.Stop();

            // Usage is reported at most once per TimeBetweenRequest of running time; the check
            // only runs at the end of a ProcessData call, so no report goes out while no data
            // arrives.
            if (_runningTime.Elapsed > PerformanceCounterValueGetter.TimeBetweenRequest)
            {
                // Example: 250 ms of work in 1000 ms of running time becomes a usage of 25 in the
                // monitor.
                var workingTime_ms = _workingTime.ElapsedMilliseconds;
                var runningTime_ms = _runningTime.ElapsedMilliseconds;
                HydroProcessingBlockPostProcessingPerformanceMonitor.Instance.UpdateUsageCounter(
                    this, workingTime_ms, runningTime_ms);

                // Both clocks begin a new window together; Reset leaves the working clock stopped
                // until the next ProcessData call starts it.
                _runningTime.Restart();
                _workingTime.Reset();
            }
        }

        /// <summary>
        /// Registers with the monitor first, which throws if this instance is already registered.
        /// It then gives each processor the controllers for its provided entities and starts the
        /// running clock last.
        /// </summary>
        protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            HydroProcessingBlockPostProcessingPerformanceMonitor.Instance.RegisterPostProcessor(
                this, _performanceMonitoringService, _clientApplicationInstanceName);

            if (_fluxProbeEntityProcessor != null)
            {
                _fluxProbeEntityProcessor.SetDataProviderControllers(
                    GetDataProviderControllers(dataProviderEntityControllersProvider,
                        _fluxProbeEntityProcessor.ProvidedEntities));
            }

            foreach (var processor in _probeProcessors)
            {
                processor.SetDataProviderControllers(GetDataProviderControllers(dataProviderEntityControllersProvider, processor.ProvidedEntities));
            }
            foreach (var processor in _layerProcessors)
            {
                processor.SetDataProviderControllers(GetDataProviderControllers(dataProviderEntityControllersProvider, processor.ProvidedEntities));
            }
            _runningTime.Start();
        }

        /// <summary>
        /// Stops the running clock and leaves the monitor; if this was the last registered
        /// instance, the monitor disposes the shared counter.
        /// </summary>
        protected override void OnStop()
        {
            _runningTime.Stop();
            HydroProcessingBlockPostProcessingPerformanceMonitor.Instance.UnregisterPostProcessor(this);
        }

        protected override void OnDispose()
        {
            // Handlers are removed before disposal, so a DataProcessed raised during teardown no
            // longer reaches ProvideData.
            foreach (var processor in _layerProcessors)
            {
                processor.DataProcessed -= OnProcessorDataProcessed;
            }

            _layerProcessors.ForEach(c => c.Dispose());
            _layerProcessors.Clear();
            _probeProcessors.ForEach(c => c.Dispose());
            _probeProcessors.Clear();
            if (_fluxProbeEntityProcessor != null)
            {
                _fluxProbeEntityProcessor.Dispose();
                _fluxProbeEntityProcessor = null;
            }
        }

        /// <summary>
        /// Looks up a controller for each provided entity and logs an error for each one the
        /// provider does not know, so the result can be shorter than the entity list, or empty.
        /// </summary>
        private static IEnumerable<IDataProviderDataEntityController> GetDataProviderControllers(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider, IEnumerable<IDataEntity> providedEntities)
        {
            var result = new List<IDataProviderDataEntityController>();
            
            foreach (var processorDataEntity in providedEntities)
            {
                if (dataProviderEntityControllersProvider.TryGetEntityController(processorDataEntity.Identifier, out var controller))
                {
                    result.Add(controller);
                }
                else
                {
                    _logger.Error("HydroProcessingBlockPostProcessing: Entity Controller not found for Entity " +
                                  processorDataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null) + ".");
                }
            }

            return result;
        }
        
        private void CreateProcessingControllers()
        {
            // Active entities are grouped by their concrete parent, and each group becomes one
            // processor, so several entities under one probe yield a single ProbeProcessor.
            var hasubEntitiesPerParentEntity = _hydroProcessingBlock.GetEntities<HydroDataEntity>().Values
                .Where(e => e.IsActive).GroupBy(e => e.ConcreteParent);

            // Keyed by layer, so all probes whose closest layer is the same get one synchronizer
            // instance.
            var waveformSynchronizerForEachLayer = new Dictionary<IHydroLayer, IWaveformSynchronizer>();
            foreach (var hasubEntitiesOneParent in hasubEntitiesPerParentEntity)
            {
                IWaveformSynchronizer waveformSynchronizer;
                // Searched in the hardware view; null when the parent has no layer above it.
                var parentLayer = hasubEntitiesOneParent.Key.FindClosestParentOfType<IHydroLayer>(ConfigurationView.Hardware);
                if (parentLayer != null)
                {
                    if (!waveformSynchronizerForEachLayer.TryGetValue(parentLayer, out waveformSynchronizer))
                    {
                        waveformSynchronizer = new TachoWaveformSynchronizer(@"HydroLayer-" + parentLayer.Name, REVOLUTION_PER_WAVEFORMS);
                        waveformSynchronizerForEachLayer.Add(parentLayer, waveformSynchronizer);
                    }
                }
                else
                {
                    // Without a layer, the group gets its own synchronizer named after the parent,
                    // shared with no other group.
                    waveformSynchronizer = new TachoWaveformSynchronizer(@"HydroLayer-" + hasubEntitiesOneParent.Key.Name, REVOLUTION_PER_WAVEFORMS);
                }

                switch (hasubEntitiesOneParent.Key)
                {
                    case IHydroProbe hydroProbe:
                        var probeProcessor = new ProbeProcessor(hydroProbe,
                            MinimumUpdateRate, REVOLUTION_PER_WAVEFORMS, waveformSynchronizer);

                        _probeProcessors.Add(probeProcessor);
                        break;

                    case IHydroLayer hydroLayer:
                        // Layer processors get no synchronizer; they work on the rotor items sent
                        // from ProcessData and publish their results through DataProcessed.
                        var layerProcessor = new HydroLayerInterpretationModule(hydroLayer);
                        layerProcessor.DataProcessed += OnProcessorDataProcessed;

                        _layerProcessors.Add(layerProcessor);
                        break;

                    case IHydroFluxProbe hydroFluxProbe:
                        _fluxProbeEntityProcessor = new FluxProbeProcessor(hydroFluxProbe,
                            MinimumUpdateRate, REVOLUTION_PER_WAVEFORMS, waveformSynchronizer);
                        break;

                    default:
                        // Any other parent type aborts construction, so a block whose entities
                        // have an unknown parent cannot be built.
                        throw new NotSupportedException(
                            @"Unsupported HA_SubEntity type:" + hasubEntitiesOneParent.Key.Name);
                }
            }
        }

        /// <summary>
        /// Forwards one layer result, using Data as the timestamp and Data2 as the items; an empty
        /// item list provides nothing.
        /// </summary>
        private void OnProcessorDataProcessed(HydroLayerInterpretationModule sender, EventArgs<DateTime, IEnumerable<ILantariaDataItem>> args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }
            else
            {
                if (args.Data2.Any())
                {
                    var dataToProvide = new ConsumedData(args.Data, Identifier, DataCreationFlag.StandardRateData);
                    dataToProvide.AddItems(args.Data2);

                    ProvideData(dataToProvide);
                } 
            }
        }
    }
}
