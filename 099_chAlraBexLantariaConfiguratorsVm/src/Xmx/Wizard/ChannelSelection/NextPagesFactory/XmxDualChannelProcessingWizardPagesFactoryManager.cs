using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelSelection.NextPagesFactory;

public class XmxDualChannelProcessingWizardPagesFactoryManager : WizardStepPagesFactoryManager<XmxNewChannelInformation>
{
    public static XmxDualChannelProcessingWizardPagesFactoryManager Instance { get; } = new XmxDualChannelProcessingWizardPagesFactoryManager();

    private XmxDualChannelProcessingWizardPagesFactoryManager()
    {
        RegisterFactory(new XmxSinglePageDualProcessingWizardPagesFactory());
    }
}
