/*
 * Plugs hydro processing into server post-processing. It is gated by the air-gap monitoring
 * license, and it builds one post-processor for each active hydro processing block in the server
 * configuration. Every post-processor it builds shares the performance monitoring service, the
 * server instance name and the alarm evaluator factory service. The constructor registers the two
 * hydro fixed-limit evaluator factories on that service, so they are already in place before any
 * post-processor built here uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Hydro.PostProcessing;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Hydro;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.Hydro
{
    public class HydroServerPostProcessing : ServerPostProcessing
    {
        #region Fields

        private readonly IPerformanceMonitoringService _performanceMonitoringService;
        private readonly IServerConfigurationManager _serverConfigurationManager;
        private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;

        #endregion

        #region Public Properties

        /// <inheritdoc />
        public override ComponentIdentifier ComponentId => HydroServerPostProcessingConstants.ComponentId;

        /// <inheritdoc />
        public override string Name => "Hydro Server Post Processing";

        /// <inheritdoc />
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
        {
            ComponentIdentifierProvider.ConfigurationManager,
            ComponentIdentifierProvider.ServerConfigurationManager,
        };

        /// <inheritdoc />
        public override DataCreationFlag ConsumedDataType { get; } = DataCreationFlag.RawData;

        #endregion

        /// <summary>
        /// A null argument among the last three raises ArgumentNullException. The configuration
        /// manager is handed to the base class.
        /// </summary>
        public HydroServerPostProcessing(IConfigurationManager configurationManager, IPerformanceMonitoringService performanceMonitoringService, IServerConfigurationManager serverConfigurationManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(configurationManager)
        {
            _performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException(nameof(performanceMonitoringService));
            _serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
            _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));

            // Registers the singleton factories that turn hydro fixed-limit and pole-gap-group
            // fixed-limit alarms into evaluators. Both report priority 100.
            _alarmEvaluatorFactoryService.RegisterAlarmEvaluatorFactory(HydroFixedLimitAlarmEvaluatorFactory.Instance);
            _alarmEvaluatorFactoryService.RegisterAlarmEvaluatorFactory(HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory.Instance);
        }

        /// <inheritdoc />
        protected override bool CheckLicense()
        {
            return HydroAirGapMonitoringLicenseChecker.IsLicenseValid;
        }

        /// <inheritdoc />
        protected override IEnumerable<IPostProcessing> CreatePostProcessors(LantariaConfiguration configuration, out IEnumerable<ILantariaEntity> providedEntities)
        {
            // Keeps blocks that are both listed as active elements and flagged IsActive, and are
            // hydro blocks. For example, with an active hydro block A, an inactive hydro block B
            // and a non-hydro block C, only A remains. A null Server yields a null array.
            HydroProcessingBlockBase[] hydroProcessingBlocks = configuration.Server?.ProcessingBlocks.ActiveElements.OfType<HydroProcessingBlockBase>().Where(p => p.IsActive).ToArray();
            // Falls back to an empty sequence, so providedEntities is set even without a server
            // section.
            providedEntities = GetProvidedEntitiesFromServerProcessingBlocks(hydroProcessingBlocks ?? Enumerable.Empty<HydroProcessingBlockBase>());
            // The instance name is read while ToArray runs, once per block. When Server is null,
            // this returns null rather than an empty sequence.
            return hydroProcessingBlocks?.Select(p => new HydroProcessingBlockPostProcessing(p, _performanceMonitoringService, _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName, _alarmEvaluatorFactoryService)).ToArray();
        }
    }
}
