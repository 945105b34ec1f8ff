using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
    /// <summary>
    /// Processing limitation rule base implementation.
    /// </summary>
    public abstract class ProcessingLimitationRule : IProcessingLimitationRule
    {
        private readonly MachineComponentDescriptor[] _machineComponentDescriptors;

        /// <summary>
        /// Determines whether processing are compatibles.
        /// </summary>
        /// <param name="configurationNodeType">Type of the processing.</param>
        /// <param name="existingProcessing">The existing procesing.</param>
        /// <returns>
        ///   <c>true</c> if [are processing compatibles] [the specified processiong node type]; otherwise, <c>false</c>.
        /// </returns>
        protected abstract bool AreProcessingCompatibles(ConfigurationNodeType configurationNodeType, IPointProcessingBlock existingProcessing);

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessingLimitationRule"/> class.
        /// </summary>
        /// <param name="machineComponentDescriptors">The machine component descriptor.</param>
        protected ProcessingLimitationRule(params MachineComponentDescriptor[] machineComponentDescriptors)
        {
            // The params array may be empty. CanApply is then always false and the rule never
            // takes part.
            _machineComponentDescriptors = machineComponentDescriptors;
        }

        /// <summary>
        /// Determines whether this rule can be applied.
        /// </summary>
        /// <param name="machineComponent">The machine component.</param>
        /// <returns><c>true</c> if a rule can be applied on this machine component type</returns>
        public bool CanApply(DescribedMachineComponent machineComponent)
        {
            // Contains uses the default equality of descriptors, so a component matches only a
            // descriptor that is equal to a listed one.
            return _machineComponentDescriptors.Contains(machineComponent.Descriptor);
        }

        /// <summary>
        /// Determines whether a processing block can be associated with a machine component.
        /// </summary>
        /// <param name="processingBlock">The processing block.</param>
        /// <param name="machineComponent">The machine component.</param>
        /// <returns>
        ///   <c>true</c> if [can be associated] [the specified processing block]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeAssociated(IPointProcessingBlock processingBlock, DescribedMachineComponent machineComponent)
        {
            // Single points held by multi-points under the component are later excluded from the
            // comparison, so blocks grouped in a multi-point are not judged against one another.
            var allProcessingBlocks = machineComponent.GetAssociatedPoints(FacilityPointFilter.Down | FacilityPointFilter.Local)
                .Select(p => p.Value)
                .ToList()
                .OfType<IMultiPoint>()
                .Where(p => p.PointType == PointType.MultiPoint)
                .SelectMany(p => p.SinglePoints)
                .OfType<IPointProcessingBlock>()
                .ToList();
            // The candidate itself is excluded too, so a block that is already attached is never
            // compared with itself.
            allProcessingBlocks.Add(processingBlock);

            return CanBeAssociated(processingBlock.ProcessingBlockDescriptor.ProcessingBlockNodeType, machineComponent, allProcessingBlocks);
        }

        /// <summary>
        /// Determines whether a processing block can be associated with a machine component.
        /// </summary>
        /// <param name="configurationNodeType">The processing block type.</param>
        /// <param name="machineComponent">The machine component.</param>
        /// <param name="processingBlocksToExclude">An array of processing blocks to exclude.</param>
        /// <returns>
        ///   <c>true</c> if [can be associated] [the specified processing block type]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeAssociated(ConfigurationNodeType configurationNodeType, DescribedMachineComponent machineComponent, IEnumerable<IPointProcessingBlock> processingBlocksToExclude = null)
        {
            // Only associated values that are themselves IPointProcessingBlock are compared.
            // Blocks inside a multi-point are reached only through the exclusion list.
            var existingProcessingBlocks = machineComponent.GetAssociatedPoints(FacilityPointFilter.Down | FacilityPointFilter.Local)
                .Select(p => p.Value)
                .OfType<IPointProcessingBlock>()
                .ToList();

            if (processingBlocksToExclude != null && processingBlocksToExclude.Any())
            {
                // Except also drops duplicate entries from the existing list, which cannot change
                // the All result below.
                existingProcessingBlocks = existingProcessingBlocks.Except(processingBlocksToExclude).ToList();
            }

            // With no existing blocks left, All returns true, so the first block on a component is
            // always accepted.
            return existingProcessingBlocks.All(processing => AreProcessingCompatibles(configurationNodeType, processing));
        }
    }
}
