using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Server.Client.Infrastructure;
using ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.General;
using ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.ReferenceClock;
using ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.SiteTime;
using ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.UserInterface;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;
using ch.AlraBex.Lantaria.Timing.Common;
using ch.AlraBex.Lantaria.Wpf.Services;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

public partial class ServerUIModule
{
    private static readonly Guid ENVIRONMENT_SETTINGS_GUID = new Guid("6f1d3a52-8c47-4e0b-9b2e-5a7c1e94d0b3");

    public void OnInitialized(IContainerProvider containerProvider)
    {
        _regionManager.RegisterViewWithRegion(RegionNames.MainTabRegionName, typeof(StatusView));
        _regionManager.RegisterViewWithRegion(RegionNames.MainTabRegionName, typeof(DataManagementJobView));
        _regionManager.RegisterViewWithRegion(RegionNames.MainTabRegionName, typeof(LogMessagesView));
        _regionManager.RegisterViewWithRegion(RegionNames.MainTabRegionName, typeof(OpenedStreamView));

        PrismServiceProvider.Instance.RegisterSingleton<ApplicationDialogService>();
        PrismServiceProvider.Instance.RegisterSingleton<ISoftwareTimeGenerator, SoftwareTimeGenerator>();

        var applicationSettingsService = containerProvider.Resolve<IApplicationSettingsService>();
        applicationSettingsService.RegisterMainSettings(ENVIRONMENT_SETTINGS_GUID, Properties.Resources.ApplicationSettingsEnvironment, ENVIRONMENT_SORT_INDEX);
        applicationSettingsService.RegisterSubSettings(ENVIRONMENT_SETTINGS_GUID, () => new GeneralApplicationSettingsViewModel());
        applicationSettingsService.RegisterSubSettings(ENVIRONMENT_SETTINGS_GUID, () => new ReferenceClockApplicationSettingsViewModel());
        applicationSettingsService.RegisterSubSettings(ENVIRONMENT_SETTINGS_GUID, () => new SiteTimeApplicationSettingsViewModel());
        applicationSettingsService.RegisterSubSettings(ENVIRONMENT_SETTINGS_GUID, () => new UserInterfaceApplicationSettingsViewModel());
    }
}
