/*
 * Limits a dual-taper shaft component to at most one differential-expansion and one
 * rotor-expansion dual-taper block. The base rule compares the candidate type with every existing,
 * non-excluded block and accepts only when each comparison passes.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
    /// <summary>
    /// Provides a rule for machine component of type <see cref="MachineComponentProviders.ShaftsFamilyDualTaper"/> and defines compatibility between 
    /// <see cref="ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock"/> and <see cref="ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlock"/>
    /// </summary>
    public class DualTaperLimitationRule : ProcessingLimitationRule
    {
        /// <summary>
        /// The base CanApply checks the component's descriptor, so this rule only runs for
        /// ShaftsFamilyDualTaper.
        /// </summary>
        public DualTaperLimitationRule()
            : base(MachineComponentProviders.ShaftsFamilyDualTaper)
        {
        }

        protected override bool AreProcessingCompatibles(ConfigurationNodeType processingNodeType, IPointProcessingBlock existingProcessing)
        {
            // An existing differential-expansion block accepts only a rotor-expansion candidate,
            // so a second differential-expansion block is refused.
            if (existingProcessing.Type.Is(ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock))
            {
                return processingNodeType.Is(ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlock);
            }

            // This is the mirror case. An existing block of any other type makes every candidate
            // fail.
            return existingProcessing.Type.Is(ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlock) && processingNodeType.Is(ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock);
        }
    }
}
