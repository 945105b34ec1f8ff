using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.MachineComponentProcessingBlockCompatibilityService;

/// <summary>
/// Checks processing blocks against the processing limitations of a machine component.
/// </summary>
public interface IMachineComponentProcessingBlockCompatibilityService
{
    /// <summary>
    ///     Determines if the given processingBlock is compatible with the processingLimitations of the given machine component
    ///     type
    /// </summary>
    bool IsCompatible(IPointProcessingBlock processingBlock, DescribedMachineComponent describedMachineComponent);

    /// <summary>
    ///     Determines if all processingBlocks are compatible with the processingLimitations of the given machine component
    ///     type
    /// </summary>
    bool AreCompatible(IEnumerable<IPointProcessingBlock> processingBlocks, DescribedMachineComponent describedMachineComponent);

    /// <summary>
    /// Checks that the blocks together stay within the machine component's processing limitations.
    /// </summary>
    bool AreRespectingProcessingsLimitations(IEnumerable<IPointProcessingBlock> processingBlocks, DescribedMachineComponent describedMachineComponent);

    /// <summary>
    /// Returns the point locations of the component that accept the given processing block.
    /// </summary>
    IEnumerable<MachineComponentPointLocationDescriptor> GetCompatiblePointLocations(IPointProcessingBlock processingBlock, DescribedMachineComponent describedMachineComponent);

    /// <summary>
    /// Same as the overload above, but decided from a node type without needing an existing block.
    /// </summary>
    IEnumerable<MachineComponentPointLocationDescriptor> GetCompatiblePointLocations(ConfigurationNodeType configurationNodeType, DescribedMachineComponent describedMachineComponent);

    /// <summary>
    ///     Gets the processing block types which are possibly compatible with the machine component (if it's instance information
    ///     is enough fully defined).
    /// </summary>
    IEnumerable<ConfigurationNodeType> GetCompatibleProcessings(DescribedMachineComponent machineComponentToConnect);
}
