using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.ProcessingLimitation
{
    /// <summary>
    /// Manages processing limitation rules.
    /// </summary>
    public class ProcessingLimitationManager
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static ProcessingLimitationManager Instance { get; } = new ProcessingLimitationManager();

        /// <summary>
        /// Every applicable rule must accept, so the registration order does not change the
        /// outcome.
        /// </summary>
        private readonly List<IProcessingLimitationRule> _rules = new List<IProcessingLimitationRule>();

        /// <summary>
        /// The constructor is private, so Instance is the only manager and these rules are
        /// registered once, when the type is initialized.
        /// </summary>
        private ProcessingLimitationManager()
        {
            // Initialize rules
            RegisterRule(new ShaftCollarProcessingLimitationRule());
            RegisterRule(new SingleTaperLimitationRule());
            RegisterRule(new DualTaperLimitationRule());
            RegisterRule(new SteamTurbineLimitationRule());
            RegisterRule(new MagneticFluxLimitationRule());
        }

        /// <summary>
        /// Registers a processing limitation rule.
        /// </summary>
        /// <param name="rule">The rule.</param>
        public void RegisterRule(IProcessingLimitationRule rule)
        {
            // Duplicates are not checked, and a rule added here affects every later check made
            // through Instance.
            _rules.Add(rule);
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
            // Only rules whose descriptors include the component's descriptor are consulted. If
            // none applies, All over the empty list returns true and the block is accepted.
            return _rules.Where(r => r.CanApply(machineComponent)).ToList().All(r => r.CanBeAssociated(processingBlock, machineComponent));
        }

        /// <summary>
        /// Determines whether a processing block can be associated with a machine component.
        /// </summary>
        /// <param name="processingBlockType">The processing block type.</param>
        /// <param name="machineComponent">The machine component.</param>
        /// <returns>
        ///   <c>true</c> if [can be associated] [the specified processing block type]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeAssociated(ConfigurationNodeType processingBlockType, DescribedMachineComponent machineComponent)
        {
            // Passing null excludes nothing, so the type is checked against every existing block
            // on the component.
            return _rules.Where(r => r.CanApply(machineComponent)).ToList().All(r => r.CanBeAssociated(processingBlockType, machineComponent, null));
        }
    }
}
