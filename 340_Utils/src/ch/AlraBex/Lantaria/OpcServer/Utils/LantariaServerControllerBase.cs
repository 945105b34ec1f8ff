/*
 * Wraps a server data interface for one server identifier and turns its connection and
 * active-configuration notifications into plain events. Subclasses implement the connected and
 * disconnecting hooks. Callers connect with TryConnect, stop with Disconnect and release with
 * Dispose. The active-configuration handler is attached after each successful connect and each
 * recovery, and it is always removed first so it is attached at most once.
 */
using System;
using System.Threading;

using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Connectivity;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	public abstract class LantariaServerControllerBase : IDisposable
	{
		#region Events

		public event EventHandler ConnectionLost;
		public event EventHandler ConnectionRecovered;
		public event EventHandler ConfigurationChanged;

		#endregion Events

		#region Properties

		protected ServerDataInterface ServerDataInterface => _serverDataInterface;

		public ServerIdentifier ServerIdentifier => _serverDataInterface.Identifier;

		#endregion

		#region Constructors

		protected LantariaServerControllerBase(ServerIdentifier serverIdentifier)
		{
			if (serverIdentifier is null)
			{
				throw new ArgumentNullException(nameof(serverIdentifier));
			}

			// The connection-state handler is attached here for the object's whole lifetime and is
			// detached only in Dispose.
			_serverDataInterface = ServerDataInterface.Instantiate(serverIdentifier);

			_serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
		}

		#endregion Constructors

		#region Methods

		#region Public Methods

		/// <summary>
		/// Returns false instead of throwing. Any failure in Connect or in the subclass hook is
		/// logged, and the configuration handler is then not attached.
		/// </summary>
		public bool TryConnect()
		{
			try
			{
				_serverDataInterface.Connect();

				HandleServerConnected();

				// Removing before adding keeps a single subscription when TryConnect is called
				// again, or when a recovery has already attached the handler.
				_serverDataInterface.ConfigurationProvider.ActiveConfigurationChanged -=
					OnServerDataInterfaceActiveConfigurationChanged;
				_serverDataInterface.ConfigurationProvider.ActiveConfigurationChanged +=
					OnServerDataInterfaceActiveConfigurationChanged;

				return true;
			}
			catch (Exception exc)
			{
				_logger.Error(exc, "Connect Failed!");
				return false;
			}
		}

		public void Disconnect()
		{
			// The subclass hook runs while the interface is still connected, before configuration
			// notifications stop.
			HandleServerDisconnecting();

			_serverDataInterface.ConfigurationProvider.ActiveConfigurationChanged -=
				OnServerDataInterfaceActiveConfigurationChanged;

			_serverDataInterface?.Disconnect();
		}

		public LantariaConfiguration GetActiveConfiguration()
		{
			// The two out values are discarded and the call cannot be cancelled.
			return _serverDataInterface.ConfigurationProvider.GetActiveConfiguration(out _,
				out _, CancellationToken.None);
		}

		public virtual void Dispose()
		{
			if (_serverDataInterface is not null)
			{
				// Detaching before disposing stops state notifications from reaching this object
				// after it is released.
				_serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;

				_serverDataInterface.Dispose();

				_serverDataInterface = null;
			}
		}

		#endregion Public Methods

		#region Non Public Methods

		protected abstract void HandleServerConnected();

		protected abstract void HandleServerDisconnecting();

		protected virtual void HandleConnectionLost()
		{
			ConnectionLost?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Re-attaches the configuration handler, since a reconnect may have happened without
		/// TryConnect, then raises ConnectionRecovered.
		/// </summary>
		protected virtual void HandleConnectionRecovered()
		{
			_serverDataInterface.ConfigurationProvider.ActiveConfigurationChanged -=
				OnServerDataInterfaceActiveConfigurationChanged;
			_serverDataInterface.ConfigurationProvider.ActiveConfigurationChanged +=
				OnServerDataInterfaceActiveConfigurationChanged;

			ConnectionRecovered?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Events handlers

		private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender,
			EventArgs<ConnectedObjectConnectionState> args)
		{
			// Both a clean disconnect and a broken connection are reported as ConnectionLost;
			// other states are ignored.
			switch (args.Data)
			{
				case ConnectedObjectConnectionState.Disconnected:
				case ConnectedObjectConnectionState.ConnectionBroken:
					HandleConnectionLost();
					break;

				case ConnectedObjectConnectionState.Connected:
					HandleConnectionRecovered();
					break;
			}
		}

		private void OnServerDataInterfaceActiveConfigurationChanged(IConfigurationProvider sender,
			EventArgs<LantariaConfigurationVersionInfo> args)
		{
			// The version info is dropped, so listeners must call GetActiveConfiguration to read
			// the new configuration.
			ConfigurationChanged?.Invoke(this, EventArgs.Empty);
		}
		#endregion

		#endregion Methods

		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LantariaServerControllerBase));

		private ServerDataInterface _serverDataInterface;

		#endregion
	}
}
