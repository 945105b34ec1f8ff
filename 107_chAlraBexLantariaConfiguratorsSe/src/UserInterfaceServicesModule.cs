/*
 * Registers the user-interface services with the Prism container as singletons, so each interface
 * resolves to one shared instance for the whole application. Once the module is initialized, it
 * resolves the theme service and initializes it.
 */
using System.Windows;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.SlotCollection;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Services.Theme;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.Focus;
using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Services.UserInterface;

public class UserInterfaceServicesModule : IModule
{
    /// <inheritdoc />
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton<IUserInterfaceThemeService, UserInterfaceThemeService>();
        // Depends on IApplicationEnvironmentService registered below; order within RegisterTypes
        // doesn't matter because dependencies are looked up when the service is first resolved.
        containerRegistry.RegisterSingleton<IConfigurationFocusService, ConfigurationFocusService>();
        containerRegistry.RegisterSingleton<IUserInterfaceSlotCollectionFiltering, UserInterfaceSlotCollectionFiltering>();
        containerRegistry.RegisterSingleton<IViewModelRegisterService, ViewModelRegisterService>();
        containerRegistry.RegisterSingleton<IViewService, ViewService>();
        containerRegistry.RegisterSingleton<IDialogService, DialogService>();
        containerRegistry.RegisterSingleton<IWizardService, WizardService>();
        containerRegistry.RegisterSingleton<IWaitIndicatorService, WaitIndicatorService>();
        containerRegistry.RegisterSingleton<IApplicationEnvironmentService, ApplicationEnvironmentService>();
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
        // Resolving here creates the theme singleton, so Initialize runs on that shared instance
        // and every later Resolve gets the already initialized theme.
        var themeService = containerProvider.Resolve<IUserInterfaceThemeService>();
        themeService.Initialize();
    }
}
