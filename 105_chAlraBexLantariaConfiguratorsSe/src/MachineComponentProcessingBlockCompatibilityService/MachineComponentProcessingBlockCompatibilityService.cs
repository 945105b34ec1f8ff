using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.MachineComponentProcessingBlockCompatibilityService;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.MachineComponentProcessingBlockCompatibilityService;

/// <summary>
/// A service dedicated to checking the compatibility between a processing block and a machine component
/// </summary>
public class MachineComponentProcessingBlockCompatibilityService : IMachineComponentProcessingBlockCompatibilityService
{
    /// <summary>
    /// Determines if a processing block is compatible with a machine component
    /// </summary>
    /// <param name="processingBlock">The processing block checked</param>
    /// <param name="describedMachineComponent">The described machine component checked</param>
    /// <returns>True if the processing block is compatible with the described machine component, false otherwise</returns>
     public bool IsCompatible(IPointProcessingBlock processingBlock, DescribedMachineComponent describedMachineComponent)
    {
        // Every method here only forwards to the shared compatibility manager, so the rules live
        // there.
        return MachineComponentProcessingBlockCompatibilityManager.Instance.IsCompatible(processingBlock,describedMachineComponent);
    }

     /// <summary>
     /// Determines if all processing blocks are compatible with a described machine component
     /// </summary>
     /// <param name="processingBlocks">The processing blocks checked</param>
     /// <param name="describedMachineComponent">The described machine component checked</param>
     /// <returns>True if all processing blocks are compatible with the described machine component, false otherwise</returns>
     public bool AreCompatible(IEnumerable<IPointProcessingBlock> processingBlocks,
         DescribedMachineComponent describedMachineComponent)
     {
         return MachineComponentProcessingBlockCompatibilityManager.Instance.AreCompatible(processingBlocks, describedMachineComponent);
     }

    /// <summary>
    /// Determines if a list of processing blocks are respecting the machine component limitations
    /// </summary>
    /// <param name="processingBlocks">The processing blocks checked</param>
    /// <param name="describedMachineComponent">The described machine component checked</param>
    /// <returns>True if the list of processing blocks is respecting the machine component limitations, false otherwise</returns>
    public bool AreRespectingProcessingsLimitations(IEnumerable<IPointProcessingBlock> processingBlocks, DescribedMachineComponent describedMachineComponent)
    {
        return MachineComponentProcessingBlockCompatibilityManager.Instance.AreRespectingProcessingsLimitations(
            processingBlocks, describedMachineComponent);
    }

    /// <summary>
    /// Gets all the point locations compatible with a processing block
    /// Filters from the described machine component the point locations that are compatible with the processing block
    /// </summary>
    /// <param name="processingBlock">The processing block</param>
    /// <param name="describedMachineComponent">The described machine component</param>
    /// <returns>All the point locations that are compatible with the processing block from the described machine component</returns>
    public IEnumerable<MachineComponentPointLocationDescriptor> GetCompatiblePointLocations(
        IPointProcessingBlock processingBlock, DescribedMachineComponent describedMachineComponent)
    {
        // Compatibility depends only on the block's configuration type, so the overload that takes
        // a type gives the same result.
        return GetCompatiblePointLocations(processingBlock.Type, describedMachineComponent);
    }

    /// <summary>
    /// Gets compatible point locations with a processing block configuration type
    /// Filters from the described machine component the point locations that are compatible with the processing block configuration type
    /// </summary>
    /// <param name="configurationNodeType">The processing block configuration type</param>
    /// <param name="describedMachineComponent">The described machine component</param>
    /// <returns>All the point locations that are compatible with the processing block configuration type from the described machine component</returns>
    public IEnumerable<MachineComponentPointLocationDescriptor> GetCompatiblePointLocations(
        ConfigurationNodeType configurationNodeType, DescribedMachineComponent describedMachineComponent)
    {
        return MachineComponentProcessingBlockCompatibilityManager.Instance.GetCompatiblePointLocations(
            configurationNodeType, describedMachineComponent);
    }

    /// <summary>
    /// Gets compatible processings with a machine component
    /// </summary>
    /// <param name="machineComponentToConnect">The machine component</param>
    /// <returns>All processing blocks compatible with a machine component</returns>
    public IEnumerable<ConfigurationNodeType> GetCompatibleProcessings(DescribedMachineComponent machineComponentToConnect)
    {
       return MachineComponentProcessingBlockCompatibilityManager.Instance.GetCompatibleProcessings(machineComponentToConnect);
        
    }
}
