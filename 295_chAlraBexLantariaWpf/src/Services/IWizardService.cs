using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Wpf.Services;

/// <summary>
/// Runs a wizard over a model. The caller may pass an existing session to carry information across
/// steps.
/// </summary>
public interface IWizardService
{
    /// <summary>
    /// Show a wizard.
    /// </summary>
    /// <typeparam name="T">The model type</typeparam>
    /// <param name="wizardDescriptor">The wizard descriptor</param>
    /// <param name="modelToFill">The model to fill</param>
    /// <param name="wizardSession">An existing wizard session</param>
    /// <returns>Returns the model we just filled</returns>
    T ShowWizard<T>(WizardDescriptor<T> wizardDescriptor, T modelToFill, IWizardSession<T> wizardSession)
        where T : class;
}
