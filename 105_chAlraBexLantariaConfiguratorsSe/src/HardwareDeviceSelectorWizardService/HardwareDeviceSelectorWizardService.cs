/*
 * Lets the user pick either a system or a device allowed in a given slot from the hardware device
 * register, using a one-page, one-choice wizard. Both public methods pass a list of register
 * entries to the generic AskForChoice. AskForChoice builds the page, runs the wizard through the
 * wizard service and then reads the chosen entry back from the model it shares with the page.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared;
using ch.AlraBex.Lantaria.Wpf.Wizard.Shared.OneChoice;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.HardwareDeviceSelectorWizardService;

public class HardwareDeviceSelectorWizardService : IHardwareDeviceSelectorWizardService
{
    private readonly IWizardService _wizardService;
    private readonly IHardwareDeviceRegisterService _hardwareDeviceRegisterService;

    public HardwareDeviceInformation<SystemType> AskForSystemChoice()
    {
        IEnumerable<HardwareDeviceInformation<SystemType>> elementInformationByType = _hardwareDeviceRegisterService.GetAllSystems();
        return AskForChoice(Localization.Clients.Configurators.Configurator.View_AddNewSystem_Title, elementInformationByType);
    }

    public HardwareDeviceInformation<DeviceType> AskForDeviceChoice(ISlot slot)
    {
        // Only devices whose configuration node type the rule manager allows in this slot are
        // offered. The query is deferred and runs only when the choices are enumerated.
        IEnumerable<HardwareDeviceInformation<DeviceType>> elementInformationByType = _hardwareDeviceRegisterService.GetAllDevices()
            .Where(d => DeviceRuleManager.Instance.IsTargetAllowed(d.ConfigurationNodeType, slot));
        // Unlike the system choice, this call passes a text for the case where no choice is
        // available. That case can arise here because the slot filter may leave the list empty.
        return AskForChoice(Localization.Clients.Configurators.Configurator.View_AddNewDevice_Title, elementInformationByType, Localization.Clients.Configurators.Configurator.View_AddNewDevice_NoDeviceCompatible);
    }

    public HardwareDeviceSelectorWizardService(IHardwareDeviceRegisterService hardwareDeviceRegisterService, IWizardService wizardService)
    {
        _hardwareDeviceRegisterService = hardwareDeviceRegisterService;
        _wizardService = wizardService;
    }

    private HardwareDeviceInformation<T> AskForChoice<T>(string title, IEnumerable<HardwareDeviceInformation<T>> elementInformationByType, string noChoiceAvailableText = null)
    {
        OneChoiceModel<HardwareDeviceInformation<T>> model = new OneChoiceModel<HardwareDeviceInformation<T>>();
        // Each register entry becomes a choice that shows its name and image and carries the entry
        // itself as its value.
        IEnumerable<WizardOneChoice<HardwareDeviceInformation<T>>> choices = elementInformationByType.Select(e => new WizardOneChoice<HardwareDeviceInformation<T>>(e.Name, e.Image, e, 1));
        StaticPageWizardStepDescriptor<OneChoiceModel<HardwareDeviceInformation<T>>> stepDescriptor = new StaticPageWizardStepDescriptor<OneChoiceModel<HardwareDeviceInformation<T>>>(
            null,
            new WizardPageDescriptor<OneChoiceModel<HardwareDeviceInformation<T>>>(delegate(OneChoiceModel<HardwareDeviceInformation<T>> m, LantariaWizardViewModel<OneChoiceModel<HardwareDeviceInformation<T>>> wvm)
            {
                // The page's selection callback writes the picked entry into the wizard model m.
                // This is the only way the choice reaches the caller.
                WizardChoiceViewModel<OneChoiceModel<HardwareDeviceInformation<T>>, HardwareDeviceInformation<T>> lantariaWizardPageViewModel = new WizardChoiceViewModel<OneChoiceModel<HardwareDeviceInformation<T>>, HardwareDeviceInformation<T>>(wvm, choices, delegate(HardwareDeviceInformation<T> s)
                {
                    m.SelectedChoice = s;
                }, noChoiceAvailableText);
                lantariaWizardPageViewModel.Title = title;
                return lantariaWizardPageViewModel;
            })
        );
        WizardDescriptor<OneChoiceModel<HardwareDeviceInformation<T>>> descriptor = new WizardDescriptor<OneChoiceModel<HardwareDeviceInformation<T>>>(stepDescriptor, new WizardOption
        {
            Title = title
        });
        // After ShowWizard returns, SelectedChoice is read from the same model instance that was
        // handed to the wizard. If the callback never ran, it still holds whatever the new model
        // started with.
        _wizardService.ShowWizard(descriptor, model, new WizardSession<OneChoiceModel<HardwareDeviceInformation<T>>>(model));
        return model.SelectedChoice;
    }
}
