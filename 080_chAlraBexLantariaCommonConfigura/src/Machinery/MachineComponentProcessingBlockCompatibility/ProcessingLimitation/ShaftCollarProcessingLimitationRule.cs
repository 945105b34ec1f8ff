/*
 * Restricts processing blocks on shaft-collar components to the pairings in a fixed table. Each
 * existing block's type selects a table entry, and the candidate type must appear in that entry's
 * list. The base rule accepts the candidate only if it pairs with every existing, non-excluded
 * block. A component with no such blocks therefore accepts any candidate, and
 * ProcessingLimitationManager also requires every other applicable rule to pass.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
    /// <summary>
    /// Provides a rule for machine componnet of type <see cref="MachineComponentProviders.ShaftsFamilyCollar"/> and defines compatibility between 
    /// <see cref="ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlock"/>
    /// or <see cref="ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlock"/> or <see cref="ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlock"/>,
    /// <see cref="ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock"/> 
    /// or <see cref="ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlock"/> and
    /// <see cref="ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlock"/>
    /// </summary>
    public class ShaftCollarProcessingLimitationRule : ProcessingLimitationRule
    {
        /// <summary>
        /// Keys are existing block types and values are the candidate types allowed beside them.
        /// Each pair is listed in both directions, and no type lists itself, so two blocks of the
        /// same type cannot coexist. Example: an existing ShaftEccentricity block with a
        /// RotorPositionCollar candidate is allowed. An existing ShaftAxialPositionCollar block
        /// with a RotorPositionCollar candidate is refused, because its list holds only
        /// ShaftEccentricity.
        /// </summary>
        private readonly Dictionary<ConfigurationNodeType, List<ConfigurationNodeType>> _compatibilityMatrix = new Dictionary<ConfigurationNodeType, List<ConfigurationNodeType>>
        {
            {ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlock, [ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlock, ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlock, ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlock]},
            {ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlock, [ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlock]},
            {ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlock, [ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlock]},
            {ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlock, [ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlock]},

            {ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock, [ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock, ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlock]},
            {ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock, [ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock, ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlock]},
            {ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlock, [ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlock]},
            {ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlock, [ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlock]},
            {
                ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlock, [
                    ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock,
                    ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlock, [
                    ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock,
                    ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlock
                ]
            },
        };

        /// <summary>
        /// Passes one descriptor to the base, so CanApply is true only for ShaftsFamilyCollar
        /// components.
        /// </summary>
        public ShaftCollarProcessingLimitationRule()
            : base(MachineComponentProviders.ShaftsFamilyCollar)
        {
        }

        /// <summary>
        /// The base CanBeAssociated calls this once per existing block, and a single false refuses
        /// the whole association.
        /// </summary>
        protected override bool AreProcessingCompatibles(ConfigurationNodeType processingNodeType, IPointProcessingBlock existingProcessing)
        {
            // An existing block whose type matches no key refuses every candidate, because control
            // falls through to the final false.
            if (_compatibilityMatrix.Any(c => existingProcessing.Type.Is(c.Key)))
            {
                // The first key the existing type matches via Is, in dictionary enumeration order,
                // decides. The candidate passes when its type matches any entry in that key's
                // list.
                if (_compatibilityMatrix.First(c => existingProcessing.Type.Is(c.Key)).Value.Any(processingNodeType.Is))
                {
                    return true;
                }
            }

            // This is reached when the existing type has no entry or its entry lacks the candidate
            // type.
            return false;
        }
    }
}
