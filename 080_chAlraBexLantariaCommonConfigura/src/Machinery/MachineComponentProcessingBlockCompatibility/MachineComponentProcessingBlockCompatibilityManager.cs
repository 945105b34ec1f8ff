/*
 * Keeps a process-wide registry that maps processing-block node types to the machine components,
 * and their point locations, that such blocks may attach to, and answers compatibility queries
 * against it. Callers register lists with RegisterCompatibility before querying. Lookups match a
 * block's type to a key through Is rather than by dictionary equality. The point-location and
 * processing queries also consult ProcessingLimitationManager.Instance, while IsCompatible and
 * AreCompatible read only the registry.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility
{
    public class MachineComponentProcessingBlockCompatibilityManager
    {
        /// <summary>
        /// A single shared instance, so registrations made anywhere are seen by every caller.
        /// </summary>
        public static MachineComponentProcessingBlockCompatibilityManager Instance { get; } = new MachineComponentProcessingBlockCompatibilityManager();
    
        readonly Dictionary<ConfigurationNodeType, IEnumerable<PointLocationCompatibility>> _compatibilities = new Dictionary<ConfigurationNodeType, IEnumerable<PointLocationCompatibility>>();

        public void RegisterCompatibility(ConfigurationNodeType processingBlockNodeType, IEnumerable<PointLocationCompatibility> pointLocationCompatibilities)
        {
            // Registering the same node type again replaces its earlier list rather than merging
            // into it.
            _compatibilities[processingBlockNodeType] = pointLocationCompatibilities;
        }

        public bool IsCompatible(IPointProcessingBlock processingBlock, DescribedMachineComponent describedMachineComponent)
        {
            // If no key matches, the default pair's null Value leads to false below. If two keys
            // both match through Is, SingleOrDefault throws.
            var pointLocationCompatibilities = _compatibilities
                .SingleOrDefault(c => processingBlock.Type.Is(c.Key)).Value;
            if (pointLocationCompatibilities == null)
            {
                return false;
            }

            var machineComponentDescriptors = pointLocationCompatibilities
                .Select(pl => pl.MachineComponent);

            // Compares descriptors with their own equality, so a component whose descriptor is
            // listed counts as compatible even if it has no point locations.
            return machineComponentDescriptors.Contains(describedMachineComponent.Descriptor);
        }

        public bool AreCompatible(IEnumerable<IPointProcessingBlock> processingBlocks, DescribedMachineComponent describedMachineComponent)
        {
            // True for an empty block sequence, since All holds vacuously.
            return processingBlocks
                .All(pbd => IsCompatible(pbd, describedMachineComponent));
        }

        public bool AreRespectingProcessingsLimitations(IEnumerable<IPointProcessingBlock> processingBlocks, DescribedMachineComponent describedMachineComponent)
        {
            // Checks limitations only, not registry compatibility; combine with AreCompatible when
            // both are needed.
            return processingBlocks
                .All(pbd =>
                    ProcessingLimitationManager
                        .Instance
                        .CanBeAssociated(pbd, describedMachineComponent)
                );
        }

        public IEnumerable<MachineComponentPointLocationDescriptor> GetCompatiblePointLocations(IPointProcessingBlock pointProcessingBlock, DescribedMachineComponent describedMachineComponent)
        {
            var pointProcessingBlockType = pointProcessingBlock.Type;

            if (!ProcessingLimitationManager
                    .Instance
                    .CanBeAssociated(pointProcessingBlock, describedMachineComponent))
            {
                // A refused association yields an empty list instead of an exception.
                return Enumerable.Empty<MachineComponentPointLocationDescriptor>();
            }

            // Single throws if no registered type matches, or if the descriptor is absent or
            // listed twice, so callers should check compatibility first.
            return _compatibilities
                .Single(c => pointProcessingBlockType.Is(c.Key))
                .Value
                .Single(pl => pl.MachineComponent.Equals(describedMachineComponent.Descriptor))
                .PointLocations;
        }

        public IEnumerable<MachineComponentPointLocationDescriptor> GetCompatiblePointLocations(ConfigurationNodeType configurationNodeType, DescribedMachineComponent describedMachineComponent)
        {
            if (!ProcessingLimitationManager
                    .Instance
                    .CanBeAssociated(configurationNodeType, describedMachineComponent))
            {
                return Enumerable.Empty<MachineComponentPointLocationDescriptor>();
            }

            return _compatibilities
                .Single(c => configurationNodeType.Is(c.Key))
                .Value
                .Single(pl => pl.MachineComponent.Equals(describedMachineComponent.Descriptor))
                .PointLocations;
        }

        public IEnumerable<ConfigurationNodeType> GetCompatibleProcessings(DescribedMachineComponent machineComponentToConnect)
        {
            // A type is kept only when limitations allow it and its list names the component's
            // descriptor. ToList fixes the result at call time.
            return _compatibilities
                .Where(cp => ProcessingLimitationManager
                    .Instance
                    .CanBeAssociated(cp.Key, machineComponentToConnect) &&
                             cp.Value.Any(pl => pl.MachineComponent.Equals(machineComponentToConnect.Descriptor))
                )
                .Select(c => c.Key)
                .ToList();
        }
    }
}
