using System.Windows;
using ch.AlraBex.Lantaria.Configurators.Protect.Client.Views;
using ch.AlraBex.Lantaria.Configurators.Protect.Core.SharedCommand;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Wpf.Application;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Client;

public partial class App : PrismApplication
{
    private ProtectCommandsInitializer _commandsInitializer;

    protected override void ConfigureViewModelLocator()
    {
        base.ConfigureViewModelLocator();

        LantariaWpfIoc.ConfigureViewModelLocator(() => Container);
    }

    protected override IModuleCatalog CreateModuleCatalog()
    {
        return new ProtectModuleCatalog();
    }

    protected override void RegisterTypes(IContainerRegistry containerRegistry)
    {
        GenericServiceProvider.Instance.RegisterServiceContainer(ContainerExtension);
        containerRegistry.RegisterSingleton<ProjectSharedCommand>();
        _commandsInitializer = new ProtectCommandsInitializer(ContainerExtension);
        RegionManager.RegisterNavigationView(ProtectViewNames.NoProjectOpenedView, typeof(NoProjectOpenedView));
        RegionManager.RegisterNavigationView(ProtectViewNames.MainSections, typeof(MainSections));
        RegionManager.RegisterNavigationView(ProtectViewNames.LayoutRoot, typeof(LayoutRoot));
    }

    protected override Window CreateShell()
    {
        Wpf.Application.LantariaApplication.Initialize();

        return new MainShell();
    }

    protected override void OnInitialized()
    {
        _commandsInitializer.Initialize();
        base.OnInitialized();
    }

    protected override void OnExit(ExitEventArgs e)
    {
        _commandsInitializer.Dispose();
        base.OnExit(e);
    }
}
