/*
 * Supplies the one wizard step used for dual channels. It applies when the model's channel type is
 * Dual and contributes one page whose view model comes from a processing factory chosen for the
 * current model. On setup it fills the dual channel slots through the dual helper.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing.Factory;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelSelection.NextPagesFactory;

public class XmxSinglePageDualProcessingWizardPagesFactory : IWizardStepPagesFactory<XmxNewChannelInformation>
{
    /// <summary>
    /// This has the same priority as the quad factory, but the two test different channel types in
    /// IsApplicable.
    /// </summary>
    public int Priority => 10;

    public bool IsApplicable(IWizardSession<XmxNewChannelInformation> wizardSession)
    {
        var model = wizardSession.ModelToFill;
        return model.ChannelProperties.ChannelType == ChannelType.Dual;
    }

    public IEnumerable<WizardPageDescriptor<XmxNewChannelInformation>> GetWizardStepPages()
    {
        // The factory is resolved inside the lambda from the model passed in, so the choice
        // follows the model's state at the moment the view model is built.
        return new[]
        {
                new WizardPageDescriptor<XmxNewChannelInformation>(
                    (model, viewModel) => XmxChannelProcessingWizardViewModelFactoryManager.GetFactory(model).CreateViewModel(viewModel))
            };
    }

    public void SetupWizardSession(IWizardSession<XmxNewChannelInformation> wizardSession)
    {
        var newChannelInformation = wizardSession.ModelToFill;
        // The as-cast yields null when ChannelProperties is not a DualChannelProperties, and that
        // null is what the helper receives.
        var dualChannelProperties = newChannelInformation.ChannelProperties as DualChannelProperties;

        XmxDualProcessingWizardPagesFactoryHelper.InitializeChannelSlots(newChannelInformation, dualChannelProperties);
    }
}
