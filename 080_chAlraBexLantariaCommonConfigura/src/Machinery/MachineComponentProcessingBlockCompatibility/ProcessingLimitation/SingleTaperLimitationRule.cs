/*
 * Limits a single-taper shaft component to at most one differential-expansion and one
 * rotor-expansion single-taper block. The base rule compares the candidate type with every
 * existing, non-excluded block and accepts only when each comparison passes.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
    /// <summary>
    /// Provides a rule for machine component of type <see cref="MachineComponentProviders.ShaftsFamilySingleTaper"/> and defines compatibility between 
    /// <see cref="ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock"/> with <see cref="ConfigurationNodeTypeProvider.RotorExpansionSingleTaperProcessingBlock"/>
    /// </summary>
    public class SingleTaperLimitationRule : ProcessingLimitationRule
    {
        /// <summary>
        /// The base CanApply checks the descriptor, so this rule only runs for
        /// ShaftsFamilySingleTaper.
        /// </summary>
        public SingleTaperLimitationRule()
            : base(MachineComponentProviders.ShaftsFamilySingleTaper)
        {
        }

        /// <summary>
        /// This is called once per existing block, and any false refuses the association.
        /// </summary>
        protected override bool AreProcessingCompatibles(ConfigurationNodeType processingNodeType, IPointProcessingBlock existingProcessing)
        {
            // An existing differential-expansion block accepts only a rotor-expansion candidate,
            // so duplicates are refused.
            if (existingProcessing.Type.Is(ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock))
            {
                return processingNodeType.Is(ConfigurationNodeTypeProvider.RotorExpansionSingleTaperProcessingBlock);
            }

            // This is the mirror case. Existing blocks of any other type refuse every candidate.
            return existingProcessing.Type.Is(ConfigurationNodeTypeProvider.RotorExpansionSingleTaperProcessingBlock) && processingNodeType.Is(ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock);
        }
    }
}
