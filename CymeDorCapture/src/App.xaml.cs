using System.Windows;
using ch.AlraBex.Lantaria.Configurators.Capture.Client.Views;
using ch.AlraBex.Lantaria.Configurators.Capture.Core;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Wpf.Application;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client;

public partial class App : PrismApplication
{
    private CaptureCommandsInitializer _commandsInitializer;

    protected override void ConfigureViewModelLocator()
    {
        base.ConfigureViewModelLocator();

        LantariaWpfIoc.ConfigureViewModelLocator(() => Container);
    }

    protected override IModuleCatalog CreateModuleCatalog()
    {
        return new CaptureModuleCatalog();
    }

    protected override void RegisterTypes(IContainerRegistry containerRegistry)
    {
        GenericServiceProvider.Instance.RegisterServiceContainer(ContainerExtension);
        _commandsInitializer = new CaptureCommandsInitializer(ContainerExtension);
        RegionManager.RegisterNavigationView(nameof(HomeView), typeof(HomeView));
        RegionManager.RegisterNavigationView(CaptureViewNames.MainSections, typeof(MainSections));
        RegionManager.RegisterNavigationView(CaptureViewNames.MachineryRoot, typeof(MachineryRoot));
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
