using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Services.Core.ActionBar;
using ch.AlraBex.Lantaria.Configurators.Services.Core.AdaptiveMonitoringLimit;
using ch.AlraBex.Lantaria.Configurators.Services.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Core.CopyPaste;
using ch.AlraBex.Lantaria.Configurators.Services.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Core.DeviceConfigurationComparer;
using ch.AlraBex.Lantaria.Configurators.Services.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Configurators.Services.Core.ProcessingBlockCreationWizardFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Core.RegisterService;
using ch.AlraBex.Lantaria.Configurators.Services.Core.SystemTreeControlNodeFilterFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Core.UndoRedo;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.AdaptiveMonitoringLimit;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceConfigurationComparer;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ProcessingBlockCreationWizardFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SystemTreeControlNodeFilterFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core;

public class CoreServicesModule : IModule
{
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton<IConfigurationNodeFactoryService, ConfigurationNodeFactoryService>();
        containerRegistry.RegisterSingleton<IActionService, ActionService>();
        containerRegistry.RegisterSingleton<IAdaptiveMonitoringLimitService, AdaptiveMonitoringLimitService>();
        containerRegistry.RegisterSingleton<IChannelAndProcessingFactoryService, ChannelAndProcessingFactoryService>();
        containerRegistry.RegisterSingleton<IConfigurationExportService, ConfigurationExportService>();
        containerRegistry.RegisterSingleton<IHardwareDeviceRegisterService, HardwareDeviceRegisterService>();
        containerRegistry.RegisterSingleton<IHardwareDeviceSelectorWizardService, HardwareDeviceSelectorWizardService.HardwareDeviceSelectorWizardService>();
        containerRegistry.RegisterSingleton<IInputChannelReferenceService, InputChannelReferenceService>();
        containerRegistry.RegisterSingleton<IProcessingBlockCreationWizardFactoryFactory, ProcessingBlockCreationWizardFactoryFactory>();
        containerRegistry.RegisterSingleton<ISlotItemBuilderService, SlotItemBuilderService.SlotItemBuilderService>();
        containerRegistry.RegisterSingleton<MeasurementNodeFactoryFactory>();
        containerRegistry.RegisterSingleton<IConfigurationCopyPasteService, ConfigurationCopyPasteService>();
        containerRegistry.RegisterSingleton<IDataEntityFactoryService, DataEntityFactoryService>();
        containerRegistry.RegisterSingleton<IDeviceStatusObserverFactoryService, DeviceStatusObserverFactoryService>();
        containerRegistry.RegisterSingleton<IDeviceConfigurationComparerService, DeviceConfigurationComparerService>();
        containerRegistry.RegisterSingleton<ISystemTreeControlNodeFilterFactoryService, SystemTreeControlNodeFilterFactoryService>();
        containerRegistry.RegisterSingleton<IDeviceDataInterfaceService, DeviceDataInterfaceService>();
        if (!containerRegistry.IsRegistered<IUndoRedoService>())
        {
            containerRegistry.RegisterSingleton<IUndoRedoService, UndoRedoService>();
        }
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
    }
}
