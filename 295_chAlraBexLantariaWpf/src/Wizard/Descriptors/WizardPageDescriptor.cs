namespace ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

public class WizardPageDescriptor<T>
    where T : class
{
    public WizardPageDescriptor(Func<T, LantariaWizardViewModel<T>, LantariaWizardPageViewModel<T>> createViewModel)
    {
        CreateViewModel = createViewModel ?? throw new ArgumentNullException(nameof(createViewModel));
    }

    public Func<T, LantariaWizardViewModel<T>, LantariaWizardPageViewModel<T>> CreateViewModel { get; }
}
