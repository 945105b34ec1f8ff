/*
 * Runs the create-server steps in list order: create storage, launch the server process, connect,
 * then save configuration, with the last two supplied by subclasses. SaveAsServer walks the cached
 * list from GetSteps, marking each step in progress, invoking its delegate, filling its progress
 * and marking it finished. _currentOperation is shared with CancelOperation and
 * CheckUserCancellation, which may run on another thread. The cancel flag is checked after each
 * step and also whenever a step calls CheckUserCancellation with a null argument. Failures are
 * logged and rethrown, and anything that is not cancellation, DatabaseManagementException or
 * unwrappable is wrapped in a DatabaseManagementException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Interfaces.Actions;
using ch.AlraBex.Lantaria.SystemManagement.Actions;

namespace ch.AlraBex.Lantaria.SystemManagement;

public abstract class CreateHdfService
{
    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CreateHdfService));

    private readonly IServerManagement _serverManagement;

    // steps of the action which gets detected by the form
    private IEnumerable<IOperationInfo> _steps;

    /// <summary>
    /// Set by CreateServer and read by StartServer, so the create step must run before the start
    /// step.
    /// </summary>
    private string _serverConfigurationFile;

    /// <summary>
    /// Assigned at the start of each SaveAsServer run; CreateServer takes the location, instance
    /// name and overwrite flag from it.
    /// </summary>
    private CreateHdfAction _action;
    private readonly object _lock = new();
    /// <summary>
    /// The step now running; it is set, and its cancel flag and detail text are touched, only under
    /// _lock, because the caller of CancelOperation may be on a different thread.
    /// </summary>
    private OperationInfo _currentOperation;

    private bool _serverConfigurationFileCreated;

    #endregion

    #region Ctor

    protected CreateHdfService()
    {
        _serverManagement = new ServerManagement();
    }
    #endregion
    
    #region Properties
    protected CreateHdfAction Action => _action;

    public ServerDataInterface ServerDataInterface { get; protected set; }

    #endregion

    #region Public methods

    public void SaveAsServer(CreateHdfAction action)
    {
        _action = action;
        _serverConfigurationFileCreated = false;

        try
        {
            var delay = new Delay();
            // OfType skips any entry that is not an OperationInfo; the list GetSteps builds holds
            // four OperationInfo entries, so all four run in order.
            foreach (var operation in _action.Steps.OfType<OperationInfo>())
            {
                lock (_lock)
                {
                    _currentOperation = operation;
                }

                operation.CurrentStatus = OperationStatus.InProgress;
                // Each step gets a 0-to-1 progress range, and once the delegate returns the value
                // is forced to the maximum, whatever the step reported.
                operation.SetProgressMinMaxValue(0m, 1m);
                operation.CurrentDetailText = operation.Text;

                // Runs on this worker thread; if it throws, the step is never marked Finished and
                // stays InProgress while the catch blocks below handle the error.
                operation.Action(operation, null);

                operation.ProgressCurrentValue = operation.ProgressMaxValue;
                delay.Wait(1000);

                operation.CurrentStatus = OperationStatus.Finished;
                lock (_lock)
                {
                    // A cancel is only noticed here after the step is marked Finished, so the
                    // current step completes unless it polls CheckUserCancellation itself.
                    if (_currentOperation.OperationCanceled)
                    {
                        throw new ActionCanceledException();
                    }
                }
            }

            delay.Wait(1000);
        }
        catch (ActionCanceledException canceledException)
        {
            ClearServerFiles();

            // Logged as a warning rather than an error and rethrown unchanged, so the worker
            // reports it as a canceled completion.
            _logger.Warning(canceledException);

            throw;
        }
        catch (DatabaseManagementException mainDbException)
        {
            _logger.Error(mainDbException);

            ClearServerFiles();

            throw;
        }
        catch (AccessRights.LantariaAccessRightsException authExc)
        {
            ClearServerFiles();

            _logger.Error(authExc);

            // Converted because the worker only catches cancellation and
            // DatabaseManagementException, so an access-rights failure still reaches
            // ActionCompleted with a localized message.
            throw new DatabaseManagementException(Localization.Common.ServerManagement.ErrorSaveAuthLevelMessage, authExc);
        }
        catch (Exception exception)
        {
            _logger.Error(exception);

            // ExceptionHelper decides which exceptions propagate as they are instead of being
            // wrapped with the failing step's text.
            if (ExceptionHelper.IsUnwrappable(exception))
            {
                throw;
            }

            throw new DatabaseManagementException(
                string.Format(Localization.Common.ServerManagement.ErrorExecutionStepErrorMessage, _currentOperation.Text), exception);
        }
    }



    public IEnumerable<IOperationInfo> GetSteps()
    {
        // Built on the first call only, and Initialize runs just then; every later call, including
        // each SaveAsServer run, returns the same objects.
        if (_steps == null)
        {
            _steps = new List<IOperationInfo>
            {
                new OperationInfo(Localization.Common.ServerManagement.ServerSaveAsStep_CreateServerStorage,
                    true, CreateServer,
                    false),
                new OperationInfo(Localization.Common.ServerManagement.ServerSaveAsStep_StartServer,
                    true, StartServer,
                    false),
                new OperationInfo(Localization.Common.ServerManagement.ServerSaveAsStep_ConnectToServer,
                    true, ConnectToServer,
                    false),
                new OperationInfo(Localization.Common.ServerManagement.ServerSaveAsStep_SaveConfiguration,
                    true, SaveConfiguration,
                    false)
            };

            foreach (IOperationInfo operation in _steps)
            {
                operation.Initialize();
            }
        }

        return _steps;
    }

    public void CancelOperation()
    {
        lock (_lock)
        {
            // Null until the first step starts, so a cancel before that point has no effect.
            if (_currentOperation != null)
            {
                _currentOperation.OperationCanceled = true;
                _currentOperation.CurrentDetailText = Localization.Common.ServerManagement.OperationCanceled;
            }
        }
    }

    #endregion

    #region Events

    protected delegate void SaveAsServerHandler(object sender, SaveAsServerEventArgs e);

    // Eventhandler that is called from inner save as logic to check if cancellation is requested
    protected void CheckUserCancellation(object sender, SaveAsServerEventArgs e)
    {
        lock (_lock)
        {
            if (_currentOperation != null)
            {
                // A null argument means a cancellation check, which throws ActionCanceledException
                // from inside the step when the flag is set; a non-null argument only copies its
                // Message into the step's detail text.
                if (e == null)
                {
                    if (_currentOperation.OperationCanceled)
                    {
                        throw new ActionCanceledException();
                    }
                }
                else
                {
                    //update _currentOperation.CurrentDetailText to show what part of the sub
                    // operation is executed
                    _currentOperation.CurrentDetailText = e.Message;
                }
            }
        }
    }

    #endregion

    #region Private Methods

    protected abstract void ConnectToServer(OperationInfo operation, object parameters);
    protected abstract void SaveConfiguration(OperationInfo operation, object parameters);

    /// <summary>
    /// Tries Connect about once per second (Thread.Sleep of 1000 ms) until it is connected or the
    /// timeout has passed. Before each try it invokes the callback with null, so a pending cancel
    /// ends the loop with ActionCanceledException. Connect exceptions are only logged at debug
    /// level. If the connection fails, ServerDataInterface ends up null instead of an exception
    /// being thrown, so subclasses must check it.
    /// </summary>
    protected void ConnectToServerUsingDiscovery(string instanceName, TimeSpan timeout,
        SaveAsServerHandler callback)
    {
        ServerDataInterface = new DiscoveredServerDataInterface(
            new DiscoveredServerIdentifier(LantariaEnvironment.Instance.GetInstallGuid(), instanceName));

        DateTime connectionStartTime = DateTime.Now;
        // Elapsed time is measured with DateTime.Now, so a change to the system clock can lengthen
        // or shorten the wait.
        while (!ServerDataInterface.IsConnected && DateTime.Now - connectionStartTime < timeout)
        {
            callback.Invoke(this, null);
            try
            {
                ServerDataInterface.Connect();
            }
            catch (Exception exception)
            {
                _logger.Debug(exception, "Exception while connecting to the server: " + instanceName);
            }

            if (!ServerDataInterface.IsConnected)
            {
                Thread.Sleep(1000);
            }
        }

        // The final test uses ConnectionState, and any state other than Connected disposes the
        // interface and clears it.
        if (ServerDataInterface.ConnectionState != Connectivity.ConnectedObjectConnectionState.Connected)
        {
            ServerDataInterface.Dispose();
            ServerDataInterface = null;
        }
    }

    private void CreateServer(OperationInfo operation, object parameter)
    {
        _serverConfigurationFile = _serverManagement.CreateServerStorage(
            new ServerCreationInfo(_action.Location, _action.InstanceName,
                _action.OverwriteServerDataRepositoryFile));
    }

    private void StartServer(OperationInfo operation, object parameter)
    {
        // Relies on CreateServer having already run on this same service instance in the current
        // run.
        _serverManagement.LaunchServer(_serverConfigurationFile);
    }

    private void ClearServerFiles()
    {
    }

    #endregion
}
