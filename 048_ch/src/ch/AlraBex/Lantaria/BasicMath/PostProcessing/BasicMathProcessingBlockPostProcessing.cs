/*
 * Turns each consumed data batch into derived data by running one calculator per active entity of
 * the processing block, and measures how busy it is. The constructor builds the calculators and
 * subscribes to their DataCalculated event. OnStart resets each one, links it to its provider
 * controller, registers with the shared usage counter and starts the running-time stopwatch.
 * ProcessData runs all calculators in parallel, buffers the items they raise, then forwards them
 * grouped by time stamp. OnStop unregisters from the usage counter, and OnDispose disposes the
 * calculators.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

public class BasicMathProcessingBlockPostProcessing
    :
        Common.PostProcessing.PostProcessing
{
    /// <summary>
    /// True only while ProcessData runs; the event handler reads it to choose between buffering and
    /// forwarding at once.
    /// </summary>
    private bool _isProcessingData;
    /// <summary>
    /// Wall-clock time since start or since the last usage report; working time is measured against
    /// this window.
    /// </summary>
    private readonly Stopwatch _runningTime = new Stopwatch();
    private readonly Stopwatch _workingTime = new Stopwatch();

    private IEnumerable<IDataCalculator> _calculators;

    private readonly ProcessingBlock _processingBlock;
    private readonly IPerformanceMonitoringService _performanceMonitoringService;
    private readonly string _clientApplicationInstanceName;
    /// <summary>
    /// Buffer for items raised during ProcessData; guarded by locking the list itself because
    /// calculators may raise events from parallel threads.
    /// </summary>
    private readonly List<ILantariaDataItem> _receivedDataItems = new List<ILantariaDataItem>();

    public override TimeSpan MinimumUpdateRate { get; }

    protected override DataCreationFlag ConsumedDataType { get; } = DataCreationFlag.StandardRateData;
    
    public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("2d6f3e19-a7ea-4080-b44d-6c7af57e30db"));

    /// <summary>
    /// Gets a value indicating the name of the processing block.
    /// </summary>
    public override string Name { get; } = "BasicMathPostProcessing";

    public BasicMathProcessingBlockPostProcessing(ProcessingBlock processingBlock,
                                            IPerformanceMonitoringService performanceMonitoringService,
                                            string clientApplicationInstanceName,
                                            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
        : base(processingBlock, alarmEvaluatorFactoryService)
    {
        _processingBlock = processingBlock ?? throw new ArgumentNullException(nameof(processingBlock));
        _performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException(nameof(performanceMonitoringService));
        _clientApplicationInstanceName = clientApplicationInstanceName ?? throw new ArgumentNullException(nameof(clientApplicationInstanceName));
        MinimumUpdateRate = processingBlock.UpdateRate;

        CreateCalculators();
    }

    protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        PostProcessorUsageCounter.Instance.RegisterPostProcessor(this, _performanceMonitoringService, _clientApplicationInstanceName);
        
        foreach (var calculator in _calculators)
        {
            calculator.ResetCalculator();
                            
            IDataProviderDataEntityController controller;
            if (dataProviderEntityControllersProvider.TryGetEntityController(calculator.ProvidedDataEntity.Identifier, out controller))
            {
                calculator.SetDataProviderController(controller);
            }
            else
            {
                // A missing controller is only logged; the calculator keeps running without one
                // and the remaining calculators are still wired.
                _logger.Error("Controller for data entity {0} not found.", calculator.ProvidedDataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _));
            }
        }
                        
        _runningTime.Start();
    }

    protected override void OnStop()
    {
        _runningTime.Stop();
        PostProcessorUsageCounter.Instance.UnregisterPostProcessor(this);
    }
                
    protected override void OnDispose() 
    {
        _calculators.ForEach(c => c.Dispose());
        _calculators = null;
    }

    protected override void ProcessData(IConsumedData inputData)
    {
        // Set before the calculators run so that every item they raise during this call is
        // buffered rather than forwarded one by one.
        _isProcessingData = true;

        _workingTime.Start();
        // Calculators run concurrently, so DataCalculated can fire on several threads at once;
        // OnCalculatorDataCalculated locks the shared list for this reason.
        Parallel.ForEach(_calculators, calculator => calculator.PerformProcessing(inputData));

        ILantariaDataItem[] dataItems;
        // Copy and clear under the lock so items added by late events are not lost between the
        // copy and the clear.
        lock (_receivedDataItems)
        {
            dataItems = _receivedDataItems.ToArray();
            _receivedDataItems.Clear();
        }
        // Items sharing a time stamp are forwarded as one batch, in ascending time order; for
        // example, items at t1, t2, t1 give two batches: t1 with two items, then t2 with one.
        var groups = dataItems.GroupBy(i => i.TimeStamp).OrderBy(i => i.Key);
        foreach (var group in groups)
        {
            var consumedData = new ConsumedData(group.Key, Identifier, DataCreationFlag.StandardRateData);
            consumedData.AddItems(group);
            ProvideData(consumedData);
        }

        _workingTime.Stop();

        // Usage is reported once per interval; for example, 250 ms of work in a 1000 ms window
        // gives 25 (%), after which both stopwatches start a new window.
        if (_runningTime.Elapsed > PerformanceCounterValueGetter.TimeBetweenRequest)
        {
            var workingTime = _workingTime.ElapsedMilliseconds;
            var runningTime = _runningTime.ElapsedMilliseconds;
            PostProcessorUsageCounter.Instance.UpdateUsageCounter(this, workingTime, runningTime);
            _runningTime.Restart();
            _workingTime.Reset();
        }

        _isProcessingData = false;
    }

    private void CreateCalculators()
    {
        // Only active entities get a calculator; ToArray fixes the set, so later enumerations
        // reuse these instances and their event subscriptions instead of creating new ones.
        _calculators = _processingBlock.Entities.Where(e => e.IsActive).Select(CalculatedDataControllerFactory.Create).ToArray();
                
        foreach (var calculator in _calculators)
        {
            calculator.DataCalculated += OnCalculatorDataCalculated;
        }
    }

    /// <summary>
    /// Outside ProcessData each item is forwarded at once as its own single-item batch; it is still
    /// done under the lock so it cannot interleave with a buffer flush.
    /// </summary>
    private void OnCalculatorDataCalculated(IDataCalculator sender, EventArgs<ILantariaDataItem> args)
    {
        lock (_receivedDataItems)
        {
            if (_isProcessingData)
            {
                _receivedDataItems.Add(args.Data);
                return;
            }
                            
            var consumedData = new ConsumedData(args.Data.TimeStamp, Identifier, DataCreationFlag.StandardRateData);
            consumedData.AddItem(args.Data);
            ProvideData(consumedData);
        }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PerformanceCounterValueGetter));
}
