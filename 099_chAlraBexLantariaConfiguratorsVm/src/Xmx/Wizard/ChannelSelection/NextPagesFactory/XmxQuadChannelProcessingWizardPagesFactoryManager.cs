using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelSelection.NextPagesFactory;

public class XmxQuadChannelProcessingWizardPagesFactoryManager : WizardStepPagesFactoryManager<XmxNewChannelInformation>
{
    public static XmxQuadChannelProcessingWizardPagesFactoryManager Instance { get; } = new XmxQuadChannelProcessingWizardPagesFactoryManager();

    private XmxQuadChannelProcessingWizardPagesFactoryManager()
    {
        RegisterFactory(new XmxSinglePageQuadProcessingWizardPagesFactory());
    }
}
