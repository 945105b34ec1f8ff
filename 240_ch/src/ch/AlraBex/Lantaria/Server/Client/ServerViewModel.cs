/*
 * Backs the server view with options, help, about and debug-dump commands. Options opens the
 * settings dialog only while the core manager is Running, Paused or Initialized. If the dialog
 * asks for a restart, the restart runs on a monitored task, and a callback copies per-application
 * settings when the instance name has changed. The application name, "<entry assembly
 * name>.<instance name>", is the key for both the technical log settings and the UI settings.
 */
using System;
using System.IO;
using System.Windows;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Processes;
using ch.AlraBex.Lantaria.Server.Client.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Controls;
using ch.AlraBex.Lantaria.Wpf.Dialogs.AboutDialog;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Server.Client;

using Resources = ch.AlraBex.Lantaria.Server.Client.Properties.Resources;

public class ServerViewModel : LantariaViewModel
{
    private readonly ICoreManager _coreManager;
    private readonly IDialogService _dialogService;
    private readonly IApplicationSettingsService _applicationSettingsService;

    public ServerViewModel(
        IDialogService dialogService,
        IApplicationSettingsService applicationSettingsService,
        ICoreManager coreManager)
    {
        _coreManager = coreManager;
        _dialogService = dialogService;
        _applicationSettingsService = applicationSettingsService;

        OptionsCommand = new DelegateCommand(HandleOptionsCommand);
        HelpCommand = new DelegateCommand(HandleHelpCommand);
        AboutCommand = new DelegateCommand(HandleAboutCommand);

        SaveDebugInfoCommand = new DelegateCommand(HandleSaveDebugInfoCommand);
    }

    #region Properties

    /// <summary>
    ///     Gets or sets the options command.
    /// </summary>
    public DelegateCommand OptionsCommand { get; set; }

    /// <summary>
    ///     Gets or sets the help command.
    /// </summary>
    public DelegateCommand HelpCommand { get; set; }

    public DelegateCommand SaveDebugInfoCommand { get; set; }

    /// <summary>
    ///     Gets or sets the about command.
    /// </summary>
    public DelegateCommand AboutCommand { get; set; }

    #endregion Properties

    #region Methods

    private void HandleAboutCommand()
    {
        // Pack URI of the banner image embedded in the client assembly's resources.
        Uri verticalBannerUri = new("pack://application:,,,/Lantaria.Server.Client;component/Resources/ServerVerticalBanner.png");

        _dialogService.ShowCustomDialog(new AboutDialogViewModel("Server", false, verticalBannerUri));
    }

    private void HandleHelpCommand()
    {
        string helpFilePath = LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.HelpFile);

        // If the help file is missing, an error box names the expected path instead of starting a
        // process.
        if (File.Exists(helpFilePath))
        {
            _ = ProcessHelper.OpenProcessIfNeeded(helpFilePath);
        }
        else
        {
            _dialogService.ShowErrorBox($"Help file {helpFilePath} not found", "Error encountered");
        }
    }

    private void HandleOptionsCommand()
    {
        // A null core manager, or any state other than Running, Paused or Initialized, shows an
        // error and leaves the dialog closed.
        if (_coreManager == null
            || (_coreManager.State != ComponentState.Running
                && _coreManager.State != ComponentState.Paused
                && _coreManager.State != ComponentState.Initialized))
        {
            _dialogService.ShowMessageBox(
                Resources.ErrorCannotAccessOptionsNow,
                "Error",
                MessageBoxButton.OK,
                MessageBoxImage.Error,
                MessageBoxResult.None);
            return;
        }

        // Captured before the dialog because the dialog can change the instance name, and with it
        // the settings key.
        var oldApplicationName = GetApplicationName();

        _applicationSettingsService.ShowSettingsDialog(oldApplicationName, out var restart);

        if (restart)
        {
            // The restart runs on a monitored task. ChangeSettingsFile is passed as a callback
            // together with the name from before the dialog.
            MonitoredTask.ExecuteTask(
                () => _coreManager.Restart(
                    true,
                    () => ChangeSettingsFile(oldApplicationName)),
                "Restart server task");
        }
    }

    private void ChangeSettingsFile(string oldApplicationName)
    {
        string newApplicationName = GetApplicationName();

        // An unchanged name means the settings keys are unchanged, so nothing is copied.
        if (oldApplicationName == newApplicationName)
        {
            return;
        }

        // Create the new settings file with the same values as the old settings file
        LantariaTechnicalLogSettings settings = LantariaTechnicalLogSettings.GetInstance(newApplicationName);
        // The old values are copied under the new name, then saved and applied. The old entries
        // are left as they are.
        LantariaTechnicalLogSettings oldSettings = LantariaTechnicalLogSettings.GetInstance(oldApplicationName);
        settings.CopyFrom(oldSettings);
        settings.Save();
        settings.ApplySettings();

        // The same copy, save and apply sequence is repeated for the user interface settings.
        var newUISettings = LantariaUserInterfaceSettings.GetInstance(newApplicationName);
        var oldUISettings = LantariaUserInterfaceSettings.GetInstance(oldApplicationName);
        newUISettings.CopyFrom(oldUISettings);
        newUISettings.Save();
        newUISettings.ApplySettings();
    }

    private string GetApplicationName() =>
        ExecutionContext.Instance.EntryAssemblyName.Name + "." + _coreManager.Configuration.GlobalConfiguration.InstanceName;

    /// <summary>
    /// Static because it uses no instance state. Each call creates a new dumper.
    /// </summary>
    private static void HandleSaveDebugInfoCommand() => new ExceptionDumper().Dump();

    #endregion Methods
}
