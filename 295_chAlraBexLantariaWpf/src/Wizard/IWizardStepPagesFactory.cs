using System.Collections.Generic;

using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Wpf.Wizard;

/// <summary>
/// Contributes wizard pages for a session. The factory is used only when IsApplicable returns true.
/// </summary>
public interface IWizardStepPagesFactory<T>
    where T : class
{
    /// <summary>
    /// The ordering weight of this factory relative to the other factories.
    /// </summary>
    int Priority { get; }

    bool IsApplicable(IWizardSession<T> wizardSession);

    IEnumerable<WizardPageDescriptor<T>> GetWizardStepPages();

    /// <summary>
    /// This method is the last opportunity for the <see cref="IWizardStepPagesFactory{T}"/> to add something to the <see cref="IWizardSession{T}"/>.
    /// </summary>
    void SetupWizardSession(IWizardSession<T> wizardSession);
}
