/*
 * Connects the capture configurator's project actions to async commands: creating, closing,
 * opening a file, connecting to a server, saving, saving as a file or a server, applying changes
 * and reverting to the active configuration. The actual work is done by the capture project
 * service. The constructor builds each command from an action method and a CanExecute predicate.
 * RegisterCommands attaches the commands to the shared global composite commands and subscribes to
 * two service events, and UnregisterCommands undoes both, so the two calls belong in pairs. Close,
 * open-file, connect-to-server and create first call AskSaveConfirmationIfNeeded, and successful
 * file opens, server connections and creations end in HandleNewConfigurationOpened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Server.Controls.ConnectToServer;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Windows;
using ch.AlraBex.Lantaria.Configurators.Capture.Core;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Commands;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard.SaveAsServer;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.ClientBase;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Configurator;
using static ch.AlraBex.Lantaria.Localization.Common.ServerManagement;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Controls;
using ch.AlraBex.Lantaria.Wpf.Dialogs.SimpleProgressDialog;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.Settings;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using Prism.Commands;
using Prism.Regions;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client.Commands;

/// <summary>
/// The public command properties are created once in the constructor and never replaced, so
/// UnregisterCommands removes exactly the instances that RegisterCommands added.
/// </summary>
public class ProjectsCommandsHandler : ICommandHandler
{
    /// <summary>
    /// One logger shared by all instances. Each caught exception in the actions below is logged
    /// here before the user sees an error dialog.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(
        "Configurators.Capture.Client.Commands.ProjectsCommandsHandler");

    /// <summary>
    /// These services are stored as passed to the constructor. The project service drives both the
    /// command actions and every CanExecute predicate.
    /// </summary>
    private readonly IWaitIndicatorService _waitIndicatorService;
    private readonly ICaptureProjectService _captureProjectService;
    private readonly IRegionManager _regionManager;
    private readonly IDialogService _dialogService;
    private readonly IWizardService _wizardService;

    /// <summary>
    /// Each command pairs an action with a predicate that asks the project service. The commands
    /// only take effect once they are added to a global composite command.
    /// </summary>
    public AsyncDelegateCommand CloseConfigurationCommand { get; }
    public AsyncDelegateCommand OpenConfigurationFileCommand { get; }
    public AsyncDelegateCommand ConnectToServerCommand { get; }
    /// <summary>
    /// The parameter is the identifier of a previously used server. ConnectToRecentServer turns it
    /// into a discovered or specified server data interface.
    /// </summary>
    public AsyncDelegateCommand<IDataInterfaceIdentifier> ConnectToRecentServerCommand { get; }
    public AsyncDelegateCommand CreateConfigurationCommand { get; }
    public AsyncDelegateCommand SaveAsFileCommand { get; }
    public AsyncDelegateCommand SaveAsServerCommand { get; }
    public AsyncDelegateCommand SaveCommand { get; }
    public AsyncDelegateCommand ApplyChangesCommand { get; }
    public AsyncDelegateCommand RevertToActiveConfigurationCommand { get; }

    /// <summary>
    /// Only stores services and builds commands. Nothing is attached to the global commands and no
    /// event is subscribed until RegisterCommands runs.
    /// </summary>
    public ProjectsCommandsHandler(ICaptureProjectService captureProjectService,
        IRegionManager regionManager,
        IDialogService dialogService,
        IWizardService wizardService,
        IWaitIndicatorService waitIndicatorService)
    {
        _captureProjectService = captureProjectService;
        _regionManager = regionManager;
        _dialogService = dialogService;
        _wizardService = wizardService;
        _waitIndicatorService = waitIndicatorService;

        CloseConfigurationCommand = new AsyncDelegateCommand(CloseConfiguration, CanCloseConfiguration);
        OpenConfigurationFileCommand = new AsyncDelegateCommand(OpenConfigurationFile, CanOpenConfigurationFile);
        ConnectToServerCommand = new AsyncDelegateCommand(ConnectToServer, CanConnectToServer);
        ConnectToRecentServerCommand = new AsyncDelegateCommand<IDataInterfaceIdentifier>(ConnectToRecentServer, CanConnectToRecentServer);
        CreateConfigurationCommand = new AsyncDelegateCommand(CreateConfiguration, CanCreateConfiguration);
        // TrySave and TrySaveAsFile return Task<bool>. The command ignores that result, but
        // AskSaveConfirmationIfNeeded uses it to decide whether to abort.
        SaveCommand = new AsyncDelegateCommand(TrySave, CanSave);
        SaveAsFileCommand = new AsyncDelegateCommand(TrySaveAsFile, CanSaveAsFile);
        SaveAsServerCommand = new AsyncDelegateCommand(SaveAsServer, CanSaveAsServer);
        ApplyChangesCommand = new AsyncDelegateCommand(ApplyChanges, CanApplyChanges);
        RevertToActiveConfigurationCommand = new AsyncDelegateCommand(RevertToActiveConfiguration, CanRevertToActiveConfiguration);
    }

    /// <summary>
    /// Adding each command to its global composite command lets UI bound to the globals reach this
    /// handler. The event subscriptions keep CanExecute current, and each subscription must be
    /// balanced by one UnregisterCommands call.
    /// </summary>
    public void RegisterCommands()
    {
        GlobalCommands.CloseConfigurationCommand.RegisterCommand(CloseConfigurationCommand);
        GlobalCommands.OpenConfigurationFileCommand.RegisterCommand(OpenConfigurationFileCommand);
        GlobalCommands.CreateConfigurationCommand.RegisterCommand(CreateConfigurationCommand);
        GlobalCommands.SaveCommand.RegisterCommand(SaveCommand);
        GlobalCommands.SaveAsFileCommand.RegisterCommand(SaveAsFileCommand);
        CaptureGlobalCommands.ConnectToServerCommand.RegisterCommand(ConnectToServerCommand);
        CaptureGlobalCommands.ConnectToRecentServerCommand.RegisterCommand(ConnectToRecentServerCommand);
        CaptureGlobalCommands.SaveAsServerCommand.RegisterCommand(SaveAsServerCommand);
        CaptureGlobalCommands.ApplyChangesCommand.RegisterCommand(ApplyChangesCommand);
        CaptureGlobalCommands.RevertToActiveConfiguration.RegisterCommand(RevertToActiveConfigurationCommand);
        // Both service events only raise CanExecuteChanged, so subscribing after the command
        // registrations means every refresh targets an already registered command.
        _captureProjectService.ProjectStatusChanged += OnProjectStatusChanged;
        _captureProjectService.IsPendingChangesToApplyToActiveConfigurationChanged +=
            OnIsPendingChangesToApplyToActiveConfigurationChanged;
    }

    /// <summary>
    /// Reverses RegisterCommands. Removing the event handlers lets the project service stop calling
    /// into this handler, and removing the commands stops the global commands from forwarding to
    /// it.
    /// </summary>
    public void UnregisterCommands()
    {
        _captureProjectService.IsPendingChangesToApplyToActiveConfigurationChanged -=
            OnIsPendingChangesToApplyToActiveConfigurationChanged;
        _captureProjectService.ProjectStatusChanged -= OnProjectStatusChanged;
        GlobalCommands.CloseConfigurationCommand.UnregisterCommand(CloseConfigurationCommand);
        GlobalCommands.OpenConfigurationFileCommand.UnregisterCommand(OpenConfigurationFileCommand);
        GlobalCommands.CreateConfigurationCommand.UnregisterCommand(CreateConfigurationCommand);
        GlobalCommands.SaveCommand.UnregisterCommand(SaveCommand);
        GlobalCommands.SaveAsFileCommand.UnregisterCommand(SaveAsFileCommand);
        CaptureGlobalCommands.ConnectToServerCommand.UnregisterCommand(ConnectToServerCommand);
        CaptureGlobalCommands.ConnectToRecentServerCommand.UnregisterCommand(ConnectToRecentServerCommand);
        CaptureGlobalCommands.SaveAsServerCommand.UnregisterCommand(SaveAsServerCommand);
        CaptureGlobalCommands.ApplyChangesCommand.UnregisterCommand(ApplyChangesCommand);
        CaptureGlobalCommands.RevertToActiveConfiguration.UnregisterCommand(RevertToActiveConfigurationCommand);
    }
    
    /// <summary>
    /// Status changes affect almost every CanExecute.
    /// </summary>
    private void OnProjectStatusChanged(IProjectService sender, ProjectStatusChangedEventArgs args)
    {
        // All ten commands are refreshed, including those whose predicate does not read Status
        // itself, because every predicate is a query on the project service.
        CloseConfigurationCommand.RaiseCanExecuteChanged();
        OpenConfigurationFileCommand.RaiseCanExecuteChanged();
        ConnectToServerCommand.RaiseCanExecuteChanged();
        ConnectToRecentServerCommand.RaiseCanExecuteChanged();
        CreateConfigurationCommand.RaiseCanExecuteChanged();
        SaveCommand.RaiseCanExecuteChanged();
        SaveAsFileCommand.RaiseCanExecuteChanged();
        SaveAsServerCommand.RaiseCanExecuteChanged();
        ApplyChangesCommand.RaiseCanExecuteChanged();
        RevertToActiveConfigurationCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Only apply and revert depend on whether changes are pending against the active
    /// configuration, so only those two are refreshed.
    /// </summary>
    private void OnIsPendingChangesToApplyToActiveConfigurationChanged(ICaptureProjectService sender,
        EventArgs<bool> eventArgs)
    {
        ApplyChangesCommand.RaiseCanExecuteChanged();
        RevertToActiveConfigurationCommand.RaiseCanExecuteChanged();
    }

    private async Task CloseConfiguration()
    {
        // A true result means the user cancelled or the chosen save did not complete. The project
        // then stays open and no navigation happens.
        if (await AskSaveConfirmationIfNeeded())
        {
            return;
        }

        await _captureProjectService.CloseAsync();

        // After closing, the Main region goes back to the home view.
        _regionManager.RequestNavigate("Main", "HomeView");
    }

    private bool CanCloseConfiguration()
    {
        // Enabled for every status except Closed.
        return _captureProjectService.Status != ProjectStatus.Closed;
    }

    private async Task OpenConfigurationFile()
    {
        // The save prompt comes before the file dialog. Dismissing the file dialog afterwards
        // therefore leaves the project open, and any save the user chose has already happened.
        if (await AskSaveConfirmationIfNeeded())
        {
            return;
        }

        // The .cmscfg filter is listed first, with an all-files option as well. Browsing starts in
        // the MyConfigurations folder.
        var settings = new OpenFileDialogSettings
        {
            Filter = "Capture files (*.cmscfg)|*.cmscfg|All files (*.*)|*.*",
            InitialDirectory = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.MyConfigurations),
        };

        // ShowOpenFileDialog returns a nullable bool. Only an explicit true continues, so false or
        // null does nothing further.
        if (_dialogService.ShowOpenFileDialog(settings) == true)
        {
            // OpenConfiguration closes the current project before loading the chosen file.
            await OpenConfiguration(new FileProjectConfigurationSource(settings.FileName));
        }
    }

    private bool CanOpenConfigurationFile()
    {
        return _captureProjectService.CanOpen();
    }
	
    private async Task ConnectToServer()
    {
        // The save prompt comes before the connection dialog, so cancelling that dialog afterwards
        // leaves the current project untouched.
        if (await AskSaveConfirmationIfNeeded())
        {
            return;
        }

        var connectToServerVm = new ConnectToServerViewModel(_dialogService);
        var response = _dialogService.ShowCustomDialog(connectToServerVm);
        // Only an explicit true from the dialog continues. The selected server becomes the source
        // handed to the shared connect overload.
        if (response == true)
        {
            Console.WriteLine(connectToServerVm.SelectedServer.Identifier);
            var projectConfigurationSource = new ServerDataInterfaceProjectConfigurationSource(connectToServerVm.SelectedServer);
			await ConnectToServer(projectConfigurationSource);
        }
    }

    private async Task ConnectToRecentServer(IDataInterfaceIdentifier serverDataInterfaceIdentifier)
    {
        // A DiscoveredServerIdentifier becomes a discovered-server interface. Any other non-null
        // identifier is cast to SpecifiedServerIdentifier, which throws InvalidCastException for
        // other types. That happens before the connect overload's try block, so it is not reported
        // through its error dialog. The explicit cast on the first branch gives both branches the
        // common ServerDataInterface type.
        var serverDataInterface = serverDataInterfaceIdentifier is DiscoveredServerIdentifier discoveredServerIdentifier
            ? (ServerDataInterface)new DiscoveredServerDataInterface(discoveredServerIdentifier)
            : new SpecifiedServerDataInterface((SpecifiedServerIdentifier)serverDataInterfaceIdentifier);
        var projectConfigurationSource = new ServerDataInterfaceProjectConfigurationSource(serverDataInterface);

        await ConnectToServer(projectConfigurationSource);
    }

    /// <summary>
    /// Shared by the connect dialog and the recent-server command. It opens the server
    /// configuration under a wait indicator, reports per-item errors with an option to continue,
    /// and maps exceptions to user messages.
    /// </summary>
    private async Task ConnectToServer(DataInterfaceProjectConfigurationSource configurationSource)
    {
        try
        {
            _waitIndicatorService.ShowWaitIndicator(ServerSaveAsStep_ConnectToServer);
            IEnumerable<ResultInfo> operationResults;
            // The inner finally hides the wait indicator even when OpenAsync throws, so the
            // indicator is gone before the outer catch shows its error box.
            try
            {
                operationResults = await _captureProjectService.OpenAsync(configurationSource);
            }
            finally
            {
                _waitIndicatorService.HideWaitIndicator();
            }

            // A null result list counts as no errors, and so does a list with only non-error
            // results. Either case falls through to navigation.
            if (operationResults?.Where(r => r.Result == Result.Error).Any() == true)
            {
                // If a configuration was still loaded despite the errors, the user may continue
                // with it. Otherwise the message only reports that it cannot be opened.
                var wasAlreadyConnected = _captureProjectService.Project.Configuration != null;

                // Error messages are joined one per line with a "- " prefix. For example, errors
                // "A" and "B" become "- A", a newline, then "- B", inserted into the chosen format
                // string.
                var canContinueMessage = string.Format(wasAlreadyConnected ?
                        LoadingConfiguration_ErrorMessage_CanOpen :
                        LoadingConfiguration_ErrorMessage_CannotOpen,
                    string.Join(Environment.NewLine,
                        operationResults
                            .Where(r =>
                                r.Result == Result.Error)
                            .Select(r =>
                                "- " + r.Message)
                            .ToArray()));

                // Yes/No is offered only when a configuration exists. With OK alone the answer can
                // never be Yes, so the branch below always closes.
                var response = _dialogService.ShowMessageBox(canContinueMessage,
                    LoadingConfiguration,
                    wasAlreadyConnected ? MessageBoxButton.YesNo : MessageBoxButton.OK,
                    MessageBoxImage.Hand);

                // Any answer other than Yes closes the partly opened project when the service
                // allows it, and skips navigation.
                if (response != MessageBoxResult.Yes)
                {
                    if (_captureProjectService.CanClose())
                    {
                        await _captureProjectService.CloseAsync();
                    }

                    return;
                }
            }

            HandleNewConfigurationOpened();
        }
        catch (Exception ex)
        {
            // The project is closed first so the UI does not stay on a half-opened server
            // configuration while the error is shown.
            _logger.Error(ex, "Exception while connecting to a CymeDor Server");

            if (_captureProjectService.CanClose())
            {
                await _captureProjectService.CloseAsync();
            }

            // Arms are tried in order. XML and persistence parsing failures mean a corrupted
            // configuration, and a version exception marked TooRecent gets its own message. Every
            // other exception, including a version exception with any other compatibility result,
            // uses the generic message built from the exception.
            var (message, title) = ex switch
            {
                XmlException _ or XmlPersistanceParsingException _ => CaptureExceptionMessageProvider
                    .CreateServerConfigurationCorruptedExceptionMessage(),
                InvalidVersionException { CompatibilityResult: CompatibilityResult.TooRecent } =>
                    CaptureExceptionMessageProvider.CreateServerConfigurationTooRecentExceptionMessage(),
                _ => CaptureExceptionMessageProvider.CreateUnexpectedExceptionErrorMessage(ex)
            };
            _dialogService.ShowErrorBox(message, title);
        }
    }

    private async Task OpenConfiguration(FileProjectConfigurationSource projectConfigurationSource)
    {
        // Callers have already handled the save prompt, so any open project is closed here without
        // asking.
        if (_captureProjectService.CanClose())
        {
            await _captureProjectService.CloseAsync();
        }

        try
        {
            // For a file source, OpenAsync yields a bool. False skips navigation and shows no
            // message.
            if (await _captureProjectService.OpenAsync(new FileProjectConfigurationSource(projectConfigurationSource.FileName)))
            {
                HandleNewConfigurationOpened();
            }
        }
        catch (Exception ex)
        {
            // Same handling as for a server connection, except the corrupted and too-recent
            // messages include the file name.
            _logger.Error(ex, "Exception while opening Capture file");

            if (_captureProjectService.CanClose())
            {
                await _captureProjectService.CloseAsync();
            }

            // Arm order matters: only a TooRecent version exception gets the too-recent text, and
            // every other version exception falls through to the generic arm.
            var (message, title) = ex switch
            {
                XmlException _ or XmlPersistanceParsingException _ => CaptureExceptionMessageProvider
                    .CreateConfigurationCorruptedExceptionMessage(projectConfigurationSource.FileName),
                InvalidVersionException { CompatibilityResult: CompatibilityResult.TooRecent } =>
                    CaptureExceptionMessageProvider.CreateConfigurationFileTooRecentExceptionMessage(
                        projectConfigurationSource.FileName),
                _ => CaptureExceptionMessageProvider.CreateUnexpectedExceptionErrorMessage(ex)
            };
            _dialogService.ShowErrorBox(message, title);
        }
    }

    private bool CanConnectToServer()
    {
        // Connecting to a server is enabled under the same condition as opening a file.
        return _captureProjectService.CanOpen();
    }

    private bool CanConnectToRecentServer(IDataInterfaceIdentifier dataInterfaceIdentifier)
    {
        // The identifier is ignored, so every recent-server entry is enabled or disabled together.
        return CanConnectToServer();
    }

    private async Task CreateConfiguration()
    {
        // Unlike the open actions, exceptions from closing or creating are not caught here.
        if (await AskSaveConfirmationIfNeeded())
        {
            return;
        }

        if (_captureProjectService.CanClose())
        {
            await _captureProjectService.CloseAsync();
        }

        await _captureProjectService.CreateAsync();

        HandleNewConfigurationOpened();
    }

    private bool CanCreateConfiguration()
    {
        return _captureProjectService.CanCreate();
    }

    /// <summary>
    /// Returns true when the calling action must stop. That happens when the user cancels, or
    /// chooses to save and the save does not complete.
    /// </summary>
    private async Task<bool> AskSaveConfirmationIfNeeded()
    {
        // No prompt unless a project is Opened and at least one save route is available. Returning
        // false lets the caller go ahead.
        if (_captureProjectService.Status != ProjectStatus.Opened || (!CanSave() && !CanSaveAsFile()))
        {
            return false;
        }

        var response = _dialogService.ShowMessageBox(SaveChangePromptTitle,
            "CymeDor Capture",
            MessageBoxButton.YesNoCancel,
            MessageBoxImage.Question);

        switch (response)
        {
            // Cancel stops the calling action without saving.
            case MessageBoxResult.Cancel:
                return true;
            case MessageBoxResult.Yes:
                // An in-place save is preferred when possible, and Save As is used otherwise. The
                // result is negated, so a failed save or a dismissed Save As dialog returns true
                // and stops the caller.
                if (CanSave())
                {
                    return !await TrySave();
                }

                return !await TrySaveAsFile();
            // No, or any other answer, lets the caller continue without saving.
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns true only after SaveAsync completes. Any failure is logged and shown, then reported
    /// as false.
    /// </summary>
    private async Task<bool> TrySave()
    {
        // Without a configuration source there is nowhere to save in place, so the user is asked
        // for a file instead.
        if (_captureProjectService.Project.ConfigurationSource == null)
        {
            return await TrySaveAsFile();
        }

        try
        {
            await _captureProjectService.SaveAsync();
            return true;
        } catch (InvalidOperationException ex)
        {
            _logger.Error(ex, "Error when saving");
            _dialogService.ShowErrorBox(ex.Message, "Error encountered");
        } catch (Exception ex)
        {
            _logger.Error(ex, "Error when saving");
            _dialogService.ShowErrorBox(SaveFailed, "Error encountered");
        }
        return false;
    }

    private bool CanSave()
    {
        return _captureProjectService.CanSave();
    }

    /// <summary>
    /// Returns false when the dialog is dismissed or when the dialog or the save throws. In the
    /// latter case the error is logged and shown.
    /// </summary>
    private async Task<bool> TrySaveAsFile()
    {
        try
        {
            // Only .cmscfg files are offered, starting in the MyConfigurations folder.
            var settings = new SaveFileDialogSettings
            {
                InitialDirectory =
                    LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.MyConfigurations),
                Filter = "Capture files (*.cmscfg)|*.cmscfg",
            };

            if (_dialogService.ShowSaveFileDialog(settings) == true)
            {
                // True is returned only after SaveAsAsync completes for the chosen file name.
                await _captureProjectService.SaveAsAsync(new FileProjectConfigurationSource(settings.FileName, false));
                return true;
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error when saving as");
            _dialogService.ShowErrorBox(SaveAsFailed, "Error encountered");
        }

        return false;
    }

    private bool CanSaveAsFile()
    {
        // Saving as a file and saving as a server share this same predicate.
        return _captureProjectService.CanSaveAs();
    }

    private async Task SaveAsServer()
    {
        bool hasWarnings;
        // Blocking activation errors stop the action before the wizard opens. A missing
        // configuration also lands here.
        if (!IsConfigurationValidForActivation(out hasWarnings))
        {
            _dialogService.ShowErrorBox(Localization.Clients.Configurators.Wizard.NewServer.SaveAsServerActivationErrors, 
                "Error encountered");
            return;
        }
        
        // The warning prompt appears only when validation produced warnings. Any answer other than
        // OK stops the action.
        if (hasWarnings && _dialogService.ShowMessageBox(
                ConsistencyCheckWarningsOnSaveAsServer,
                ApplyChangesToActiveConfiguration_Title,
                MessageBoxButton.OKCancel,
                MessageBoxImage.None) != MessageBoxResult.OK)
        {
            return;
        }
        
        // The same NewServerInformation instance is passed as the wizard's data and wrapped by the
        // session, so both refer to one object.
        var newServerInformation = new NewServerInformation();
        var wizardSession = new WizardSession<NewServerInformation>(newServerInformation);

        var resultInformation = _wizardService.ShowWizard(SaveAsServerWizardDescriptors.WizardDescriptor,
            newServerInformation, wizardSession);
        
        // A null result or a failed server creation leaves the current project as it is.
        if (resultInformation?.ServerCreationSucceeded == true)
        {
            var projectConfigurationSource =
                new ServerDataInterfaceProjectConfigurationSource(resultInformation.ServerDataInterface);
            // The new server's configuration is opened, but this path does not call
            // HandleNewConfigurationOpened.
            await _captureProjectService.OpenAsync(projectConfigurationSource);
        }
    }

    private bool CanSaveAsServer()
    {
        return _captureProjectService.CanSaveAs();
    }

    private async Task ApplyChanges()
    {
        var applyChangesResponse = _dialogService.ShowMessageBox(
            ApplyChangesToActiveConfiguration_Warning,
            ApplyChangesToActiveConfiguration_Title, MessageBoxButton.OKCancel, MessageBoxImage.None);

        // Validation runs only after the user confirms the initial warning. Cancelling skips
        // everything.
        if (applyChangesResponse == MessageBoxResult.OK)
        {
            bool hasWarnings;
            if (!IsConfigurationValidForActivation(out hasWarnings))
            {
                _dialogService.ShowErrorBox(Localization.Clients.Configurators.Wizard.NewServer.ApplyChangesActivationErrors, 
                    "Error encountered");
                return;
            }
            
            if (hasWarnings && _dialogService.ShowMessageBox(
                    ConsistencyCheckWarningsOnActivate,
                    ApplyChangesToActiveConfiguration_Title, 
                    MessageBoxButton.OKCancel, 
                    MessageBoxImage.None) != MessageBoxResult.OK)
            {
                return;
            }
            
            try
            {
                // The progress window is owned by the main window and shown modeless, so execution
                // continues to the awaited service calls.
                var dialog = new SimpleProgressDialog
                {
                    DataContext = new SimpleProgressDialogViewModel
                    {
                        OperationText = ApplyingChangesToActiveConfiguration
                    },
                    Owner = System.Windows.Application.Current.MainWindow,
                };
                dialog.Show();
                // The finally closes the progress window even on failure, so it is gone before any
                // error box appears.
                try
                {
                    // The project is saved first. If SaveAsync throws, ApplyChangesAsync is never
                    // called.
                    await _captureProjectService.SaveAsync();
                    await _captureProjectService.ApplyChangesAsync();
                }
                finally
                {
                    dialog.Close();
                }

                // The success message appears only after both the save and the apply complete.
                _dialogService.ShowMessageBox(ApplyChangesSucceeded, "", MessageBoxButton.OK);
            }
            catch (InvalidOperationException ex)
            {
                // As with saving, an InvalidOperationException's message is shown as-is, while
                // other failures get the generic ApplyChangesFailed text.
                _logger.Error(ex, "Error when applying changes");
                _dialogService.ShowErrorBox(ex.Message, "Error encountered");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error when applying changes");
                _dialogService.ShowErrorBox(ApplyChangesFailed, "Error encountered");
            }
        }
    }
	
    private bool CanApplyChanges()
    {
        return _captureProjectService.CanApplyChanges();
    }

    private async Task RevertToActiveConfiguration()
    {
        var revertApproveResponse = _dialogService.ShowMessageBox(
            RevertToActiveConfiguration_Warning,
            RevertToActiveConfiguration_Title, MessageBoxButton.OKCancel, MessageBoxImage.None);

        if (revertApproveResponse == MessageBoxResult.OK)
        {
            try
            {
                // Same modeless progress window pattern as ApplyChanges, with the reverting text.
                var dialog = new SimpleProgressDialog
                {
                    DataContext = new SimpleProgressDialogViewModel
                    {
                        OperationText = RevertingToActiveConfiguration
                    },
                    Owner = System.Windows.Application.Current.MainWindow,
                };
                dialog.Show();
                try
                {
                    // After reverting, the project is reopened from its current configuration
                    // source. The cast throws InvalidCastException for any source that is not a
                    // DataInterfaceProjectConfigurationSource, and the general catch reports that.
                    await _captureProjectService.RevertToActiveConfigurationAsync();
                    await _captureProjectService.OpenAsync((DataInterfaceProjectConfigurationSource)_captureProjectService.Project.ConfigurationSource);
                }
                finally
                {
                    dialog.Close();
                }

                // Shown only after both the revert and the reopen complete.
                _dialogService.ShowMessageBox(RevertToActiveConfigurationSucceeded, "", MessageBoxButton.OK);
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException messages reach the user directly. Any other exception
                // shows RevertToActiveConfigurationFailed.
                _logger.Error(ex, "Error when reverting to active configuration");
                _dialogService.ShowErrorBox(ex.Message, "Error encountered");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error when reverting to active configuration");
                _dialogService.ShowErrorBox(RevertToActiveConfigurationFailed, "Error encountered");
            }
        }
    }

    private bool CanRevertToActiveConfiguration()
    {
        return _captureProjectService.CanRevertToActiveConfiguration();
    }

    /// <summary>
    /// Shared by SaveAsServer and ApplyChanges. Returns false for blocking activation errors and
    /// reports warnings separately through hasWarnings.
    /// </summary>
    private bool IsConfigurationValidForActivation(out bool hasWarnings)
    {
        var configuration = _captureProjectService.Project?.Configuration;

        // A missing project or configuration counts as invalid with no warnings, so both callers
        // show their activation error.
        if (configuration is null)
        {
            hasWarnings = false;
            return false;
        }

        var results = ConfigurationValidator.Instance.Validate(configuration);

        // Warnings never block. For example, zero blocking errors and three warnings return true
        // with hasWarnings set, and the caller then asks OK/Cancel.
        hasWarnings = results.WarningCount > 0;

        return !results.ContainsBlockingErrorForActivation();
    }

    /// <summary>
    /// Shows the loaded configuration. The second request targets the MainSections region, so it
    /// comes after the request that shows the MainSections view in Main.
    /// </summary>
    private void HandleNewConfigurationOpened()
    {
        _regionManager.RequestNavigate("Main", CaptureViewNames.MainSections);
        _regionManager.RequestNavigate("MainSections", CaptureViewNames.MachineryRoot);
    }
}
