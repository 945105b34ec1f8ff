/*
 * Builds the server-side combustion monitoring post-processors from the active configuration.
 * CheckLicense reports whether the license includes the combustion monitoring package.
 * CreatePostProcessors picks the active CM processing blocks and reports them as provided
 * entities. It wraps each block in a CmProcessingBlockPostProcessing that shares the injected
 * performance monitoring service, the server instance name and the alarm evaluator factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Cm.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.Cm.Properties;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.Cm;

public class CmServerPostProcessing(
    IConfigurationManager configurationManager,
    IPerformanceMonitoringService performanceMonitoringService,
    IServerConfigurationManager serverConfigurationManager,
    Configuration.Utils.Alarms.IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
    : ServerPostProcessing(configurationManager)
{
    /// <summary>
    /// Null checks fail construction immediately, so later calls never dereference a missing
    /// service; configurationManager is passed to the base class without a check here.
    /// </summary>
    private readonly IPerformanceMonitoringService _performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException(nameof(performanceMonitoringService));
    private readonly IServerConfigurationManager _serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
    private readonly Configuration.Utils.Alarms.IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));

    public override Lantaria.ComponentIdentifier ComponentId => CmServerPostProcessingInfo.ComponentId;
    public override string Name => Properties.Resources.Component_Name;
    /// <summary>
    /// The configuration manager and server configuration manager are declared as dependencies
    /// because CreatePostProcessors reads the configuration and the server instance name.
    /// </summary>
    public override IEnumerable<Lantaria.ComponentIdentifier> ComponentsDependencies { get; } = new[]
    {
        ComponentIdentifierProvider.ConfigurationManager,
        ComponentIdentifierProvider.ServerConfigurationManager
    };

    /// <summary>
    /// Only raw data is consumed by these post-processors.
    /// </summary>
    public override DataCreationFlag ConsumedDataType { get; } = DataCreationFlag.RawData;

    protected override bool CheckLicense()
    {
        return CombustionMonitoringLicenseChecker.IsLicenseValid;
    }

    protected override IEnumerable<Lantaria.Common.PostProcessing.IPostProcessing> CreatePostProcessors(Lantaria.Common.Configuration.LantariaConfiguration configuration, out IEnumerable<Lantaria.Common.Configuration.Items.ILantariaEntity> providedEntities)
    {
        // A missing Server section gives an empty set, not an exception. Blocks must be both
        // active elements and flagged IsActive. ToArray materialises the filter, so both uses
        // below see the same block list.
        IEnumerable<Configuration.Cm.CmProcessingBlock> cmProcessingBlocks = configuration.Server?.ProcessingBlocks.ActiveElements
                .OfType<Configuration.Cm.CmProcessingBlock>()
                .Where(p => p.IsActive)
                .ToArray() ??
            Enumerable.Empty<Configuration.Cm.CmProcessingBlock>();
        // Provided entities come from exactly the blocks that get processors.
        providedEntities = GetProvidedEntitiesFromServerProcessingBlocks(cmProcessingBlocks);

        // Each block gets its own processor. The instance name is read from the current server
        // configuration when the processors are created.
        return cmProcessingBlocks.Select(p => new CmProcessingBlockPostProcessing(
            p,
            _performanceMonitoringService,
            _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName,
            _alarmEvaluatorFactoryService)).ToArray();
    }
}
