using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelSelection.NextPagesFactory;

public class Mpc4g2DualChannelProcessingWizardPagesFactoryManager : WizardStepPagesFactoryManager<Mpc4g2NewChannelInformation>
{
    public static Mpc4g2DualChannelProcessingWizardPagesFactoryManager Instance { get; } = new();

    private Mpc4g2DualChannelProcessingWizardPagesFactoryManager()
    {
        RegisterFactory(new Mpc4g2SinglePageDualProcessingWizardPagesFactory());
        RegisterFactory(new Mpc4g2MathematicalFunctionProcessingWizardPagesFactory());
    }
}
