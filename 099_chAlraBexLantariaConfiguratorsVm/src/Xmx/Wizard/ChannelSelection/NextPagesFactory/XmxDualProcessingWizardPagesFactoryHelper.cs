using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelSelection.NextPagesFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelSelection.NextPagesFactory;

public static class XmxDualProcessingWizardPagesFactoryHelper
{
    public static void InitializeChannelSlots(XmxNewChannelInformation newChannelInformation, DualChannelProperties dualChannelProperties)
    {
        Mpc4g2DualProcessingWizardPagesFactoryHelper.InitializeChannelSlots(newChannelInformation, dualChannelProperties);
    }
}
