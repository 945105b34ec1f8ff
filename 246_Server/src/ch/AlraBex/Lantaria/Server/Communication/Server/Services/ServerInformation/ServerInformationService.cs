/*
 * Answers client queries about the server (version strings, which data kinds the license allows,
 * time zone, configuration identifier, instance name) and records who connected. Every service
 * operation except Hello passes a method-name constant and a lambda to ExecuteServerMethodSafely,
 * so each one runs inside the same wrapper. The constructor hooks the core manager's Restarting
 * event and the general informations manager's time zone event. Those handlers push notifications
 * into two NotificationsHandler instances, which clients read through the Subscribe methods.
 * Connect stores the client's identity in fields that Disconnect later logs, and Dispose unhooks
 * the events before disposing both handlers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Server.Communication.Server.Properties;
using Grpc.Core;
using ProtoBuf.Grpc;
using IServerInformationService = ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation.IServerInformationService;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.ServerInformation
{
  /// <summary>
  /// ExecuteServerMethodSafely and ExecuteCallbackSafely are not declared in this class, so they
  /// come from the base Service class; every operation and event callback here goes through one of
  /// them.
  /// </summary>
  public class ServerInformationService : global::ch.AlraBex.Lantaria.Communication.Service, IServerInformationService
  {
    #region Private Fields

    /// <summary>
    /// Static, so one logger is shared by every instance of the service.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(ServerCommunicationConstants.SERVICE_INFORMATION_LOGGER_NAME);

    private readonly ICoreManager _coreManager;
    /// <summary>
    /// Written only by a successful Connect and read only by Disconnect; it stays null until
    /// Connect succeeds on this instance, and each later Connect overwrites it.
    /// </summary>
    private string _clientApplicationName;
    /// <summary>
    /// Built in the constructor and fed by OnGeneralInformationsManagerCurrentTimeZoneInfoChanged;
    /// clients get its stream through SubscribeToServerTimezoneInfoChanges.
    /// </summary>
    private readonly NotificationsHandler<ServerTimezoneInfoChangeNotification> _serverTimezoneInfoChangeNotificationsHandler;
    /// <summary>
    /// Fed by OnCoreManagerRestarting and read by clients through SubscribeToServerRestart.
    /// </summary>
    private readonly NotificationsHandler<ServerRestartNotification> _serverRestartNotificationsHandler;
    /// <summary>
    /// Paired with _clientApplicationName: set together in Connect and logged together in
    /// Disconnect.
    /// </summary>
    private string _username;

    #endregion

    #region Construction and Destruction

    public ServerInformationService(ICoreManager coreManager)
    {
      _coreManager = coreManager;

      _serverTimezoneInfoChangeNotificationsHandler = new NotificationsHandler<ServerTimezoneInfoChangeNotification>(ServerInformationNotificationsNames.SERVER_TIMEZONE_INFO_CHANGE_NOTIFICATION_NAME);
      _serverRestartNotificationsHandler = new NotificationsHandler<ServerRestartNotification>(ServerInformationNotificationsNames.SERVER_RESTART_NOTIFICATION_NAME);

      // The event callbacks use both notification handlers, so they must already exist when the
      // events are hooked here, which is why this call comes last.
      RegisterGeneralInformationsManagerEvents();
    }

    #endregion

    #region IServerInformationService Members

    /// <inheritdoc />
    public void Hello()
    {
    }

    /// <inheritdoc />
    public GetInformalVersionReply GetInformalVersion()
    {
      // The reply carries the informational version reported by LantariaEnvironment, not the
      // interface version returned by GetInterfaceVersion.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_INFORMAL_VERSION_METHOD_NAME,
                                       () => new GetInformalVersionReply(LantariaEnvironment.Instance.InformationalVersion));
    }

    /// <inheritdoc />
    public GetInterfaceVersionReply GetInterfaceVersion()
    {
      // Returns the GrpcConstants interface version constant, so every call gets the same value.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_INTERFACE_VERSION_METHOD_NAME,
                                       () => new GetInterfaceVersionReply(GrpcConstants.SERVER_COMMUNICATION_INTERFACE_VERSION));
    }

    /// <inheritdoc />
    public GetLiveDataSupportReply GetLiveDataSupport()
    {
      // The license is checked on every call and not cached, so the answer follows the current
      // license; the reply is only ever Supported or NotLicensed.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_LIVE_DATA_SUPPORT_METHOD_NAME,
                                       () => new GetLiveDataSupportReply(
                                                                         LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseRequestedFeatures.LIVE)
                                                                           ? DataSupport.Supported
                                                                           : DataSupport.NotLicensed));
    }

    /// <inheritdoc />
    public GetHistoricalDataSupportReply GetHistoricalDataSupport()
    {
      // Same pattern as GetLiveDataSupport, but it checks the HISTORY feature.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_HISTORICAL_DATA_SUPPORT_METHOD_NAME,
                                       () => new GetHistoricalDataSupportReply(
                                                                               LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseRequestedFeatures.HISTORY)
                                                                                 ? DataSupport.Supported
                                                                                 : DataSupport.NotLicensed));
    }

    /// <inheritdoc />
    public GetStaticDataSupportReply GetStaticDataSupport()
    {
      // Same pattern as GetLiveDataSupport, but it checks the STATIC feature.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_STATIC_DATA_SUPPORT_METHOD_NAME,
                                       () => new GetStaticDataSupportReply(
                                                                           LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseRequestedFeatures.STATIC)
                                                                             ? DataSupport.Supported
                                                                             : DataSupport.NotLicensed));
    }

    /// <inheritdoc />
    public GetDynamicDataSupportReply GetDynamicDataSupport()
    {
      // Same pattern as GetLiveDataSupport, but it checks the DYNAMIC feature.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_DYNAMIC_DATA_SUPPORT_METHOD_NAME,
                                       () => new GetDynamicDataSupportReply(
                                                                            LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseRequestedFeatures.DYNAMIC)
                                                                              ? DataSupport.Supported
                                                                              : DataSupport.NotLicensed));
    }

    /// <inheritdoc />
    public void Connect(ConnectRequest request, CallContext callContext = new CallContext())
    {
      // The checks run in order (null request, core manager state, then the license for remote
      // peers), and the first one that fails throws, so nothing is stored.
      ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_CONNECT_METHOD_NAME,
                                () => {
                                  if (request == null)
                                  {
                                    throw new ArgumentNullException(nameof(request));
                                  }

                                  // A connection is refused unless the core manager is in the
                                  // Running state, for example while it is still starting or
                                  // restarting.
                                  if (_coreManager.State != ComponentState.Running)
                                  {
                                    throw new InvalidOperationException(Properties.Resources.ConnectionForbiddenBecauseCoreManagerIsNotReady);
                                  }

                                  // Besides the peer address, GetConnectedPeerAddress reports
                                  // through isLocal whether the peer is on the same machine, and
                                  // the check below depends on that.
                                  var remoteAddress = callContext.ServerCallContext.GetConnectedPeerAddress(out var isLocal);

                                  // A local peer skips the license check entirely; a remote peer
                                  // is admitted only if the REMOTECONNECTION feature is licensed.
                                  if (isLocal || LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseRequestedFeatures.REMOTECONNECTION))
                                  {
                                    _logger.Information($"Connection from {remoteAddress} made by {request.Username}.");

                                    // Both fields are overwritten by each successful Connect, so
                                    // Disconnect logs the most recent client on this service
                                    // instance.
                                    _clientApplicationName = request.ClientApplicationName;
                                    _username = request.Username;
                                  }
                                  else
                                  {
                                    _logger.Warning($"Connection from {remoteAddress} is not allowed !");

                                    // The exception carries the product GUID, the missing feature
                                    // and the resource key of the message, not the resolved text.
                                    throw new LicenseException(LantariaProductInfoParser.Instance.Guid,
                                                               LicenseRequestedFeatures.REMOTECONNECTION,
                                                               Properties.Resources.ResourceManager,
                                                               nameof(Properties.Resources.RemoteConnectionWithCoreManagerNotAllow));
                                  }
                                });
    }

    /// <inheritdoc />
    public void Disconnect(CallContext callContext = new CallContext())
    {
      ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_DISCONNECT_METHOD_NAME,
                                () => {
                                  // Whether the peer is local does not matter here, so that result
                                  // is discarded.
                                  var remoteAddress = callContext.ServerCallContext.GetConnectedPeerAddress(out var _);
                                  // Disconnect changes nothing; it only logs. If Connect never
                                  // succeeded, both fields are null and the interpolation prints
                                  // empty text for them.
                                  _logger.Information($"Disconnection from {remoteAddress} for {_username}, Application {_clientApplicationName}");
                                });
    }

    /// <inheritdoc />
    public IsAuthorizedClientReply IsAuthorizedClient(IsAuthorizedClientRequest request)
    {
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_IS_AUTHORIZED_CLIENT_METHOD_NAME,
                                       () => {
                                         if (request == null)
                                         {
                                           throw new ArgumentNullException(nameof(request));
                                         }

                                         // Once the request is non-null, every client is reported
                                         // as authorized; nothing in the request is examined.
                                         return new IsAuthorizedClientReply(true);
                                       });
    }

    /// <inheritdoc />
    public GetTimeZoneInfoReply GetTimeZoneInfo()
    {
      // The time zone is read from the general informations manager on each call, so a change
      // shows up on the next call as well as through the subscription.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_TIME_ZONE_INFO_METHOD_NAME,
                                       () => new GetTimeZoneInfoReply(_coreManager.GetManager<IGeneralInformationsManager>().GetCurrentTimeZone()));
    }

    /// <inheritdoc />
    public GetConfigurationIdentifierReply GetConfigurationIdentifier()
    {
      // If TryGetConfigurationIdentifier returns false, the reply carries null instead of an
      // identifier.
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_CONFIGURATION_IDENTIFIER_METHOD_NAME,
                                       () => new GetConfigurationIdentifierReply(_coreManager.GetManager<IGeneralInformationsManager>().TryGetConfigurationIdentifier(out var identifier)
                                                                                   ? identifier
                                                                                   : null));
    }

    /// <inheritdoc />
    public void SetConfigurationIdentifier(SetConfigurationIdentifierRequest request)
    {
      ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_SET_CONFIGURATION_IDENTIFIER_METHOD_NAME,
                                () => {
                                  if (request == null)
                                  {
                                    throw new ArgumentNullException(nameof(request));
                                  }

                                  // The identifier is passed on as it is; this method does not
                                  // validate it.
                                  _coreManager.GetManager<IGeneralInformationsManager>().SetConfigurationIdentifier(request.ConfigurationIdentifier);
                                });
    }

    /// <inheritdoc />
    public GetInstanceNameReply GetInstanceName()
    {
      return ExecuteServerMethodSafely(ServerInformationMethodsNames.GET_INSTANCE_NAME_METHOD_NAME,
                                       () => new GetInstanceNameReply(_coreManager.Configuration.GlobalConfiguration.InstanceName));
    }

    /// <inheritdoc />
    public IAsyncEnumerable<ServerTimezoneInfoChangeNotification> SubscribeToServerTimezoneInfoChanges(SubscriptionsIdentifier subscriptionsIdentifier,
                                                                                                        CallContext callContext = new CallContext())
    {
      // The stream returned by Subscribe is tied to this call's context and receives each
      // notification that OnGeneralInformationsManagerCurrentTimeZoneInfoChanged passes to Notify.
      return ExecuteServerMethodSafely(ServerInformationNotificationsNames.SUBRSCRIBE_TO_SERVER_TIMEZONE_INFO_CHANGE_NOTIFICATION_METHOD_NAME,
                                       () => _serverTimezoneInfoChangeNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext));
    }

    /// <inheritdoc />
    public void UnsubscribeFromServerTimezoneInfoChanges(SubscriptionsIdentifier subscriptionsIdentifier)
    {
      // Ends the subscription registered under the same SubscriptionsIdentifier.
      ExecuteServerMethodSafely(ServerInformationNotificationsNames.UNSUBSCRIBE_FROM_SERVER_TIMEZONE_INFO_CHANGE_NOTIFICATION_METHOD_NAME,
                                () => { _serverTimezoneInfoChangeNotificationsHandler.Unsubscribe(subscriptionsIdentifier); });
    }

    /// <inheritdoc />
    public IAsyncEnumerable<ServerRestartNotification> SubscribeToServerRestart(SubscriptionsIdentifier subscriptionsIdentifier,
                                                                                CallContext callContext = new CallContext())
    {
      // Works the same as the time zone subscription, but receives the restart notifications sent
      // by OnCoreManagerRestarting.
      return ExecuteServerMethodSafely(ServerInformationNotificationsNames.SUBSCRIBE_TO_SERVER_RESTART_NOTIFICATION_METHOD_NAME,
                                       () => _serverRestartNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext));
    }

    /// <inheritdoc />
    public void UnsubscribeFromServerRestart(SubscriptionsIdentifier subscriptionsIdentifier)
    {
      // Ends the restart subscription registered under the same SubscriptionsIdentifier.
      ExecuteServerMethodSafely(ServerInformationNotificationsNames.UNSUBSCRIBE_FROM_SERVER_RESTART_NOTIFICATION_METHOD_NAME,
                                () => { _serverRestartNotificationsHandler.Unsubscribe(subscriptionsIdentifier); });
    }

    #endregion

    #region Service Overrides

    /// <inheritdoc />
    public override void Dispose()
    {
      // The base class is disposed first; after that, the events are unhooked before the handlers
      // are disposed.
      base.Dispose();

      _logger.Debug("Disposing...");

      // Unhooking before the disposal below means the event callbacks stop calling Notify before
      // the handlers they use are disposed.
      UnregisterGeneralInformationsManagerEvents();

      // Both handlers are created in the constructor and owned only by this instance, so disposing
      // them here ends all their subscriptions.
      _serverTimezoneInfoChangeNotificationsHandler.Dispose();
      _serverRestartNotificationsHandler.Dispose();
    }

    #endregion

    #region Private Methods

    private void RegisterGeneralInformationsManagerEvents()
    {
      // With a null core manager, no events are hooked, and
      // UnregisterGeneralInformationsManagerEvents skips in the same way.
      if (_coreManager != null)
      {
        _coreManager.Restarting += OnCoreManagerRestarting;

        // GetManager may return null, and in that case only the restart event is hooked.
        var generalInformationsManager = _coreManager.GetManager<IGeneralInformationsManager>();
        if (generalInformationsManager != null)
        {
          generalInformationsManager.CurrentTimeZoneInfoChanged += OnGeneralInformationsManagerCurrentTimeZoneInfoChanged;
        }
      }
    }

    private void UnregisterGeneralInformationsManagerEvents()
    {
      if (_coreManager != null)
      {
        _coreManager.Restarting -= OnCoreManagerRestarting;

        // The manager is looked up again here; the handler is removed only from the instance this
        // call returns, so it must be the same one that was hooked.
        var generalInformationsManager = _coreManager.GetManager<IGeneralInformationsManager>();
        if (generalInformationsManager != null)
        {
          generalInformationsManager.CurrentTimeZoneInfoChanged -= OnGeneralInformationsManagerCurrentTimeZoneInfoChanged;
        }
      }
    }

    private void OnCoreManagerRestarting(object sender, EventArgs<string> e)
    {
      // The string carried by the Restarting event is forwarded unchanged inside a
      // ServerRestartNotification to every restart subscriber.
      ExecuteCallbackSafely(ServerInformationNotificationNotifications.CORE_MANAGER_RESTARTING_NOTIFY_NOTIFICATION_NAME,
                            () => { _serverRestartNotificationsHandler.Notify(new ServerRestartNotification(e.Data)); });
    }

    private void OnGeneralInformationsManagerCurrentTimeZoneInfoChanged(object sender, EventArgs<TimeZoneInfo> args)
    {
      // The new TimeZoneInfo from the event is wrapped in a ServerTimezoneInfoChangeNotification
      // and pushed to the time zone subscribers.
      ExecuteCallbackSafely(ServerInformationNotificationNotifications.GENERALINFORMATIONSMANAGER_CURRENTTIMEZONEINFOCHANGED_NOTIFY_NOTIFICATION_NAME,
                            () => { _serverTimezoneInfoChangeNotificationsHandler.Notify(new ServerTimezoneInfoChangeNotification(args.Data)); });
    }

    #endregion
  }
}
