/*
 * Runs transient machine state detection as a synchronous post-processing step on incoming
 * batches. OnInitialize builds a TransientMachineStateDetector for each active transient states
 * group and each active transient machine state found in the active machine trains of the active
 * configuration, and it collects their provided entities by identifier. AddSynchronousData hands
 * each batch to every detector unless the batch is flagged as custom state data. OnStart
 * subscribes to the entity controllers of the provided entities so that state notifications of the
 * Update and Addition types are required, and OnStop removes those subscriptions. The detector
 * list is locked during initialization, uninitialization and data handling, and OnStart relies on
 * OnInitialize having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.Data.MachineStates;
using ch.AlraBex.Lantaria.Server.Core.Services.MemoryManagementService;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineTransientStates;

internal class TransientMachineStateSynchronousPostProcessing : SynchronousPostProcessing
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(TransientMachineStateSynchronousPostProcessing));

    private Dictionary<ILantariaEntityIdentifier, ILantariaEntity> _providedEntities;
    /// <summary>
    /// Also serves as the lock object shared by the data path, initialization and uninitialization.
    /// </summary>
    private readonly List<TransientMachineStateDetector> _machineStateControllers = new();
    /// <summary>
    /// Remembers each controller subscribed to in OnStart so that OnStop can unsubscribe exactly
    /// those.
    /// </summary>
    private readonly List<IDataProviderEntityController> _entityControllers = new();
    private readonly IConfigurationManager _configurationManager;

    public TransientMachineStateSynchronousPostProcessing(IConfigurationManager configurationManager)
    {
        _configurationManager = configurationManager;
    }

    public override ComponentIdentifier ComponentId => PostProcessorsIdentifiers.MachineTransientStatesSynchronousPostProcessing;

    /// <summary>
    /// Has neither setter nor initializer, so it is always false.
    /// </summary>
    public override bool SupportPreBufferedData { get; }

    public override DataHandlerIdentifier Identifier { get; } = new(new Guid("0D823CA6-8656-4E08-AE27-D6B86F408973"));

    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = [ComponentIdentifierProvider.ConfigurationManager];

    public override bool SupportHighRateData { get; } = true;

    public override string Name { get; } = nameof(TransientMachineStateSynchronousPostProcessing);
    public override IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _providedEntities;

    protected override void AddSynchronousData(IDataProvider dataProvider, IConsumedData consumedData)
    {
        // Batches flagged with HasCustomStateData are left untouched, and only the other batches
        // reach the detectors.
        if (!consumedData.DataCreationFlag.HasFlag(DataCreationFlag.HasCustomStateData))
        {
            lock (_machineStateControllers)
            {
                foreach (var machineStateController in _machineStateControllers)
                {
                    machineStateController.AddPostProcessingDataToExistingData(consumedData);
                }
            }
        }
    }

    protected override void OnInitialize()
    {
        var activeConfiguration = _configurationManager.ActiveConfiguration;
        // With no active configuration, _providedEntities stays null, so OnStart later returns
        // false.
        if (activeConfiguration == null)
        {
            _logger.Information("There is no active configuration. Post processing component won't detect any state.");
        }
        else
        {
            lock (_machineStateControllers)
            {
                // The Cast cannot fail because the predicate already keeps only MachineTrain
                // instances.
                var actives = activeConfiguration.FindAll(i => i is MachineTrain && i.IsActive, true, true).Cast<MachineTrain>().ToArray();
                if (actives.Any())
                {
                    foreach (var machineSetup in actives)
                    {
                        if (machineSetup.MachineStatesGroup != null)
                        {
                            foreach (var transientMachineStatesGroup in machineSetup.MachineStatesGroup.TransientMachineStatesGroups)
                            {
                                if (transientMachineStatesGroup.IsActive)
                                {
                                    var controller = new TransientMachineStateDetector(transientMachineStatesGroup);
                                    _machineStateControllers.Add(controller);
                                }
                            }
                        }

                        if (machineSetup.MachineStatesContainer != null)
                        {
                            // Combines the train-level container's active transient states with
                            // those of every machine in the train. The IsActive check below is
                            // applied again to each element.
                            foreach (var machineState in machineSetup.MachineStatesContainer.TransientMachineStatesSlotCollection.ActiveElements
                                                                      .Concat(machineSetup.Machines.SelectMany(m => m.MachineStatesContainer.TransientMachineStatesSlotCollection.ActiveElements)))
                            {
                                if (machineState.IsActive)
                                {
                                    var controller = new TransientMachineStateDetector(machineState);
                                    _machineStateControllers.Add(controller);
                                }
                            }
                        }
                    }

                    // ToDictionary throws ArgumentException when two detectors provide entities
                    // with the same identifier.
                    _providedEntities = _machineStateControllers.SelectMany(m => m.ProvidedEntities).ToDictionary(e => e.Identifier, e => e);
                }
                else
                {
                    // An empty map rather than null, so a configuration without active trains
                    // still lets OnStart succeed.
                    _providedEntities = new Dictionary<ILantariaEntityIdentifier, ILantariaEntity>();
                }

                _logger.Information("{Count} machine states controller(s) created in {PostProcessing}.", _machineStateControllers.Count);
            }
        }

        base.OnInitialize();
    }

    protected override void OnUninitialize()
    {
        lock (_machineStateControllers)
        {
            // Cleared under the lock so that a concurrent AddSynchronousData sees either the full
            // detector list or an empty one.
            _machineStateControllers.Clear();
            _providedEntities = null;
        }

        base.OnUninitialize();
    }

    protected override bool OnStart()
    {
        base.OnStart();
        foreach (var transientMachineStateController in _machineStateControllers)
        {
            foreach (var item in transientMachineStateController.ProvidedEntities)
            {
                // Entities with no registered entity controller get null here and are skipped.
                var dataEntityController = DataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.GetValueOrDefault(item.Identifier);
                if (dataEntityController != null)
                {
                    dataEntityController.PropertiesChanged += OnDataProviderEntityControllerPropertiesChanged;
                    _entityControllers.Add(dataEntityController);
                }
            }
        }

        // False only when no configuration was active during initialization, as in that case
        // _providedEntities stays null.
        return _providedEntities != null;
    }

    protected override void OnStop()
    {
        foreach (var entityController in _entityControllers)
        {
            entityController.PropertiesChanged -= OnDataProviderEntityControllerPropertiesChanged;
        }

        // Emptied so that a later OnStart builds the list again without duplicate entries.
        _entityControllers.Clear();
    }

    /// <summary>
    /// For any sender, overwrites the required state notification types with Update and Addition.
    /// </summary>
    private void OnDataProviderEntityControllerPropertiesChanged(IDataProviderEntityController sender, EntityControllersPropertiesChangedEventArgs args)
    {
        args.StateEntityControllersRequiredNotificationTypes = new[]
        {
            LantariaItemNotificationType.Update,
            LantariaItemNotificationType.Addition
        };
    }
}
