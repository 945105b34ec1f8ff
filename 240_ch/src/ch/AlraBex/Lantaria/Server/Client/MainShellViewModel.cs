/*
 * Drives the server's lifecycle from the main shell window. Loading runs a license test, shows
 * LoadingView and gets the start file. A monitored background task then initializes the
 * bootstrapper, switches RootRegion to ServerView, resolves the core manager, and initializes and
 * starts it, reporting each outcome through LoadingCommandCompleted. Closing first vetoes the
 * window's close request, then asks the user to confirm or shows the startup-error message. A
 * background task then tears the core manager down, releases tabs, closes the main window and
 * raises ClosingCommandCompleted, which App uses to shut down and exit. _isClosing and
 * _errorWhileStarting are shared between the two paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Server.Client.Infrastructure;
using ch.AlraBex.Lantaria.Server.Client.Infrastructure.Messages;
using ch.AlraBex.Lantaria.Server.Client.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Application;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;

namespace ch.AlraBex.Lantaria.Server.Client
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.Properties.Resources;
    public class MainShellViewModel : LantariaViewModel
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Server.Client.MainShellViewModel");

        private readonly IContainerExtension _container;
        private readonly IDialogService _dialogService;
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Must be initialized with the start file before ICoreManager can be resolved from
        /// _container.
        /// </summary>
        private readonly IServerBootstrapper _serverBootstrapper;
        private readonly IHdfStartFileLocator _hdfStartFileLocator;
        /// <summary>
        /// Becomes true once closing is under way. From then on HandleClosingCommand does nothing,
        /// so the close request raised by CloseMainWindow is no longer cancelled and the window
        /// really closes.
        /// </summary>
        private bool _isClosing;
        /// <summary>
        /// Set on the background task after the core manager teardown steps, before the window is
        /// closed.
        /// </summary>
        private bool _isClosed;
        /// <summary>
        /// Set by every failure path in LaunchServer. Closing then skips the "server must be
        /// running" check and shows the fatal-error message instead of the Yes/No confirmation.
        /// </summary>
        private bool _errorWhileStarting;

        public MainShellViewModel(
            IContainerExtension container,
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IServerBootstrapper serverBootstrapper,
            IApplicationSettingsService applicationSettingsService,
            IDialogService dialogService,
            IApplicationEnvironmentService applicationEnvironmentService,
            IHdfStartFileLocator hdfStartFileLocator)
        {
            _container = container;
            _dialogService = dialogService;
            _serverBootstrapper = serverBootstrapper;
            _applicationEnvironmentService = applicationEnvironmentService;
            _hdfStartFileLocator = hdfStartFileLocator;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            QuitApplicationCommand = new DelegateCommand(QuitApplication);
            // Registering with the global composite routes every application-wide quit through
            // QuitApplication and thus through the same closing logic as the window.
            GlobalCommands.QuitApplicationCommand.RegisterCommand(QuitApplicationCommand);
            // The handler receives the CancelEventArgs of a close request so it can veto the close
            // and finish it later itself.
            ClosingCommand = new DelegateCommand<CancelEventArgs>(HandleClosingCommand);
            LoadingCommand = new DelegateCommand(HandleLoadingCommand);
        }

        #region Events

        /// <summary>
        ///     Occurs when the LoadingCommand is completed.
        /// </summary>
        public event EventHandler<bool>? LoadingCommandCompleted;

        /// <summary>
        ///     Occurs when the ClosingCommand is completed.
        /// </summary>
        public event EventHandler<bool>? ClosingCommandCompleted;

        #endregion Events

        #region Properties

        /// <summary>
        ///     Gets or sets the quit application command.
        /// </summary>
        public DelegateCommand QuitApplicationCommand { get; set; }

        /// <summary>
        ///     Gets or sets the closing command.
        /// </summary>
        public DelegateCommand<CancelEventArgs> ClosingCommand { get; set; }

        /// <summary>
        /// Gets or sets the loading command.
        /// </summary>
        public DelegateCommand LoadingCommand { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this <see cref="MainShellViewModel" /> is closing.
        /// </summary>
        public bool IsClosing => _isClosing;

        /// <summary>
        /// True after the core manager teardown, which can come before the window has actually
        /// closed.
        /// </summary>
        public bool IsClosed => _isClosed;

        /// <summary>
        /// Null until LaunchServer resolves it after the bootstrapper has been initialized. It is
        /// assigned on the background task.
        /// </summary>
        internal ICoreManager? CoreManager { get; private set; }

        #endregion Properties

        #region Commands

        /// <summary>
        /// The license test runs before any navigation or file selection.
        /// </summary>
        private void HandleLoadingCommand()
        {
            LantariaApplication.TestLicense(_container);

            LaunchServer();
        }

        /// <summary>
        ///     Handles the ClosingCommand for the shell.
        /// </summary>
        /// <param name="args">Parameters sent from the event.</param>
        private void HandleClosingCommand(CancelEventArgs args)
        {
            _logger.Information("The ClosingCommand has been called");

            if (!_isClosing)
            {
                // Every first close request is vetoed. The window is closed later by
                // CloseMainWindow, once _isClosing is true.
                args.Cancel = true;

                // Without a startup error, closing is refused while the server is not running. For
                // example, during loading CoreManager is still null, so an error box appears and
                // false is reported, which App ignores.
                if (!_errorWhileStarting && (CoreManager is null || CoreManager.State != ComponentState.Running))
                {
                    _ = _dialogService.ShowMessageBox(
                        Resources.ErrorClosingServerIfNotRunning,
                        Resources.MessageBoxCaptionError,
                        MessageBoxButton.OK,
                        MessageBoxImage.Error,
                        MessageBoxResult.None);

                    ClosingCommandCompleted?.Invoke(this, false);
                    return;
                }

                if (_errorWhileStarting)
                {
                    _ = _dialogService.ShowMessageBox(
                        Resources.MessageBoxFatalErrorWhileLaunchingServer,
                        Resources.MessageBoxCaptionFatalErrorWhileLaunchingServer,
                        MessageBoxButton.OK,
                        MessageBoxImage.Error,
                        MessageBoxResult.OK);
                }
                else
                {
                    // Falls back to an empty instance name when no configuration is available. The
                    // default button is No.
                    MessageBoxResult messageBoxResult
                        = _dialogService.ShowMessageBox(
                            string.Format(Resources.ClosingServerConfirmation, CoreManager?.Configuration?.GlobalConfiguration?.InstanceName ?? string.Empty),
                            Resources.MessageBoxCaptionCloseCymeDorServer,
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Warning,
                            MessageBoxResult.No);

                    // Any answer but Yes leaves the server running and reports false.
                    if (messageBoxResult != MessageBoxResult.Yes)
                    {
                        ClosingCommandCompleted?.Invoke(this, false);
                        return;
                    }
                }

                // Set before the task starts, so repeated quit or close requests arriving during
                // teardown are no-ops.
                _isClosing = true;

                MonitoredTask.ExecuteTask(
                    () =>
                    {
                        try
                        {
                            // Subscribers are told about the closing before the core manager is
                            // stopped.
                            _eventAggregator.GetEvent<ApplicationClosingEvent>().Publish();

                            // Each teardown step runs only if the previous one left the expected
                            // state. If Stop leaves the state at Running, neither Uninitialize nor
                            // Dispose runs, but closing continues anyway. After a startup failure
                            // CoreManager may be null, and all three steps are skipped.
                            if (CoreManager?.State == ComponentState.Running)
                            {
                                CoreManager?.Stop();
                            }

                            if (CoreManager?.State == ComponentState.Stopped)
                            {
                                CoreManager?.Uninitialize();
                            }

                            if (CoreManager?.State == ComponentState.NotInitialized)
                            {
                                CoreManager?.Dispose();
                            }

                            // Setting this value must only ensure the server starts closing.
                            // We want to keep the porocess alive as long as the FormsShell is visible
                            // or we might encounter exceptions.
                            _isClosed = true;

                            try
                            {
                                // Releasing tabs and closing the window touch UI objects, so they
                                // are marshalled to the dispatcher from this background task.
                                _applicationEnvironmentService.DispatcherInvoke(
                                    () =>
                                    {
                                        ReleaseTabs();
                                        _applicationEnvironmentService.CloseMainWindow();
                                    });
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex, "Error while closing the GUI.");
                            }
                            finally
                            {
                                // Raised with true even when closing the GUI threw, so App still
                                // shuts down and exits the process.
                                ClosingCommandCompleted?.Invoke(this, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A teardown failure reports false, so App does not exit. _isClosing
                            // stays true, so a later close request is not vetoed.
                            _logger.Error(ex, "Error while closing server.");
                            ClosingCommandCompleted?.Invoke(this, false);
                        }
                    },
                    "MainShellViewModel - HandleClosingCommand");
            }
        }

        #endregion Commands

        #region Methods

        /// <summary>
        ///     Called when the instrument server is launched
        /// </summary>
        private void LaunchServer()
        {
            // The loading view is shown before the file selection, which may open a modal dialog.
            _regionManager.RequestNavigate("RootRegion", new Uri("LoadingView", UriKind.Relative));

            string? fileName = _hdfStartFileLocator.GetHdfStartFileName();

            // Without a start file, the flag is set before CloseMainWindow so any close request it
            // triggers skips the running check.
            if (string.IsNullOrEmpty(fileName))
            {
                _errorWhileStarting = true;
                LoadingCommandCompleted?.Invoke(this, false);
                _applicationEnvironmentService.CloseMainWindow();
                return;
            }

            MonitoredTask.ExecuteTask(
                () =>
                {
                    try
                    {
                        // Initialize the bootstrap
                        // do not initialize it on the caller thread as to free
                        // the GUI from unactivated messages
                        // this allows us to use the WaitCursor (otherwise disabled)
                        try
                        {
                            // Loading the user settings
                            // We need this now that we've moved to ECM3k firmware V5 because LantariaHardwareBasedValueConvert
                            // depends on the .net application settings (LantariaPhysicalQuantityPreferencesSettings) to do unit conversion.
                            LantariaPhysicalQuantityPreferencesSettings.Instance.ApplySettings();

                            // Runs on the background task, and any exception from it or from the
                            // settings call is handled by the catch just below.
                            _serverBootstrapper.Initialize(fileName);

                            // Navigation has to run on the UI thread. It happens as soon as the
                            // bootstrapper is ready, before the core manager is started.
                            _applicationEnvironmentService.DispatcherInvoke(
                                () => _regionManager.RequestNavigate("RootRegion", new Uri("ServerView", UriKind.Relative)));
                        }
                        catch (Exception ex)
                        {
                            // InvalidVersionException selects the "version too recent" text. Any
                            // other failure is reported as an invalid or already-used file.
                            var message = ex is InvalidVersionException
                                ? Resources.HdfVersionTooRecent
                                : Resources.HdfNotValidOrAlreadyInUse;

                            _errorWhileStarting = true;
                            _logger.Error(ex, "Error while initializing the unityBootstrapper for the hdf " + fileName + ".");

                            _applicationEnvironmentService.DispatcherInvoke(
                                () => _dialogService.ShowMessageBox(
                                    message,
                                    "Error",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error,
                                    MessageBoxResult.None));

                            LoadingCommandCompleted?.Invoke(this, false);
                            // This failure exits the process directly instead of going through the
                            // closing path.
                            _applicationEnvironmentService.EnvironmentExit(0);
                            return;
                        }

                        // Get the core manager. Note, the server bootstrapper must be launched first.
                        CoreManager = _container.Resolve<ICoreManager>();
                        // Technical log settings are keyed as "<entry assembly name>.<instance
                        // name>", the same key that ServerViewModel.GetApplicationName builds.
                        LantariaTechnicalLogSettings
                            .GetInstance(ExecutionContext.Instance.EntryAssemblyName.Name + "." + CoreManager.Configuration.GlobalConfiguration.InstanceName)
                            .ApplySettings();

                        // Initialize
                        CoreManager.Initialize();

                        // Start
                        if (!CoreManager.Start())
                        {
                            _errorWhileStarting = true;

                            _logger.Error("The core manager could not be started. The server shall be stopped.");

                            var errorMessage = Resources
                                .TheServerCannotBeStartedCheckLogFilesErrorMessage;

                            _applicationEnvironmentService.DispatcherInvoke(
                                () => _dialogService.ShowMessageBox(
                                    errorMessage,
                                    "Error",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error,
                                    MessageBoxResult.None));

                            LoadingCommandCompleted?.Invoke(this, false);
                            // QuitApplication enters HandleClosingCommand. Because
                            // _errorWhileStarting is already true, the fatal-error box is shown
                            // and teardown proceeds without asking for confirmation.
                            _applicationEnvironmentService.DispatcherInvoke(QuitApplication);
                            return;
                        }

                        // True is raised only after a successful start.
                        LoadingCommandCompleted?.Invoke(this, true);
                    }
                    catch (Exception ex) when (ex.InnerException is PathTooLongException)
                    {
                        // The filter matches only exceptions whose InnerException is a
                        // PathTooLongException. Every other exception falls through to the general
                        // handler below.
                        _errorWhileStarting = true;

                        // The inner message is combined with the chosen file name so the user sees
                        // which path failed.
                        var errorMessage = ex.InnerException.Message + " FileName: " + fileName + ".";

                        _logger.Error(ex.InnerException, errorMessage);

                        _applicationEnvironmentService.DispatcherInvoke(
                            () => _dialogService.ShowMessageBox(
                                errorMessage,
                                "Error",
                                MessageBoxButton.OK,
                                MessageBoxImage.Error,
                                MessageBoxResult.None));

                        LoadingCommandCompleted?.Invoke(this, false);
                        // Like the bootstrap failure, this exits directly instead of quitting
                        // through the closing path.
                        _applicationEnvironmentService.EnvironmentExit(0);
                    }
                    catch (Exception ex)
                    {
                        _errorWhileStarting = true;

                        _logger.Error(ex, "The server failed to start.");

                        var errorMessage = string.Format(
                            Resources.TheServerCannotBeStartedExceptionErrorMessage,
                            ex.Message);

                        _applicationEnvironmentService.DispatcherInvoke(
                            () => _dialogService.ShowMessageBox(
                                errorMessage,
                                "Error",
                                MessageBoxButton.OK,
                                MessageBoxImage.Error,
                                MessageBoxResult.None));
                        LoadingCommandCompleted?.Invoke(this, false);
                        // General start failures quit through the closing path, so the core
                        // manager teardown still runs.
                        _applicationEnvironmentService.DispatcherInvoke(QuitApplication);
                    }
                },
                "MainShellViewModel - LaunchServer");
        }

        /// <summary>
        /// Removes every view from the main tab region if that region exists. If it does not,
        /// nothing happens.
        /// </summary>
        private void ReleaseTabs()
        {
            if (_regionManager.Regions.ContainsRegionWithName(RegionNames.MainTabRegionName))
            {
                IRegion tabRegion = _regionManager.Regions[RegionNames.MainTabRegionName];
                // ToList takes a snapshot because Remove changes the Views collection being
                // walked.
                tabRegion.Views.ToList().ForEach(c => tabRegion.Remove(c));
            }
        }

        /// <summary>
        /// The fresh CancelEventArgs is discarded, so its Cancel flag has no effect. The real close
        /// happens through CloseMainWindow during teardown.
        /// </summary>
        private void QuitApplication()
        {
            HandleClosingCommand(new CancelEventArgs());
        }

        #endregion Methods
    }
}
