/*
 * Keeps a live-data subscription to a Lantaria server for one Modbus server configuration and
 * passes the received values on through events. Start launches a background thread running Run.
 * Run calls StartReceiver, which goes through a fixed chain: locate server, connect, load and
 * check the configuration, create the live group, start it. It then waits on a semaphore until
 * Stop or a failure wakes it, tears down with StopReceiver, and loops. Per-step EmitResult fields
 * let a retry skip steps that already succeeded and keep repeated failures from flooding
 * LogMessage. Configuration changes and connection-state changes arrive as events from the server
 * interface and rebuild or restart the live group under the same group lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.ModbusServer.Core.Properties;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    using Resources = ch.AlraBex.Lantaria.ModbusServer.Core.Properties.Resources;
    /// <summary>
    /// Owns one live-data group on one server interface; the mutable fields below are shared
    /// between the worker thread and the server's event callbacks.
    /// </summary>
    internal class LantariaServer : IDisposable
    {
        /// <summary>
        /// Pause in seconds after a failed StartReceiver before the loop tears down and tries
        /// again.
        /// </summary>
        private const int RECONNECTION_TIME_IN_SECOND = 3;
        private static readonly Logger _logger;
        /// <summary>
        /// Taken inside _startLock by StartReceiver and alone by OnActiveConfigurationChanged, so a
        /// configuration change cannot regroup while groups are being created or started.
        /// </summary>
        private readonly Object _groupCreateCriticalSectionLock = new Object();
        /// <summary>
        /// Serialises StartReceiver, StopReceiver and Dispose, so connection setup and teardown
        /// never overlap.
        /// </summary>
        private readonly Object _startLock = new Object();
        private ServerDataInterface _serverDataInterface;
        private LantariaConfiguration _configuration;
        private bool _isStarted;
        /// <summary>
        /// Identifier returned by AddGroup; RemoveGroups resets it to Guid.Empty whether or not
        /// removal succeeded.
        /// </summary>
        private Guid _liveDataGroupId;
        private ILiveDataProvider _liveProvider;
        /// <summary>
        /// Its DataMappings entries are written to: SetScalarComponentsIntoDataMappings assigns
        /// their ScalarComponent, so callers holding the same object see the resolved components.
        /// </summary>
        private readonly ModbusServer _modbusServerConfiguration;
        private MonitoredThread _receiverCreation;
        /// <summary>
        /// Created with count 0 and maximum 1, so WaitOne in Run blocks until Stop or the failure
        /// path releases it.
        /// </summary>
        private Semaphore _retryConnectSemaphore;
        /// <summary>
        /// Loop condition for Run; cleared by Stop and by a configuration failure, which ends
        /// retrying after the current pass.
        /// </summary>
        private bool _running;
        private IConfigurationProvider _configurationProvider;
        /// <summary>
        /// Each of these five records the outcome of one StartReceiver step. Success makes the step
        /// be skipped on the next pass; Failure suppresses a repeated error message. For example,
        /// three failed server lookups in a row give three logged errors but one ServerFindFailed
        /// message.
        /// </summary>
        private EmitResult _lastGetServerTryWithRequest;
        private EmitResult _lastConnectToServerTryWithRequest;
        private EmitResult _lastCreateGroupsTryWithRequest;
        private EmitResult _lastStartGroupsTryWithRequest;
        private EmitResult _lastGetServerConfigurationRequest;

        /// <summary>
        /// Only stores the configuration; no connection is made until Start runs the worker thread.
        /// </summary>
        public LantariaServer(ModbusServer configuration)
        {
            _modbusServerConfiguration = configuration;
        }

        static LantariaServer()
        {
            _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        /// <summary>
        /// Raised with the server's active configuration right after a successful Connect and again
        /// when the connection recovers.
        /// </summary>
        public event EventHandler<LantariaServer, EventArgs<LantariaConfiguration>> LantariaServerConnected;

        /// <summary>
        /// Raised from OnLiveDataArrived with the data items of each live-data notification.
        /// </summary>
        public event EventHandler<LantariaServer, DataEventArgs> DataArrived;

        /// <summary>
        /// User-facing progress and error messages for each connection and group step, separate
        /// from the internal logger.
        /// </summary>
        public event EventHandler<LantariaServer, MessageEventArgs> LogMessage;

        /// <summary>
        /// Raised after the live group has been rebuilt for a newly activated server configuration.
        /// </summary>
        public event EventHandler<LantariaServer, EventArgs<LantariaConfiguration>> ConfigurationChanged;

        #region Public methods

        /// <summary>
        /// Resets every step state to NotEmitted so the first pass runs all steps and reports their
        /// first failure. It then starts the worker thread that runs Run.
        /// </summary>
        public void Start()
        {
            if (!_isStarted)
            {
                _lastGetServerTryWithRequest = EmitResult.NotEmitted;
                _lastConnectToServerTryWithRequest = EmitResult.NotEmitted;
                _lastGetServerConfigurationRequest = EmitResult.NotEmitted;
                _lastCreateGroupsTryWithRequest = EmitResult.NotEmitted;
                _lastStartGroupsTryWithRequest = EmitResult.NotEmitted;
                _running = true;
                _retryConnectSemaphore = new Semaphore(0, 1);
                _receiverCreation = new MonitoredThread(Run, AGHC.Name.Session, false);
                _receiverCreation.Thread.Start();
            }
        }

        /// <summary>
        /// Clearing _running and releasing the semaphore wakes Run from WaitOne. Run then calls
        /// StopReceiver and leaves its loop.
        /// </summary>
        public void Stop()
        {
            if (_isStarted)
            {
                _running = false;
                _retryConnectSemaphore.Release(1);
            }
        }

        /// <summary>
        /// Holding _startLock means Stop is not entered while StartReceiver or StopReceiver is
        /// running on the worker thread.
        /// </summary>
        public void Dispose()
        {
            lock (_startLock)
            {
                if (_isStarted)
                    Stop();
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Worker loop. On success it blocks on the semaphore until Stop signals. On failure it
        /// releases the semaphore itself, so after the 3-second sleep WaitOne returns at once and
        /// StopReceiver and the next attempt follow. The outer catch keeps an unexpected exception
        /// from ending the thread unlogged.
        /// </summary>
        private void Run()
        {
            try
            {
                while (_running)
                {
                    try
                    {
                        StartReceiver();
                        _logger.Information(AGHC.Message.LantariaServer_WaitingForConnectionChange);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                        //retry in 3 seconds
                        _retryConnectSemaphore.Release(1);
                        Thread.Sleep(TimeSpan.FromSeconds(RECONNECTION_TIME_IN_SECOND));
                    }

                    //wait a retry
                    _retryConnectSemaphore.WaitOne();
                    try
                    {
                        // Teardown runs after every wake, both after a failure and on Stop; its
                        // errors are logged so the loop can still try again or exit.
                        StopReceiver();
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Runs the five setup steps in order, each depending on the previous one: a server
        /// interface, a connection, a loaded configuration (needed for identifier revisions), a
        /// created group, a started group. Any failure rethrows to Run, which sleeps and retries;
        /// steps already marked Success are skipped on the retry. _isStarted is set only when all
        /// steps pass.
        /// </summary>
        private void StartReceiver()
        {
            lock (_startLock)
            {
                try
                {
                    // On a retry after a later step failed, the interface found earlier is reused
                    // rather than looked up again.
                    if (_lastGetServerTryWithRequest != EmitResult.Success)
                    {
                        _serverDataInterface = GetServer();
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_ServerFoundSuccessfully,
                                DateTime.Now,
                                MessageType.Information));
                    }
                    _lastGetServerTryWithRequest = EmitResult.Success;
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                    // The message is sent only on the change into Failure, not on every retry.
                    if (LogMessage != null && _lastGetServerTryWithRequest != EmitResult.Failure)
                    {
                        LogMessage(this,
                            new MessageEventArgs(
                                Resources.LantariaServer_Message_ServerFindFailed, DateTime.Now, MessageType.Error));
                    }
                    _lastGetServerTryWithRequest = EmitResult.Failure;
                    throw;
                }
                try
                {
                    if (_lastConnectToServerTryWithRequest != EmitResult.Success)
                    {
                        ConnectToServer();
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_ServerConnectedSuccessfully,
                                DateTime.Now,
                                MessageType.Information));
                    }
                    _lastConnectToServerTryWithRequest = EmitResult.Success;
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                    if (LogMessage != null && _lastConnectToServerTryWithRequest != EmitResult.Failure)
                    {
                        LogMessage(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_ServerConnectionFailed, DateTime.Now,
                                MessageType.Error));
                    }
                    _lastConnectToServerTryWithRequest = EmitResult.Failure;
                    throw;
                }
                // The configuration and group steps share the lock with
                // OnActiveConfigurationChanged, because both replace _configuration and modify the
                // live group.
                lock (_groupCreateCriticalSectionLock)
                {
                    try
                    {
                        if (_lastGetServerConfigurationRequest != EmitResult.Success)
                        {
                            // The configuration is stored before its revision is checked. A
                            // mismatch with the revision in the Modbus configuration is only a
                            // warning, and setup carries on.
                            if (CheckConfigurationRevision(_configuration = GetConfiguration()))
                            {
                                LogMessage?.Invoke(this,
                                    new MessageEventArgs(
                                        Resources.LantariaServer_Message_ConfigurationVersionCheckedSuccessfully,
                                        DateTime.Now,
                                        MessageType.Information));
                            }
                            else
                            {
                                LogMessage?.Invoke(this,
                                    new MessageEventArgs(
                                        Resources.LantariaServer_Message_ConfigurationVersionCouldCauseProblems,
                                        DateTime.Now, MessageType.Warning));
                            }

                            SetScalarComponentsIntoDataMappings();
                        }
                        _lastGetServerConfigurationRequest = EmitResult.Success;
                    }
                    catch (Exception exception)
                    {
                        // A configuration failure is not retried: _running is cleared so Run
                        // leaves its loop after this pass, and the server is disconnected first.
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_ConfigurationInvalidVersion,
                                DateTime.Now, MessageType.Error));
                        _running = false;
                        _logger.Error(exception);
                        DisconnectFromServer();
                        throw;
                    }
                    try
                    {
                        if (_lastCreateGroupsTryWithRequest != EmitResult.Success)
                        {
                            CreateGroups();
                            LogMessage?.Invoke(this,
                                new MessageEventArgs(Resources.LantariaServer_Message_GroupsCreatedSuccessfully,
                                    DateTime.Now,
                                    MessageType.Information));
                        }
                        _lastCreateGroupsTryWithRequest = EmitResult.Success;
                    }
                    catch (InvalidOperationException exception)
                    {
                        if (LogMessage != null && _lastCreateGroupsTryWithRequest != EmitResult.Failure)
                        {
                            LogMessage(this,
                                new MessageEventArgs(Resources.LantariaServer_Message_GroupsCreationFailed,
                                    DateTime.Now,
                                    MessageType.Error));
                        }
                        _lastCreateGroupsTryWithRequest = EmitResult.Failure;
                        _logger.Error(exception);
                        throw;
                    }
                    catch (Exception exception)
                    {
                        if (LogMessage != null && _lastCreateGroupsTryWithRequest != EmitResult.Failure)
                        {
                            LogMessage(this,
                                new MessageEventArgs(Resources.LantariaServer_Message_GroupsCreationFailed,
                                    DateTime.Now,
                                    MessageType.Error));
                        }
                        _lastCreateGroupsTryWithRequest = EmitResult.Failure;
                        _logger.Error(exception);
                        // For any other failure the partly built group is removed and the
                        // connection dropped before the retry.
                        RemoveGroups();
                        DisconnectFromServer();
                        throw;
                    }

                    try
                    {
                        if (_lastStartGroupsTryWithRequest != EmitResult.Success)
                        {
                            StartGroups();
                            LogMessage?.Invoke(this,
                                new MessageEventArgs(Resources.LantariaServer_Message_GroupsStartedSuccessfully,
                                    DateTime.Now,
                                    MessageType.Information));
                        }
                        _lastStartGroupsTryWithRequest = EmitResult.Success;
                    }
                    catch (InvalidOperationException exception)
                    {
                        if (LogMessage != null && _lastStartGroupsTryWithRequest != EmitResult.Failure)
                        {
                            LogMessage(this,
                                new MessageEventArgs(Resources.LantariaServer_Message_GroupsStartFailed, DateTime.Now,
                                    MessageType.Error));
                        }
                        _lastStartGroupsTryWithRequest = EmitResult.Failure;
                        _logger.Error(exception);
                        throw;
                    }
                    catch (Exception exception)
                    {
                        if (LogMessage != null && _lastStartGroupsTryWithRequest != EmitResult.Failure)
                        {
                            LogMessage(this,
                                new MessageEventArgs(Resources.LantariaServer_Message_GroupsStartFailed, DateTime.Now,
                                    MessageType.Error));
                        }
                        _lastStartGroupsTryWithRequest = EmitResult.Failure;
                        _logger.Error(exception);
                        StopGroups();
                        RemoveGroups();
                        DisconnectFromServer();
                        throw;
                    }

                    _isStarted = true;
                }
            }
        }




        /// <summary>
        /// For each mapping with an entity id, looks it up among the configuration's static
        /// entities. If the entity exists and is active, the mapping gets the scalar component
        /// whose Id equals ScalarComponentId, or null when none matches. A missing or inactive
        /// entity only logs a warning and leaves the mapping's previous component unchanged.
        /// </summary>
        private void SetScalarComponentsIntoDataMappings()
        {
            var lantariaDataEntities = _configuration.GetEntities<IStaticDataEntity>();

            {
                foreach (var dataMapping in _modbusServerConfiguration.DataMappings)
                {
                    if (dataMapping.DataEntityIdentifierId.HasValue)
                    {
                        if (lantariaDataEntities.TryGetValue(dataMapping.DataEntityIdentifierId.Value,
                                out IStaticDataEntity dataEntity) && dataEntity.IsActive)
                        {
                            var scalarComponent = dataEntity.ScalarComponents.FirstOrDefault(e =>
                                e.Id == dataMapping.ScalarComponentId);

                            dataMapping.ScalarComponent = scalarComponent;
                        }
                        else
                        {
                            _logger.Warning(AGHC.Message.LantariaServer_DataMappingDataEntityNotPresentOrInactive);
                        }
                    }
                    else
                    {
                        _logger.Warning(Resources.Message_Global_NoDataEntityDefined);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the configuration provider's event thread. The group is stopped, the
        /// configuration reloaded, the identifiers rebuilt with the new revision and the group
        /// restarted, all under the group lock, before subscribers are told.
        /// </summary>
        private void OnActiveConfigurationChanged(IConfigurationProvider sender,
            EventArgs<LantariaConfigurationVersionInfo> args)
        {
            lock (_groupCreateCriticalSectionLock)
            {
                StopGroups();
                _configuration = GetConfiguration();
                UpdateGroups();
                StartGroups();

                // The configuration passed to subscribers is fetched again from the provider
                // rather than reusing the one just stored.
                ConfigurationChanged?.Invoke(this,
                new EventArgs<LantariaConfiguration>(
                    _configurationProvider.GetActiveConfiguration(out IEnumerable<ResultInfo> _, out _)));
            }
        }

        /// <summary>
        /// Keeps the configuration subscription in step with the connection: it is dropped on
        /// Disconnected and re-added on Connected. This keeps one handler attached across a drop
        /// and a recovery.
        /// </summary>
        private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender,
            EventArgs<ConnectedObjectConnectionState> args)
        {
            switch (args.Data)
            {
                case ConnectedObjectConnectionState.Disconnected:
                    {

                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_ServerDisconnected,
                                DateTime.Now,
                                MessageType.Warning));
                        _logger.Information(AGHC.Message.LantariaServer_ServerDisconnected,
                            _modbusServerConfiguration.ServerIdentifier.DisplayedName);
                        // The provider reference is cleared so other code sees no configuration
                        // source while the connection is down.
                        if (_configurationProvider != null)
                        {
                            _configurationProvider.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
                            _configurationProvider = null;
                        }
                    }
                    break;
                case ConnectedObjectConnectionState.Connected:

                    LogMessage?.Invoke(this,
                        new MessageEventArgs(Resources.LantariaServer_Message_ServerConnectionRecovered,
                            DateTime.Now,
                            MessageType.Information));
                    _logger.Information(AGHC.Message.LantariaServer_ServerConnectionRecovered,
                        _modbusServerConfiguration.ServerIdentifier.DisplayedName);
                    _configurationProvider = _serverDataInterface.ConfigurationProvider;
                    _configurationProvider.ActiveConfigurationChanged += OnActiveConfigurationChanged;
                    LantariaServerConnected?.Invoke(this,
                        new EventArgs<LantariaConfiguration>(
                            _configurationProvider.GetActiveConfiguration(out IEnumerable<ResultInfo> _, out _)));
                    // After a recovered connection the existing live group is restarted; the
                    // null-conditional call does nothing if no group was ever created.
                    if (_serverDataInterface?.IsConnected == true)
                        _liveProvider?.TryStartLiveGroup(_liveDataGroupId);
                    break;
            }
        }

        /// <summary>
        /// Each teardown step has its own try, so a failed stop still lets the group be removed and
        /// the server disconnected. _isStarted is cleared even when the server was not connected
        /// and nothing was torn down.
        /// </summary>
        private void StopReceiver()
        {
            lock (_startLock)
            {
                if (_serverDataInterface != null && _serverDataInterface.IsConnected)
                {
                    try
                    {
                        StopGroups();
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_GroupsStoppedSuccessfully,
                                DateTime.Now,
                                MessageType.Information));
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_GroupsStopFailed, DateTime.Now,
                                MessageType.Error));
                    }
                    try
                    {
                        RemoveGroups();
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_GroupsRemovedSuccessfully,
                                DateTime.Now,
                                MessageType.Information));
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_GroupsRemoveFailed, DateTime.Now,
                                MessageType.Error));
                    }

                    try
                    {
                        DisconnectFromServer();
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_ServerDisconnectedSuccessfully,
                                DateTime.Now,
                                MessageType.Information));
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                        LogMessage?.Invoke(this,
                            new MessageEventArgs(Resources.LantariaServer_Message_ServerDisconnectionFailed, DateTime.Now,
                                MessageType.Error));
                    }
                }

                _isStarted = false;
            }
        }

        #region Utilities Methods

        /// <summary>
        /// Tries Instantiate up to five times back to back with no delay, keeping the first
        /// non-null result. If all five return null, it throws LantariaServerNotFoundException
        /// naming the server identifier.
        /// </summary>
        private ServerDataInterface GetServer()
        {
            ServerDataInterface server = null;
            for (int i = 0; i < 5; i++)
            {
                server = ServerDataInterface.Instantiate(_modbusServerConfiguration.ServerIdentifier);
                if (server != null)
                {
                    break;
                }
            }
            if (server == null)
            {
                throw new LantariaServerNotFoundException(
                String.Format(AGHC.Message.LantariaServer_NotFindAddress,
                        _modbusServerConfiguration.ServerIdentifier));
            }

            return server;
        }

        /// <summary>
        /// Acts only when an interface exists and is not yet connected. The state handler is
        /// attached before Connect so state changes from this connection attempt are seen. The
        /// configuration handler is removed before it is added so it is never attached twice. If
        /// Connect leaves the interface disconnected, nothing is thrown here; the later
        /// GetConfiguration call raises InvalidOperationException instead.
        /// </summary>
        private void ConnectToServer()
        {
            if (_serverDataInterface != null && !_serverDataInterface.IsConnected)
            {
                _serverDataInterface.ConnectionStateChanged +=
                    OnServerDataInterfaceConnectionStateChanged;
                _serverDataInterface.Connect();
                if (_serverDataInterface.IsConnected)
                {
                    _configurationProvider = _serverDataInterface.ConfigurationProvider;
                    _configurationProvider.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
                    _configurationProvider.ActiveConfigurationChanged += OnActiveConfigurationChanged;
                    LantariaServerConnected?.Invoke(this,
                        new EventArgs<LantariaConfiguration>(
                            _configurationProvider.GetActiveConfiguration(out IEnumerable<ResultInfo> _, out _)));
                }
                else
                {
                    _configurationProvider = null;
                }
            }
        }

        private void DisconnectFromServer()
        {
            // Handlers are detached before Disconnect, so this deliberate disconnection does not
            // run the Disconnected branch or a configuration reload.
            if (_serverDataInterface != null)
            {
                //detach change event
                _serverDataInterface.ConnectionStateChanged -=
                    OnServerDataInterfaceConnectionStateChanged;
                if (_configurationProvider != null)
                {
                    //detach change event before disconnect
                    _configurationProvider.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
                }
                if (_serverDataInterface.IsConnected)
                    _serverDataInterface.Disconnect();
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when there is no connected interface. Otherwise it
        /// returns the active configuration and discards the result details and the second out
        /// value.
        /// </summary>
        private LantariaConfiguration GetConfiguration()
        {
            if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
            {
                throw new InvalidOperationException(AGHC
                    .Message.LantariaServer_ConnectionNotCreated);
            }

            return _serverDataInterface.ConfigurationProvider.GetActiveConfiguration(out IEnumerable<ResultInfo> _, out _);
        }

        /// <summary>
        /// A null configuration throws ArgumentNullException, which StartReceiver treats like any
        /// configuration failure and stops retrying. Otherwise the result is true only when the
        /// revisions are equal.
        /// </summary>
        private bool CheckConfigurationRevision(LantariaConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(AGHC
                    .Message.LantariaServer_InvalidArgument);
            }


            return configuration.Revision ==
                   _modbusServerConfiguration.LantariaActiveConfigurationRevision;
        }

        /// <summary>
        /// Needs a connection and a loaded _configuration, because each identifier is built from
        /// the entity id and _configuration.Revision. Mappings without an entity id are skipped.
        /// Identifiers are added one at a time, so a failing mapping is logged and the others are
        /// still added.
        /// </summary>
        private void CreateGroups()
        {
            if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
            {
                throw new InvalidOperationException(AGHC.Message.LantariaServer_ConnectionNotFound);
            }

            // The provider is kept in a field because RemoveGroups, StartGroups and StopGroups
            // work on it later.
            _liveProvider = _serverDataInterface.LiveDataProvider;
            _liveDataGroupId = _liveProvider.AddGroup();
            _liveProvider.ChangeAsynchronousMode(_liveDataGroupId,
                LiveDataMode.AllValues);
            _liveProvider.ChangeUpdateRate(_liveDataGroupId,
                _modbusServerConfiguration.UpdateRate);
            foreach (var dm in _modbusServerConfiguration.DataMappings.Where(dm => dm.DataEntityIdentifierId.HasValue))
            {
                try
                {
                    if (dm.DataEntityIdentifierId.HasValue)
                    {
                        var identifier = new LantariaDataEntityIdentifier(
                            dm.DataEntityIdentifierId.Value,
                            _configuration.Revision);
                        _liveProvider.AddLiveIdentifiers(_liveDataGroupId,
                            new[] { identifier });
                        _logger.Debug(AGHC.Message.LantariaServer_DataMappingAdded, dm.DataEntityName,
                            _modbusServerConfiguration.Name);
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, AGHC.Message.LantariaServer_DataMappingCreationAdded,
                        dm.DataEntityName, _modbusServerConfiguration.Name);
                }
            }
        }

        /// <summary>
        /// Does nothing unless group creation has succeeded, because it assumes _liveProvider and
        /// _liveDataGroupId exist. It clears and re-adds all identifiers with the revision of the
        /// reloaded configuration, then refreshes each mapping's scalar component from that
        /// configuration.
        /// </summary>
        private void UpdateGroups()
        {
            if (_lastCreateGroupsTryWithRequest == EmitResult.Success)
            {
                _liveProvider.ClearLiveIdentifiers(_liveDataGroupId);
                _liveProvider.ChangeAsynchronousMode(_liveDataGroupId,
                    LiveDataMode.AllValues);
                _liveProvider.ChangeUpdateRate(_liveDataGroupId,
                    _modbusServerConfiguration.UpdateRate);
                foreach (var dm in _modbusServerConfiguration.DataMappings.Where(dm => dm.DataEntityIdentifierId.HasValue))
                {
                    try
                    {
                        if (dm.DataEntityIdentifierId.HasValue)
                        {
                            var identifier = new LantariaDataEntityIdentifier(
                                dm.DataEntityIdentifierId.Value, _configuration.Revision );
                            _liveProvider.AddLiveIdentifiers(_liveDataGroupId,
                                new[] { identifier });
                        }
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, AGHC.Message.LantariaServer_DataMappingUpdateFailed,
                            dm.DataEntityName, _modbusServerConfiguration.Name);
                    }
                }

                SetScalarComponentsIntoDataMappings();
            }
        }

        /// <summary>
        /// Without a live provider it throws, because no group can exist. A failure in RemoveGroup
        /// is only logged, and the group id is reset either way, so callers treat the group as
        /// gone.
        /// </summary>
        private void RemoveGroups()
        {
            if (_liveProvider == null)
            {
                throw new InvalidOperationException(AGHC.Message.LantariaServer_LiveProviderNotFound);
            }

            try
            {
                _liveProvider.RemoveGroup(_liveDataGroupId);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
            finally
            {
                _liveDataGroupId = Guid.Empty;
            }
        }

        /// <summary>
        /// Subscribing to LiveDataReceived before starting the group means the first values after
        /// the start are not missed; StopGroups removes the subscription, keeping one handler per
        /// start/stop pair.
        /// </summary>
        private void StartGroups()
        {
            if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
            {
                throw new InvalidOperationException(AGHC.Message.LantariaServer_ConnectionNotFound);
            }

            _liveProvider.LiveDataReceived += OnLiveDataArrived;
            _liveProvider.TryStartLiveGroup(_liveDataGroupId);
        }

        /// <summary>
        /// Throws InvalidOperationException when not connected, which StopReceiver logs as a failed
        /// stop. Errors from the provider itself are only logged.
        /// </summary>
        private void StopGroups()
        {
            if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
            {
                throw new InvalidOperationException(AGHC.Message.LantariaServer_ConnectionNotFound);
            }
            try
            {
                _liveProvider.TryStopLiveGroup(_liveDataGroupId);
                _liveProvider.LiveDataReceived -= OnLiveDataArrived;
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Does nothing when no one subscribes to DataArrived. An exception thrown by a subscriber
        /// is logged here rather than passed back into the provider that raised the live-data
        /// event.
        /// </summary>
        private void OnLiveDataArrived(object sender, LiveDataReceivedEventArgs eventArgs)
        {
            if (DataArrived == null)
            {
                return;
            }
            try
            {
                DataArrived(this, new DataEventArgs(eventArgs.DataItems));
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        #endregion Utilities Methods

        #endregion Private methods
    }
}
