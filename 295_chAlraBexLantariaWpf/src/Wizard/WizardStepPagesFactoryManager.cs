/*
 * Keeps registered step page factories and picks, for a session, the applicable factory with the
 * highest Priority. Among equal priorities the earliest registered wins, since the ordering is
 * stable; when none applies it returns false with a null factory.
 */
using ch.AlraBex.Lantaria.Wpf.Services;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Wpf.Wizard
{
    public abstract class WizardStepPagesFactoryManager<T> where T : class
    {
        public void RegisterFactory(IWizardStepPagesFactory<T> factory)
        {
            _factories.Add(factory);
        }

        public bool TryGetFactory(IWizardSession<T> wizardSession, out IWizardStepPagesFactory<T>? factory)
        {
            factory = _factories.Where(f => f.IsApplicable(wizardSession)).OrderByDescending(f=>f.Priority).FirstOrDefault();
            return factory != null;
        }

        private readonly List<IWizardStepPagesFactory<T>> _factories = new List<IWizardStepPagesFactory<T>>();
    }
}
