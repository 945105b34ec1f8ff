/*
 * Prism module that adds the Capture variants of the VM600 rack node factories to the container
 * and, once initialized, registers system types and view-model factories. Prism calls
 * RegisterTypes before OnInitialized. The factories are used through the view-model register
 * service, which picks one by checking each node against its predicate.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Commands;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Factories;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Vm600;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600
{
  public class CaptureVm600Module : IModule
  {
    /// <inheritdoc />
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
      // Each factory gets a named key, e.g. "Vm600Rack6UFactory_Capture", so several
      // IConfigurationNodeFactory implementations can be registered side by side.
      containerRegistry.Register<IConfigurationNodeFactory, Vm600Rack6UFactory>($"{nameof(Vm600Rack6UFactory)}_Capture");
      containerRegistry.Register<IConfigurationNodeFactory, Vm600Rack1UFactory>($"{nameof(Vm600Rack1UFactory)}_Capture");
    }

    /// <inheritdoc />
    public void OnInitialized(IContainerProvider containerProvider)
    {
      SystemTypeRegisterHandler.RegisterSystemTypeForContainer(containerProvider);
      RegisterViewModels(containerProvider);
    }

    private static void RegisterViewModels(IContainerProvider containerProvider)
    {
      var viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();
      var projectService = containerProvider.Resolve<ICaptureProjectService>();
      var hardwareDeviceSelectorWizardService = containerProvider.Resolve<IHardwareDeviceSelectorWizardService>();
      // Every SystemWithPropertiesViewModel built below shares this one command instance.
      var projectSharedCommand = new ProjectSharedCommand(projectService, hardwareDeviceSelectorWizardService);

      // A node matches only if it is an IConfigurationNode and a Vm600Rack is found above it in
      // the hardware view. The factory's cast depends on this check.
      viewModelRegisterService.Register(ViewContextProvider.SystemMainView,
        (node) => node is IConfigurationNode configurationNode && configurationNode.FindClosestParentOfType<Lantaria.Vm600.Configuration.Vm600Rack>(ConfigurationView.Hardware) is not null,
        (node, _) => new SystemWithPropertiesViewModel((IConfigurationNode)node, projectSharedCommand), 1024);

      // The boolean argument is true only when the node also implements
      // IProtectionConfigurationSection.
      viewModelRegisterService.Register(ViewContextProvider.DataEntitiesView, node => node is ICustomFullDisplayRangeDataEntityOwner,
        (node, _) => new CustomFullDisplayRangeDataEntitiesControlViewModel(
          (ICustomFullDisplayRangeDataEntityOwner)node, node is IProtectionConfigurationSection), 1024);
    }
  }
}
