using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
    /// <summary>
    /// Provides a rule for machine component of type <see cref="MachineComponentProviders.GeneratorLarge"/> and defines compatibility between all <see cref="ConfigurationNodeTypeProvider.MagneticFluxProcessingBlock"/>
    /// </summary>
    public class MagneticFluxLimitationRule : ProcessingLimitationRule
    {
        public MagneticFluxLimitationRule()
            : base(MachineComponentProviders.GeneratorLarge)
        {
        }

        /// <summary>
        /// Only a pairing of two magnetic-flux blocks is refused. If either side is another type,
        /// the pair is accepted, so the component gets at most one magnetic-flux block.
        /// </summary>
        protected override bool AreProcessingCompatibles(ConfigurationNodeType processingNodeType, IPointProcessingBlock existingProcessing) => !processingNodeType.Is(ConfigurationNodeTypeProvider.MagneticFluxProcessingBlock) || !existingProcessing.Type.Is(ConfigurationNodeTypeProvider.MagneticFluxProcessingBlock);
    }
}
