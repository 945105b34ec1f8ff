/*
 * Builds and drives the controllers that compute machine-state entities for the active machine
 * trains of the active configuration. OnInitialize collects the active old and custom machine
 * states and orders each kind by its dependencies on other states of the same kind. It creates one
 * controller per state and gathers all their provided entities into one dictionary keyed by
 * identifier. OnStart subscribes to the entity controllers of those entities, and OnStop removes
 * the subscriptions. Each batch of consumed data goes to every controller in list order, old-state
 * controllers first, under the same lock that guards initialization and teardown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Utils.Patterns;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;

using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates;

/// <summary>
///     Machine states handling for the old machine states (before 7.5)
///     and for the custom machine states of the active machine trains.
///     Provides the entities of these machine states.
/// </summary>
/// <inheritdoc />
internal class MachineStatesSynchronousPostProcessing : SynchronousPostProcessing
{
    #region Public and overriden properties, indexers

    public override ComponentIdentifier ComponentId =>
        PostProcessorsIdentifiers.MachineStatesSynchronousPostProcessing;

    /// <inheritdoc />
    public override bool SupportPreBufferedData { get; } = false;

    /// <inheritdoc />
    public override DataHandlerIdentifier Identifier { get; } =
        new(new Guid("{8C85E440-4668-4DBB-B72E-AA6104DC673F}"));

    /// <summary>
    /// Declares the configuration manager as a dependency; OnInitialize reads its active
    /// configuration.
    /// </summary>
    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
        new[] { ComponentIdentifierProvider.ConfigurationManager };

    /// <inheritdoc />
    public override bool SupportHighRateData { get; } = true;

    /// <summary>
    /// Null before OnInitialize has found a configuration, and again after OnUninitialize.
    /// </summary>
    public override IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _providedEntities;

    /// <inheritdoc />
    public override string Name { get; } = "Machine states SynchronousPostProcessing";

    #endregion

    #region Constructors

    /// <summary>
    /// Only stores the manager; the configuration is read later, in OnInitialize.
    /// </summary>
    public MachineStatesSynchronousPostProcessing(IConfigurationManager configurationManager)
    {
        _configurationManager = configurationManager;
    }

    #endregion

    #region Overriden methods

    /// <inheritdoc />
    protected override void AddSynchronousData(IDataProvider dataProvider, IConsumedData consumedData)
    {
        // if only text data is used for calculation, it is not possible to evaluate measurement states.
        if (!consumedData.DataCreationFlag.HasFlag(DataCreationFlag.TextOnly))
        {
            // The lock keeps OnInitialize and OnUninitialize from filling or clearing the
            // controller lists while a data batch walks them.
            lock (_lock)
            {
                foreach (MachineStateController machineStateController in _machineStateControllers)
                {
                    machineStateController.AddPostProcessingDataToExistingData(consumedData);
                }

                // Custom controllers receive the same data only after every old-state controller
                // has been fed.
                foreach (CustomMachineStateController customMachineStateController in
                         _customMachineStateControllers)
                {
                    customMachineStateController.AddPostProcessingDataToExistingData(consumedData);
                }
            }
        }
    }

    protected override void OnInitialize()
    {
        LantariaConfiguration? configuration = _configurationManager.ActiveConfiguration;
        // Acts as a null check on the active configuration. Without one, nothing is built,
        // _providedEntities stays null and OnStart returns false.
        if (configuration is LantariaConfiguration)
        {
            lock (_lock)
            {
                // Materialized once so the Any test and the two queries below do not repeat the
                // configuration search.
                IEnumerable<MachineTrain> machineTrains = configuration
                                                          .FindAll(i => i is MachineTrain && i.IsActive, true, true).Cast<MachineTrain>()
                                                          .ToArray();
                if (machineTrains.Any())
                {
                    // OldMachineState
                    IEnumerable<OldMachineState> oldMachineStates = machineTrains
                                                                    .Select(m => m.MachineStatesGroup)
                                                                    .Where(g => g?.MachineStates != null)
                                                                    .SelectMany(o => o.MachineStates).Where(o => o.IsActive).OfType<OldMachineState>();
                    // Sorting before creating controllers fixes the order in which
                    // AddSynchronousData feeds them, based on the old states each condition uses.
                    oldMachineStates = SortByDependency(oldMachineStates).ToArray();
                    foreach (OldMachineState machineState in oldMachineStates)
                    {
                        _machineStateControllers.Add(new MachineStateController(machineState));
                    }

                    // CustomMachineState
                    IEnumerable<CustomMachineState> customMachineStates = SortByDependency(machineTrains
                                                                                           .Select(m => m.MachineStatesContainer)
                                                                                           .Concat(machineTrains.SelectMany(mt => mt.Machines.Select(m => m.MachineStatesContainer)))
                                                                                           .Where(m => m?.CustomMachineStatesSlotCollection != null)
                                                                                           .SelectMany(c =>
                                                                                                           c.CustomMachineStatesSlotCollection.ActiveElements)
                                                                                           .Where(cmsc => cmsc.IsActive)
                                                                                           .ToArray());

                    // customMachineStates holds the active states from the container of each train
                    // and of each of its machines, skipping missing containers or slot
                    // collections. It is already sorted by dependency, so controllers are created
                    // in that order.
                    foreach (CustomMachineState customMachineState in customMachineStates)
                    {
                        _customMachineStateControllers.Add(new CustomMachineStateController(customMachineState));
                    }

                    // ToDictionary throws ArgumentException if two controllers provide entities
                    // with the same identifier.
                    _providedEntities = _machineStateControllers.SelectMany(m => m.ProvidedEntities)
                                                                .Concat(_customMachineStateControllers.SelectMany(cmsc =>
                                                                                                                      cmsc.ProvidedEntities))
                                                                .ToDictionary(e => e.Identifier);
                }
                else
                {
                    // An empty dictionary rather than null, so a configuration without active
                    // trains still lets OnStart return true.
                    _providedEntities = new Dictionary<ILantariaEntityIdentifier, ILantariaEntity>();
                }

                // The logged number counts only the old-state controllers.
                _logger.Information("Initialized with {NumberControllers} controllers.",
                                    _machineStateControllers.Count);
            }
        }
        else
        {
            _logger.Information("No machine states configured.");
        }
        base.OnInitialize();
    }

    protected override void OnUninitialize()
    {
        // Clearing under the lock means a concurrent AddSynchronousData sees either the full lists
        // or the emptied ones.
        lock (_lock)
        {
            _machineStateControllers.Clear();
            _customMachineStateControllers.Clear();
            _providedEntities = null;
        }
        base.OnUninitialize();
    }

    /// <inheritdoc />
    protected override bool OnStart()
    {
        // The base result is ignored; success depends only on whether OnInitialize built the
        // entity dictionary.
        base.OnStart();
        foreach (MachineStateController machineStateController in _machineStateControllers)
        {
            foreach (ILantariaEntity entity in machineStateController.ProvidedEntities)
            {
                RegisterProvidedEntity(entity);
            }
        }

        foreach (CustomMachineStateController customMachineStateController in _customMachineStateControllers)
        {
            foreach (ILantariaEntity entity in customMachineStateController.ProvidedEntities)
            {
                RegisterProvidedEntity(entity);
            }
        }

        return _providedEntities != null;
    }

    protected override void OnStop()
    {
        // Detaches every handler attached in OnStart and empties the list, so a later start
        // subscribes afresh without duplicates.
        foreach (IDataProviderEntityController entityController in _entityControllers)
        {
            entityController.PropertiesChanged -= OnDataProviderEntityControllerPropertiesChanged;
        }

        _entityControllers.Clear();
    }

    #endregion

    #region Methods

    private void RegisterProvidedEntity(ILantariaEntity entity)
    {
        // Entities that have no controller in the shared lookup are skipped and get no
        // subscription.
        if (DataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.TryGetValue(
                entity.Identifier, out IDataProviderEntityController? entityController))
        {
            entityController.PropertiesChanged += OnDataProviderEntityControllerPropertiesChanged;
            _entityControllers.Add(entityController);
        }
    }

    /// <summary>
    /// An old state depends on the old machine states used by its condition.
    /// </summary>
    private IEnumerable<OldMachineState> SortByDependency(IEnumerable<OldMachineState> machineStates)
        => TopologicalSort.Sort(machineStates, m => m.Condition.GetUsedStateEntities().OfType<OldMachineState>());

    /// <summary>
    /// A custom state depends on the custom machine states among its source entities.
    /// </summary>
    private IEnumerable<CustomMachineState> SortByDependency(IEnumerable<CustomMachineState> machineStates)
        => TopologicalSort.Sort(machineStates, state => state.SourceEntities.OfType<CustomMachineState>());

    #endregion

    #region EventHandling

    private void OnDataProviderEntityControllerPropertiesChanged(IDataProviderEntityController sender,
                                                                 EntityControllersPropertiesChangedEventArgs args)
    {
        // Replaces, rather than extends, the requested notification types, so state entity
        // controllers are asked for additions and updates only.
        args.StateEntityControllersRequiredNotificationTypes = new[] { LantariaItemNotificationType.Addition, LantariaItemNotificationType.Update };
    }

    #endregion

    #region Fields

    private readonly List<MachineStateController> _machineStateControllers = new();
    private readonly List<CustomMachineStateController> _customMachineStateControllers = new();
    /// <summary>
    /// Controllers subscribed in OnStart, kept so OnStop can detach the handler from each one.
    /// </summary>
    private readonly List<IDataProviderEntityController> _entityControllers = new();
    /// <summary>
    /// Guards the controller lists and _providedEntities across initialization, teardown and the
    /// data path.
    /// </summary>
    private readonly object _lock = new();
    private readonly IConfigurationManager _configurationManager;
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(MachineStatesSynchronousPostProcessing));
    private Dictionary<ILantariaEntityIdentifier, ILantariaEntity>? _providedEntities;

    #endregion
}
