using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

public class WizardOption : CustomWindowOption
{
}
