/*
 * Describes one step of a wizard; subclasses supply its pages, and an optional list of follow-up
 * steps controls branching. A null list marks a final step. Otherwise GetNextStep picks the single
 * follow-up whose CanApplyFunction accepts the session, and a step without that function counts as
 * applicable.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

[SuppressMessage(
    "Maintainability",
    "CA1515:Consider making public types internal",
    Justification = "Possibility to create new Wizard in other libraries")]
public abstract class WizardStepDescriptor<T>
    where T : class
{
    public abstract IList<WizardPageDescriptor<T>> GetPages(IWizardSession<T> wizardSession);

    #region NextSteps

    private readonly IEnumerable<WizardStepDescriptor<T>>? _nextSteps;

    public bool HasNextSteps => _nextSteps != null;

    public Func<IWizardSession<T>, bool>? CanApplyFunction { get; }

    public Func<IWizardSession<T>, bool>? TryExecuteSilentlyFunction { get; }

    #endregion

    protected WizardStepDescriptor(
        IEnumerable<WizardStepDescriptor<T>>? nextSteps,
        Func<IWizardSession<T>, bool>? canApplyFunction = null,
        Func<IWizardSession<T>, bool>? tryExecuteSilentlyFunction = null)
    {
        // An empty list is rejected, so HasNextSteps being true means at least one candidate
        // exists.
        if (nextSteps != null && !nextSteps.Any())
        {
            throw new ArgumentException("May be null but must not be an empty list", nameof(nextSteps));
        }

        _nextSteps = nextSteps;

        CanApplyFunction = canApplyFunction;
        TryExecuteSilentlyFunction = tryExecuteSilentlyFunction;
    }

    public virtual WizardStepDescriptor<T> GetNextStep(IWizardSession<T> session)
    {
        if (_nextSteps == null)
        {
            throw new InvalidOperationException($"This is a Final Step. Never call me for it! To ensure that you can call {nameof(HasNextSteps)} before accessing me");
        }

        // Lazily evaluated: Any, Count and Single each enumerate it again, so the predicates can
        // run up to three times per call. Exactly one candidate must apply; zero or several throw.
        var applicableSteps = _nextSteps.Where(n => n.CanApplyFunction == null || n.CanApplyFunction(session));

        if (!applicableSteps.Any())
        {
            throw new InvalidOperationException("There is no applicable step");
        }

        if (applicableSteps.Count() > 1)
        {
            throw new InvalidOperationException("There is more than one applicable step");
        }

        return applicableSteps.Single();
    }
}
