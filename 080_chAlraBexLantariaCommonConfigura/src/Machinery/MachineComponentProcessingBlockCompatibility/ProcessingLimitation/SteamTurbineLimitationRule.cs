/*
 * Restricts processing blocks on the three steam turbine component kinds to pairings from a fixed
 * table of nine processing types. For each existing, non-excluded block on the component, the
 * block's type picks a table entry, and the candidate type must appear in that entry's list. The
 * base rule accepts only when every block passes, and the manager further requires every other
 * applicable rule to agree. A block whose type is outside the table blocks every addition, while a
 * component with no existing blocks accepts any candidate.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
    /// <summary>
    /// Provides a rule for machine component of type:
    /// * <see cref="MachineComponentProviders.SteamTurbineSingleFlow"/>
    /// * <see cref="MachineComponentProviders.SteamTurbineHpIp"/>
    /// * <see cref="MachineComponentProviders.SteamTurbineDoubleFlow"/> and defines compatibility between 
    /// <see cref="ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock"/>,
    /// <see cref="ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock"/>,
    /// <see cref="ConfigurationNodeTypeProvider.SpeedProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock"/>,
    /// <see cref="ConfigurationNodeTypeProvider.GearRatio"/> with <see cref="ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock"/>,
    /// <see cref="ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock"/>,
    /// <see cref="ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock"/>, <see cref="ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock"/>
    /// </summary>
    public class SteamTurbineLimitationRule : ProcessingLimitationRule
    {
        /// <summary>
        /// Keys are existing block types and values are the allowed candidate types. Seven keys
        /// list all nine types, including themselves, so duplicates of those types may coexist.
        /// HousingExpansion and DifferentialHousingExpansion each list seven types, leaving out
        /// both themselves and each other. Within the table, the only refused pairings are
        /// therefore housing expansion with itself, differential housing expansion with itself, and
        /// the two together in either order. Example: an existing GearRatio block with a GearRatio
        /// candidate is allowed, but an existing HousingExpansion block with a
        /// DifferentialHousingExpansion candidate is refused.
        /// </summary>
        private readonly Dictionary<ConfigurationNodeType, List<ConfigurationNodeType>> _compatibilityMatrix = new Dictionary<ConfigurationNodeType, List<ConfigurationNodeType>>
        {
            {
                ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock, [
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock, [
                    ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
             {
                ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock, [
                    ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.SpeedProcessingBlock, [
                    ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.GearRatio, [
                    ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock, [
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock, [
                    ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock, [
                    ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
            {
                ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock, [
                    ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock,
                    ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock,
                    ConfigurationNodeTypeProvider.GearRatio,
                    ConfigurationNodeTypeProvider.SpeedProcessingBlock,
                    ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock,
                    ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock
                ]
            },
        };

        /// <summary>
        /// Passes three descriptors to the base constructor. CanApply is therefore true for a
        /// component whose descriptor is SteamTurbineSingleFlow, SteamTurbineHpIp or
        /// SteamTurbineDoubleFlow. A component matching none of them is never checked by this rule.
        /// </summary>
        public SteamTurbineLimitationRule()
            : base(MachineComponentProviders.SteamTurbineSingleFlow, MachineComponentProviders.SteamTurbineHpIp, MachineComponentProviders.SteamTurbineDoubleFlow)
        {
        }

        /// <summary>
        /// The base CanBeAssociated calls this once per existing block with the candidate's node
        /// type, and a single false refuses the association. In the block overload, the candidate
        /// block itself and the single points of multipoints are excluded first, so a block is
        /// never compared with itself. The type-only overload, called by the manager with no
        /// exclusions, compares against every local and downstream block.
        /// </summary>
        protected override bool AreProcessingCompatibles(ConfigurationNodeType processingNodeType, IPointProcessingBlock existingProcessing)
        {
            // This guards the lookup. An existing block whose type matches no key falls through to
            // false, so a processing type missing from the table that is already on the turbine
            // refuses every candidate.
            if (_compatibilityMatrix.Any(c => existingProcessing.Type.Is(c.Key)))
            {
                // Uses the first key, in dictionary enumeration order, that the existing type
                // matches via Is. If Is matched more than one key, later keys would not be
                // consulted. The candidate passes when its type matches any entry in that key's
                // list.
                if (_compatibilityMatrix.First(c => existingProcessing.Type.Is(c.Key)).Value.Any(processingNodeType.Is))
                {
                    // The pairing appears in the table for this existing block.
                    return true;
                }
            }

            // Either the existing type has no entry or the candidate type is missing from its
            // list. An example is a HousingExpansion candidate beside an existing HousingExpansion
            // block.
            return false;
        }
    }
}
