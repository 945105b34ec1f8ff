/*
 * Connects the Protect configurator's project commands (close, open, duplicate, connect to
 * devices, create, save, save as, export, encrypt, decrypt) to the project service, dialogs and
 * region navigation. The constructor builds each AsyncDelegateCommand from an action and a
 * can-execute check. RegisterCommands attaches them to the matching GlobalCommands and subscribes
 * to project status changes so their enabled state is refreshed; UnregisterCommands undoes both.
 * Most actions that replace the current project first call AskSaveConfirmationIfNeededAsync, where
 * true means stop. They then close any open project, open or create the new one, and on success
 * call HandleNewConfigurationOpened to navigate to the project views.
 */
using Prism.Regions;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Devices.Controls.ConnectToSystem;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.Export.Wizard;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.ConfigurationConflict;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Configurators.Services.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using Lantaria.Configurators.Protect.Services.Definitions.HardwareDeviceGeneratorService;
using ch.AlraBex.Lantaria.Configurators.Protect.Core;
using ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.FileMenu;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.Settings;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Xnp.V2;
using Rebex.IO.Compression;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;

using ch.AlraBex.Lantaria.Localization.Common;
using ConnectToSystemTexts = ch.AlraBex.Lantaria.Localization.Clients.Common.ConnectToSystem;
namespace ch.AlraBex.Lantaria.Configurators.Protect.Client.Commands
{
    /// <summary>
    ///     Encapsulates command handlers and manages their registration to the command system.
    /// </summary>
    public class ProjectsCommandsHandler : ICommandHandler
    {
        #region Fields

        /// <summary>
        /// Shared by all instances; records a warning when a manually entered device cannot be
        /// identified and an error when opening a file throws.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ProjectsCommandsHandler));

        /// <summary>
        /// The project service is the state every command consults: its Status and Can* methods
        /// drive the can-execute checks, and its Project holds the currently open configuration.
        /// </summary>
        private readonly IProtectProjectService _protectProjectService;
        private readonly IDeviceDataInterfaceService _deviceDataInterfaceService;
        /// <summary>
        /// Used only to switch the Protect regions between the no-project view and the project
        /// views.
        /// </summary>
        private readonly IRegionManager _regionManager;
        private readonly IDialogService _dialogService;
        private readonly IUndoRedoService _undoRedoService;
        private readonly IHardwareDeviceGeneratorService _hardwareDeviceGeneratorService;
        private readonly IHardwareDeviceSelectorWizardService _hardwareDeviceSelectorWizardService;
        private readonly IWizardService _wizardService;
        /// <summary>
        /// Shown only while connecting to devices and reading their configuration.
        /// </summary>
        private readonly IWaitIndicatorService _waitIndicatorService;
        #endregion

        #region Constructors

        /// <summary>
        /// The commands exist from construction on but only become reachable through the global
        /// commands once RegisterCommands has run.
        /// </summary>
        public ProjectsCommandsHandler(IProtectProjectService protectProjectService, IDeviceDataInterfaceService deviceDeviceDataInterfaceService, IRegionManager regionManager, IDialogService dialogService, IUndoRedoService undoRedoService, IHardwareDeviceGeneratorService hardwareDeviceGeneratorService, IHardwareDeviceSelectorWizardService hardwareDeviceSelectorWizardService, IWizardService wizardService, IWaitIndicatorService waitIndicatorService)
        {
            _protectProjectService = protectProjectService;
            _deviceDataInterfaceService = deviceDeviceDataInterfaceService;
            _regionManager = regionManager;
            _dialogService = dialogService;
            _undoRedoService = undoRedoService;
            _hardwareDeviceGeneratorService = hardwareDeviceGeneratorService;
            _hardwareDeviceSelectorWizardService = hardwareDeviceSelectorWizardService;
            _wizardService = wizardService;
            _waitIndicatorService = waitIndicatorService;

            // Each command pairs an async action with a can-execute check that is evaluated
            // against the project service.
            CloseConfigurationCommand = new AsyncDelegateCommand(CloseConfiguration, CanCloseConfiguration);
            OpenConfigurationFileCommand = new AsyncDelegateCommand(OpenConfigurationFile, CanOpenConfigurationFile);
            DuplicateConfigurationFileCommand = new AsyncDelegateCommand(DuplicateConfigurationFile, CanDuplicateConfigurationFile);
            ConnectToSystemCommand = new AsyncDelegateCommand(ConnectToSystem, CanConnectToSystem);
            ConnectToRecentSystemCommand = new AsyncDelegateCommand<DevicesDataInterfaceIdentifier>(ConnectToRecentSystem, CanConnectToRecentSystem);
            // CreateConfigurationCommand asks the user to choose a system through a wizard, while
            // CreateConfigurationWithSystemCommand receives the chosen system as its command
            // parameter.
            CreateConfigurationCommand = new AsyncDelegateCommand(AskForSystemChoiceAndCreateConfiguration, CanCreateConfiguration);
            CreateConfigurationWithSystemCommand = new AsyncDelegateCommand<HardwareDeviceInformation<SystemType>>(CreateConfigurationWithSystem, CanCreateConfigurationWithSystem);
            // TrySave and TrySaveAsFile return whether the save happened; that result is ignored
            // when run as a command but used by AskSaveConfirmationIfNeededAsync.
            SaveCommand = new AsyncDelegateCommand(TrySave, CanSave);
            SaveAsFileCommand = new AsyncDelegateCommand(TrySaveAsFile, CanSaveAsFile);
            ExportCommand = new AsyncDelegateCommand(ExportAsync, CanExport);
            EncryptProjectSourceFileCommand = new AsyncDelegateCommand(EncryptProjectSourceFile, CanEncryptProjectSourceFile);
            DecryptProjectSourceFileCommand = new AsyncDelegateCommand(DecryptProjectSourceFile, CanDecryptProjectSourceFile);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposed so the commands can be bound directly as well as through GlobalCommands.
        /// </summary>
        public AsyncDelegateCommand CloseConfigurationCommand { get; }

        public AsyncDelegateCommand OpenConfigurationFileCommand { get; }

        public AsyncDelegateCommand DuplicateConfigurationFileCommand { get; }

        public AsyncDelegateCommand ConnectToSystemCommand { get; }

        public AsyncDelegateCommand<DevicesDataInterfaceIdentifier> ConnectToRecentSystemCommand { get; }

        public AsyncDelegateCommand CreateConfigurationCommand { get; }

        public AsyncDelegateCommand<HardwareDeviceInformation<SystemType>> CreateConfigurationWithSystemCommand { get; }

        public AsyncDelegateCommand SaveAsFileCommand { get; }

        public AsyncDelegateCommand ExportCommand { get; }

        public AsyncDelegateCommand EncryptProjectSourceFileCommand { get; }

        public AsyncDelegateCommand DecryptProjectSourceFileCommand { get; }

        public AsyncDelegateCommand SaveCommand { get; }


        #endregion

        #region Methods

        /// <summary>
        /// Adds every command to its global composite command and starts listening for project
        /// status changes; call UnregisterCommands to remove them again.
        /// </summary>
        public void RegisterCommands()
        {
            GlobalCommands.CloseConfigurationCommand.RegisterCommand(CloseConfigurationCommand);
            GlobalCommands.OpenConfigurationFileCommand.RegisterCommand(OpenConfigurationFileCommand);
            GlobalCommands.DuplicateConfigurationFileCommand.RegisterCommand(DuplicateConfigurationFileCommand);
            GlobalCommands.ConnectToSystemCommand.RegisterCommand(ConnectToSystemCommand);
            GlobalCommands.ConnectToRecentSystemCommand.RegisterCommand(ConnectToRecentSystemCommand);
            GlobalCommands.CreateConfigurationCommand.RegisterCommand(CreateConfigurationCommand);
            // The create-with-system command is registered under the global command named for
            // creating an empty system configuration.
            GlobalCommands.CreateEmptySystemConfigurationCommand.RegisterCommand(CreateConfigurationWithSystemCommand);
            GlobalCommands.SaveCommand.RegisterCommand(SaveCommand);
            GlobalCommands.SaveAsFileCommand.RegisterCommand(SaveAsFileCommand);
            GlobalCommands.ExportCommand.RegisterCommand(ExportCommand);
            GlobalCommands.EncryptProjectSourceFileCommand.RegisterCommand(EncryptProjectSourceFileCommand);
            GlobalCommands.DecryptProjectSourceFileCommand.RegisterCommand(DecryptProjectSourceFileCommand);

            // Without this subscription the enabled state of the commands would not follow changes
            // in the project's status.
            _protectProjectService.ProjectStatusChanged += OnProjectStatusChanged;
        }

        /// <summary>
        /// Mirrors RegisterCommands. The event handler must be removed, because otherwise the
        /// project service keeps a reference to this instance and keeps calling it.
        /// </summary>
        public void UnregisterCommands()
        {
            _protectProjectService.ProjectStatusChanged -= OnProjectStatusChanged;

            GlobalCommands.CloseConfigurationCommand.UnregisterCommand(CloseConfigurationCommand);
            GlobalCommands.OpenConfigurationFileCommand.UnregisterCommand(OpenConfigurationFileCommand);
            GlobalCommands.DuplicateConfigurationFileCommand.UnregisterCommand(DuplicateConfigurationFileCommand);
            GlobalCommands.ConnectToSystemCommand.UnregisterCommand(ConnectToSystemCommand);
            GlobalCommands.ConnectToRecentSystemCommand.UnregisterCommand(ConnectToRecentSystemCommand);
            GlobalCommands.CreateConfigurationCommand.UnregisterCommand(CreateConfigurationCommand);
            GlobalCommands.CreateEmptySystemConfigurationCommand.UnregisterCommand(CreateConfigurationWithSystemCommand);
            GlobalCommands.SaveCommand.UnregisterCommand(SaveCommand);
            GlobalCommands.SaveAsFileCommand.UnregisterCommand(SaveAsFileCommand);
            GlobalCommands.ExportCommand.UnregisterCommand(ExportCommand);
            GlobalCommands.EncryptProjectSourceFileCommand.UnregisterCommand(EncryptProjectSourceFileCommand);
            GlobalCommands.DecryptProjectSourceFileCommand.UnregisterCommand(DecryptProjectSourceFileCommand);
        }

        /// <summary>
        /// Raises CanExecuteChanged for eight of the twelve commands; create-with-system, export,
        /// encrypt and decrypt are not raised here.
        /// </summary>
        private void OnProjectStatusChanged(IProjectService sender, ProjectStatusChangedEventArgs args)
        {
            CloseConfigurationCommand.RaiseCanExecuteChanged();
            OpenConfigurationFileCommand.RaiseCanExecuteChanged();
            DuplicateConfigurationFileCommand.RaiseCanExecuteChanged();
            ConnectToSystemCommand.RaiseCanExecuteChanged();
            ConnectToRecentSystemCommand.RaiseCanExecuteChanged();
            CreateConfigurationCommand.RaiseCanExecuteChanged();
            SaveCommand.RaiseCanExecuteChanged();
            SaveAsFileCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Stops without closing when the user cancels the save prompt or the requested save does
        /// not complete, then closes the project and shows the no-project view.
        /// </summary>
        private async Task CloseConfiguration()
        {
            if (await AskSaveConfirmationIfNeededAsync())
            {
                return;
            }

            await _protectProjectService.CloseAsync();
            _regionManager.RequestNavigate(ProtectRegions.Main, ProtectViewNames.NoProjectOpenedView);
        }

        /// <summary>
        /// Closing is allowed in every status except while a project is still opening.
        /// </summary>
        private bool CanCloseConfiguration()
        {
            return _protectProjectService.Status != ProjectStatus.Opening;
        }

        private async Task OpenConfigurationFile()
        {
            // Opens normally with an empty dialog title.
            await OpenConfigurationFile(false, string.Empty);
        }

        private async Task DuplicateConfigurationFile()
        {
            // Uses the same open flow, but the project service duplicates the chosen file instead
            // of opening it.
            await OpenConfigurationFile(true, FileMenu.OpenProtectFileToDuplicate);
        }

        /// <summary>
        /// Shared by open and duplicate. After the save check, it lets the user pick a single .es4
        /// file, starting at the Desktop, and passes it on as a file configuration source.
        /// </summary>
        private async Task OpenConfigurationFile(bool duplicate, string dialogTitle)
        {
            if (await AskSaveConfirmationIfNeededAsync())
            {
                return;
            }

            var openFileDialog = new OpenFileDialogSettings
            {
                Filter = $"ES4 {Configurator.Files}|*.es4",
                InitialDirectory = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Desktop),
                Title = dialogTitle,
            };

            var result = _dialogService.ShowOpenFileDialog(openFileDialog);
            // The dialog result is a nullable bool; only true continues, so a cancelled or closed
            // dialog leaves everything as it is.
            if (result == true)
            {
                await OpenConfiguration(new FileProjectConfigurationSource(openFileDialog.FileName), duplicate);
            }
        }

        private bool CanOpenConfigurationFile()
        {
            return _protectProjectService.CanOpen();
        }

        private bool CanDuplicateConfigurationFile()
        {
            return _protectProjectService.CanOpen();
        }

        /// <summary>
        /// Shows the connect dialog, then builds a devices data interface either from the devices
        /// found by discovery or from the manually entered IP addresses. The local flag is true on
        /// the discovery path, or on the manual path once at least one address resolves to a known
        /// device type. Only then does it connect; otherwise it reports that no compatible device
        /// was found.
        /// </summary>
        private async Task ConnectToSystem()
        {
            if (await AskSaveConfirmationIfNeededAsync())
            {
                return;
            }

            var connectToSystemViewModel = new ConnectToSystemViewModel();

            var dialogResult = _dialogService.ShowCustomDialog(connectToSystemViewModel);

            if (dialogResult == true)
            {
                bool isUsingDiscovery = false;
                IDevicesDataInterface devicesDataInterface;
                if (connectToSystemViewModel.IsUsingDiscovery)
                {
                    // The selected discovered identifiers are passed directly, without further
                    // checks.
                    devicesDataInterface = _deviceDataInterfaceService.CreateDataInterface(connectToSystemViewModel.SelectedDiscoveredDevicesIdentifiers, true, false, true, true);
                    isUsingDiscovery = true;
                }
                else
                {
                    // Each entered address is resolved separately, so an address that fails to
                    // resolve is skipped without affecting the others.
                    var manualDeviceIdentifier = new List<ManualDeviceIdentifier>();
                    foreach (var ipAddress in connectToSystemViewModel.ManualIPAddresses)
                    {
                        // Starts at uint.MaxValue, so if reading the device id throws, the
                        // registry lookup below still runs, with that value.
                        uint deviceId = uint.MaxValue;
                        IEnumerable<DeviceTypeInformation> devicesMatchingDeviceId;
                        try
                        {
                            deviceId = GetDeviceIdHelper.GetDeviceTypeId(ipAddress);
                        }
                        catch (Exception messageQueueManagerBusy)
                        {
                            _logger.Warning(messageQueueManagerBusy, "Unable to retrieve device id with telegrams");
                        }

                        // The bool returned by the lookup is not checked; only whether the out
                        // sequence has any element decides if the address is used, and the first
                        // matching device type is taken. Example: with two addresses where the
                        // first resolves and the second throws, the list holds one identifier, the
                        // flag is true and the connection proceeds with the first address only.
                        DeviceRegistry.TryGetDeviceInformation(deviceId, out devicesMatchingDeviceId);
                        if (devicesMatchingDeviceId.Any())
                        {
                            manualDeviceIdentifier.Add(new ManualDeviceIdentifier(devicesMatchingDeviceId.First(), ipAddress));
                            isUsingDiscovery = true;
                        }
                    }
                    // Built even when the list is empty; it is used only if at least one address
                    // resolved.
                    devicesDataInterface = _deviceDataInterfaceService.CreateDataInterface(manualDeviceIdentifier, true, false, true, true);
                }
                if (isUsingDiscovery)
                {
                    await ConnectToSystem(new DeviceDataInterfaceProjectConfigurationSource(devicesDataInterface));
                }
                else
                {
                    // The error text lists every entered address, joined with ", ", including any
                    // that did resolve.
                    _dialogService.ShowErrorBox(string.Format(ConnectToSystemTexts.ConnectToSystem_NoCompatibleDeviceFoundOnTheIp, string.Join(", ", connectToSystemViewModel.ManualIPAddresses)), ConnectToSystemTexts.ConnectToSystem_UnableToOpenTheConfiguration);
                }
            }
        }

        /// <summary>
        /// Connects straight to a previously used system from its stored identifier; unlike the
        /// other entry points, it shows no save prompt first.
        /// </summary>
        private async Task ConnectToRecentSystem(DevicesDataInterfaceIdentifier devicesDataInterfaceIdentifier)
        {
            await ConnectToSystem(new DeviceDataInterfaceProjectConfigurationSource(new DevicesDataInterface(devicesDataInterfaceIdentifier, true)));
        }

        /// <summary>
        /// Closes the current project if possible, then opens the configuration from the devices as
        /// Active under a wait indicator. The conflict handler is attached only for the duration of
        /// OpenAsync. The finally block detaches it and hides the indicator even when opening
        /// throws; the exception itself is not caught here.
        /// </summary>
        private async Task ConnectToSystem(DeviceDataInterfaceProjectConfigurationSource projectConfigurationSource)
        {
            if (_protectProjectService.CanClose())
            {
                await _protectProjectService.CloseAsync();
            }

            _waitIndicatorService.ShowWaitIndicator(ConnectToSystemTexts.ConnectingToDevicesAndGettingConfiguration);
            projectConfigurationSource.DataInterface.ConfigurationProvider.ConfigurationConflict += OnConfigurationConflict;
            IEnumerable<ResultInfo> openResultInfos;
            try
            {
                openResultInfos = await _protectProjectService.OpenAsync(projectConfigurationSource, ConfigurationStatus.Active);
            }
            finally
            {
                projectConfigurationSource.DataInterface.ConfigurationProvider.ConfigurationConflict -= OnConfigurationConflict;
                _waitIndicatorService.HideWaitIndicator();
            }

            // The null-conditional compared with true treats a null result list as having no
            // errors.
            if (openResultInfos?.Where(r => r.Result == Result.Error).Any() == true)
            {
                // When the project still has a configuration despite the errors, the user is
                // offered Yes/No to continue with it; otherwise only OK is offered. Example: two
                // error results with texts a and b produce a message containing "- a" and "- b" on
                // separate lines.
                var canOpenWithRecoveryProfiles = _protectProjectService.Project.Configuration != null;
                var message = string.Format(canOpenWithRecoveryProfiles
                                                ? Configurator.LoadingConfiguration_ErrorMessage_CanOpen
                                                : Configurator.LoadingConfiguration_ErrorMessage_CannotOpen,
                                            string.Join(Environment.NewLine,
                                                        openResultInfos.Where(r => r.Result == Result.Error).Select(r => "- " + r.Message).ToArray()));
                var messageBoxResult = _dialogService.ShowMessageBox(message, Configurator.LoadingConfiguration, canOpenWithRecoveryProfiles ? MessageBoxButton.YesNo : MessageBoxButton.OK, MessageBoxImage.Error);

                // Anything other than Yes, including OK from the cannot-open variant, discards the
                // partly opened project and skips navigation.
                if (messageBoxResult != MessageBoxResult.Yes)
                {
                    if (_protectProjectService.CanClose())
                    {
                        await _protectProjectService.CloseAsync();
                    }

                    return;
                }
            }

            HandleNewConfigurationOpened();
        }

        /// <summary>
        /// Called by the configuration provider while connecting, to let the user pick one of
        /// several configurations found in a 960 by 600 dialog. Handled is set in both branches. On
        /// cancel, the chosen metadata is null, and what follows from that is decided by the
        /// provider.
        /// </summary>
        private void OnConfigurationConflict(IDataInterface sender, ConfigurationConflictEventArgs args)
        {
            var configurationConflictWizardViewModel = new ConfigurationConflictWizardViewModel(args.ConfigurationInformationList);

            var customWindowOption = new CustomWindowOption
            {
                WindowWidth = 960,
                WindowHeight = 600,
                Title = ConfigurationConflict.MultipleConfigurationsFound
            };

            var dialogResult = _dialogService.ShowCustomDialog(configurationConflictWizardViewModel, customWindowOption);

            if (dialogResult == true)
            {
                args.ConfigurationMetadata = configurationConflictWizardViewModel.SelectedConfiguration;
                args.Handled = true;
            }
            else
            {
                args.ConfigurationMetadata = null;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Closes the current project, then opens or duplicates the file and navigates only if the
        /// service reports success; a false result shows nothing. If an exception is thrown, it is
        /// logged, any partly opened project is closed, and the exception is turned into a user
        /// message.
        /// </summary>
        private async Task OpenConfiguration(FileProjectConfigurationSource projectConfigurationSource, bool duplicate)
        {
            if (_protectProjectService.CanClose())
            {
                await _protectProjectService.CloseAsync();
            }

            try
            {
                bool result;

                if (duplicate)
                {
                    result = await _protectProjectService.DuplicateAsync(projectConfigurationSource);
                }
                else
                {
                    result = await _protectProjectService.OpenAsync(projectConfigurationSource);
                }

                if (result)
                {
                    HandleNewConfigurationOpened();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, $"{nameof(OpenConfiguration)} => Unable to serialize configuration");

                if (_protectProjectService.CanClose())
                {
                    await _protectProjectService.CloseAsync();
                }

                // Maps the exception to a message and caption. XML parse failures mean a corrupted
                // file, a version error counts only when its result is TooRecent, and zip failures
                // get their own message. Everything else, including other version results, falls
                // to the unexpected-error message.
                var (messageBoxText, caption) = exception switch
                {
                    XmlException or XmlPersistanceParsingException => (ProtectExceptionMessageProvider.CreateConfigurationCorruptedExceptionMessage(projectConfigurationSource.FileName)),
                    InvalidVersionException { CompatibilityResult: CompatibilityResult.TooRecent } =>
                        (ProtectExceptionMessageProvider.CreateConfigurationFileTooRecentExceptionMessage(projectConfigurationSource.FileName)),
                    ZipException => (ProtectExceptionMessageProvider.CreateConfigurationZipFiledExceptionMessage(projectConfigurationSource.FileName)),
                    _ => (ProtectExceptionMessageProvider.CreateUnexpectedExceptionErrorMessage(exception))
                };

                _dialogService.ShowErrorBox(messageBoxText, caption);
            }
        }

        /// <summary>
        /// Connecting is allowed under the same condition as opening a project.
        /// </summary>
        private bool CanConnectToSystem()
        {
            return _protectProjectService.CanOpen();
        }

        /// <summary>
        /// The identifier is ignored; every recent system is available whenever connecting is.
        /// </summary>
        private bool CanConnectToRecentSystem(DevicesDataInterfaceIdentifier devicesDataInterfaceIdentifier)
        {
            return CanConnectToSystem();
        }

        /// <summary>
        /// Asks the save question before showing the system-choice wizard. A null choice means the
        /// wizard was cancelled, and false is passed on so the user is not asked twice.
        /// </summary>
        private async Task AskForSystemChoiceAndCreateConfiguration()
        {
            if (await AskSaveConfirmationIfNeededAsync())
            {
                return;
            }

            var chosenSystem = _hardwareDeviceSelectorWizardService.AskForSystemChoice();

            if (chosenSystem is not null)
            {
                await CreateConfigurationWithSystem(chosenSystem, false);
            }
        }

        private bool CanCreateConfiguration()
        {
            return _protectProjectService.CanCreate();
        }

        /// <summary>
        /// The entry point for the command with a system parameter, which has not asked about
        /// saving yet, so it passes true.
        /// </summary>
        private async Task CreateConfigurationWithSystem(HardwareDeviceInformation<SystemType> hardwareDeviceInformation)
        {
            await CreateConfigurationWithSystem(hardwareDeviceInformation, true);
        }

        /// <summary>
        /// Closes any open project, creates a new one, and fills it with an empty system of the
        /// given type. Undo tracking is off during generation so the generated content is not
        /// tracked by the undo/redo service. The finally block sets tracking back to true even if
        /// generation throws; in that case, the exception propagates and navigation is skipped.
        /// </summary>
        private async Task CreateConfigurationWithSystem(HardwareDeviceInformation<SystemType> hardwareDeviceInformation, bool askSaveConfirmation)
        {
            if (askSaveConfirmation)
            {
                if (await AskSaveConfirmationIfNeededAsync())
                {
                    return;
                }
            }

            if (_protectProjectService.CanClose())
            {
                await _protectProjectService.CloseAsync();
            }

            await _protectProjectService.CreateAsync();

            try
            {
                _undoRedoService.IsTracking = false;
                _hardwareDeviceGeneratorService.CreateEmptySystem(hardwareDeviceInformation);

            }
            finally
            {
                _undoRedoService.IsTracking = true;
            }

            HandleNewConfigurationOpened();
        }

        private bool CanCreateConfigurationWithSystem(HardwareDeviceInformation<SystemType> arg)
        {
            return _protectProjectService.CanCreate();
        }

        /// <summary>
        /// A true result means the caller must abort. It returns false at once when the project is
        /// not Modified, or when neither save nor save as is possible. By operator precedence the
        /// test reads Status != Modified || (!CanSave &amp;&amp; !CanSaveAs). Cancel aborts. Yes
        /// saves, aborting if the save fails or the save-as dialog is cancelled. No continues and
        /// discards the changes.
        /// </summary>
        private async Task<bool> AskSaveConfirmationIfNeededAsync()
        {
            if (_protectProjectService.Status != ProjectStatus.Modified || !CanSave() && !CanSaveAsFile())
            {
                return false;
            }

            var dialogResult = _dialogService.ShowMessageBox(Configurator.SaveChangePromptTitle, Configurator.SaveChangePrompt, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            switch (dialogResult)
            {
                case MessageBoxResult.Cancel:
                    return true;

                case MessageBoxResult.Yes:
                    // Prefers saving to the current source and falls back to save as when saving
                    // in place is not possible; the result is negated because success means the
                    // caller may go on.
                    return CanSave() ? !await TrySave() : !await TrySaveAsFile();
            }

            return false;
        }

        /// <summary>
        /// Assumes an open project. A project without a configuration source has never been saved,
        /// so the user is asked for a file instead. Returns false after showing an error when
        /// saving throws.
        /// </summary>
        private async Task<bool> TrySave()
        {
            if (_protectProjectService.Project!.ConfigurationSource is null)
            {
                return await TrySaveAsFile();
            }

            try
            {
                await _protectProjectService.SaveAsync();
                return true;
            }
            catch (InvalidOperationException exception)
            {
                // An InvalidOperationException carries a message that is shown as is; any other
                // exception gets the generic save-failed text.
                _dialogService.ShowErrorBox(exception.Message, Localization.Clients.Common.Common.Error);
            }
            catch (Exception)
            {
                _dialogService.ShowErrorBox(Configurator.SaveFailed, Localization.Clients.Common.Common.Error);
            }

            return false;
        }

        private bool CanSave()
        {
            return _protectProjectService.CanSave();
        }

        /// <summary>
        /// Returns true as soon as the user has picked a file and the save has completed, and false
        /// if the dialog is cancelled. Exceptions from the save are not caught here, unlike in
        /// TrySave.
        /// </summary>
        private async Task<bool> TrySaveAsFile()
        {
            var saveFileDialogSettings = new SaveFileDialogSettings
            {
                InitialDirectory = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Desktop),
                Filter = $"{Configurator.ProtectFile}|*.{Configurator.DefaultFileExtension}",
            };

            var result = _dialogService.ShowSaveFileDialog(saveFileDialogSettings);
            if (result == true)
            {
                await _protectProjectService.SaveProjectSourceFileAsync(saveFileDialogSettings.FileName);
                return true;
            }
            return false;
        }

        private bool CanSaveAsFile()
        {
            return _protectProjectService.CanSaveAs();
        }

        /// <summary>
        /// Preselects the hardware device closest above the selected node in the hardware view and
        /// offers only active hardware devices to the export wizard; a null wizard result means it
        /// was cancelled. The chosen device is then exported to an .xlsx file picked by the user.
        /// </summary>
        private async Task ExportAsync()
        {
            var preSelectedHardwareDevice = _protectProjectService.Project?.SelectedNode?.FindClosestParentOfType<HardwareDevice>(ConfigurationView.Hardware);
            IEnumerable<HardwareDevice> hardwareDevices = _protectProjectService.Project?.Configuration.HardwareDevices.Where(hd => hd.IsActive);
            var exportInformation = new ExportInformation(preSelectedHardwareDevice, hardwareDevices);
            exportInformation = _wizardService.ShowWizard(ExportWizardDescriptor.WizardDescriptor, exportInformation, new WizardSession<ExportInformation>(exportInformation));

            if (exportInformation is null)
            {
                return;
            }

            var selectedHardwareDevice = exportInformation.SelectedHardwareDevice;
            var saveFileDialogSettings = new SaveFileDialogSettings
            {
                InitialDirectory = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Desktop),
                Filter = $"{Configurator.ExcelFile}|*.xlsx"
            };

            var result = _dialogService.ShowSaveFileDialog(saveFileDialogSettings);
            if (result == true)
            {
                // When the file already exists, the overwrite question defaults to No, and only an
                // explicit Yes continues.
                if (File.Exists(saveFileDialogSettings.FileName) && _dialogService.ShowMessageBox(string.Format(Configurator.FileAlreadyExistsOverwrite, saveFileDialogSettings.FileName), Configurator.ExportDialogCaption, MessageBoxButton.YesNo, MessageBoxImage.Question,
                                                                                                  MessageBoxResult.No) != MessageBoxResult.Yes)
                {
                    return;
                }

                var excelExporter = new ExcelConfigurationExporter(saveFileDialogSettings.FileName, selectedHardwareDevice);

                await _protectProjectService.ExportAsync(excelExporter);
                // The confirmation text comes from the exporter itself and is shown with an empty
                // caption.
                _dialogService.ShowMessageBox(excelExporter.ConfirmationMessage, "");
            }
        }

        /// <summary>
        /// Encrypts the project's source file, or for a never-saved project a file the user picks.
        /// Returns false only when that dialog is cancelled; an unsuccessful encryption still
        /// returns true, it just shows no success message.
        /// </summary>
        private async Task<bool> EncryptProjectSourceFile()
        {
            string path;
            if (_protectProjectService.Project!.ConfigurationSource == null)
            {
                var saveFileDialogSettings = new SaveFileDialogSettings
                {
                    InitialDirectory = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Desktop),
                    Filter = $"{Configurator.ProtectFile}|*.{Configurator.DefaultFileExtension}",
                };
                var result = _dialogService.ShowSaveFileDialog(saveFileDialogSettings);
                if (result == true)
                {
                    path = saveFileDialogSettings.FileName;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // For a project that already has a source, its Name is used as the file path with
                // no dialog.
                path = _protectProjectService.Project.ConfigurationSource.Name;
            }

            var success = await _protectProjectService.EncryptProjectSourceFileAsync(path);
            if (success)
            {
                _dialogService.ShowMessageBox(FileEncryption.TheConfigurationFileWasSuccessfullyEncrypted, "");
            }
            return true;
        }

        /// <summary>
        /// Always reports success once the call completes; exceptions from decryption propagate to
        /// the command.
        /// </summary>
        private async Task<bool> DecryptProjectSourceFile()
        {
            await _protectProjectService.DecryptFileProjectSourceFileAsync();
            _dialogService.ShowMessageBox(FileEncryption.TheConfigurationFileWasSuccessfullyDecrypted, "");
            return true;
        }

        /// <summary>
        /// Export, encryption and decryption availability comes entirely from the project service.
        /// </summary>
        private bool CanExport()
        {
            return _protectProjectService.CanExport();
        }

        private bool CanEncryptProjectSourceFile()
        {
            return _protectProjectService.CanEncryptProjectSourceFile();
        }

        private bool CanDecryptProjectSourceFile()
        {
            return _protectProjectService.CanDecryptProjectSourceFile();
        }

        /// <summary>
        /// Shows the project sections in the main region, then loads the layout root into the main
        /// sections region, in that order.
        /// </summary>
        private void HandleNewConfigurationOpened()
        {
            _regionManager.RequestNavigate(ProtectRegions.Main, ProtectViewNames.MainSections);
            _regionManager.RequestNavigate(ProtectRegions.MainSections, ProtectViewNames.LayoutRoot);
        }

        #endregion
    }
}
