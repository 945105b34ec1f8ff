using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemActivation;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation.Views
{
    public class SystemValidationViewModel : LantariaWizardPageViewModel<SystemActivationInformation>
    {
        public SystemValidationViewModel(LantariaWizardViewModel<SystemActivationInformation> parentViewModel) : base(parentViewModel)
        {
            Title = Error_ConfigurationValidation;
            var session = (SystemActivationWizardSession)parentViewModel.WizardSession;
            ValidationResults = session.ValidationResultCollection.ToList();
            AllowNext = !session.ValidationResultCollection.ContainsBlockingErrorForActivation();
        }

        public IReadOnlyList<ValidationResult> ValidationResults { get; }
    }
}
