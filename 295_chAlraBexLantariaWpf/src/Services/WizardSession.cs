namespace ch.AlraBex.Lantaria.Wpf.Services;

public class WizardSession<T> : IWizardSession<T>
    where T : class
{
    public WizardSession(T modelToFill)
    {
        ModelToFill = modelToFill;
    }

    public T ModelToFill { get; set; }

    public void Dispose()
    {
    }
}
