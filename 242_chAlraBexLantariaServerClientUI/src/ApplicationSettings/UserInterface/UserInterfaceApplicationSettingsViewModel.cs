/*
 * Backs the User interface settings page. Its single command does not change the font. It looks up
 * the current custom font size from the theme service and reports it in an information dialog with
 * a localized description and message.
 */
using System.Windows;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Server.Client.Infrastructure;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;
using ch.AlraBex.Lantaria.Wpf.Configurations;
using ch.AlraBex.Lantaria.Wpf.Properties;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Theme;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.UserInterface;

public partial class UserInterfaceApplicationSettingsViewModel : IApplicationSettingsViewModel
{
    public string SettingsName { get; }

    public DelegateCommand ChangeApplicationFontCommand { get; }

    public UserInterfaceApplicationSettingsViewModel() : base(ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources.ApplicationSettingsUserInterface)
    {
        SettingsName = new ApplicationSettingsCommonDescriptionTitle().UserInterface;
        ChangeApplicationFontCommand = new DelegateCommand(ChangeAppZoom);
    }

    private void ChangeAppZoom()
    {
        // Both services are resolved from the Prism provider each time the command runs. The size
        // shown is therefore whatever the theme service holds at click time, and it is the only
        // argument to the localized format string.
        var customFontSize = PrismServiceProvider.Instance.GetService<IUserInterfaceThemeService>().FontSize;
        string message = string.Format
            (ApplicationSettingsStrings.UserInterfaceApplicationSettingsViewModel_CurrentCustomFontSize_format,
                customFontSize);
        PrismServiceProvider.Instance.GetService<ApplicationDialogService>().ShowInformationDialog
        (ApplicationSettingsStrings.UserInterfaceApplicationSettingsViewModel_ChangeAppZoom_Description, message);
    }
}
