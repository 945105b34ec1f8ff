/*
 * Wraps the server information service. Most calls pass straight through to the service and unwrap
 * a single field of the reply. The four data support answers are cached after the first query and
 * cleared on Connect, on Disconnect and whenever the ServerDataInterface reports Connected. Server
 * restart and time zone change notifications reach the ServerDataInterface through
 * ExecuteClientMethodSafelyAsync. Each subscription uses an identifier made once per provider, so
 * the unsubscribe calls name the same subscriptions.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerInformation
{
  public class ServerInformationProvider : BaseProvider<IServerInformationService, IServerInformationService>
  {
    private readonly ServerDataInterface _serverDataInterface;

    /// <summary>
    /// Fixed for the provider's lifetime, so UnsubscribeFromServerNotifications refers to the
    /// subscription made earlier.
    /// </summary>
    private readonly SubscriptionsIdentifier _serverRestartSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
    private readonly SubscriptionsIdentifier _serverTimezoneInfoChangeSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
    /// <summary>
    /// Null means not fetched since the last ClearDataSupport.
    /// </summary>
    private DataSupport? _liveDataSupport;
    private DataSupport? _historicalDataSupport;
    private DataSupport? _staticDataSupport;
    private DataSupport? _dynamicDataSupport;

    public ServerInformationProvider(ClientConnection<IServerInformationService> clientConnection, ServerDataInterface serverDataInterface) :
      base(clientConnection)
    {
      _serverDataInterface = serverDataInterface;
      // The handler is removed again in Dispose.
      _serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
    }

    public string GetInformalVersion()
    {
      return Service.GetInformalVersion().InformalVersion;
    }

    public Version GetInterfaceVersion()
    {
      return Service.GetInterfaceVersion().InterfaceVersion;
    }

    public DataSupport GetLiveDataSupport()
    {
      // Only the first call after a clear queries the server; for example, two calls in a row make
      // one service request.
      if (!_liveDataSupport.HasValue)
      {
        _liveDataSupport = Service.GetLiveDataSupport().DataSupport;
      }
      return _liveDataSupport.Value;
    }

    public DataSupport GetHistoricalDataSupport()
    {
      if (!_historicalDataSupport.HasValue)
      {
        _historicalDataSupport = Service.GetHistoricalDataSupport().DataSupport;
      }
      return _historicalDataSupport.Value;
    }

    public DataSupport GetStaticDataSupport()
    {
      if (!_staticDataSupport.HasValue)
      {
        _staticDataSupport = Service.GetStaticDataSupport().DataSupport;
      }
      return _staticDataSupport.Value;
    }

    public DataSupport GetDynamicDataSupport()
    {
      if (!_dynamicDataSupport.HasValue)
      {
        _dynamicDataSupport = Service.GetDynamicDataSupport().DataSupport;
      }
      return _dynamicDataSupport.Value;
    }

    public void Connect(string clientApplicationName, string username)
    {
      // Cleared before connecting, so answers cached in an earlier session are not reused.
      ClearDataSupport();
      Service.Connect(new ConnectRequest(clientApplicationName, username));
    }

    public void Disconnect()
    {
      Service.Disconnect();
      // Values fetched during the session are dropped, so the next session queries them again.
      ClearDataSupport();
    }

    public bool IsAuthorizedClient(string clientApplicationName, string userName)
    {
      return Service.IsAuthorizedClient(new IsAuthorizedClientRequest(clientApplicationName, userName)).IsAuthorized;
    }

    public TimeZoneInfo GetTimeZoneInfo()
    {
      return Service.GetTimeZoneInfo().TimeZoneInfo;
    }

    public LantariaConfigurationIdentifier GetConfigurationIdentifier()
    {
      return Service.GetConfigurationIdentifier().ConfigurationIdentifier;
    }

    public void SetConfigurationIdentifier(LantariaConfigurationIdentifier identifier)
    {
      Service.SetConfigurationIdentifier(new SetConfigurationIdentifierRequest(identifier));
    }

    public string GetInstanceName()
    {
      return Service.GetInstanceName().InstanceName;
    }

    public override void Dispose()
    {
      base.Dispose();
      // The base class is disposed first, and then the connection handler is detached.
      _serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
    }

    protected override void SubscribeToServerNotifications()
    {
      // The same default context goes to both the subscribe call and its handler.
      var callContext = default(CallContext);

      NotificationsHandler<ServerRestartNotification>.HandleNotificationsAsync(Service.SubscribeToServerRestart(_serverRestartSubscriptionsIdentifier, callContext),
        HandleServerRestart,
        callContext
      );

      NotificationsHandler<ServerTimezoneInfoChangeNotification>.HandleNotificationsAsync(Service.SubscribeToServerTimezoneInfoChanges(_serverTimezoneInfoChangeSubscriptionsIdentifier, callContext),
        HandleServerTimezoneInfoChanged,
        callContext);
    }

    protected override void UnsubscribeFromServerNotifications()
    {
      Service.UnsubscribeFromServerRestart(_serverRestartSubscriptionsIdentifier);
      Service.UnsubscribeFromServerTimezoneInfoChanges(_serverTimezoneInfoChangeSubscriptionsIdentifier);
    }

    private void HandleServerRestart(ServerRestartNotification notification)
    {
      // nameof passes the literal string "DataInterfaceName", not the resource's value.
      ExecuteClientMethodSafelyAsync(nameof(Properties.Resources.DataInterfaceName), () => _serverDataInterface.HandleRestart(notification.NewServerInstanceName));
    }

    public void HandleServerTimezoneInfoChanged(ServerTimezoneInfoChangeNotification notification)
    {
      ExecuteClientMethodSafelyAsync(nameof(Properties.Resources.DataInterfaceName), () => _serverDataInterface.HandleTimezoneInfoChanged(notification.TimeZoneInfo));
    }

    private void ClearDataSupport()
    {
      _liveDataSupport = null;
      _historicalDataSupport = null;
      _staticDataSupport = null;
      _dynamicDataSupport = null;
    }

    private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender, EventArgs<ConnectedObjectConnectionState> args)
    {
      // Other states leave the cache as it is; a new connection forces the support values to be
      // read again.
      if (args.Data == ConnectedObjectConnectionState.Connected)
      {
        ClearDataSupport();              
      }
    }
  }
}
