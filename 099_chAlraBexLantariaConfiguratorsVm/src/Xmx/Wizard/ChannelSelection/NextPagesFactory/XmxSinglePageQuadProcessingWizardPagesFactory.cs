/*
 * Supplies the one wizard step used for quad channels. It applies when the model's channel type is
 * Quad and contributes one page whose view model comes from a processing factory chosen for the
 * current model. On setup it hands the quad properties to the quad helper, which assigns the four
 * single slots.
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

public class XmxSinglePageQuadProcessingWizardPagesFactory : IWizardStepPagesFactory<XmxNewChannelInformation>
{
    /// <summary>
    /// This has the same priority as the dual factory, but the two test different channel types in
    /// IsApplicable.
    /// </summary>
    public int Priority => 10;

    public bool IsApplicable(IWizardSession<XmxNewChannelInformation> wizardSession)
    {
        var model = wizardSession.ModelToFill;
        return model.ChannelProperties.ChannelType == ChannelType.Quad;
    }

    public IEnumerable<WizardPageDescriptor<XmxNewChannelInformation>> GetWizardStepPages()
    {
        // The factory is looked up inside the lambda from the model it is given, so it reflects
        // the model at the time the view model is created.
        return new[] 
        { 
                new WizardPageDescriptor<XmxNewChannelInformation>(
                    (model, viewModel) => XmxChannelProcessingWizardViewModelFactoryManager.GetFactory(model).CreateViewModel(viewModel))
            };
    }

    public void SetupWizardSession(IWizardSession<XmxNewChannelInformation> wizardSession)
    {
        var newChannelInformation = wizardSession.ModelToFill;
        var quadChannelProperties = newChannelInformation.ChannelProperties as QuadChannelProperties;

        // The helper assigns slots A to D from the quad target slot's group only when at least one
        // of them is still null.
        XmxQuadProcessingWizardPagesFactoryHelper.InitializeChannelSlots(newChannelInformation, quadChannelProperties);
    }
}
