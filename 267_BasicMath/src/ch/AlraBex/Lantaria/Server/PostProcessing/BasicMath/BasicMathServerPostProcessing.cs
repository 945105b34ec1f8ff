/*
 * Turns the server's active basic math processing blocks into post processors that consume
 * synchronous samples, gated by a license check. CreatePostProcessors picks the blocks from the
 * configuration, hands the entities they provide to the base class helper, and wraps each block in
 * a BasicMathProcessingBlockPostProcessing. Every processor it creates shares the injected
 * services and the server instance name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.BasicMath.PostProcessing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ServerPostProcessing = ch.AlraBex.Lantaria.Server.Common.ServerPostProcessing;
using ProcessingBlock = ch.AlraBex.Lantaria.Configuration.BasicMath.ProcessingBlock;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.BasicMath;

public class BasicMathServerPostProcessing : ServerPostProcessing
{
    private readonly IPerformanceMonitoringService _performanceMonitoringService;
    private readonly IServerConfigurationManager _serverConfigurationManager;
    private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;

    public override ComponentIdentifier ComponentId => Constants.ComponentId;
    public override string Name => Properties.Resources.Component_Name;

    /// <summary>
    /// Lists the configuration manager and the server configuration manager as dependencies; the
    /// instance name given to each processor is read from the server configuration manager.
    /// </summary>
    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
    [
        ComponentIdentifierProvider.ConfigurationManager,
        ComponentIdentifierProvider.ServerConfigurationManager
    ];

    /// <inheritdoc />
    public override DataCreationFlag ConsumedDataType { get; } = DataCreationFlag.SynchronousSample;

    public BasicMathServerPostProcessing(
        IConfigurationManager configurationManager,
        IPerformanceMonitoringService performanceMonitoringService,
        IServerConfigurationManager serverConfigurationManager,
        IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService) : base(configurationManager)
    {
        // Each injected service must be non-null; a null one throws ArgumentNullException here, at
        // construction.
        _performanceMonitoringService = performanceMonitoringService ??
                                        throw new ArgumentNullException(nameof(performanceMonitoringService));
        _serverConfigurationManager = serverConfigurationManager ??
                                      throw new ArgumentNullException(nameof(serverConfigurationManager));
        _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ??
                                        throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
    }

    /// <inheritdoc cref="ServerPostProcessing.CheckLicense"/>
    protected override bool CheckLicense()
    {
        // True only when the license information can be read and has every MathematicalOutputs
        // flag set; a failed read gives false.
        return BasicMathLicenseChecker.IsLicenseValid;
    }

    protected override IEnumerable<IPostProcessing> CreatePostProcessors(LantariaConfiguration configuration,
        out IEnumerable<ILantariaEntity> providedEntities)

    {
        // A null Server section gives an empty set. ToArray fixes the filtered blocks, so the
        // entity list and the processors come from the same blocks.
        IEnumerable<ProcessingBlock> myProcessingBlocks =
            configuration.Server?.ProcessingBlocks.ActiveElements.OfType<ProcessingBlock>()
                .Where(p => p.IsActive).ToArray() ?? Enumerable.Empty<ProcessingBlock>();

        providedEntities = GetProvidedEntitiesFromServerProcessingBlocks(myProcessingBlocks);
        
        // One processor per block, in block order; the instance name is read again from the server
        // configuration for each block.
        return myProcessingBlocks
            .Select(p => new BasicMathProcessingBlockPostProcessing(p, _performanceMonitoringService,
                _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName, _alarmEvaluatorFactoryService))
            .ToArray<IPostProcessing>();
    }

    /// <summary>
    /// Builds one processor with the same arguments that CreatePostProcessors passes for each
    /// block.
    /// </summary>
    private BasicMathProcessingBlockPostProcessing CreatePostProcessor(ProcessingBlock p)
    {
        return new BasicMathProcessingBlockPostProcessing(p, _performanceMonitoringService,
            _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName, _alarmEvaluatorFactoryService);
    }
}
