/*
 * Exposes remote server management operations: reading the start time, status and storage start
 * file, reading and changing clock, technical log and time zone settings, and starting or stopping
 * core components. Every public operation runs its body through ExecuteServerMethodSafely or
 * ExecuteServerMethodSafelyAsync. The constructor copies the core manager's components into a
 * dictionary keyed by component id and hooks their state changes. Those changes, and log messages
 * captured once StartReceiveTechnicalLogMessage is called, are pushed to subscribers through two
 * NotificationsHandler instances. Dispose unhooks the events, stops log capture and disposes both
 * handlers.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Server.Communication.Common.Data;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement;

using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Server.Common;

using Microsoft.AspNetCore.Authorization;

using JetBrains.Annotations;

using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.ServerManagement;

/// <inheritdoc cref="IServerManagementService" />
public class ServerManagementService : Lantaria.Communication.Service, IServerManagementService
{
    #region Construction and Disposing

    /// <summary>
    /// Build a new instance of <see cref="ServerManagementService"/>
    /// </summary>
    /// <param name="coreManager">Contains the component to be managed</param>
    public ServerManagementService(ICoreManager coreManager)
    {
        _coreManager = coreManager;

        // The name joins the entry assembly name and the configured instance name with a dash, so
        // assembly "Host" with instance "A" gives "Host-A". The same name is the key for
        // LantariaTechnicalLogSettings.GetInstance and for the LoggingEventHandler, so log
        // settings read, written and captured here all belong to this instance.
        _applicationName = ExecutionContext.Instance.EntryAssemblyName.Name + "-" + _coreManager.Configuration.GlobalConfiguration.InstanceName;

        // Dictionary.Add throws on a duplicate key, so two core components sharing a ComponentId
        // make construction fail.
        _coreManager.CoreComponents.ForEach(c => _components.Add(c.ComponentId, c));

        // Hooking runs after the dictionary is filled; the same dictionary is walked in Dispose to
        // unhook, so the two sets of components match.
        _components.Values.ForEach(c => c.StateChanged += OnComponentStateChanged);
    }

    /// <inheritdoc />
    public override void Dispose()
    {
        // The base class is disposed first, before this class releases its own events and
        // handlers.
        base.Dispose();

        _logger.Debug(Debug.ServerManagementServiceDisposed);

        // Handlers are removed before Clear, because after Clear the service no longer holds the
        // references needed to detach them.
        _components.Values.ForEach(c => c.StateChanged -= OnComponentStateChanged);
        _components.Clear();

        // The private synchronous variant is called directly, so the log handler is detached
        // within Dispose and before the notifications handler it feeds is disposed below.
        StopReceiveTechnicalLogMessageSync();

        _technicalLogMessagesNotificationsHandler.Dispose();

        _serverComponentStateChangesNotificationsHandler.Dispose();
    }

    #endregion

    // ------------------------------------------------- General informations

    #region IServerManagementService Members

    /// <inheritdoc />
    public GetServerStartTimeReply GetServerStartTime()
    {
        return ExecuteServerMethodSafely(
            nameof(GetServerStartTime),
            () =>
            {
                // The start time comes from the core manager's server instance information on each
                // call.
                return new GetServerStartTimeReply(_coreManager.ServerInstanceInformation.StartTime);
            });
    }

    /// <inheritdoc />
    public GetServerStatusReply GetServerStatus()
    {
        return ExecuteServerMethodSafely(
            nameof(GetServerStatus),
            () =>
            {
                ServerStatus serverStatus;

                // Maps the detailed ComponentState of the core manager onto the coarser
                // ServerStatus; for example Initialized reports Stopped and Disposing reports
                // Undefined.
                switch (_coreManager.State)
                {
                    case ComponentState.NotInitialized:
                    case ComponentState.Initialized:
                    case ComponentState.Stopped:
                        serverStatus = ServerStatus.Stopped;
                        break;
                    case ComponentState.Running:
                        serverStatus = ServerStatus.Running;
                        break;
                    // A server that is still stopping is reported as Error, not as Stopped.
                    case ComponentState.Stopping:
                    case ComponentState.Error:
                        serverStatus = ServerStatus.Error;
                        break;
                    // Once the manager is unloaded or being disposed, the status is reported as
                    // Undefined.
                    case ComponentState.UnLoaded:
                    case ComponentState.Disposing:
                    case ComponentState.Disposed:
                        serverStatus = ServerStatus.Undefined;
                        break;
                    default:
                        // Any ComponentState value without a case above throws here, inside the
                        // safe wrapper.
                        throw new ArgumentOutOfRangeException();
                }

                return new GetServerStatusReply(serverStatus);
            });
    }

    // --------------------------------------------------------------- Storage

    /// <inheritdoc />
    public GetStartFileNameReply GetStartFileName()
    {
        return ExecuteServerMethodSafely(
            nameof(GetStartFileName),
            () =>
            {
                // The storage manager is looked up through the core manager on every call, and its
                // start file path is returned unchanged.
                return new GetStartFileNameReply(_coreManager.GetManager<IStorageManager>().DataRepositoryStartFilePath);
            });
    }

    // ------------------------------------------------------- Clock settings

    /// <inheritdoc />
    public GetReferenceClockSettingsReply GetReferenceClockSettings()
    {
        return ExecuteServerMethodSafely(
            nameof(GetReferenceClockSettings),
            () =>
            {
                // Reads the reference clock settings directly from the live clock configuration.
                return new GetReferenceClockSettingsReply(_coreManager.Configuration.ClockConfiguration.ReferenceClockSettings);
            });
    }

    /// <inheritdoc />
    public void SetReferenceClockSettings(SetReferenceClockSettingsRequest request)
    {
        ExecuteServerMethodSafely(
            nameof(SetReferenceClockSettings),
            () =>
            {
                // The null check is inside the wrapper, so a missing request is raised and handled
                // like any other failure of the operation.
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // The new settings are handed to the clock configuration through
                // RecordAndPublishChanges rather than assigned to a field here.
                _coreManager.Configuration.ClockConfiguration.RecordAndPublishChanges(request.ReferenceClockSettings);
            });
    }

    // ------------------------------------------ Technical messages settings

    /// <inheritdoc />
    public GetTechnicalLogSettingsReply GetTechnicalLogSettings()
    {
        return ExecuteServerMethodSafely(
            nameof(GetTechnicalLogSettings),
            () =>
            {
                // The settings are looked up by the instance-specific application name on every
                // call.
                var technicalLogSettings = LantariaTechnicalLogSettings.GetInstance(_applicationName);

                // Root logger preferences become the global file and level, and the per-logger
                // preferences are passed through as a set.
                return new GetTechnicalLogSettingsReply(new TechnicalLogSettings
                {
                    GlobalLogFile = technicalLogSettings.RootLoggerPreferences.FileName,
                    GlobalLogLevel = technicalLogSettings.RootLoggerPreferences.Level,
                    LoggerPreferences = technicalLogSettings.LoggersPreferencesSet
                });
            });
    }

    /// <inheritdoc />
    public void SetTechnicalLogSettings(SetTechnicalLogSettingsRequest request)
    {
        ExecuteServerMethodSafely(
            nameof(SetTechnicalLogSettings),
            () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // ApplySettings runs before Save; both calls look up the settings by
                // _applicationName.
                LantariaTechnicalLogSettings.GetInstance(_applicationName).ApplySettings(request.TechnicalLogSettings);
                LantariaTechnicalLogSettings.GetInstance(_applicationName).Save();
            });
    }

    // -------------------------------------------------------- Time information

    /// <inheritdoc />
    public GetCurrentTimeZoneInfoSettingsReply GetCurrentTimeZoneInfoSettings()
    {
        return ExecuteServerMethodSafely(
            nameof(GetCurrentTimeZoneInfoSettings),
            () =>
            {
                // The time zone is read from the general informations manager rather than from the
                // local machine.
                TimeZoneInfo timeZoneInfo = _coreManager.GetManager<IGeneralInformationsManager>().GetCurrentTimeZone();

                // The daylight saving flag is taken from the TimeZoneInfo itself and sent
                // alongside it.
                return new GetCurrentTimeZoneInfoSettingsReply(new TimeZoneInfoSettings(timeZoneInfo, timeZoneInfo.SupportsDaylightSavingTime));
            });
    }

    /// <inheritdoc />
    public void SetCurrentTimeZoneInfoSettings(SetCurrentTimeZoneInfoSettingsRequest request)
    {
        ExecuteServerMethodSafely(
            nameof(SetCurrentTimeZoneInfoSettings),
            () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // The zone and its daylight saving flag are passed to the manager as two separate
                // arguments.
                _coreManager.GetManager<IGeneralInformationsManager>().SetCurrentTimeZone(request.TimeZoneInfoSettings.TimeZoneInfo,
                    request.TimeZoneInfoSettings.SupportsDst);
            });
    }

    // ------------------------------------------------------- Components state

    /// <inheritdoc />
    public GetLoadedComponentsReply GetLoadedComponents()
    {
        return ExecuteServerMethodSafely(
            nameof(GetLoadedComponents),
            () =>
            {
                // Returns the ids captured in the constructor; after Dispose the dictionary is
                // empty, so the reply lists none.
                return new GetLoadedComponentsReply(_components.Keys);
            });
    }

    /// <inheritdoc />
    public CanModifyComponentStateReply CanModifyComponentState(CanModifyComponentStateRequest request)
    {
        return ExecuteServerMethodSafely(
            nameof(CanModifyComponentState),
            () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // True only when the id is registered and the identifier itself is marked
                // user-activable; a registered id with IsUserActivable false gives false, as does
                // any unknown id.
                return new CanModifyComponentStateReply(_components.ContainsKey(request.ComponentIdentifier) && request.ComponentIdentifier.IsUserActivable);
            });
    }

    /// <inheritdoc />
    public GetComponentStateReply GetComponentState(GetComponentStateRequest request)
    {
        return ExecuteServerMethodSafely(
            nameof(GetComponentState),
            () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // An unknown id is reported as NotInitialized instead of raising an error, so
                // callers cannot tell it apart from a registered component that has not been
                // initialized.
                return new GetComponentStateReply(!_components.TryGetValue(request.ComponentIdentifier, out ICoreComponent component) ? ComponentState.NotInitialized : component.State);
            });
    }

    /// <inheritdoc />
    [Authorize(Roles = "Master")]
    public void StartComponent(StartComponentRequest request)
    {
        // Restricted to callers in the Master role.
        ExecuteServerMethodSafelyAsync(
            nameof(StartComponent),
            () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Only components registered at construction can be started; an unknown id raises
                // ArgumentException inside the wrapper.
                if (!_components.TryGetValue(request.ComponentIdentifier, out ICoreComponent component))
                {
                    throw new ArgumentException("The component where to call the service can not be found.");
                }

                // Start is delegated to the component; a resulting state change reaches
                // subscribers through OnComponentStateChanged.
                component.Start();
            });
    }

    /// <inheritdoc />
    [Authorize(Roles = "Master")]
    public void StopComponent(StopComponentRequest request)
    {
        // Restricted to callers in the Master role.
        ExecuteServerMethodSafelyAsync(
            nameof(StopComponent),
            () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Only components registered at construction can be stopped; an unknown id raises
                // ArgumentException inside the wrapper.
                if (!_components.TryGetValue(request.ComponentIdentifier, out ICoreComponent component))
                {
                    throw new ArgumentException("The component where to call the service can not be found.");
                }

                // Stop is delegated to the component; a resulting state change reaches subscribers
                // through OnComponentStateChanged.
                component.Stop();
            });
    }

    // -------------------------------------------------------- Remote loggers

    /// <inheritdoc />
    [UsedImplicitly]
    public void StartReceiveTechnicalLogMessage()
    {
        ExecuteServerMethodSafelyAsync(
            nameof(StartReceiveTechnicalLogMessage),
            () =>
            {
                // A second call while capture is active returns here, so at most one handler and
                // one subscription to its messages exist.
                if (_technicalLogEventHandler != null)
                {
                    return;
                }

                // The handler is bound to this instance's application name, and each message it
                // raises goes to OnLogEventHandlerMessage.
                _technicalLogEventHandler = new LoggingEventHandler(_applicationName);
                _technicalLogEventHandler.OnLogMessage += OnLogEventHandlerMessage;
            });
    }

    /// <inheritdoc />
    [UsedImplicitly]
    public void StopReceiveTechnicalLogMessage()
    {
        // Shares the same stopping code that Dispose calls directly.
        ExecuteServerMethodSafelyAsync(
            nameof(StopReceiveTechnicalLogMessage),
            StopReceiveTechnicalLogMessageSync);
    }

    /// <inheritdoc />
    [UsedImplicitly]
    public IAsyncEnumerable<TechnicalLogMessageNotification> SubscribeToTechnicalLogMessages(SubscriptionsIdentifier subscriptionsIdentifier,
        CallContext callContext = default)
    {
        return ExecuteServerMethodSafely(
            nameof(SubscribeToTechnicalLogMessages),
            () =>
            {
                // The returned stream yields every technical log notification sent after
                // subscribing, for the given subscription identifier and call context.
                return _technicalLogMessagesNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext);
            });
    }

    /// <inheritdoc />
    [UsedImplicitly]
    public void UnsubscribeFromTechnicalLogMessages(SubscriptionsIdentifier subscriptionsIdentifier)
    {
        ExecuteServerMethodSafely(
            nameof(UnsubscribeFromTechnicalLogMessages),
            () =>
            {
                // Ends the log message subscription registered under the given identifier.
                _technicalLogMessagesNotificationsHandler.Unsubscribe(subscriptionsIdentifier);
            });
    }

    /// <inheritdoc />
    [UsedImplicitly]
    public IAsyncEnumerable<ServerComponentStateChangeNotification> SubscribeToServerComponentStateChanges(SubscriptionsIdentifier subscriptionsIdentifier,
        CallContext callContext = default)
    {
        return ExecuteServerMethodSafely(
            nameof(SubscribeToServerComponentStateChanges),
            () =>
            {
                // The returned stream yields component state changes notified after subscribing,
                // for the given subscription identifier and call context.
                return _serverComponentStateChangesNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext);
            });
    }

    /// <inheritdoc />
    [UsedImplicitly]
    public void UnsubscribeFromServerComponentStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
    {
        ExecuteServerMethodSafely(
            nameof(UnsubscribeFromServerComponentStateChanges),
            () =>
            {
                // Ends the component state subscription registered under the given identifier.
                _serverComponentStateChangesNotificationsHandler.Unsubscribe(subscriptionsIdentifier);
            });
    }

    #endregion

    // ================================================================================
    // Private members
    // ================================================================================

    #region Private members

    private void StopReceiveTechnicalLogMessageSync()
    {
        // A null handler means capture is off, so stopping twice, or stopping in Dispose after a
        // remote stop, does nothing.
        if (_technicalLogEventHandler == null)
        {
            return;
        }

        // Detach, dispose, then null the field, so a later StartReceiveTechnicalLogMessage creates
        // a fresh handler.
        _technicalLogEventHandler.OnLogMessage -= OnLogEventHandlerMessage;
        _technicalLogEventHandler.Dispose();
        _technicalLogEventHandler = null;
    }

    /// <summary>
    /// Turns each captured log event into a notification holding its timestamp, logger name and
    /// message.
    /// </summary>
    private void OnLogEventHandlerMessage(object sender, TechnicalLogMessageEventArgs args)
    {
        ExecuteCallbackSafely(
            nameof(OnLogEventHandlerMessage),
            () =>
            {
                _technicalLogMessagesNotificationsHandler.Notify(new TechnicalLogMessageNotification(args.TimeStamp, args.Name, args.Message));
            },
            true, false);
    }

    /// <summary>
    /// Raised by any registered component; the notification carries the component's id and its
    /// state read at the moment of the callback.
    /// </summary>
    private void OnComponentStateChanged(ICoreComponent component, EventArgs args)
    {
        ExecuteCallbackSafely(
            nameof(OnComponentStateChanged),
            () =>
            {
                _serverComponentStateChangesNotificationsHandler.Notify(new ServerComponentStateChangeNotification(component.ComponentId, component.State));
            },
            true, false);
    }

    #endregion

    // ================================================================================
    // Private fields
    // ================================================================================

    #region Private fields

    [NotNull] private readonly ICoreManager _coreManager;
    /// <summary>
    /// Instance-specific name built once in the constructor and used as the key for the log
    /// settings and the log capture handler.
    /// </summary>
    [NotNull] private readonly string _applicationName;

    /// <summary>
    /// Null whenever log capture is off; set by StartReceiveTechnicalLogMessage and cleared by
    /// StopReceiveTechnicalLogMessageSync.
    /// </summary>
    private LoggingEventHandler _technicalLogEventHandler;

    /// <summary>
    /// Fans technical log notifications out to subscribers of SubscribeToTechnicalLogMessages.
    /// </summary>
    [NotNull] private readonly NotificationsHandler<TechnicalLogMessageNotification> _technicalLogMessagesNotificationsHandler = new(3000);
    /// <summary>
    /// Fans component state notifications out to subscribers of
    /// SubscribeToServerComponentStateChanges.
    /// </summary>
    [NotNull] private readonly NotificationsHandler<ServerComponentStateChangeNotification> _serverComponentStateChangesNotificationsHandler = new(250);

    /// <summary>
    /// Filled once in the constructor and cleared in Dispose; every component lookup in this class
    /// goes through it.
    /// </summary>
    [NotNull] private readonly Dictionary<ComponentIdentifier, ICoreComponent> _components = new();

    /// <summary>
    /// Static logger shared by all instances of this service.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerManagementService));

    #endregion
}
