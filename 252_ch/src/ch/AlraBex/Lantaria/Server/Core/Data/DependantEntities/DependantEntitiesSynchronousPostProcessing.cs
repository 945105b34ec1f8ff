namespace ch.AlraBex.Lantaria.Server.Core.Data.DependantEntities {
  using ch.AlraBex.Lantaria.Common.Configuration;
  using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
  using ch.AlraBex.Lantaria.Common.Configuration.Items;
  using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
  using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
  using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
  using ch.AlraBex.Lantaria.Server.Common;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using static FNQJEGLAPQ;

  /// <summary>
  /// Synchronous post processing for dependant entities.
  /// </summary>
  /// <seealso cref="ch.AlraBex.Lantaria.Server.Common.SynchronousPostProcessing" />
  internal class DependantEntitiesSynchronousPostProcessing : SynchronousPostProcessing {
    #region Fields

    /// <summary>
    /// The logger
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(CLOCALCORE);

    /// <summary>
    /// The configuration manager
    /// </summary>
    private readonly IConfigurationManager _configurationManager;

    /// <summary>
    /// The dependant data entities
    /// </summary>
    private readonly Dictionary<Guid, List<Tuple<IDependantDataEntity, IDataProviderDataEntityController>>> _dependantDataEntities = [];

    /// <summary>
    /// The provided entities
    /// </summary>
    private IDependantDataEntity[] _providedEntities;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DependantEntitiesSynchronousPostProcessing"/> class.
    /// </summary>
    /// <param name="configurationManager">The configuration manager.</param>
    /// <exception cref="System.ArgumentNullException">configurationManager</exception>
    public DependantEntitiesSynchronousPostProcessing(IConfigurationManager configurationManager)
      => _configurationManager = configurationManager ?? throw new ArgumentNullException(CNOILEOKNI);

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets the identifier of the post processing.
    /// </summary>
    /// <value>
    /// The identifier of the post processing.
    /// </value>
    public override DataHandlerIdentifier Identifier { get; } = new(new Guid(POST_PROCESSING_IDENTIFIER));

    /// <summary>
    /// Gets the name of the data handler.
    /// </summary>
    /// <value>
    /// The name of the data handler.
    /// </value>
    public override string Name { get; } = CNJNGNNEJE;

    /// <summary>
    /// Gets the component identifier.
    /// </summary>
    /// <value>
    /// The component identifier.
    /// </value>
    public override ComponentIdentifier ComponentId => DataComponentIdentifierProvider.DependantEntitiesSynchronousPostProcessing;

    /// <summary>
    /// Gets the components dependencies.
    /// </summary>
    /// <value>
    /// The components dependencies.
    /// </value>
    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
      [
        ComponentIdentifierProvider.ConfigurationManager
      ];

    /// <summary>
    /// Gets the provided entities.
    /// </summary>
    /// <value>
    /// The provided entities.
    /// </value>
    public override IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _providedEntities?.ToDictionary(e => (ILantariaEntityIdentifier)e.Identifier, e => (ILantariaEntity)e) ?? [];

    /// <summary>
    /// Gets a value indicating whether this instance supports high rate data.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance supports high rate data; otherwise, <c>false</c>.
    /// </value>
    public override bool SupportHighRateData => false;

    /// <summary>
    /// Gets a value indicating whether this instance supports pre buffered data.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance supports pre buffered data; otherwise, <c>false</c>.
    /// </value>
    public override bool SupportPreBufferedData => false;

    #endregion Properties

    #region Methods

    /// <summary>
    /// Adds synchronous data.
    /// </summary>
    /// <param name="dataProvider">The data provider.</param>
    /// <param name="consumedData">The consumed data.</param>
    protected override void AddSynchronousData(IDataProvider dataProvider, IConsumedData consumedData) {
      // Results are collected apart and added after the loop, so the collection being enumerated
      // is not changed while it is read, and new items are never used as sources in the same pass.
      List<ILantariaDataItem> dependantDataItems = [];
      foreach (var dataItem in consumedData.Data) {
        // Items whose configuration id has no dependent entities are skipped; the lookup is empty
        // before start and after stop, so nothing is added then.
        if (_dependantDataEntities.TryGetValue(dataItem.Configuration.Id, out List<Tuple<IDependantDataEntity, IDataProviderDataEntityController>> dependantEntitiesController)) {
          foreach (var dependantEntityController in dependantEntitiesController) {
            // The cheap controller checks run first, so an item is created only for a dependent
            // entity in use whose update rate is due at the source time stamp; a failed creation
            // is skipped without error.
            if (dependantEntityController.Item2.IsUsed && dependantEntityController.Item2.MatchRequiredUpdateRate(dataItem.TimeStamp)
            && dependantEntityController.Item1.TryCreateItem(dataItem, out ILantariaDataItem dependantDataItem))
              dependantDataItems.Add(dependantDataItem);
          }
        }
      }

      // Called even when the list is empty.
      consumedData.AddItems(dependantDataItems);
    }

    /// <summary>
    /// Called when starting the post processing.
    /// Created by a derived class to start the post processing.
    /// </summary>
    protected override bool OnStart() {
      // The base start result is ignored; whether this step runs depends only on the entities read
      // at initialization.
      base.OnStart();

      // Null means no active configuration was present at initialization, so no lookup is built
      // and start reports false.
      if (_providedEntities != null) {
        foreach (var dependantDataEntity in _providedEntities) {
          // Every active dependent entity must have a controller; one without a controller aborts
          // the whole start with an exception, leaving any entries already added in the lookup
          // until stop clears it.
          if (DataProviderEntityControllersProvider.TryGetEntityController(dependantDataEntity.Identifier, out IDataProviderDataEntityController dependantEntityController)) {
            // Entities are grouped by the id of their source entity, so one incoming item can feed
            // several dependent entities, e.g. two dependent entities on source A give one key A
            // with a list of two.
            if (!_dependantDataEntities.TryGetValue(dependantDataEntity.SourceDataEntity.Id, out List<Tuple<IDependantDataEntity, IDataProviderDataEntityController>> dependantEntities)) {
              dependantEntities = [];
              _dependantDataEntities.Add(dependantDataEntity.SourceDataEntity.Id, dependantEntities);
            }

            // Order in the list follows the order of the configured entities, which is the order
            // their items are created in for each incoming item.
            dependantEntities.Add(new(dependantDataEntity, dependantEntityController));
          } else
            throw new InvalidOperationException(CLGPKLJGIK + dependantDataEntity.Identifier);
        }
      }

      // An empty array still counts as started; only a missing configuration returns false.
      return _providedEntities != null;
    }

    /// <summary>
    /// Called when stopping the post processing.
    /// Created by a derived class to stop the post processing.
    /// </summary>
    protected override void OnStop() => _dependantDataEntities.Clear();

    /// <summary>
    /// Called when the component is initializing.
    /// Created by a derived class to do the real initialization of the component.
    /// By default the component will immediatly switched to <see cref="ComponentState.Initialized"/>.
    /// </summary>
    protected override void OnInitialize() {
      // The active configuration is read once here; later changes are seen only after
      // uninitializing and initializing again.
      LantariaConfiguration configuration = _configurationManager.ActiveConfiguration;
      // Only active dependent entities are kept, and the array is a snapshot used by start and by
      // ProvidedEntities.
      if (configuration is not null)
        _providedEntities = configuration.GetEntities<IDependantDataEntity>().Select(e => e.Value).Where(e => e.IsActive).ToArray();
      else
        _logger.Information(CKBODFADOD);

      // Runs last so the component reaches its initialized state only after the entities are read.
      base.OnInitialize();
    }

    /// <summary>
    /// Called when uninitializing the component.
    /// Created by a derived class to do the real uninitialization of the component.
    /// By default the component will immediatly switched to <see cref="ComponentState.NotInitialized"/>.
    /// </summary>
    protected override void OnUninitialize() {
      // Cleared before the base call so ProvidedEntities is empty and a later start returns false
      // until the next initialization.
      _providedEntities = null;
      base.OnUninitialize();
    }

    #endregion Methods
  }
}
