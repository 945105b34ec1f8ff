/*
 * Adapts the CSV import gateway to the server's generic gateway base by building one
 * CsvGatewayController per active CSV gateway in the configuration. All controllers share a single
 * SortedSingleThreadWorker. The worker is created on initialization and disposed on
 * uninitialization, so controllers can only be built after initialization has run. Each
 * controller's import events are re-raised from this gateway, and the entities the controllers
 * provide are merged into one dictionary. Import timestamps are queried across all controllers,
 * and only controllers that have data are reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Common.Gateways;
using ch.AlraBex.Lantaria.CsvGateway;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Gateway.Csv
{
    using Properties;
    using CsvGateway = ch.AlraBex.Lantaria.CsvGateway.Configuration.CsvGateway;

    /// <summary>
    ///     Wrapper class making the CSV gateway compatible with the LANTARIA <see cref="IServerGateway" /> interface.
    /// </summary>
    public class CsvServerGateway : ServerGateway<CsvGatewayController, CsvGateway>
    {
        #region Fields

        /// <summary>
        /// Handed to every controller; it is required, so the constructor rejects null.
        /// </summary>
        private readonly IStorageManager _storageManager;

        /// <summary>
        /// Required, and passed unchanged to each controller the gateway creates.
        /// </summary>
        private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;

        /// <summary>
        /// Shared by all controllers built in CreateAndInitializeGatewayControllers; it is null
        /// until OnInitialize runs and is disposed in OnUninitialize.
        /// </summary>
        private SortedSingleThreadWorker _processFilesWorker;
        /// <summary>
        /// Passed to controllers as is; unlike the other dependencies it is not checked for null.
        /// </summary>
        private readonly IServerConfigurationManager _serverConfigurationManager;

        #endregion

        #region Events

        /// <inheritdoc cref="IGatewayController.ImportingFile" />
        public event EventHandler<CsvServerGateway, GatewayFileEventArgs> ImportingFile;

        /// <inheritdoc cref="IGatewayController.FileImported" />
        public event EventHandler<CsvServerGateway, GatewayFileEventArgs> FileImported;

        #endregion

        #region Constructors

        /// <summary>
        ///     Creates a new CSV server gateway.
        /// </summary>
        /// <param name="configurationManager">The configuration manager.</param>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="alarmEvaluatorFactoryService">The alarm evaluator factory service.</param>
        /// <param name="serverConfigurationManager">The server configuration manager.</param>
        public CsvServerGateway(IConfigurationManager configurationManager, IStorageManager storageManager,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
            IServerConfigurationManager serverConfigurationManager) : base(configurationManager)
        {
            _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ??
                                            throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
            _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
            _serverConfigurationManager = serverConfigurationManager;
        }

        #endregion

        #region Overrides

        /// <inheritdoc />
        public override ComponentIdentifier ComponentId => global::CsvComponentInfo.ComponentId;

        /// <inheritdoc />
        public override string ProviderName => Name;

        /// <inheritdoc />
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
            {ComponentIdentifierProvider.ConfigurationManager, ComponentIdentifierProvider.StorageManager};

        /// <inheritdoc />
        public override DataHandlerIdentifier Identifier { get; } =
            new(new Guid("90C3A4E0-81B4-41e3-9868-18456534BD32"));
        /// <inheritdoc />
        public override string Name { get; } = "CSV import";

        /// <summary>
        /// Retrieves the last imported data timestamp for the specified entities from each gateway controller.
        /// </summary>
        /// <param name="entities">A collection of LANTARIA entities to inquire about.</param>
        /// <returns>
        /// A list holding, for each gateway controller that has imported data for the entities, the timestamp of the last imported data,
        /// the date of the last importing operation and the configuration identifier.
        /// </returns>
        public override List<(DateTime TimeOfLastProcessedDataRange, DateTime LastInformationImportDate, LantariaConfigurationIdentifier Identifier)> GetLastImportedDataTimestampForSpecifiedEntities(IEnumerable<ILantariaEntity> entities)
        {
            // Each controller yields a nullable timestamp, and controllers returning null are
            // dropped before the value is unwrapped; for example, three controllers where one has
            // no data for the entities give a list of two tuples.
            return GatewayControllers
                .Select(c => 
                    (
                        c.GetLastImportedDataTimestampForSpecifiedEntities(entities), 
                        c.LastImportingOperationDate, 
                        c.ConfigurationIdentifier)
                ).Where(t=>t.Item1.HasValue).Select(c=>(c.Item1.Value,c.Item2,c.Item3)).ToList();
        }


        /// <inheritdoc cref="ServerGateway.OnInitialize" />
        protected override void OnInitialize()
        {
            // Must be set before any controller is created, because each controller receives this
            // field in its constructor.
            _processFilesWorker = new SortedSingleThreadWorker(Resources.Component_Name);
            base.OnInitialize();
        }

        /// <inheritdoc cref="ServerGateway.OnUninitialize" />
        protected override void OnUninitialize()
        {
            // The base tears down its state first, and only then is the worker shared by the
            // controllers disposed.
            base.OnUninitialize();
            _processFilesWorker.Dispose();
        }

        /// <inheritdoc />
        protected override IEnumerable<CsvGatewayController> CreateAndInitializeGatewayControllers(
            LantariaConfiguration configuration, out IEnumerable<CsvGateway> gateways,
            out IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> providedEntities)
        {
            // Collected eagerly so the same list can be both returned and flattened into the
            // provided entities.
            var controllers = new List<CsvGatewayController>();

            // Without a gateway group no controllers are created, and only CSV gateways marked
            // active are kept. The out value is a deferred query, so enumerating it again
            // re-evaluates IsActive.
            gateways = configuration.GatewayGroup != null
                ? configuration.GatewayGroup.Gateways.OfType<CsvGateway>().Where(g => g.IsActive)
                : Enumerable.Empty<CsvGateway>();
            foreach (var configurationGateway in gateways)
            {
                var gatewayController =
                    new CsvGatewayController(_processFilesWorker, configurationGateway, _storageManager, _alarmEvaluatorFactoryService, _serverConfigurationManager);
                // Initialized before its events are subscribed, so any event raised during
                // Initialize is not forwarded.
                gatewayController.Initialize();
                // Re-raised with this gateway as sender, so subscribers see a single source
                // regardless of which controller imported the file.
                gatewayController.ImportingFile += (sender, args) => ImportingFile?.Invoke(this, args);
                gatewayController.FileImported += (sender, args) => FileImported?.Invoke(this, args);
                controllers.Add(gatewayController);
            }

            // Merges the entities of all controllers; ToDictionary throws ArgumentException if two
            // controllers provide the same identifier.
            providedEntities = controllers.SelectMany(c => c.ProvidedEntities).ToDictionary(e => e.Key, e => e.Value);
            return controllers;
        }

        #endregion
    }
}
