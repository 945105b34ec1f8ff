using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

public class DynamicPageWizardStepDescriptor<T> : WizardStepDescriptor<T>
    where T : class
{
    private readonly WizardStepPagesFactoryManager<T> _factoryManager;

    public DynamicPageWizardStepDescriptor(
        IEnumerable<WizardStepDescriptor<T>>? nextSteps,
        WizardStepPagesFactoryManager<T> factoryManager,
        Func<IWizardSession<T>, bool>? canApplyFunction = null,
        Func<IWizardSession<T>, bool>? tryExecuteSilentlyFunction = null)
        : base(nextSteps, canApplyFunction, tryExecuteSilentlyFunction)
    {
        _factoryManager = factoryManager ?? throw new ArgumentNullException(nameof(factoryManager));
    }

    public override IList<WizardPageDescriptor<T>> GetPages(IWizardSession<T> wizardSession)
    {
        if (!_factoryManager.TryGetFactory(wizardSession, out var factory) || factory == null)
        {
            return new List<WizardPageDescriptor<T>>();
        }

        factory.SetupWizardSession(wizardSession);
        return factory.GetWizardStepPages().ToList();
    }
}
