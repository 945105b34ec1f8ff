/*
 * Declares a rule limiting which processing blocks fit a described machine component: CanApply
 * says whether the rule concerns it, CanBeAssociated checks a block or a node type.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
  public interface IProcessingLimitationRule
  {
    bool CanApply(DescribedMachineComponent machineComponent);

    bool CanBeAssociated(IPointProcessingBlock processingBlock, DescribedMachineComponent machineComponent);

    /// <summary>
    /// processingBlocksToExclude defaults to null when callers pass no list.
    /// </summary>
    bool CanBeAssociated(ConfigurationNodeType configurationNodeType, DescribedMachineComponent machineComponent, IEnumerable<IPointProcessingBlock> processingBlocksToExclude = null);
  }
}
