/*
 * Describes a wizard by its required first step and its options; a null first step throws
 * ArgumentException, and null options keep the default WizardOption.
 */
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using System;

namespace ch.AlraBex.Lantaria.Wpf.Wizard
{
    public class WizardDescriptor<T> where T : class
    {
        public WizardDescriptor(WizardStepDescriptor<T> firstStep, WizardOption? wizardOptions = null)
        {
            FirstStep = firstStep ?? throw new ArgumentException();
            if (wizardOptions != null) Options = wizardOptions;
        }

        public WizardStepDescriptor<T> FirstStep { get; }

        public WizardOption Options { get; set; } = new WizardOption();
    }
}
