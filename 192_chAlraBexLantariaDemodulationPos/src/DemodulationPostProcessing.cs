/*
 * Runs demodulation post-processing on standard-rate input: each consumed batch goes to a main
 * demodulation processor and then a crest-factor processor, which add their results to one shared
 * bag, and the results are re-emitted as one data packet per timestamp. Both processors are built
 * in the constructor from the demodulation provider, receive their data provider entity
 * controllers in OnStart, and are disposed in OnDispose. The entities declared to the base class
 * are the provider's active data, event and state entities.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.PostProcessing.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing;

public class DemodulationPostProcessing
    : Common.PostProcessing.PostProcessing
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DemodulationPostProcessing));

    private readonly IDemodulationProvider _demodulationProvider;

    protected override DataCreationFlag ConsumedDataType => DataCreationFlag.StandardRateData;

    /// <summary>
    /// Delegates to the provider's update rate on each access rather than caching it.
    /// </summary>
    public override TimeSpan MinimumUpdateRate => _demodulationProvider.UpdateRate;

    public override string Name => nameof(DemodulationPostProcessing);

    /// <summary>
    /// This fixed GUID identifies the handler and is also stamped on every packet produced in
    /// ProcessData.
    /// </summary>
    public override DataHandlerIdentifier Identifier { get; } = new(new Guid("AE1E485F-A5E8-49AE-B804-F1FA1C516168"));

    public DemodulationPostProcessing(
        IDemodulationProvider demodulationProvider,
        IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
        : base(demodulationProvider.GetProvidedEntities(), Enumerable.Empty<IPoint>(), alarmEvaluatorFactoryService)
    {
        // Must be assigned before CreateProcessingControllers, which passes this field to both
        // processor constructors; the base constructor call above uses the parameter directly
        // because the field is not set yet at that point.
        _demodulationProvider = demodulationProvider;

        CreateProcessingControllers();
    }

    private DemodulationMainProcessor _demodulationMainProcessor;
    private CrestFactorProcessor _crestFactorProcessor;

    protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        // Each processor gets only the controllers for its own ProvidedEntities; entities without
        // a controller are logged and left out, so a processor may receive fewer controllers than
        // entities.
        _demodulationMainProcessor.SetDataProviderControllers(GetDataProviderControllers(dataProviderEntityControllersProvider, _demodulationMainProcessor.ProvidedEntities));
        _crestFactorProcessor.SetDataProviderControllers(GetDataProviderControllers(dataProviderEntityControllersProvider, _crestFactorProcessor.ProvidedEntities));
    }

    protected override void OnStop()
    {
        // Nothing specific to do when stopping post processing
    }

    protected override void ProcessData(IConsumedData inputData)
    {
        // A ConcurrentBag accepts adds from several threads; because it keeps no order, the items
        // are regrouped by timestamp below.
        var processedItems = new ConcurrentBag<ILantariaDataItem>();
        _demodulationMainProcessor.ProcessDataItems(inputData, processedItems);
        _crestFactorProcessor.ProcessDataItems(inputData, processedItems);

        // Nothing is provided downstream when neither processor produced an item.
        if (!processedItems.Any()) return;

        //At this stage, the items are grouped by their timestamp again
        var outputData = processedItems.GroupBy(t => t.TimeStamp).OrderBy(t => t.Key);

        // Groups are sorted by ascending timestamp, so packets go out oldest first; for example
        // items at t2, t1, t2 yield a packet for t1 with one item, then one for t2 with two.
        foreach (var items in outputData)
        {
            // Each packet carries this post-processing's Identifier and the same StandardRateData
            // flag it consumes.
            var produced = new ConsumedData(items.Key, Identifier, ConsumedDataType);
            produced.AddItems(items);
            ProvideData(produced);
        }
    }

    protected override void OnDispose()
    {
        // Null-conditional calls let disposal run even if a processor field was never set.
        _demodulationMainProcessor?.Dispose();
        _crestFactorProcessor?.Dispose();
    }

    private void CreateProcessingControllers()
    {
        _demodulationMainProcessor = new DemodulationMainProcessor(_demodulationProvider);
        _crestFactorProcessor = new CrestFactorProcessor(_demodulationProvider);
    }

    private IEnumerable<IDataProviderDataEntityController> GetDataProviderControllers(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider, IEnumerable<IDataEntity> providedEntities)
    {
        var entityControllers = new List<IDataProviderDataEntityController>();
        foreach (var dataEntity in providedEntities)
        {
            // Lookup is by entity identifier; the hardware hierarchy string in the error only
            // serves diagnostics.
            if (dataProviderEntityControllersProvider.TryGetEntityController(dataEntity.Identifier, out var entityController))
                entityControllers.Add(entityController);
            else
                _logger.Error($"No entity controller found for data entity : {dataEntity.GetStringHierarchy(ConfigurationView.Hardware)}");
        }
        return entityControllers;
    }
}
