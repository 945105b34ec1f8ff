using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

public class StaticPageWizardStepDescriptor<T> : WizardStepDescriptor<T>
    where T : class
{
    private readonly WizardPageDescriptor<T> _pageDescriptor;

    public StaticPageWizardStepDescriptor(
        IEnumerable<WizardStepDescriptor<T>>? nextSteps,
        WizardPageDescriptor<T> pageDescriptor,
        Func<IWizardSession<T>, bool>? canApplyFunction = null,
        Func<IWizardSession<T>, bool>? tryExecuteSilentlyFunction = null)
        : base(nextSteps, canApplyFunction, tryExecuteSilentlyFunction)
    {
        _pageDescriptor = pageDescriptor;
    }

    public override IList<WizardPageDescriptor<T>> GetPages(IWizardSession<T> wizardSession)
    {
        return new List<WizardPageDescriptor<T>> { _pageDescriptor };
    }
}
