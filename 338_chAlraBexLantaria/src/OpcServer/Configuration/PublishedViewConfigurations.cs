using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.OpcServer.Configuration;

/// <summary>
///     Represents a node view for a machinery data container
/// </summary>
[Serializable]
public class PublishedMachineryViewConfiguration : PublishedViewConfiguration
{
    /// <summary>
    /// Chains the base definition, so the base properties are saved alongside the five level flags.
    /// </summary>
    public static readonly PersistedElementDefinition<PublishedMachineryViewConfiguration> PersistanceDefinition =
        new PersistedElementDefinition<PublishedMachineryViewConfiguration>("PublishedMachineryViewConfiguration",
                                                                            () => new PublishedMachineryViewConfiguration(),
            PublishedViewConfiguration.PersistanceDefinition,
            new ObjectDefinition<PublishedMachineryViewConfiguration, bool>("PublishFacilityLevel",
                n => n.PublishFacilityLevel, (n, v) => n.PublishFacilityLevel = v, true),
            new ObjectDefinition<PublishedMachineryViewConfiguration, bool>("PublishMachineTrainLevel",
                n => n.PublishMachineTrainLevel, (n, v) => n.PublishMachineTrainLevel = v, true),
            new ObjectDefinition<PublishedMachineryViewConfiguration, bool>("PublishMachineLevel",
                n => n.PublishMachineLevel, (n, v) => n.PublishMachineLevel = v, true),
            new ObjectDefinition<PublishedMachineryViewConfiguration, bool>("PublishMachineComponentLevel",
                n => n.PublishMachineComponentLevel, (n, v) => n.PublishMachineComponentLevel = v, true),
            new ObjectDefinition<PublishedMachineryViewConfiguration, bool>("PublishPointLevel",
                n => n.PublishPointLevel, (n, v) => n.PublishPointLevel = v, true));


    /// <summary>
    ///     Retrieves the persisted element associated with the element
    /// </summary>
    public override IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }

    /// <summary>
    ///     Retrieves the view associated with the node view
    /// </summary>
    public override ConfigurationView View
    {
        get
        {
            return ConfigurationView.Machinery;
        }
    }

    /// <summary>
    ///     Retrieves the value indicating if the facility level of the tree shall be published or not
    /// </summary>
    public bool PublishFacilityLevel { get; set; }

    /// <summary>
    ///     Retrieves the value indicating if the machine train level of the tree shall be published or not
    /// </summary>
    public bool PublishMachineTrainLevel { get; set; }

    /// <summary>
    ///     Retrieves the value indicating if the machine level of the tree shall be published or not
    /// </summary>
    public bool PublishMachineLevel { get; set; }

    /// <summary>
    ///     Retrieves the value indicating if the machine component level of the tree shall be published or not
    /// </summary>
    public bool PublishMachineComponentLevel { get; set; }

    /// <summary>
    ///     Retrieves the value indicating if the point level of the tree shall be published or not
    /// </summary>
    public bool PublishPointLevel { get; set; }

    /// <summary>
    /// Internal so instances come from the persistence factory or this assembly; every level is
    /// published by default.
    /// </summary>
    internal PublishedMachineryViewConfiguration()
    {
        PublishFacilityLevel = true;
        PublishMachineTrainLevel = true;
        PublishMachineLevel = true;
        PublishMachineComponentLevel = true;
        PublishPointLevel = true;
    }

    /// <summary>
    ///     Retrieves the value indicating if the node shall be published
    /// </summary>
    /// <param name="configurationNode">Node to be evaluated</param>        
    public override bool IsLevelPublished(IConfigurationNode configurationNode)
    {
        // Anything the base rule publishes is published regardless of the level flags below.
        if (!base.IsLevelPublished(configurationNode))
        {
            // A node typed as a facility is taken here only if it is not also a machine train or
            // machine, so those types are handled by their own flags.
            if (!PublishFacilityLevel || !configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.Facility) ||
                configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.MachineTrain) ||
                configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.Machine))
            {
                if (!PublishMachineTrainLevel || !configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.MachineTrain))
                {
                    if (!PublishMachineLevel || !configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.Machine))
                    {
                        // Point nodes need both PublishMachineComponentLevel and
                        // PublishPointLevel; turning off the component level hides points too.
                        return PublishMachineComponentLevel &&
                               (configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.MachineComponent) ||
                                (PublishPointLevel && configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.Point)));
                    }
                }
            }
        }

        // Reached when the base rule or one of the facility, machine train or machine checks
        // matched.
        return true;
    }
}

/// <summary>
///     Represents a node view for a hardware data container
/// </summary>
[Serializable]
public class PublishedHardwareViewConfiguration : PublishedViewConfiguration
{
    /// <summary>
    /// Chains the base definition, so the base properties are saved alongside the device and
    /// processing block flags.
    /// </summary>
    public static readonly PersistedElementDefinition<PublishedHardwareViewConfiguration> PersistanceDefinition =
        new PersistedElementDefinition<PublishedHardwareViewConfiguration>("PublishedHardwareViewConfiguration",
                                                                           () => new PublishedHardwareViewConfiguration(),
            PublishedViewConfiguration.PersistanceDefinition,
            new ObjectDefinition<PublishedHardwareViewConfiguration, bool>("PublishDeviceLevel",
                n => n.PublishDeviceLevel, (n, v) => n.PublishDeviceLevel = v, true),
            new ObjectDefinition<PublishedHardwareViewConfiguration, bool>("PublishProcessingBlockLevel",
                n => n.PublishProcessingBlockLevel, (n, v) => n.PublishProcessingBlockLevel = v, true));


    /// <summary>
    ///     Retrieves the persisted element associated with the element
    /// </summary>
    public override IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }

    /// <summary>
    ///     Retrieves the view associated with the node view
    /// </summary>
    public override ConfigurationView View
    {
        get
        {
            return ConfigurationView.Hardware;
        }
    }

    /// <summary>
    ///     Retrieves the value indicating if the device level of the tree shall be published or not
    /// </summary>
    public bool PublishDeviceLevel { get; set; }

    /// <summary>
    ///     Retrieves the value indicating if the processing block level of the tree shall be published or not
    /// </summary>
    public bool PublishProcessingBlockLevel { get; set; }

    /// <summary>
    /// Internal so instances come from the persistence factory or this assembly; both levels are
    /// published by default.
    /// </summary>
    internal PublishedHardwareViewConfiguration()
    {
        PublishDeviceLevel = true;
        PublishProcessingBlockLevel = true;
    }

    /// <summary>
    ///     Retrieves the value indicating if the node shall be published
    /// </summary>
    /// <param name="configurationNode">Node to be evaluated</param>        
    public override bool IsLevelPublished(IConfigurationNode configurationNode)
    {
        if (!base.IsLevelPublished(configurationNode))
        {
            // Hardware groups, devices, servers and gateway groups all count as the device level
            // and share the single PublishDeviceLevel flag.
            if (!PublishDeviceLevel || (!configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.HardwareGroup)
                    && !configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.HardwareDevice) &&
                    !configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.Server) &&
                    !configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.GatewayGroup)))
                return PublishProcessingBlockLevel && configurationNode.Type.Is(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.ProcessingBlock);
        }

        // Reached when the base rule or the device level check matched.
        return true;
    }
}
