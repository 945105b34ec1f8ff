/*
 * Links a Modbus server's configuration to a Lantaria server and forwards that server's live data
 * to subscribers. Start launches a monitored background thread whose Run loop calls StartReceiver.
 * StartReceiver works through a fixed sequence: find the server, connect, fetch and check the
 * configuration, create the live-data group, then start it. Each step records an EmitResult, so a
 * retry skips steps that already succeeded. After a start attempt the thread parks on a semaphore
 * until Stop or a failed attempt releases it; StopReceiver then tears everything down and the loop
 * retries while _running holds. Callbacks for connection-state and configuration changes
 * re-subscribe, rebuild the group and raise events, with two locks serializing these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ch.AlraBex.Lantaria;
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
	internal class LantariaServerReceiver : IDisposable
	{
		private const int RECONNECTION_TIME_IN_SECOND = 3;

		private static readonly Logger _logger = LoggerProvider.GetLogger(JQRDQUXYTY.EISVXBWSWJ(12518));

		private ServerDataInterface _serverDataInterface;

		private LantariaConfiguration _configuration;

		private bool _isStarted;

		/// <summary>
		/// Id of the single live-data group made by CreateGroups; RemoveGroups resets it to
		/// Guid.Empty.
		/// </summary>
		private Guid _liveDataGroupId;

		private ILiveDataProvider _liveProvider;

		private readonly ModbusServer _modbusServerConfiguration;

		/// <summary>
		/// Thread that runs Run; Start creates a new one for each start.
		/// </summary>
		private MonitoredThread _receiverCreation;

		/// <summary>
		/// Held while groups are built in StartReceiver and while OnActiveConfigurationChanged
		/// stops and rebuilds them, so a configuration switch cannot act on a half-created group.
		/// </summary>
		private readonly object _groupCreateCriticalSectionLock = new object();

		/// <summary>
		/// Held by StartReceiver, StopReceiver and Dispose so that startup and teardown never
		/// interleave.
		/// </summary>
		private readonly object _startLock = new object();

		/// <summary>
		/// Created with count 0 and maximum 1, so Run's WaitOne blocks after an attempt until Stop
		/// or the retry path releases it.
		/// </summary>
		private Semaphore _retryConnectSemaphore;

		/// <summary>
		/// Loop condition for Run. Stop clears it, and so does a configuration failure, which ends
		/// the retries.
		/// </summary>
		private bool _running;

		private IConfigurationProvider _configurationProvider;

		/// <summary>
		/// Each step has an EmitResult field. Success makes later attempts skip the step. Failure
		/// keeps a repeated failure from raising the same LogMessage again.
		/// </summary>
		private EmitResult _lastGetServerTryWithRequest;

		private EmitResult _lastConnectToServerTryWithRequest;

		private EmitResult _lastCreateGroupsTryWithRequest;

		private EmitResult _lastStartGroupsTryWithRequest;

		private EmitResult _lastGetServerConfigurationRequest;

		/// <summary>
		/// Raised with the server's active configuration after a connect and after a recovered
		/// connection.
		/// </summary>
		public event EventHandler<LantariaServerReceiver, EventArgs<LantariaConfiguration>> LantariaServerConnected;

		public event EventHandler<LantariaServerReceiver, DataEventArgs> DataArrived;

		public event EventHandler<LantariaServerReceiver, MessageEventArgs> LogMessage;

		public event EventHandler<LantariaServerReceiver, EventArgs<LantariaConfiguration>> ConfigurationChanged;

		public LantariaServerReceiver(ModbusServer configuration)
		{
			_modbusServerConfiguration = configuration;
		}

		/// <summary>
		/// Resets every step to NotEmitted, so the first attempt runs all steps and reports each
		/// outcome. _isStarted is set later, and only when StartReceiver gets through every step.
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
				_receiverCreation = new MonitoredThread(Run, JQRDQUXYTY.EISVXBWSWJ(15594), false);
				_receiverCreation.Thread.Start();
			}
		}

		/// <summary>
		/// Acts only after a full start. Clearing _running and releasing the semaphore wakes Run,
		/// which runs StopReceiver and then leaves its loop.
		/// </summary>
		public void Stop()
		{
			if (_isStarted)
			{
				_running = false;
				_retryConnectSemaphore.Release(1);
			}
		}

		public void Dispose()
		{
			lock (_startLock)
			{
				if (_isStarted)
				{
					Stop();
				}
			}
		}

		/// <summary>
		/// Retry loop. After a successful StartReceiver, Run blocks until Stop. On failure it
		/// releases the semaphore itself and sleeps 3 s, so WaitOne returns at once, StopReceiver
		/// runs and the loop tries again. For example, if the server is not found, Run logs, waits
		/// 3 s, StopReceiver only clears _isStarted because no interface is connected, and the next
		/// pass calls GetServer again.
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
						_logger.Information(JQRDQUXYTY.EISVXBWSWJ(14871), Array.Empty<object>());
					}
					catch (Exception ex)
					{
						_logger.Error(ex, (string)null, Array.Empty<object>());
						_retryConnectSemaphore.Release(1);
						Thread.Sleep(TimeSpan.FromSeconds(3.0));
					}
					// Consumes either the release from Stop or the release from the catch above.
					_retryConnectSemaphore.WaitOne();
					try
					{
						StopReceiver();
					}
					catch (Exception ex2)
					{
						_logger.Error(ex2, (string)null, Array.Empty<object>());
					}
				}
			}
			catch (Exception ex3)
			{
				_logger.Error(ex3, (string)null, Array.Empty<object>());
			}
		}

		/// <summary>
		/// Any exception from a step is rethrown to Run after logging and after undoing the earlier
		/// steps that the failure leaves half-done.
		/// </summary>
		private void StartReceiver()
		{
			lock (_startLock)
			{
				try
				{
					if (_lastGetServerTryWithRequest != EmitResult.Success)
					{
						_serverDataInterface = GetServer();
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerFoundSuccessfully, DateTime.Now, MessageType.Information));
					}
					// Set even when the step was skipped, so it stays Success on later attempts.
					_lastGetServerTryWithRequest = EmitResult.Success;
				}
				catch (Exception arg)
				{
					_logger.Error(arg, (string)null, Array.Empty<object>());
					EventHandler<LantariaServerReceiver, MessageEventArgs> eventHandler = LogMessage;
					// Raised only when the state moves into Failure. Three failed lookups in a row
					// give one ServerFindFailed message but three log entries.
					if (eventHandler != null && _lastGetServerTryWithRequest != EmitResult.Failure)
					{
						eventHandler(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerFindFailed, DateTime.Now, MessageType.Error));
					}
					_lastGetServerTryWithRequest = EmitResult.Failure;
					throw;
				}
				try
				{
					if (_lastConnectToServerTryWithRequest != EmitResult.Success)
					{
						ConnectToServer();
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerConnectedSuccessfully, DateTime.Now, MessageType.Information));
					}
					_lastConnectToServerTryWithRequest = EmitResult.Success;
				}
				catch (Exception arg2)
				{
					_logger.Error(arg2, (string)null, Array.Empty<object>());
					EventHandler<LantariaServerReceiver, MessageEventArgs> eventHandler2 = LogMessage;
					if (eventHandler2 != null && _lastConnectToServerTryWithRequest != EmitResult.Failure)
					{
						eventHandler2(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerConnectionFailed, DateTime.Now, MessageType.Error));
					}
					_lastConnectToServerTryWithRequest = EmitResult.Failure;
					// Removes the connection-state handler added in ConnectToServer before the
					// exception leaves.
					DisconnectFromServer();
					throw;
				}
				lock (_groupCreateCriticalSectionLock)
				{
					try
					{
						if (_lastGetServerConfigurationRequest != EmitResult.Success)
						{
							// _configuration is assigned before the check, so data mappings are
							// resolved against the fetched configuration even when its revision
							// differs. A mismatch only raises a warning.
							if (CheckConfigurationRevision(_configuration = GetConfiguration()))
							{
								LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ConfigurationVersionCheckedSuccessfully, DateTime.Now, MessageType.Information));
							}
							else
							{
								LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ConfigurationVersionCouldCauseProblems, DateTime.Now, MessageType.Warning));
							}
							SetScalarComponentsIntoDataMappings();
						}
						_lastGetServerConfigurationRequest = EmitResult.Success;
					}
					catch (Exception arg3)
					{
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ConfigurationInvalidVersion, DateTime.Now, MessageType.Error));
						// A configuration failure clears _running, so Run tears down once and
						// exits instead of retrying.
						_running = false;
						_logger.Error(arg3, (string)null, Array.Empty<object>());
						DisconnectFromServer();
						throw;
					}
					try
					{
						if (_lastCreateGroupsTryWithRequest != EmitResult.Success)
						{
							CreateGroups();
							LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsCreatedSuccessfully, DateTime.Now, MessageType.Information));
						}
						_lastCreateGroupsTryWithRequest = EmitResult.Success;
					}
					catch (InvalidOperationException arg4)
					{
						EventHandler<LantariaServerReceiver, MessageEventArgs> eventHandler3 = LogMessage;
						if (eventHandler3 != null && _lastCreateGroupsTryWithRequest != EmitResult.Failure)
						{
							eventHandler3(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsCreationFailed, DateTime.Now, MessageType.Error));
						}
						_lastCreateGroupsTryWithRequest = EmitResult.Failure;
						_logger.Error(arg4, (string)null, Array.Empty<object>());
						throw;
					}
					catch (Exception arg5)
					{
						EventHandler<LantariaServerReceiver, MessageEventArgs> eventHandler4 = LogMessage;
						if (eventHandler4 != null && _lastCreateGroupsTryWithRequest != EmitResult.Failure)
						{
							eventHandler4(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsCreationFailed, DateTime.Now, MessageType.Error));
						}
						_lastCreateGroupsTryWithRequest = EmitResult.Failure;
						_logger.Error(arg5, (string)null, Array.Empty<object>());
						RemoveGroups();
						DisconnectFromServer();
						throw;
					}
					try
					{
						if (_lastStartGroupsTryWithRequest != EmitResult.Success)
						{
							StartGroups();
							LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsStartedSuccessfully, DateTime.Now, MessageType.Information));
						}
						_lastStartGroupsTryWithRequest = EmitResult.Success;
					}
					catch (InvalidOperationException arg6)
					{
						EventHandler<LantariaServerReceiver, MessageEventArgs> eventHandler5 = LogMessage;
						if (eventHandler5 != null && _lastStartGroupsTryWithRequest != EmitResult.Failure)
						{
							eventHandler5(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsStartFailed, DateTime.Now, MessageType.Error));
						}
						_lastStartGroupsTryWithRequest = EmitResult.Failure;
						_logger.Error(arg6, (string)null, Array.Empty<object>());
						throw;
					}
					catch (Exception arg7)
					{
						EventHandler<LantariaServerReceiver, MessageEventArgs> eventHandler6 = LogMessage;
						if (eventHandler6 != null && _lastStartGroupsTryWithRequest != EmitResult.Failure)
						{
							eventHandler6(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsStartFailed, DateTime.Now, MessageType.Error));
						}
						_lastStartGroupsTryWithRequest = EmitResult.Failure;
						_logger.Error(arg7, (string)null, Array.Empty<object>());
						StopGroups();
						RemoveGroups();
						DisconnectFromServer();
						throw;
					}
					// Reached only after every step has succeeded or been skipped; this is the one
					// place _isStarted becomes true.
					_isStarted = true;
					return;
				}
			}
		}

		/// <summary>
		/// For each mapping whose entity id is found in the configuration and active, attaches the
		/// scalar component with the matching id, or null if none matches. A mapping with no id, or
		/// whose entity is missing or inactive, keeps its current ScalarComponent and only logs a
		/// warning.
		/// </summary>
		private void SetScalarComponentsIntoDataMappings()
		{
			Dictionary<Guid, IStaticDataEntity> entities = _configuration.GetEntities<IStaticDataEntity>();
			foreach (DataMapping dataMapping in _modbusServerConfiguration.DataMappings)
			{
				if (dataMapping.DataEntityIdentifierId.HasValue)
				{
					if (entities.TryGetValue(dataMapping.DataEntityIdentifierId.Value, out var value) && value.IsActive)
					{
						IScalarComponent scalarComponent = value.ScalarComponents.FirstOrDefault((IScalarComponent e) => e.Id == dataMapping.ScalarComponentId);
						dataMapping.ScalarComponent = scalarComponent;
					}
					else
					{
						_logger.Warning(JQRDQUXYTY.EISVXBWSWJ(14930), Array.Empty<object>());
					}
				}
				else
				{
					_logger.Warning(JQRDQUXYTY.EISVXBWSWJ(15064), Array.Empty<object>());
				}
			}
		}

		/// <summary>
		/// Stops the live group, refetches the configuration, re-registers identifiers under the
		/// new revision and restarts. It then raises ConfigurationChanged with a second
		/// GetActiveConfiguration call, all under the group lock.
		/// </summary>
		private void OnActiveConfigurationChanged(IConfigurationProvider sender, EventArgs<LantariaConfigurationVersionInfo> args)
		{
			lock (_groupCreateCriticalSectionLock)
			{
				StopGroups();
				_configuration = GetConfiguration();
				UpdateGroups();
				StartGroups();
				EventHandler<LantariaServerReceiver, EventArgs<LantariaConfiguration>> configurationChanged = ConfigurationChanged;
				if (configurationChanged != null)
				{
					configurationChanged(this, new EventArgs<LantariaConfiguration>(_configurationProvider.GetActiveConfiguration(out var _, out var _, default(CancellationToken))));
				}
			}
		}

		/// <summary>
		/// ConnectionLost and Disconnected drop the configuration-change subscription. Connected
		/// restores it, raises LantariaServerConnected and restarts the existing live group.
		/// </summary>
		private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender, EventArgs<ConnectedObjectConnectionState> args)
		{
			switch (args.Data)
			{
			case ConnectedObjectConnectionState.ConnectionLost:
			case ConnectedObjectConnectionState.Disconnected:
				LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerDisconnected, DateTime.Now, MessageType.Warning));
				_logger.Information(JQRDQUXYTY.EISVXBWSWJ(15285), _modbusServerConfiguration.ServerIdentifier.DisplayedName);
				if (_configurationProvider != null)
				{
					_configurationProvider.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
					_configurationProvider = null;
				}
				break;
			case ConnectedObjectConnectionState.Connected:
			{
				LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerConnectionRecovered, DateTime.Now, MessageType.Information));
				_logger.Information(JQRDQUXYTY.EISVXBWSWJ(15346), _modbusServerConfiguration.ServerIdentifier.DisplayedName);
				// Subscribes again because the lost or disconnected branch dropped this
				// subscription and nulled the provider.
				_configurationProvider = _serverDataInterface.ConfigurationProvider;
				_configurationProvider.ActiveConfigurationChanged += OnActiveConfigurationChanged;
				EventHandler<LantariaServerReceiver, EventArgs<LantariaConfiguration>> eventHandler = LantariaServerConnected;
				if (eventHandler != null)
				{
					eventHandler(this, new EventArgs<LantariaConfiguration>(_configurationProvider.GetActiveConfiguration(out var _, out var _, default(CancellationToken))));
				}
				ILiveDataProvider liveProvider;
				// The group restarts only if one was created, so this does nothing before
				// CreateGroups has run.
				if (_serverDataInterface?.IsConnected ?? false)
				{
					liveProvider = _liveProvider;
					if (liveProvider != null)
					{
						liveProvider.TryStartLiveGroup(_liveDataGroupId);
					}
				}
				break;
			}
			}
		}

		/// <summary>
		/// Tears down in reverse order. Each step has its own catch, so a failed stop does not
		/// prevent removal or disconnection. When the interface is absent or disconnected all of
		/// this is skipped, but _isStarted is still cleared.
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
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsStoppedSuccessfully, DateTime.Now, MessageType.Information));
					}
					catch (Exception ex)
					{
						_logger.Error(ex, (string)null, Array.Empty<object>());
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsStopFailed, DateTime.Now, MessageType.Error));
					}
					try
					{
						RemoveGroups();
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsRemovedSuccessfully, DateTime.Now, MessageType.Information));
					}
					catch (Exception ex2)
					{
						_logger.Error(ex2, (string)null, Array.Empty<object>());
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_GroupsRemoveFailed, DateTime.Now, MessageType.Error));
					}
					try
					{
						DisconnectFromServer();
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerDisconnectedSuccessfully, DateTime.Now, MessageType.Information));
					}
					catch (Exception ex3)
					{
						_logger.Error(ex3, (string)null, Array.Empty<object>());
						LogMessage?.Invoke(this, new MessageEventArgs(Resources.LantariaServer_Message_ServerDisconnectionFailed, DateTime.Now, MessageType.Error));
					}
				}
				_isStarted = false;
			}
		}

		/// <summary>
		/// Makes up to 5 attempts with no delay between them. It throws LantariaServerNotFoundException
		/// if every attempt returns null.
		/// </summary>
		private ServerDataInterface GetServer()
		{
			ServerDataInterface serverDataInterface = null;
			for (int i = 0; i < 5; i++)
			{
				serverDataInterface = ServerDataInterface.Instantiate(_modbusServerConfiguration.ServerIdentifier);
				if (serverDataInterface != null)
				{
					break;
				}
			}
			if (serverDataInterface == null)
			{
				// Sized for 38 literal characters and 1 formatted hole: two literals around the
				// server identifier.
				DefaultInterpolatedStringHandler defaultInterpolatedStringHandler = new DefaultInterpolatedStringHandler(38, 1);
				defaultInterpolatedStringHandler.AppendLiteral(JQRDQUXYTY.EISVXBWSWJ(13367));
				defaultInterpolatedStringHandler.AppendFormatted(_modbusServerConfiguration.ServerIdentifier);
				defaultInterpolatedStringHandler.AppendLiteral(JQRDQUXYTY.EISVXBWSWJ(13426));
				throw new LantariaServerNotFoundException(defaultInterpolatedStringHandler.ToStringAndClear());
			}
			return serverDataInterface;
		}

		/// <summary>
		/// Does nothing when there is no interface or it is already connected. The state handler is
		/// attached before Connect so transitions during Connect reach
		/// OnServerDataInterfaceConnectionStateChanged.
		/// </summary>
		private void ConnectToServer()
		{
			if (_serverDataInterface == null || _serverDataInterface.IsConnected)
			{
				return;
			}
			_serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
			_serverDataInterface.Connect();
			if (_serverDataInterface.IsConnected)
			{
				_configurationProvider = _serverDataInterface.ConfigurationProvider;
				_configurationProvider.ActiveConfigurationChanged += OnActiveConfigurationChanged;
				EventHandler<LantariaServerReceiver, EventArgs<LantariaConfiguration>> lantariaServerConnected = this.LantariaServerConnected;
				if (lantariaServerConnected != null)
				{
					lantariaServerConnected(this, new EventArgs<LantariaConfiguration>(_configurationProvider.GetActiveConfiguration(out var _, out var _, default(CancellationToken))));
				}
				return;
			}
			// The connection-state handler stays attached here; the caller's catch removes it
			// through DisconnectFromServer.
			_configurationProvider = null;
			throw new InvalidOperationException(JQRDQUXYTY.EISVXBWSWJ(13424));
		}

		/// <summary>
		/// Unsubscribes both handlers before disconnecting, so the disconnect itself does not
		/// trigger the ConnectionLost or Disconnected branch of the state handler.
		/// _configurationProvider keeps its reference.
		/// </summary>
		private void DisconnectFromServer()
		{
			if (_serverDataInterface != null)
			{
				_serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
				if (_configurationProvider != null)
				{
					_configurationProvider.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
				}
				if (_serverDataInterface.IsConnected)
				{
					_serverDataInterface.Disconnect();
				}
			}
		}

		private LantariaConfiguration GetConfiguration()
		{
			if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
			{
				throw new InvalidOperationException(JQRDQUXYTY.EISVXBWSWJ(13392));
			}
			return _serverDataInterface.ConfigurationProvider.GetActiveConfiguration(out var _, out var _, default(CancellationToken));
		}

		/// <summary>
		/// True only when the server's active revision exactly equals the revision stored in the
		/// Modbus server configuration.
		/// </summary>
		private bool CheckConfigurationRevision(LantariaConfiguration configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException(JQRDQUXYTY.EISVXBWSWJ(13491));
			}
			return configuration.Revision == _modbusServerConfiguration.LantariaActiveConfigurationRevision;
		}

		/// <summary>
		/// Builds one asynchronous group at the configured update rate. It registers each mapping
		/// that has an entity id with its own AddLiveIdentifiers call, tagged with the current
		/// configuration revision. A failing mapping is logged and skipped, so one bad entity does
		/// not abort the group.
		/// </summary>
		private void CreateGroups()
		{
			if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
			{
				throw new InvalidOperationException(JQRDQUXYTY.EISVXBWSWJ(13477));
			}
			_liveProvider = _serverDataInterface.LiveDataProvider;
			_liveDataGroupId = _liveProvider.AddGroup();
			_liveProvider.ChangeAsynchronousMode(_liveDataGroupId, LiveDataMode.ASynchronous);
			_liveProvider.ChangeUpdateRate(_liveDataGroupId, (TimeSpan)_modbusServerConfiguration.UpdateRate);
			foreach (DataMapping item in from dm in _modbusServerConfiguration.DataMappings
				where dm.DataEntityIdentifierId.HasValue
				select dm)
			{
				try
				{
					if (item.DataEntityIdentifierId.HasValue)
					{
						LantariaDataEntityIdentifier[] items = new LantariaDataEntityIdentifier[1]
						{
							new LantariaDataEntityIdentifier(item.DataEntityIdentifierId.Value, _configuration.Revision)
						};
						_liveProvider.AddLiveIdentifiers(_liveDataGroupId, items);
						_logger.Debug(JQRDQUXYTY.EISVXBWSWJ(13464), item.DataEntityName, _modbusServerConfiguration.Name);
					}
				}
				catch (Exception ex)
				{
					_logger.Error(ex, JQRDQUXYTY.EISVXBWSWJ(12288), item.DataEntityName, _modbusServerConfiguration.Name);
				}
			}
		}

		/// <summary>
		/// Does nothing unless groups were created successfully. Otherwise it empties the group and
		/// re-adds every mapped entity under the new _configuration revision, then re-resolves
		/// scalar components against it.
		/// </summary>
		private void UpdateGroups()
		{
			if (_lastCreateGroupsTryWithRequest != EmitResult.Success)
			{
				return;
			}
			_liveProvider.ClearLiveIdentifiers(_liveDataGroupId);
			foreach (DataMapping item in from dm in _modbusServerConfiguration.DataMappings
				where dm.DataEntityIdentifierId.HasValue
				select dm)
			{
				try
				{
					if (item.DataEntityIdentifierId.HasValue)
					{
						LantariaDataEntityIdentifier[] items = new LantariaDataEntityIdentifier[1]
						{
							new LantariaDataEntityIdentifier(item.DataEntityIdentifierId.Value, _configuration.Revision)
						};
						_liveProvider.AddLiveIdentifiers(_liveDataGroupId, items);
					}
				}
				catch (Exception ex)
				{
					_logger.Error(ex, JQRDQUXYTY.EISVXBWSWJ(12398), item.DataEntityName, _modbusServerConfiguration.Name);
				}
			}
			SetScalarComponentsIntoDataMappings();
		}

		/// <summary>
		/// Throws when no provider was ever obtained. A failure of RemoveGroup itself is only
		/// logged, and the finally resets the group id either way.
		/// </summary>
		private void RemoveGroups()
		{
			if (_liveProvider == null)
			{
				throw new InvalidOperationException(JQRDQUXYTY.EISVXBWSWJ(12364));
			}
			try
			{
				_liveProvider.RemoveGroup(_liveDataGroupId);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, (string)null, Array.Empty<object>());
			}
			finally
			{
				_liveDataGroupId = Guid.Empty;
			}
		}

		private void StartGroups()
		{
			if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
			{
				throw new InvalidOperationException(JQRDQUXYTY.EISVXBWSWJ(12448));
			}
			// StartGroups adds this handler on every call and StopGroups removes it. They are
			// called in pairs, both in teardown and in OnActiveConfigurationChanged, so only one
			// subscription stays attached.
			_liveProvider.LiveDataReceived += OnLiveDataArrived;
			_liveProvider.TryStartLiveGroup(_liveDataGroupId);
		}

		private void StopGroups()
		{
			if (_serverDataInterface == null || !_serverDataInterface.IsConnected)
			{
				throw new InvalidOperationException(JQRDQUXYTY.EISVXBWSWJ(12419));
			}
			try
			{
				_liveProvider.TryStopLiveGroup(_liveDataGroupId);
				_liveProvider.LiveDataReceived -= OnLiveDataArrived;
			}
			catch (Exception ex)
			{
				_logger.Error(ex, (string)null, Array.Empty<object>());
			}
		}

		/// <summary>
		/// Forwards the received DataItems to DataArrived. Exceptions from subscribers are logged
		/// here so they do not propagate into the live provider's callback.
		/// </summary>
		private void OnLiveDataArrived(object sender, LiveDataReceivedEventArgs eventArgs)
		{
			if (this.DataArrived == null)
			{
				return;
			}
			try
			{
				this.DataArrived(this, new DataEventArgs(eventArgs.DataItems));
			}
			catch (Exception ex)
			{
				_logger.Error(ex, (string)null, Array.Empty<object>());
			}
		}
	}
}
