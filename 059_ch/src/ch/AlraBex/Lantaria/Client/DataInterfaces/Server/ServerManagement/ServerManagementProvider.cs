/*
 * Client-side access to server management: each public method makes one call on Service, wrapping
 * its argument in a request object where needed and returning one field of the reply. Server push
 * data arrives through two streaming subscriptions opened in SubscribeToServerNotifications, each
 * keyed by its own subscription identifier created once per instance.
 * UnsubscribeFromServerNotifications ends both subscriptions using those same identifiers. Every
 * received notification is turned into event args and raised on ServerComponentStateChanged or
 * TechnicalLogMessageReceived, with the raising handed to ExecuteClientMethodSafelyAsync rather
 * than done inline on the stream-handling path.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement;
using ch.AlraBex.Lantaria.Settings;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerManagement;

public class ServerManagementProvider : BaseProvider<IServerManagementService, IServerInformationService>, IServerManagementProvider
{
    #region Events

    /// <summary>
    /// Raised once per TechnicalLogMessageNotification read from the stream opened in
    /// SubscribeToServerNotifications, carrying its time stamp, logger name and message.
    /// </summary>
    public event EventHandler<IServerManagementProvider, TechnicalLogMessageEventArgs>? TechnicalLogMessageReceived;

    /// <summary>
    /// Raised once per ServerComponentStateChangeNotification, carrying the component identifier
    /// and the state reported in that notification.
    /// </summary>
    public event EventHandler<IServerManagementProvider, ServerComponentStateChangedEventArgs>? ServerComponentStateChanged;

    #endregion Events

    #region Constructors

    public ServerManagementProvider(ClientConnection<IServerInformationService> clientConnection)
        : base(clientConnection)
    {
    }

    #endregion Constructors

    #region Public methods

    /// <summary>
    /// The getters below block on one service call each and unwrap a single reply property; nothing
    /// here catches exceptions, so any failure from the call reaches the caller.
    /// </summary>
    public DateTime GetServerStartTime()
    {
        return Service.GetServerStartTime().ServerStartTime;
    }

    public ServerStatus GetServerStatus()
    {
        return Service.GetServerStatus().ServerStatus;
    }

    public string GetStartFileName()
    {
        return Service.GetStartFileName().StartFileName;
    }

    public ReferenceClockSettings GetReferenceClockSettings()
    {
        return Service.GetReferenceClockSettings().ReferenceClockSettings;
    }

    /// <summary>
    /// Setters return nothing, so the caller learns of success only because no exception was
    /// thrown.
    /// </summary>
    public void SetReferenceClockSettings(ReferenceClockSettings referenceClockSettings)
    {
        Service.SetReferenceClockSettings(new SetReferenceClockSettingsRequest(referenceClockSettings));
    }

    public TechnicalLogSettings GetTechnicalLogSettings()
    {
        return Service.GetTechnicalLogSettings().TechnicalLogSettings;
    }

    public void SetTechnicalLogSettings(TechnicalLogSettings technicalLogSettings)
    {
        Service.SetTechnicalLogSettings(new SetTechnicalLogSettingsRequest(technicalLogSettings));
    }

    public TimeZoneInfoSettings GetCurrentTimeZoneInfoSettings()
    {
        return Service.GetCurrentTimeZoneInfoSettings().TimeZoneInfoSettings;
    }

    public void SetCurrentTimeZoneInfoSettings(TimeZoneInfoSettings timeZoneInfoSettings)
    {
        Service.SetCurrentTimeZoneInfoSettings(new SetCurrentTimeZoneInfoSettingsRequest(timeZoneInfoSettings));
    }

    /// <summary>
    /// The reply's sequence is returned directly, without being copied into a new collection here.
    /// </summary>
    public IEnumerable<ComponentIdentifier> GetLoadedComponents()
    {
        return Service.GetLoadedComponents().LoadedComponents;
    }

    /// <summary>
    /// StartComponent and StopComponent do not call this themselves, so a caller that wants the
    /// check must make it first.
    /// </summary>
    public bool CanModifyComponentState(ComponentIdentifier componentIdentifier)
    {
        return Service.CanModifyComponentState(new CanModifyComponentStateRequest(componentIdentifier)).CanModify;
    }

    public ComponentState GetComponentState(ComponentIdentifier componentIdentifier)
    {
        return Service.GetComponentState(new GetComponentStateRequest(componentIdentifier)).ComponentState;
    }

    public void StartComponent(ComponentIdentifier componentIdentifier)
    {
        Service.StartComponent(new StartComponentRequest(componentIdentifier));
    }

    public void StopComponent(ComponentIdentifier componentIdentifier)
    {
        Service.StopComponent(new StopComponentRequest(componentIdentifier));
    }

    /// <summary>
    /// This is a separate service call from the technical log message stream subscription, which is
    /// opened in SubscribeToServerNotifications.
    /// </summary>
    public void StartReceiveTechnicalLogMessage()
    {
        Service.StartReceiveTechnicalLogMessage();
    }

    public void StopReceiveTechnicalLogMessage()
    {
        Service.StopReceiveTechnicalLogMessage();
    }

    #endregion Public methods

    #region Protected methods

    protected override void SubscribeToServerNotifications()
    {
        // Don't use BaseProvider monitoring on this cancellationToken because we don't know when the stream will end
        var callContext = new CallContext();

        // Both subscriptions use the same CallContext, built with default options and so carrying
        // no cancellation token of its own.
        var serverComponentStateChangesStream = Service.SubscribeToServerComponentStateChanges(_serverComponentStateChangesSubscriptionsIdentifier, callContext);
        // The handling call is not awaited, so this method returns without waiting for the stream
        // to end.
        NotificationsHandler<ServerComponentStateChangeNotification>.HandleNotificationsAsync(serverComponentStateChangesStream, HandleServerComponentStateChanged, callContext);

        var currentConfigurationChangesStream = Service.SubscribeToTechnicalLogMessages(_currentConfigurationChangesSubscriptionsIdentifier, callContext);
        NotificationsHandler<TechnicalLogMessageNotification>.HandleNotificationsAsync(currentConfigurationChangesStream, HandleTechnicalLogMessageReceived, callContext);
    }

    protected override void UnsubscribeFromServerNotifications()
    {
        // Uses the same readonly identifiers the subscriptions were opened with, so this matches
        // what this instance subscribed.
        Service.UnsubscribeFromServerComponentStateChanges(_serverComponentStateChangesSubscriptionsIdentifier);
        Service.UnsubscribeFromTechnicalLogMessages(_currentConfigurationChangesSubscriptionsIdentifier);
    }

    #endregion Protected methods

    #region Private methods

    /// <summary>
    /// The local function captures the notification, so the event is raised with that
    /// notification's identifier and state.
    /// </summary>
    private void HandleServerComponentStateChanged(ServerComponentStateChangeNotification notification)
    {
        void NotifyClient()
        {
            ServerComponentStateChanged?.Invoke(this, new ServerComponentStateChangedEventArgs(notification.ComponentIdentifier, notification.ComponentState));
        }

        // Passes false as the third argument, while the log-message handler passes true; that flag
        // is interpreted by ExecuteClientMethodSafelyAsync.
        ExecuteClientMethodSafelyAsync(nameof(NotifyClient), NotifyClient, false);
    }

    private void HandleTechnicalLogMessageReceived(TechnicalLogMessageNotification notification)
    {
        void NotifyClient()
        {
            TechnicalLogMessageReceived?.Invoke(this, new TechnicalLogMessageEventArgs(notification.TimeStamp,
                                                                                       notification.LoggerName,
                                                                                       notification.Message));
        }

        // The log event args are built from the notification's fields inside the local function,
        // when it is run.
        ExecuteClientMethodSafelyAsync(nameof(NotifyClient), NotifyClient, true);
    }

    #endregion Private methods

    #region Fields

    /// <summary>
    /// Each instance gets fresh random Guids, so two provider instances do not share subscription
    /// identifiers.
    /// </summary>
    private readonly SubscriptionsIdentifier _serverComponentStateChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
    private readonly SubscriptionsIdentifier _currentConfigurationChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());

    #endregion Fields
}
