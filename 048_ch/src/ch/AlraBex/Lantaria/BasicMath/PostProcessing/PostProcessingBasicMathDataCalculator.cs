/*
 * Evaluates the entity's MTX math expression over values drawn from input data items and raises
 * DataCalculated with the resulting item. The constructor binds the subclass-supplied variable
 * extractors to one shared evaluation context and creates a value cache for each of their Zalveria
 * variables. It also sets up an items synchronizer that groups consumed data from the input
 * entities into time slots, and each synchronized slot triggers TryCalculate. When there are no
 * extractors, ResetCalculator instead starts a thread that calculates at instants aligned on the
 * entity update rate. SetDataProviderController must be called before PerformProcessing or any
 * calculation, because _controller is used without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Items;
using ch.AlraBex.Lantaria.Data.BasicMath;
using ch.AlraBex.Lantaria.Threading;
using System.Threading;
using JalraVik;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

internal abstract class PostProcessingBasicMathDataCalculator<A> : CalculatedDataController<A>
    where A : StaticDataEntity
{
    #region constants

    /// <summary>
    /// Time (in seconds) the HK value is stored in the HK value cache.
    /// </summary>
    private const double CACHE_DURATION = 10;

    #endregion

    #region fields

    /// <summary>
    /// Controller of the associated DataEntity object.
    /// </summary>
    private IDataProviderDataEntityController _controller;

    /// <summary>
    /// Evaluator engine for the MTX expression.
    /// </summary>
    private readonly TMtxExpression _evaluatorExpression;

    /// <summary>
    /// Object used to synchronize consumed items from different sources
    /// </summary>
    private readonly ItemsSynchronizer _itemsSynchronizer;

    /// <summary>
    /// Mutex used to synchronize evaluation of MTX expression.
    /// </summary>
    private readonly object _computingLock;

    /// <summary>
    /// Object providing the required MTX functions implementation.
    /// </summary>
    private readonly LantariaJalraVikFunctions _lantariaJalraVikFunctions;

    /// <summary>
    /// Dictionary of the caches to store housekeeping values.
    /// </summary>
    private readonly Dictionary<string, ValueCache> _valueCaches;

    /// <summary>
    /// MTX expression evaluation context.
    /// </summary>
    private readonly TExprContext _context;

    /// <summary>
    /// Thread in charge of periodically evaluating the expression when there is no variable extractor.
    /// </summary>
    private MonitoredThread _noVariableUpdaterThread;

    /// <summary>
    /// Stays null until ResetCalculator runs with no extractors, and StopNoVariableUpdaterThread
    /// treats null as "no thread was started".
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;

    /// <summary>
    /// List of <see cref="StaticVariableExtractor"/> objects used to extract the computation variables from a static
    /// data item.
    /// </summary>
    private readonly Dictionary<IStaticDataEntity, IList<StaticVariableExtractor>> _variableExtractors;

    #endregion

    protected PostProcessingBasicMathDataCalculator(A entity) : base(entity)
    {
        _computingLock = new object();
        _valueCaches = new Dictionary<string, ValueCache>();

        // This abstract method is called from the base constructor, so an override runs before the
        // derived constructor body and cannot rely on fields that body assigns.
        _variableExtractors = CreateVariableExtractors();

        // Create the expression evaluation context and load the entity expression
        _context = new TExprContext { Expression = entity.TrimmedMathExpression };

        // Initialize the extractors
        _variableExtractors.SelectMany(ve => ve.Value).ForEach(ve => ve.Initialize(_context));

        // Create value cache variables
        _variableExtractors
            .SelectMany(ve => ve.Value)
            .SelectMany(e => e.GetZalveriaVariables())
            .ForEach(v => _valueCaches.Add(v.VarName, new ValueCache(TimeSpan.FromSeconds(CACHE_DURATION))));

        // The caches must exist before the functions are registered, because the cache dictionary
        // is handed to them here and also passed to the extractors in TryCalculate. Two extractors
        // reporting the same VarName make Dictionary.Add throw in the step above.
        _evaluatorExpression = new TMtxExpression();

        _lantariaJalraVikFunctions = new LantariaJalraVikFunctions();
        _lantariaJalraVikFunctions.RegisterFunctionsForProcessing(_evaluatorExpression, _context, _valueCaches);

        // One identifier per input entity key, in the dictionary's enumeration order.
        InputDataEntitiesIdentifiers = _variableExtractors.Select(ve => ve.Key.Identifier).ToList();

        // The name embeds the entity's hardware hierarchy string so this synchronizer can be told
        // apart from others.
        _itemsSynchronizer = new ItemsSynchronizer(_variableExtractors.Select(ve => ve.Key).ToList(),
            $"{nameof(ItemsSynchronizer)} for {entity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _)}",
            TimeSpan.FromSeconds(CACHE_DURATION));
        _itemsSynchronizer.TimeSlotSynchronized += OnItemsSynchronizerTimeSlotSynchronized;
    }

    /// <summary>
    /// Unsubscribing first stops events from a replaced controller from clearing this calculator's
    /// synchronizer.
    /// </summary>
    public override void SetDataProviderController(IDataProviderDataEntityController controller)
    {
        // Release the current controller before assigning a new one. 
        if (_controller != null)
        {
            _controller.IsUsedChanged -= OnControllerIsUsedChanged;
        }

        _controller = controller ?? throw new ArgumentNullException(nameof(controller));
        _controller.IsUsedChanged += OnControllerIsUsedChanged;
    }

    public override void PerformProcessing(IConsumedData consumedData)
    {
        // Data arriving while the controller is unused is dropped rather than queued.
        if (_controller.IsUsed)
        {
            _itemsSynchronizer.SetConsumedData(consumedData);
        }
    }

    /// <summary>
    /// The order matters: the old thread is joined before the caches are reset, so it cannot
    /// calculate against caches that are being cleared.
    /// </summary>
    public override void ResetCalculator()
    {
        // Halt output data generator thread if it is running.
        StopNoVariableUpdaterThread();

        // Reset caches for the current timestamp.
        foreach (var cache in _valueCaches.Values)
        {
            cache.ResetCache();
        }

        // If there is no variable extractor, then start the periodic generator thread.
        if (!_variableExtractors.Any())
        {
            // A fresh source is created on each reset because a cancelled source cannot be reused.
            _cancellationTokenSource = new CancellationTokenSource();

            _noVariableUpdaterThread = new MonitoredThread(NoVariableUpdaterThread, "NoVariable updater", false);
            _noVariableUpdaterThread.Thread.Start();
        }
    }

    /// <summary>
    /// Stopping the thread first ensures it raises no further events after the synchronizer is
    /// disposed.
    /// </summary>
    public override void Dispose()
    {
        // Halt output data generator thread if it is running.
        StopNoVariableUpdaterThread();

        _itemsSynchronizer.Dispose();
        _variableExtractors.Clear();
    }

    public override event EventHandler<IDataCalculator, EventArgs<ILantariaDataItem>> DataCalculated;

    public override IEnumerable<ILantariaDataEntityIdentifier> InputDataEntitiesIdentifiers { get; }

    protected abstract Dictionary<IStaticDataEntity, IList<StaticVariableExtractor>> CreateVariableExtractors();

    protected abstract ILantariaStaticDataItem CreateItem(DateTime timeStamp, TValueRec resultValue, DataFlags flags);

    private void NoVariableUpdaterThread()
    {
        while (!_cancellationTokenSource.IsCancellationRequested)
        {
            var timeEnter = LantariaEnvironment.Instance.Now;
            var nextInstant = timeEnter.GetNextAlignedOn(DataEntity.UpdateRate);
            var waitPeriod = nextInstant - timeEnter;

            // WaitOne returns true when cancellation is signalled, so the loop re-checks the token
            // and exits without calculating.
            if (_cancellationTokenSource.Token.WaitHandle.WaitOne(waitPeriod))
            {
                continue;
            }

            // The empty dictionary is enough here: with no extractors, TryCalculate's input loop
            // does nothing and sets no missing-input flags.
            if (TryCalculate(nextInstant, new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>(), out var calculatedItem))
            {
                DataCalculated?.Invoke(this, new EventArgs<ILantariaDataItem>(calculatedItem));
            }
        }
    }

    private void StopNoVariableUpdaterThread()
    {
        if (_cancellationTokenSource == null)
        {
            return;
        }

        _cancellationTokenSource.Cancel();
        _noVariableUpdaterThread.Thread.Join();
    }

    private bool TryCalculate(DateTime timeStamp,
        IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems, out ILantariaDataItem calculatedItem)
    {
        // When the timestamp does not fit the required update rate, the method returns false with
        // a null item, and both callers then raise no event.
        if (!_controller.MatchRequiredUpdateRate(timeStamp))
        {
            calculatedItem = null;

            return false;
        }

        var flags = DataFlags.NoFlag;

        foreach (var variableExtractor in _variableExtractors)
        {
            // A missing or null item still updates every extractor with null, so its variables do
            // not keep the previous slot's input, and the quality check is skipped. Flags
            // accumulate across inputs: for example, one missing and one bad input give
            // MissingInputVariable | BadInputVariable.
            if (!dataItems.TryGetValue(variableExtractor.Key.Identifier, out var dataItem) || dataItem == null)
            {
                foreach (var e in variableExtractor.Value)
                {
                    e.UpdateSourceValues(timeStamp, null, _valueCaches);
                }

                flags |= DataFlags.MissingInputVariable;

                continue;
            }

            foreach (var e in variableExtractor.Value)
            {
                e.UpdateSourceValues(timeStamp, dataItem, _valueCaches);
            }

            // Any other quality adds no flag.
            switch (dataItem.Quality)
            {
                case LantariaQuality.Uncertain:
                    flags |= DataFlags.UncertainInputVariable;
                    break;
                case LantariaQuality.Bad:
                    flags |= DataFlags.BadInputVariable;
                    break;
            }
        }

        ILantariaStaticDataItem result;

        try
        {
            // The evaluator, context and function state are shared between synchronizer callbacks
            // and the updater thread, so only one evaluation may run at a time.
            lock (_computingLock)
            {
                // PrepareExecution and FinishExecution bracket each evaluation. The context is
                // loaded and compiled afresh on every call and cleared afterwards, and a null
                // result from FinishExecution means the functions reported no flags.
                _lantariaJalraVikFunctions.PrepareExecution(timeStamp);

                _evaluatorExpression.LoadContext(_context);
                _evaluatorExpression.Compile();

                var evaluationResult = _evaluatorExpression.EvaluateCompiled();

                _evaluatorExpression.ClearAll();

                var mathFunctionExecutionFlags = _lantariaJalraVikFunctions.FinishExecution();

                if (mathFunctionExecutionFlags != null)
                {
                    flags |= mathFunctionExecutionFlags.Value;
                }

                result = CreateItem(timeStamp, evaluationResult, flags);
            }
        }
        catch (EMtxParseError ex)
        {
            Logger.Warning(ex, "Error while calculating value for {0} {1} ({2})",
                DataEntity.Name, timeStamp);

            flags |= DataFlags.CalculationFailure;
            // A failed calculation still yields an item, with a null value and CalculationFailure,
            // and returns true, so an event is raised for it.
            result = CreateItem(timeStamp, null, flags);
        }

        calculatedItem = result;

        return true;
    }

    private void OnItemsSynchronizerTimeSlotSynchronized(object sender,
        SynchronizationEventArgs synchronizationEventArgs)
    {
        if (!TryCalculate(synchronizationEventArgs.TimeStamp, synchronizationEventArgs.DataItems,
                out var calculatedItem))
        {
            return;
        }

        DataCalculated?.Invoke(this, new EventArgs<ILantariaDataItem>(calculatedItem));
    }

    private void OnControllerIsUsedChanged(object sender, IEntityController entityController)
    {
        // Becoming unused discards the synchronizer's pending data, while becoming used again
        // needs no action here.
        if (!entityController.IsUsed)
        {
            _itemsSynchronizer.ClearData();
        }
    }
}
