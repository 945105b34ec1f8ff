using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelPropertiesFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelSelection.NextPagesFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelSignalInput;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared.CategorizedSelection;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;

public static class Mpc4g2ChannelConfigurationWizardDescriptors
{
    private const int WINDOW_HEIGHT = 700;
    private const int WINDOW_WIDTH = 1150;

    public static WizardDescriptor<Mpc4g2NewChannelInformation> WizardDescriptor => new(ChannelTypeDescriptor, new WizardOption
    {
        Title = NewProcessing.Wizard_Title,
        WindowHeight = WINDOW_HEIGHT,
        WindowWidth = WINDOW_WIDTH
    });

    private static WizardStepDescriptor<Mpc4g2NewChannelInformation> ChannelTypeDescriptor => new StaticPageWizardStepDescriptor<Mpc4g2NewChannelInformation>(
        new[] { SingleChannelSelectionDescriptor, DualChannelSelectionDescriptor },
        new WizardPageDescriptor<Mpc4g2NewChannelInformation>((m, wvm) =>
            new WizardChoiceViewModel<Mpc4g2NewChannelInformation, ChannelType>(wvm,
                m.GetAvailableChannelTypes().Select(c => new WizardOneChoice<ChannelType>(c.ToLocalizedString(), c.GetImage(), c, 1)),
                type => m.ChannelProperties = ChannelPropertiesFactoryManager.CreateChannelProperties(type))
            {
                Title = NewProcessing.ProcessingBlockType_Title
            }),
        null,
        TryByPassChannelTypeSelection);

    private static WizardStepDescriptor<Mpc4g2NewChannelInformation> SingleChannelSelectionDescriptor => new StaticPageWizardStepDescriptor<Mpc4g2NewChannelInformation>(
        new[] { ChannelSignalInputDescriptor },
        ProcessingSelectionPageDescriptor,
        s => s.ModelToFill.ChannelProperties != null && s.ModelToFill.ChannelProperties.ChannelType == ChannelType.Single);

    private static WizardStepDescriptor<Mpc4g2NewChannelInformation> DualChannelSelectionDescriptor => new StaticPageWizardStepDescriptor<Mpc4g2NewChannelInformation>(
        new[] { DualChannelProcessingDescriptor },
        ProcessingSelectionPageDescriptor,
        s => s.ModelToFill.ChannelProperties != null && s.ModelToFill.ChannelProperties.ChannelType == ChannelType.Dual);

    private static WizardPageDescriptor<Mpc4g2NewChannelInformation> ProcessingSelectionPageDescriptor => new((model, viewModel) =>
        new CategorizedSelectionViewModel<Mpc4g2NewChannelInformation, ProcessingBlockDescriptor>(viewModel, NewProcessing.SensorFamily, model.GetAvailableProcessing(), v =>
        {
            model.ChannelProperties.SelectedProcessing = v;
            model.ChannelProperties.ResetSensorChainParameters();
        })
        {
            Title = NewProcessing.ProcessingChoice_Title
        });

    private static WizardStepDescriptor<Mpc4g2NewChannelInformation> ChannelSignalInputDescriptor => new StaticPageWizardStepDescriptor<Mpc4g2NewChannelInformation>(
        null,
        new WizardPageDescriptor<Mpc4g2NewChannelInformation>((m, wvm) =>
            new ChannelSignalInputViewModel<Mpc4g2NewChannelInformation>(wvm, model => (SingleChannelProperties)model.ChannelProperties)));

    private static WizardStepDescriptor<Mpc4g2NewChannelInformation> DualChannelProcessingDescriptor => new DynamicPageWizardStepDescriptor<Mpc4g2NewChannelInformation>(
        null,
        Mpc4g2DualChannelProcessingWizardPagesFactoryManager.Instance);

    private static bool TryByPassChannelTypeSelection(IWizardSession<Mpc4g2NewChannelInformation> session)
    {
        var channelTypes = session.ModelToFill.GetAvailableChannelTypes().ToList();
        if (channelTypes.Count == 1)
        {
            session.ModelToFill.ChannelProperties = ChannelPropertiesFactoryManager.CreateChannelProperties(channelTypes.Single());
            return true;
        }
        return false;
    }
}
