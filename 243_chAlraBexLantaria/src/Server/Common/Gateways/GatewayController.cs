/*
 * Base for gateway controllers that act as both a data provider and a data consumer. Initialize
 * builds the alarm helpers and the two entity-controller collections. Start initializes the
 * provider-side entity controllers and hands them to the alarm state and event controllers before
 * calling the subclass's OnStart; Stop detaches them again. Subclasses push incoming data through
 * ProvideData, which adds alarm events and states derived from static items before passing the
 * data on. Initialize must run before Start, Stop, Dispose or ProvideData, since all of them use
 * fields that only Initialize sets.
 */
#nullable disable
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.DataProviders.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common.Gateways;

public abstract class GatewayController :
    IGatewayController
{
    #region private fields

    private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;

    private AlarmsStatesController _alarmsStatesController;

    private AlarmsEventsController _alarmsEventsController;

    private AlarmsSeveritiesEvaluator _alarmsSeveritiesEvaluator;

    private DataConsumerEntityControllers _dataConsumerEntityControllers;

    #endregion private fields

    #region public events

    public event EventHandler MinimumUpdateRateChanged;

    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>
        ControllerCreated;

    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>
        ControllerRemoved;

    #endregion public events

    #region protected properties

    protected DataProviderEntityControllers DataProviderEntityControllers { get; private set; }

    #endregion protected properties

    #region public properties

    public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; private set; }

    /// <summary>
    /// Mirrors Name, so the subclass supplies both values through one override.
    /// </summary>
    public string ProviderName => Name;

    public abstract TimeSpan MinimumUpdateRate { get; }

    public abstract LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

    public Gateway Gateway { get; }

    public bool Started { get; private set; }

    public abstract string Name { get; }

    public DateTime LastImportingOperationDate { get; protected set; }

    public IEnumerable<IDataConsumerEntityController>
        ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

    /// <summary>
    /// A fresh random identifier is made for each instance.
    /// </summary>
    public DataHandlerIdentifier Identifier { get; } = new(Guid.NewGuid());

    #endregion public properties

    #region constructors

    protected GatewayController(Gateway gateway, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
    {
        _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ??
                                        throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));

        Gateway = gateway ?? throw new ArgumentNullException(nameof(gateway));
    }

    #endregion constructors

    #region public methods

    /// <summary>
    ///     Initialization of the controller. Must not be called from the constructor
    ///     because it will call virtual functions.
    /// </summary>
    public void Initialize()
    {
        // Gives the date a value from initialization on; Start sets it again after OnStart
        // returns.
        LastImportingOperationDate = LantariaEnvironment.Instance.Now;

        ProvidedEntities = GetProvidedEntities();

        // The alarm state, event and severity helpers all share the treated entities that are
        // computed once from the gateway here.
        var alarmableEntitiesProvider = new AlarmableEntitiesProvider(Gateway);
        _alarmsStatesController = new AlarmsStatesController(alarmableEntitiesProvider.TreatedPoints,
            alarmableEntitiesProvider.TreatedEntities);
        _alarmsEventsController = new AlarmsEventsController(alarmableEntitiesProvider.TreatedEntities);

        _alarmsSeveritiesEvaluator =
            new AlarmsSeveritiesEvaluator(alarmableEntitiesProvider.TreatedEntities, _alarmEvaluatorFactoryService);

        _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
        // Handlers are read when the event is raised, so subscribers added after Initialize still
        // receive the re-raised events.
        _dataConsumerEntityControllers.ControllerCreated += (o, a) => ControllerCreated?.Invoke(o, a);
        _dataConsumerEntityControllers.ControllerRemoved += (o, a) => ControllerRemoved?.Invoke(o, a);

        // The GetSourceDataControllers delegate uses _dataConsumerEntityControllers, so that
        // collection has to exist before this constructor may invoke the delegate.
        DataProviderEntityControllers = new DataProviderEntityControllers(this,
            ProvidedEntities,
            GetSourceDataControllers);

        DataProviderEntityControllers.RegisterDataConsumerController(this);
    }

    public void Start()
    {
        // Started is set before OnStart runs, so code called from OnStart already sees true.
        Started = true;

        DataProviderEntityControllers.InitializeControllers();
        // The alarm controllers receive the identifier-to-controller map only after
        // InitializeControllers; Stop passes null to detach them.
        _alarmsStatesController.SetControllers(DataProviderEntityControllers.EntityControllerByEntityIdentifier);
        _alarmsEventsController.SetControllers(DataProviderEntityControllers.EntityControllerByEntityIdentifier);

        OnStart(DataProviderEntityControllers);
        LastImportingOperationDate = LantariaEnvironment.Instance.Now;
    }

    public void Stop()
    {
        Started = false;
        OnStop();
        _alarmsStatesController.SetControllers(null);
        _alarmsEventsController.SetControllers(null);
    }

    public void Dispose()
    {
        // Calls the subclass hook first, then disposes the provider collection and the alarm state
        // controller, both created by Initialize.
        OnDispose();
        DataProviderEntityControllers.Dispose();
        _alarmsStatesController.Dispose();
    }

    public void RegisterDataConsumer(IDataConsumer dataConsumer)
    {
        // Registering throws if Initialize has not run, while UnregisterDataConsumer silently does
        // nothing in that case.
        if (DataProviderEntityControllers is null)
        {
            throw new InvalidOperationException("Initialize was not called.");
        }

        DataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
    }


    public void UnregisterDataConsumer(IDataConsumer dataConsumer)
    {
        DataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
    }

    public void RegisterDataProvider(IDataProvider dataProvider)
    {
        // Registering throws if Initialize has not run, while UnregisterDataProvider silently does
        // nothing in that case.
        if (_dataConsumerEntityControllers is null)
        {
            throw new InvalidOperationException("Initialize was not called.");
        }

        _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
    }

    public void UnregisterDataProvider(IDataProvider dataProvider)
    {
        _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
    }

    protected void ProvideData(IConsumedData consumedData)
    {
        //Provide alarms items
        var staticItems = consumedData.Data.OfType<ILantariaStaticDataItem>().ToArray();
        // With no static items the data passes through unchanged. Otherwise severities are
        // evaluated before events and states are created from the same items, and both are
        // appended to the data before it goes to the provider-side controllers.
        if (staticItems.Any())
        {
            _alarmsSeveritiesEvaluator.EvaluateItemsSeverities(staticItems);

            var events = _alarmsEventsController.CreateEvents(staticItems);
            var states = _alarmsStatesController.CreateStates(staticItems);

            consumedData.AddItems(events);
            consumedData.AddItems(states);
        }

        DataProviderEntityControllers.ProvideData(consumedData);
    }

    protected abstract IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> GetProvidedEntities();

    protected abstract void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider);

    protected abstract void OnStop();

    protected abstract void OnDispose();

    /// <summary>
    /// Returns one consumer-side controller per source entity, each requested at standard rate with
    /// this controller as the requester. ToArray runs the lookups once instead of on every
    /// enumeration.
    /// </summary>
    private IEnumerable<IDataConsumerEntityController>
        GetSourceDataControllers(ILantariaEntity entity) =>
        entity.SourceEntities.Select(
            e => _dataConsumerEntityControllers.GetController(this, e.Identifier, DataCreationFlag.StandardRateData)).ToArray();
    #endregion public methods
}
