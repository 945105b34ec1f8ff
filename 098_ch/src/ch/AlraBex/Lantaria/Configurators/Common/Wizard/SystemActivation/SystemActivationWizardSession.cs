using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;

public class SystemActivationWizardSession : WizardSession<SystemActivationInformation>
{
    public ValidationResultCollection ValidationResultCollection { get; private set; } = new ValidationResultCollection();

    public SystemActivationWizardSession(SystemActivationInformation systemActivationInformation)
        : base(systemActivationInformation)
    {
    }

    public void CheckSelectedSystemValidity()
    {
        ValidationResultCollection validationResultCollection = new ValidationResultCollection();
        if (ModelToFill.SelectedHardwareDevice != null)
        {
            validationResultCollection.AddRange(ModelToFill.SelectedHardwareDevice.Validate());
            validationResultCollection.AddRange(ConfigurationValidator.Instance.Validate(ModelToFill.SelectedHardwareDevice));
        }
        ValidationResultCollection = validationResultCollection;
    }
}
