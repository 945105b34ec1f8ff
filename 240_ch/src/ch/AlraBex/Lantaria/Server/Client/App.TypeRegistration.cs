using ch.AlraBex.Lantaria.Server.Client.View;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using Lantaria.Server.BootStrapper;
using Prism.Ioc;
using Prism.Regions;

namespace ch.AlraBex.Lantaria.Server.Client;

public partial class App
{
    protected override void RegisterTypes(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton<IDialogService, DialogService>();
        containerRegistry.RegisterSingleton<IApplicationEnvironmentService, ApplicationEnvironmentService>();
        containerRegistry.RegisterSingleton<IViewService, ViewService>();
        containerRegistry.RegisterSingleton<IApplicationSettingsService, ApplicationSettingsService>();
        containerRegistry.RegisterSingleton<IHdfStartFileLocator, HdfStartFileLocator>();
        containerRegistry.RegisterSingleton<IServerBootstrapper, Boot>();
        RegionManager.RegisterNavigationView(nameof(LoadingView), typeof(LoadingView));
        RegionManager.RegisterNavigationView(nameof(ServerView), typeof(ServerView));
        GenericServiceProvider.Instance.RegisterServiceContainer((IContainerExtension)containerRegistry);
    }
}
