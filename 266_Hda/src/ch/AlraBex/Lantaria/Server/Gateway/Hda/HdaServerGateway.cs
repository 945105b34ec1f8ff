using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Gateway.Hda;

public class HdaServerGateway : ServerGateway<HdaGatewayController, HdaGateway>
{
    private readonly IConfigurationManager _configurationManager;
    private readonly IStorageManager _storageManager;
    private readonly IGeneralInformationsManager _generalInformationsManager;
    private readonly IServerConfigurationManager _serverConfigurationManager;
    private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;
    private readonly IGatewayConfigurationIdentifierMappingService _gatewayConfigurationIdentifierMappingService;
    private SortedSingleThreadWorker _processFilesWorker;

    public HdaServerGateway(IConfigurationManager configurationManager, IStorageManager storageManager,
        IGeneralInformationsManager generalInformationsManager, IServerConfigurationManager serverConfigurationManager,
        IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService, IGatewayConfigurationIdentifierMappingService gatewayConfigurationIdentifierMappingService)
        : base(configurationManager)
    {
        _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
        _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
        _generalInformationsManager = generalInformationsManager ?? throw new ArgumentNullException(nameof(generalInformationsManager));
        _serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
        _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
        _gatewayConfigurationIdentifierMappingService = gatewayConfigurationIdentifierMappingService ?? throw new ArgumentNullException(nameof(gatewayConfigurationIdentifierMappingService));
    }

    public override ComponentIdentifier ComponentId => ComponentProperties.ComponentId;

    public override string ProviderName => Name;

    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
        {ComponentIdentifierProvider.ConfigurationManager, ComponentIdentifierProvider.ServerConfigurationManager, ComponentIdentifierProvider.StorageManager};

    public override DataHandlerIdentifier Identifier { get; } = new(new Guid("3f0b9c52-7d41-4e8a-b6c3-95a1e2d84f17"));

    public override string Name { get; } = "HDA import";

    public override List<(DateTime TimeOfLastProcessedDataRange, DateTime LastInformationImportDate, LantariaConfigurationIdentifier Identifier)> GetLastImportedDataTimestampForSpecifiedEntities(IEnumerable<ILantariaEntity> entities)
    {
        var entitiesArray = entities.ToArray();
        return GatewayControllers
            .Where(c => c.LastImportedTimestamp != default && entitiesArray.Any(e => c.ProvidedEntities.ContainsKey(e.Identifier)))
            .Select(c => (c.LastImportedTimestamp, c.LastImportingOperationDate, c.ConfigurationIdentifier))
            .ToList();
    }

    protected override void OnInitialize()
    {
        _processFilesWorker = new SortedSingleThreadWorker(Name);
        base.OnInitialize();
    }

    protected override void OnUninitialize()
    {
        base.OnUninitialize();
        _processFilesWorker.Dispose();
    }

    protected override IEnumerable<HdaGatewayController> CreateAndInitializeGatewayControllers(
        LantariaConfiguration configuration, out IEnumerable<HdaGateway> gateways,
        out IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> providedEntities)
    {
        var controllers = new List<HdaGatewayController>();

        gateways = configuration.GatewayGroup != null
            ? configuration.GatewayGroup.Gateways.OfType<HdaGateway>().Where(g => g.IsActive).ToArray()
            : Enumerable.Empty<HdaGateway>();
        foreach (var configurationGateway in gateways)
        {
            var gatewayController = new HdaGatewayController(_processFilesWorker, configurationGateway, _configurationManager, _storageManager,
                _generalInformationsManager, _serverConfigurationManager, _alarmEvaluatorFactoryService, _gatewayConfigurationIdentifierMappingService);
            gatewayController.Initialize();
            controllers.Add(gatewayController);
        }

        providedEntities = controllers.SelectMany(c => c.ProvidedEntities).ToDictionary(e => e.Key, e => e.Value);
        return controllers;
    }
}
