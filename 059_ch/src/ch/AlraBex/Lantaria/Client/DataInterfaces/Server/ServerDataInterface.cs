/*
 * Wraps one remote server as a data interface. It owns a single client connection, a
 * server-information channel over that connection, and per-domain providers that are built lazily
 * and are only handed out while the connection reports Connected. Connect makes one attempt to
 * resolve and connect; if that fails, it starts a background loop that retries every two seconds
 * until it connects or the instance is disposed. Status changes from the client connection become
 * ConnectedObjectConnectionState values and are raised on both the sub-interface event and the
 * public event. Disconnect disposes the providers and clears the connection's services before
 * disposing the connection itself, and Dispose cancels the search loop before doing so.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.DataManagement;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.DataManagement;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerInformation;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerManagement;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Status;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server
{
	/// <summary>
	/// Implementation of the server data interface as a client interface
	/// </summary>
	public abstract class ServerDataInterface : IServerDataInterface, ISubDataInterface
	{
		#region Private Fields

		/// <summary>
		/// Wait in milliseconds between failed resolve attempts in the search loop. The wait is on
		/// the stopping token's wait handle, so cancelling the token cuts it short.
		/// </summary>
		private const int MS_BETWEEN_SEARCH_TRIALS = 2000;
		/// <summary>
		/// Locks for the lazy creation of each provider. They are static, so each lock is shared by
		/// every instance of this class rather than kept per server.
		/// </summary>
		private static readonly object _configurationProviderLock = new object();
		private static readonly object _analysisParametersProviderLock = new object();
		private static readonly object _historicalDataProviderLock = new object();
		private static readonly object _liveDataProviderLock = new object();
		private static readonly object _eventsProviderLock = new object();
		private static readonly object _dataManagementProviderLock = new object();
		private static readonly object _statesProviderLock = new object();
		private static readonly object _accessRightsProviderLock = new object();
		private static readonly object _serverManagementProviderLock = new object();
		private static readonly Logger _logger = LoggerProvider.GetLogger("ServerDataInterface");
		/// <summary>
		/// Set only inside the search loop's task. It lets ConnectionState report Recovering while
		/// no client connection exists yet.
		/// </summary>
		private bool _isSearchingServer;
		/// <summary>
		/// Time the current search began, read from the environment clock. It is formatted into the
		/// "trying to connect since" message of the IDataInterface connection state.
		/// </summary>
		private DateTime _startSearchingDate;
		/// <summary>
		/// Each provider field is created on first access through its property while connected.
		/// Initialize resets it to null, and ClearProviders disposes it and then sets it to null.
		/// </summary>
		private ConfigurationProvider _configurationProvider;
		private AnalysisParametersProvider _analysisParametersProvider;
		private HistoricalData.HistoricalDataProvider _historicalDataProvider;
		private LiveData.LiveDataProvider _liveDataProvider;
		private EventsProvider _eventsProvider;
		private DataManagementProvider _dataManagementProvider;
		private StatesProvider _statesProvider;
		private AccessRightsProvider _accessRightsProvider;
		private ServerManagementProvider _serverManagementProvider;
		
		/// <summary>
		/// Cached instance name. It is filled by InstanceName on the first successful query or by
		/// HandleRestart, and stays null until one of these happens.
		/// </summary>
		private string _instanceName;
		/// <summary>
		/// Fetched from the server in Initialize and replaced by HandleTimezoneInfoChanged; null
		/// before Initialize has run.
		/// </summary>
		private TimeZoneInfo _timeZoneInfo;

		#endregion

		#region Protected Fields

		/// <summary>
		/// Cancelled only in Dispose. It ends the search loop and its waits and is also passed to
		/// the monitored task.
		/// </summary>
		protected readonly CancellationTokenSource StoppingCancellationTokenSource = new CancellationTokenSource();
		/// <summary>
		/// Null while no connection exists. CreateNewClientConnection refuses to replace a non-null
		/// value, and DisposeClientConnection sets it back to null.
		/// </summary>
		protected ClientConnection<IServerInformationService> _clientConnection;
		/// <summary>
		/// Created in Initialize over the current client connection; ClearProviders disposes it and
		/// sets it to null.
		/// </summary>
		protected ServerInformationProvider _serverInformationService;

		#endregion

		#region Constructors and Destructor

		protected ServerDataInterface()
		{
			// Each instance gets a new id. Equality ignores it and compares Identifier instead.
			UniqueId = Guid.NewGuid();
		}

		#endregion

		#region Properties

		public abstract Host Host { get; }
		public abstract IEnumerable<System.Net.EndPoint> EndPoints { get; }
		public abstract string Version { get; }
		public abstract bool IsLocal { get; }
		public abstract ServerIdentifier Identifier { get; }

		/// <summary>
		/// Set by subclasses and cleared by ClearResolveInformation, so the next Connect or search
		/// pass resolves again.
		/// </summary>
		protected bool IsResolved { get; set; }

		/// <summary>
		/// Current onboard server interface, i.e. supported by that instance of the onboard server
		/// </summary>
		protected Version InterfaceCurrentVersion => GrpcConstants.SERVER_COMMUNICATION_INTERFACE_VERSION;

		/// <summary>
		/// Gets the sub connected objects of the server data interface
		/// </summary>
		public IEnumerable<ISubDataInterface> SubConnectedObjects
		{
			// A server data interface is its own single sub-object, so this collection always
			// holds exactly this instance.
			get { return new[] { this }; }
		}

		#endregion

		#region Abstract methods

		public abstract void ReadXml(XmlReader reader);

		public abstract void WriteXml(XmlWriter writer, string projectName);

		/// <summary>
		/// Subclass hooks: ResolveInternally finds the endpoint and TryConnect opens the
		/// connection. Both return false on failure, and Connect and the search loop treat false as
		/// a reason to retry.
		/// </summary>
		protected abstract bool TryConnect();
		protected abstract bool ResolveInternally();
		public abstract event EventHandler<DataInterfaceIdentifierChangedEventArgs> DataInterfaceIdentifierChanged;

		#endregion

		#region Events

		/// <summary>
		/// Backing event for the explicit IConnectedObject&lt;ISubDataInterface&gt; event; it is
		/// raised with the same state as ConnectionStateChanged.
		/// </summary>
		event EventHandler<ISubDataInterface, EventArgs<ConnectedObjectConnectionState>> SubDataInterfaceConnectionStateChanged;

		/// <summary>
		/// Invoked when state of the object changes.
		/// </summary>
		/// <remarks>Revealled by IConnectedObject.</remarks>
		public event EventHandler<IDataInterface, EventArgs<ConnectedObjectConnectionState>> ConnectionStateChanged;

		/// <summary>
		/// Invoked when state of the object changes.
		/// </summary>
		/// <remarks>Revealled by IConnectedObject. Tranfer the event form the object instance to a ISubConnectedObject instance</remarks>
		event EventHandler<ISubDataInterface, EventArgs<ConnectedObjectConnectionState>> IConnectedObject<ISubDataInterface>.ConnectionStateChanged
		{
			add { SubDataInterfaceConnectionStateChanged += value; }
			remove { SubDataInterfaceConnectionStateChanged -= value; }
		}

		/// <summary>
		/// Notifies when the sub object state changes.
		/// </summary>
		/// <remarks>Revealled by IMultiConnectedObject.</remarks>
		public event EventHandler<IDataInterface, EventArgs<ISubDataInterface, ConnectedObjectConnectionState>> SubObjectConnectionStateChanged;

		/// <summary>
		/// Gets fired when the server has updated itself.
		/// </summary>
		public event EventHandler<IServerDataInterface, EventArgs> Updated;

		/// <summary>
		/// Notifies when the timeZoneInfo has changed
		/// </summary>
		public event EventHandler TimeZoneInfoChanged;

		#endregion

		/// <summary>
		/// Acts only in the Disconnected state; calls made while connected, or while the search
		/// loop reports Recovering, are logged and ignored. Because &amp;&amp; binds tighter than
		/// ||, the condition reads (not resolved and resolving fails) or connecting fails, so
		/// resolution is skipped when IsResolved is already true. On failure, listeners hear
		/// Disconnected and the background search starts; no exception is thrown.
		/// </summary>
		public void Connect()
		{
			if (ConnectionState == ConnectedObjectConnectionState.Disconnected)
			{
				if (!IsResolved && !ResolveInternally() || !TryConnect())
				{
					NotifyConnectionStateChanged(ConnectedObjectConnectionState.Disconnected);
					EnterSearchAndConnectMode();
				}
			}
			else
			{
				_logger.Debug("Object is already connected");
			}
		}

		/// <summary>
		/// Errors while disposing providers are logged rather than rethrown, so the connection is
		/// still disposed afterwards. Providers go first because they are built on the connection.
		/// </summary>
		public void Disconnect()
		{
			try
			{
				ClearProviders();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error on ServerDataInterface.Disconnect");
			}

			DisposeClientConnection();
		}

		/// <summary>
		/// Returns false without any network call when the version is not compatible. Otherwise a
		/// version query serves as a liveness probe, and any exception, including one from a null
		/// information service, yields false.
		/// </summary>
		public bool CheckConnection()
		{
			if (IsVersionCompatible)
			{
				try
				{
					_serverInformationService.GetInformalVersion();
					return true;
				}
				catch (Exception)
				{
					// ignored
					return false;
				}
			}

			return false;
		}

		public bool IsReachable()
		{
			return CheckConnection();
		}

		/// <summary>
		/// A server interface has no updater and never reports that an update is required.
		/// </summary>
		IBackgroundWorker IDataInterface.GetUpdater()
		{
			return null;
		}

		bool IDataInterface.IsUpdateRequired(out bool isDataRepositoryTooRecent)
		{
			isDataRepositoryTooRecent = false;
			return false;
		}

		public virtual XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Cancelling first stops a running search loop, so it does not reconnect after Disconnect
		/// has torn the connection down.
		/// </summary>
		public virtual void Dispose()
		{
			StoppingCancellationTokenSource.Cancel();
			Disconnect();
		}

		/// <summary>
		/// Picks the concrete subclass from the runtime type of the identifier. Any other
		/// identifier type, and also null, matches no case and ends in NotSupportedException.
		/// </summary>
		public static ServerDataInterface Instantiate(ServerIdentifier identifier)
		{
			switch (identifier)
			{
				case DiscoveredServerIdentifier discoveredServerIdentifier:
					return new DiscoveredServerDataInterface(discoveredServerIdentifier);
				case SpecifiedServerIdentifier specifiedServerIdentifier:
					return new SpecifiedServerDataInterface(specifiedServerIdentifier);
			}
			throw new NotSupportedException();
		}

		public static ServerDataInterface InstantiateLocalServer(IDataRepositoryIdentifier identifier)
		{
			DataRepositoryProvider.GetDataRepository(identifier, out var dataRepository, new DataRepositoryOptions() { MetaDataOnlyAccess = true });

			if (!(dataRepository is IServerDataRepository))
				throw new ArgumentException($"DataRepository is not {nameof(IServerDataRepository)}");

			// The repository is disposed on leaving this block, both when the interface is
			// returned and when the missing-configuration exception is thrown.
			using (dataRepository)
			{
				if (RunningServerConfiguration.TryLoad(dataRepository, out var runningServerConfiguration))
				{
					return Instantiate(new SpecifiedServerIdentifier(
						IPAddress.Loopback.ToString(),
						runningServerConfiguration.UsedTcpIpPort));
				}
				else
				{
					throw new InvalidOperationException($"Can't find running Server information for {identifier} in the data repository.  Possibly the server crashed at startup. Redeploy to get a new runtime environment. ");
				}
			}
		}

		#region Equality

		/// <summary>
		/// Two interfaces are equal when their identifiers are equal. GetHashCode uses the same
		/// identifier, so equality and hashing agree.
		/// </summary>
		public bool Equals(IServerDataInterface other)
		{
			return other != null && Equals(Identifier, other.Identifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IServerDataInterface);
		}

		public override int GetHashCode()
		{
			return Identifier.GetHashCode();
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Runs subclass resolution once and discards the result; Connect is the method that reacts
		/// to failure.
		/// </summary>
		public void Resolve()
		{
			ResolveInternally();
		}

		/// <summary>
		/// Only one connection may exist at a time, so DisposeClientConnection must run first.
		/// Initialize runs before the status handler is attached, and the current status is pushed
		/// once by hand so that listeners see the starting state although no change event has
		/// fired.
		/// </summary>
		protected void CreateNewClientConnection(ServerIdentifier identifier, IPEndPoint endpoint)
		{
			if (_clientConnection != null)
			{
				throw new InvalidOperationException("A connection was already created.  Dispose previous connection first");
			}

			_clientConnection = new ClientConnection<IServerInformationService>(endpoint.Address, (ushort)endpoint.Port, identifier.DisplayedName);
			Initialize();
			NotifyConnectionStatus(_clientConnection.ConnectionStatus);
			_clientConnection.ConnectionStatusChanged += HandleClientConnectionStatusChanged;

			//only local connection should log IP address
			_logger.Debug("ClientConnection created with IP address: {0}", Connection.Host.LocalHost);
		}

		/// <summary>
		/// Does nothing when no connection exists yet.
		/// </summary>
		protected void InformClientConnectionEndpointChange(IPEndPoint endpoint)
		{
			_clientConnection?.HandleEndPointChange(endpoint);
		}

		/// <summary>
		/// Runs on a monitored background task. The outer loop clears the resolve state; the inner
		/// loop then retries ResolveInternally every MS_BETWEEN_SEARCH_TRIALS until it succeeds or
		/// the token is cancelled. After that the outer loop tries TryConnect and confirms with
		/// CheckConnection, and repeats the whole pass if either fails. Example: three failed
		/// resolves put the first connect attempt about six seconds after the start.
		/// </summary>
		protected void EnterSearchAndConnectMode()
		{
			MonitoredTask.ExecuteTask(
				() =>
				{
					_isSearchingServer = true;
					_startSearchingDate = LantariaEnvironment.Instance.Now;
					var connected = false;
					do
					{
						ClearResolveInformation();
						var found = false;
						do
						{
							if (ResolveInternally())
							{
								found = true;
							}
							else
							{
								StoppingCancellationTokenSource.Token.WaitHandle.WaitOne(MS_BETWEEN_SEARCH_TRIALS);
							}
						} while (!found && !StoppingCancellationTokenSource.Token.IsCancellationRequested);

						if (TryConnect() && CheckConnection())
						{
							connected = true;
						}
					} while (!connected && !StoppingCancellationTokenSource.Token.IsCancellationRequested);

					// Reached both after a successful connection and after cancellation, so the
					// Recovering report without a connection ends in either case.
					_isSearchingServer = false;
					_logger.Information("Fout to search a server.  Stop serching.");

				}, StoppingCancellationTokenSource.Token, "Enter Server Data Interface Search And Connect Mode");
		}

		#endregion

		#region Protected Virtual Methods

		/// <summary>
		/// Subclasses override this to drop their own resolved data; the base class only resets the
		/// flag.
		/// </summary>
		protected virtual void ClearResolveInformation()
		{
			IsResolved = false;
		}

		/// <summary>
		/// Uses the client connection directly, so it expects a connection to exist when called.
		/// </summary>
		protected virtual void HandleServerRestart(string instanceName)
		{
			_clientConnection.HandleServerCertificateCaChanged(instanceName);
		}

		#endregion

		#region Protected helpers

		/// <summary>
		/// Unsubscribes before disposing, so status changes raised during disposal are not turned
		/// into state notifications. It then clears the resolve information, so the next Connect
		/// resolves again.
		/// </summary>
		protected void DisposeClientConnection()
		{
			if (_clientConnection != null)
			{
				_clientConnection.ConnectionStatusChanged -= HandleClientConnectionStatusChanged;
				_clientConnection?.Dispose();
				_clientConnection = null;
			}

			ClearResolveInformation();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Nulls every provider field without disposing it, so providers bound to an earlier
		/// connection are rebuilt lazily on next access. It then builds the information service,
		/// opens the connection, and only after that fetches the server time zone over it.
		/// </summary>
		protected void Initialize()
		{
			_accessRightsProvider = null;
			_configurationProvider = null;
			_analysisParametersProvider = null;
			_dataManagementProvider = null;
			_historicalDataProvider = null;
			_liveDataProvider = null;
			_eventsProvider = null;
			_statesProvider = null;
			_serverManagementProvider = null;
			_eventsProvider = null;
			_serverInformationService = new ServerInformationProvider(_clientConnection, this);

			_clientConnection.InitializeConnection();

			_timeZoneInfo = _serverInformationService.GetTimeZoneInfo();
		}

		protected void NotifyUpdated()
		{
			Updated?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Forwards the event's Data2 status; Data1 is not used.
		/// </summary>
		private void HandleClientConnectionStatusChanged(object sender, EventArgs<ConnectionStatus, ConnectionStatus> e)
		{
			NotifyConnectionStatus(e.Data2);
		}

		/// <summary>
		/// Maps a connection status to an object state. On Connected, the configuration provider is
		/// created if needed and told the configuration changed before listeners hear Connected. On
		/// Recovering, the search loop starts before Recovering is announced. Unknown values throw.
		/// </summary>
		private void NotifyConnectionStatus(ConnectionStatus clientConnectionConnectionStatus)
		{
			switch (clientConnectionConnectionStatus)
			{
				case ConnectionStatus.Disconnected:
					NotifyConnectionStateChanged(ConnectedObjectConnectionState.Disconnected);
					break;
				case ConnectionStatus.Connected:
					ConfigurationProvider.HandleConfigurationChanged();
					NotifyConnectionStateChanged(ConnectedObjectConnectionState.Connected);
					break;
				case ConnectionStatus.Recovering:
					EnterSearchAndConnectMode();
					NotifyConnectionStateChanged(ConnectedObjectConnectionState.Recovering);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Disposes each provider on its own, logging a failure and going on, so one failing
		/// provider does not stop the rest; each field is nulled even when its Dispose threw. The
		/// connection's services are then cleared while the connection itself is kept for
		/// DisposeClientConnection, and the information service is disposed last.
		/// </summary>
		private void ClearProviders()
		{
			if (_accessRightsProvider != null)
			{
				try
				{
					_accessRightsProvider.Dispose();
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Error on Dispose _accessRightsProvider");
				}
				_accessRightsProvider = null;
			}

			if (_configurationProvider != null)
			{
				try
				{
					_configurationProvider.Dispose();
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Error on Dispose _configurationProvider");
				}
				_configurationProvider = null;
			}

			if (_analysisParametersProvider != null)
			{
				try
				{
					_analysisParametersProvider.Dispose();
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Error on Dispose _analysisParametersProvider");
				}
				_analysisParametersProvider = null;
			}

			if (_historicalDataProvider != null)
			{
				try
				{
					_historicalDataProvider.Dispose();
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Error on Dispose _historicalDataProvider");
				}
				_historicalDataProvider = null;
			}

			if (_liveDataProvider != null)
			{
				try
				{
					_liveDataProvider.Dispose();
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Error on Dispose _liveDataProvider");
				}
				_liveDataProvider = null;
			}

			if (_eventsProvider != null)
			{
				try
				{
					_eventsProvider.Dispose();
				}
				catch (Exception ex)

				{
					_logger.Error(ex, "Error on Dispose _eventsProvider");
				}
				_eventsProvider = null;
			}

			if (_statesProvider != null)
			{
				try
				{
					_statesProvider.Dispose();
				}
				catch (Exception ex)

				{
					_logger.Error(ex, "Error on Dispose _statesProvider");
				}
				_statesProvider = null;
			}

			if (_dataManagementProvider != null)
			{
				try
				{
					_dataManagementProvider.Dispose();
				}
				catch (Exception ex)

				{
					_logger.Error(ex, "Error on Dispose _dataManagementProvider");
				}
				_dataManagementProvider = null;
			}

			if (_serverManagementProvider != null)
			{
				try
				{
					_serverManagementProvider.Dispose();
				}
				catch (Exception ex)

				{
					_logger.Error(ex, "Error on Dispose _serverManagementProvider");
				}
				_serverManagementProvider = null;
			}

			if (_clientConnection != null)
			{
				try
				{
					_clientConnection.ClearServices();
				}
				catch (Exception ex)

				{
					_logger.Error(ex, "Error on ClientConnection ClearServices");
				}
			}

			if (_serverInformationService != null)
			{
				try
				{
					_serverInformationService.Dispose();
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Error on Dispose _serverInformationService");
				}
				_serverInformationService = null;
			}
		}

		/// <summary>
		/// Stores the new zone before raising the event, so handlers reading
		/// IDataInterface.TimeZoneInfo see the new value.
		/// </summary>
		public void HandleTimezoneInfoChanged(TimeZoneInfo timeZoneInfo)
		{
			_timeZoneInfo = timeZoneInfo;
			TimeZoneInfoChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Caches the given name, so InstanceName returns it without a server query, and then runs
		/// the overridable restart handling.
		/// </summary>
		public void HandleRestart(string instanceName)
		{
			_instanceName = instanceName;
			HandleServerRestart(instanceName);
		}

		/// <summary>
		/// The same state goes to the sub-interface event first and to the public event second.
		/// </summary>
		private void NotifyConnectionStateChanged(ConnectedObjectConnectionState state)
		{
			//sub object
			SubDataInterfaceConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(state));

			//self
			ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(state));
		}

		#endregion

		#region IConnectedObject Members

		public Guid UniqueId { get; }

		public DataInterfaceType Type
		{
			// Taken from a static member of ServerIdentifier, so it is the same for every
			// instance.
			get { return ServerIdentifier.DataInterfaceType; }
		}

		public string Name
		{
			get { return Properties.Resources.DataInterfaceName; }
		}

		/// <summary>
		/// Both accessors go to the server through the information service on each use; nothing is
		/// cached here.
		/// </summary>
		public LantariaConfigurationIdentifier ConfigurationIdentifier
		{
			get => _serverInformationService.GetConfigurationIdentifier();
			set => _serverInformationService.SetConfigurationIdentifier(value);
		}

		/// <summary>
		/// Empty unless the host has a name and at least one address.
		/// </summary>
		public string Location
		{
			get
			{
				if (Host.Name != null && Host.Addresses != null && Host.Addresses.Any())
				{
					return Host.ToHumanReadeableString();
				}
				return string.Empty;
			}
		}

		public string DisplayName { get { return ConnectionName; } }

		public virtual string ConnectionName { get { return InstanceName; } }

		/// <summary>
		/// Without a connection, the state is Recovering while the search loop runs and
		/// Disconnected otherwise. With a connection, its status maps directly, and unknown values
		/// throw.
		/// </summary>
		public ConnectedObjectConnectionState ConnectionState
		{
			get
			{
				if (_clientConnection == null)
				{
					return _isSearchingServer ? ConnectedObjectConnectionState.Recovering : ConnectedObjectConnectionState.Disconnected;
				}
				switch (_clientConnection.ConnectionStatus)
				{
					case ConnectionStatus.Disconnected:
						return ConnectedObjectConnectionState.Disconnected;
					case ConnectionStatus.Connected:
						return ConnectedObjectConnectionState.Connected;
					case ConnectionStatus.Recovering:
						return ConnectedObjectConnectionState.Recovering;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// False when there is no connection.
		/// </summary>
		public bool IsConnected => _clientConnection?.ConnectionStatus == ConnectionStatus.Connected;

		/// <summary>
		/// Same mapping as ConnectionState, with a localized message added; the Recovering messages
		/// include _startSearchingDate.
		/// </summary>
		ConnectionState IDataInterface.ConnectionState
		{
			get
			{
				if (_clientConnection == null)
				{
					return _isSearchingServer ?
						new ConnectionState(ConnectedObjectConnectionState.Recovering, string.Format(CommonResources.DataInterface_ConnectionState_TryingToConnectSince, _startSearchingDate)) :
						new ConnectionState(ConnectedObjectConnectionState.Disconnected, CommonResources.DataInterface_ConnectionState_Disconnected);
				}
				switch (_clientConnection.ConnectionStatus)
				{
					case ConnectionStatus.Disconnected:
						return new ConnectionState(ConnectedObjectConnectionState.Disconnected, CommonResources.DataInterface_ConnectionState_Disconnected);
					case ConnectionStatus.Connected:
						return new ConnectionState(ConnectedObjectConnectionState.Connected, CommonResources.DataInterface_ConnectionState_ConnectedToServer);
					case ConnectionStatus.Recovering:
						return new ConnectionState(ConnectedObjectConnectionState.Recovering, string.Format(CommonResources.DataInterface_ConnectionState_TryingToConnectSince, _startSearchingDate));
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		IDataInterfaceIdentifier IDataInterface.Identifier => Identifier;

		/// <summary>
		/// Returns the cached name when one is set. Otherwise it queries the server only if the
		/// information service exists and is connected, and caches the answer. Without a
		/// connection, or when the query throws, it returns Identifier.DisplayedName without
		/// caching, so a later call tries again.
		/// </summary>
		public virtual string InstanceName
		{
			get
			{
				if (_instanceName == null)
				{
					if (_serverInformationService == null || !_serverInformationService.IsConnected)
					{
						return Identifier.DisplayedName;
					}
					try
					{
						_instanceName = _serverInformationService.GetInstanceName();
					}
					catch (Exception)
					{
						return Identifier.DisplayedName;
					}
				}

				return _instanceName;
			}
		}

		/// <summary>
		/// Reads the active configuration through ConfigurationProvider and discards both out
		/// values.
		/// </summary>
		public IConfigurationNode ActiveConfiguration => ConfigurationProvider.GetActiveConfiguration(out _, out _);

		/// <summary>
		/// Returns null unless the connection is Connected. The null check runs under the lock, so
		/// concurrent first accesses build a single provider. The other provider properties below
		/// follow the same pattern.
		/// </summary>
		public ConfigurationProvider ConfigurationProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_configurationProviderLock)
					{
						if (_configurationProvider == null)
							_configurationProvider = new ConfigurationProvider(_clientConnection, this);
					}
					return _configurationProvider;
				}

				return null;
			}
		}

		IConfigurationProvider IDataInterface.ConfigurationProvider => ConfigurationProvider;

		public IAnalysisParametersProvider AnalysisParametersProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_analysisParametersProviderLock)
					{
						if (_analysisParametersProvider == null)
							_analysisParametersProvider = new AnalysisParametersProvider(_clientConnection);
					}
					return _analysisParametersProvider;
				}
				return null;
			}
		}

		public ILiveDataProvider LiveDataProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_liveDataProviderLock)
					{
						if (_liveDataProvider == null)
							_liveDataProvider = new LiveData.LiveDataProvider(_clientConnection, this);
					}
					return _liveDataProvider;
				}
				return null;
			}
		}

		public IHistoricalDataProvider HistoricalDataProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_historicalDataProviderLock)
					{
						if (_historicalDataProvider == null)
							_historicalDataProvider = new HistoricalData.HistoricalDataProvider(_clientConnection, this);
					}
					return _historicalDataProvider;
				}
				return null;
			}
		}

		public const bool IS_LIVE_DATA_SUPPORTED = true;

		public IEventsProvider EventsProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_eventsProviderLock)
					{
						if (_eventsProvider == null)
							_eventsProvider = new EventsProvider(_clientConnection, this);
					}
					return _eventsProvider;
				}
				return null;
			}
		}

		public IDataManagementProvider DataManagementProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_dataManagementProviderLock)
					{
						if (_dataManagementProvider == null)
							_dataManagementProvider = new DataManagementProvider(_clientConnection);
					}
					return _dataManagementProvider;
				}
				return null;
			}
		}

		/// <summary>
		/// These constants fix which capabilities this interface reports.
		/// </summary>
		public bool IsEventsSupported { get { return IS_EVENTS_SUPPORTED; } }
		internal const bool IS_EVENTS_SUPPORTED = true;

		/// <summary>
		/// The getter always throws, which matches IS_COMMANDS_SUPPORTED being false.
		/// </summary>
		public ICommandsProvider CommandProvider { get { throw new NotSupportedException($"{nameof(CommandProvider)} is not supported"); } }
		public bool IsCommandSupported { get { return IS_COMMANDS_SUPPORTED; } }
		internal const bool IS_COMMANDS_SUPPORTED = false;

		public IStatesProvider StatesProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_statesProviderLock)
					{
						if (_statesProvider == null)
							_statesProvider = new StatesProvider(_clientConnection, this);
					}
					return _statesProvider;
				}
				return null;
			}
		}

		public bool IsStatesSupported { get { return IS_STATES_SUPPORTED; } }
		internal const bool IS_STATES_SUPPORTED = true;

		/// <summary>
		/// Status is not offered: the provider is null and IS_STATUS_SUPPORTED is false.
		/// </summary>
		public IStatusProvider StatusProvider { get { return null; } }
		public bool IsStatusSupported { get { return IS_STATUS_SUPPORTED; } }
		internal const bool IS_STATUS_SUPPORTED = false;

		/// <summary>
		/// Any failure while querying the server yields DataSupport.Unknown instead of an exception.
		/// The same holds with no client connection.
		/// </summary>
		public DataSupport LiveDataSupport
		{
			get
			{
				if (_clientConnection != null)
				{
					try
					{
						return _serverInformationService.GetLiveDataSupport();
					}
					catch (Exception)
					{
						return DataSupport.Unknown;
					}
				}
				return DataSupport.Unknown;
			}
		}

		/// <summary>
		/// Same pattern as LiveDataSupport: Unknown when there is no connection or when the query
		/// throws.
		/// </summary>
		public DataSupport HistoricalDataSupport
		{
			get
			{
				if (_clientConnection != null)
				{
					try
					{
						return _serverInformationService.GetHistoricalDataSupport();
					}
					catch (Exception)
					{
						return DataSupport.Unknown;
					}
				}
				return DataSupport.Unknown;
			}
		}

		/// <summary>
		/// Guards on the information service instead of the client connection; otherwise the same
		/// as the other support properties.
		/// </summary>
		public DataSupport StaticDataSupport
		{
			get
			{
				if (_serverInformationService != null)
				{
					try
					{
						return _serverInformationService.GetStaticDataSupport();
					}
					catch (Exception)
					{
						return DataSupport.Unknown;
					}
				}
				return DataSupport.Unknown;
			}
		}

		public DataSupport DynamicDataSupport
		{
			get
			{
				if (_clientConnection != null)
				{
					try
					{
						return _serverInformationService.GetDynamicDataSupport();
					}
					catch (Exception)
					{
						return DataSupport.Unknown;
					}
				}
				return DataSupport.Unknown;
			}
		}

		/// <summary>
		/// Null until Initialize has run; later changes arrive through HandleTimezoneInfoChanged.
		/// </summary>
		TimeZoneInfo IDataInterface.TimeZoneInfo
		{
			get { return _timeZoneInfo; }
		}

		/// <summary>
		/// Same lazy, lock-guarded pattern; the provider is built on the first access while
		/// connected.
		/// </summary>
		public IAccessRightsProvider AccessRightsProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_accessRightsProviderLock)
					{
						// Hack : must be here to start background refresh 
						if (_accessRightsProvider == null)
							_accessRightsProvider = new AccessRightsProvider(_clientConnection);
					}
					return _accessRightsProvider;
				}
				return null;
			}
		}

		public abstract bool IsVersionCompatible { get; }

		bool IDataInterface.IsAccessRightsSupported { get { return IS_ACCESS_RIGHTS_SUPPORTED; } }

		internal const bool IS_ACCESS_RIGHTS_SUPPORTED = true;

		/// <summary>
		/// Same lazy, lock-guarded pattern; after ClearProviders, a later access while connected
		/// builds a new instance.
		/// </summary>
		public IServerManagementProvider ServerManagementProvider
		{
			get
			{
				if (_clientConnection?.ConnectionStatus == ConnectionStatus.Connected)
				{
					lock (_serverManagementProviderLock)
					{
						// Hack : must be here to start background refresh
						if (_serverManagementProvider == null)
							_serverManagementProvider = new ServerManagementProvider(_clientConnection);
					}
					return _serverManagementProvider;
				}
				return null;
			}
		}

		#endregion
	}
}
