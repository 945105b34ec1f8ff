/*
 * Exposes the configuration manager as a ProtoBuf.Grpc service: read calls return the manager's
 * configurations wrapped in reply objects, and the save, activate and revert calls are limited to
 * the Master role and to a client that holds the manager's write lock. AcquireWriteLock returns a
 * stream backed by a channel. When the lock is granted, the channel stays open, and the lock is
 * released through ReleaseWriteLock or when the call is cancelled. The four configuration manager
 * events are forwarded to subscribers through four notification handlers. The active and gateway
 * handlers block the raising thread until the matching Acknowledge method is called or a
 * configured timeout passes. Dispose detaches the events, disposes the handlers and releases any
 * ID and write locks this instance still holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using Microsoft.AspNetCore.Authorization;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Configuration
{
    public class ConfigurationService : global::ch.AlraBex.Lantaria.Communication.Service, IConfigurationService
    {
        #region Fields

        /// <summary>
        /// One logger shared by all instances. It records handler warnings and Dispose results.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger();

        /// <summary>
        /// Components that every acknowledged event handler waits for through
        /// WaitForComponentsRunning before notifying subscribers. The current-configuration handler
        /// does not wait for them.
        /// </summary>
        private static readonly IEnumerable<ComponentIdentifier> _componentsToWaitForConfigurationActivation =
            new[]
                {
                    ComponentIdentifierProvider.CoreManager,
                    ComponentIdentifierProvider.ConfigurationManager,
                    ComponentIdentifierProvider.DataManager,
                    ComponentIdentifierProvider.ServerConfigurationManager
                };
 

        /// <summary>
        /// Taken from the core manager in the constructor. It serves every read and lock call and
        /// raises the four events this service forwards.
        /// </summary>
        private readonly IConfigurationManager _configurationManager;

        /// <summary>
        /// How long each acknowledged event handler blocks while waiting for its acknowledgement.
        /// The same value applies to the active, gateway-active and gateway added/removed events.
        /// </summary>
        private readonly TimeSpan _acknowledgeActiveConfigChangeTimeout;

        /// <summary>
        /// Starts unsignaled. OnGatewayActiveConfigurationChanged resets it before notifying and
        /// then waits on it. AcknowledgeGatewayActiveConfigurationChanged sets it to end that wait
        /// early.
        /// </summary>
        private readonly ManualResetEvent _acknowledgeGatewayActiveConfigChangedManualResetEvent =
            new ManualResetEvent(false);

        /// <summary>
        /// Same reset/notify/wait pairing as the gateway event, but used by
        /// OnActiveConfigurationChanged and set by AcknowledgeActiveConfigurationChanged.
        /// </summary>
        private readonly ManualResetEvent _acknowledgeActiveConfigChangedManualResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Same pairing again, used by OnGatewayAddedOrRemoved and set by
        /// AcknowledgeGatewayAddedOrRemoved.
        /// </summary>
        private readonly ManualResetEvent _acknowledgeGatewayAddedOrRemovedManualResetEvent =
            new ManualResetEvent(false);

        /// <summary>
        /// Each handler is named after the subscribe method that feeds it. This one is notified by
        /// OnCurrentConfigurationChanged and has no acknowledgement step.
        /// </summary>
        private readonly NotificationsHandler<ConfigurationChangedNotification> _currentConfigurationChangesNotificationsHandler =
            new NotificationsHandler<ConfigurationChangedNotification>(nameof(SubscribeToCurrentConfigurationChanges));

        /// <summary>
        /// Serves SubscribeToActiveConfigurationChanges and is notified by
        /// OnActiveConfigurationChanged.
        /// </summary>
        private readonly NotificationsHandler<ConfigurationChangedNotification> _activeConfigurationChangesNotificationsHandler
            = new NotificationsHandler<ConfigurationChangedNotification>(nameof(SubscribeToActiveConfigurationChanges));

        /// <summary>
        /// Serves SubscribeToGatewayActiveConfigurationChanges and is notified by
        /// OnGatewayActiveConfigurationChanged.
        /// </summary>
        private readonly NotificationsHandler<GatewayConfigurationChangedNotification> _gatewayActiveConfigurationChangesNotificationsHandler
            = new NotificationsHandler<GatewayConfigurationChangedNotification>(nameof(SubscribeToGatewayActiveConfigurationChanges));

        /// <summary>
        /// Serves SubscribeToGatewayAddedOrRemoved and is notified by OnGatewayAddedOrRemoved.
        /// </summary>
        private readonly NotificationsHandler<GatewayAddedOrRemovedNotification> _gatewayAddedOrRemovedNotificationsHandler
            = new NotificationsHandler<GatewayAddedOrRemovedNotification>(nameof(SubscribeToGatewayAddedOrRemoved));

        /// <summary>
        /// Used by the three acknowledged event handlers to wait for the components listed in
        /// _componentsToWaitForConfigurationActivation.
        /// </summary>
        private readonly ICoreComponentsWatcher _coreComponentsWatcher;
        /// <summary>
        /// Makes the cleanup part of Dispose run once, even if Dispose is called several times.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// The client whose write lock this instance obtained. AcquireWriteLock sets it on success
        /// and a successful ReleaseWriteLock clears it. Dispose uses it to release a lock that is
        /// still held.
        /// </summary>
        private Guid? _currentClientLockIdentifier;
        /// <summary>
        /// The channel behind the stream returned by the last successful AcquireWriteLock. It is
        /// left open while the lock is held, so the client's stream stays alive. ReleaseWriteLock
        /// completes it and sets the field back to null.
        /// </summary>
        private Channel<AcquireWriteLockReply> _activeLockAcquisitionStreamChannel;

        #endregion

        #region Constructors

        /// <summary>
        /// The four subscriptions made here mean the manager's events hold delegates to this
        /// instance until Dispose removes them.
        /// </summary>
        public ConfigurationService(ICoreManager coreManager, ICoreComponentsWatcher coreComponentsWatcher,
                                    IServerConfigurationManager serverConfigurationManager)
        {
            this._coreComponentsWatcher = coreComponentsWatcher;
            // The manager is resolved once. Every later call and event goes through this one
            // instance.
            this._configurationManager = coreManager.GetManager<IConfigurationManager>();
            this._configurationManager.CurrentConfigurationChanged += this.OnCurrentConfigurationChanged;
            this._configurationManager.ActiveConfigurationChanged += this.OnActiveConfigurationChanged;
            this._configurationManager.GatewayActiveConfigurationChanged +=
                this.OnGatewayActiveConfigurationChanged;
            this._configurationManager.GatewayConfigurationAddedOrRemoved +=
                this.OnGatewayAddedOrRemoved;


            // TimeSpan is a value type, so the field keeps the timeout as it was at construction.
            // Later edits to the server configuration do not change it for this instance.
            this._acknowledgeActiveConfigChangeTimeout =
                serverConfigurationManager.EditableServerConfiguration.AcknowledgeActiveConfigChangedTimeout;
        }

        #endregion

        #region IConfigurationService

        /// <summary>
        /// If there is no active configuration, the reply carries a null wrapper instead of
        /// failing. The null-conditional also yields null if the manager field is null.
        /// </summary>
        public GetActiveConfigurationReply GetActiveConfiguration()
        {
            return this.ExecuteServerMethodSafely(nameof(GetActiveConfiguration),
                                                  () => new GetActiveConfigurationReply(
                                                                                        this._configurationManager
                                                                                           ?.ActiveConfiguration !=
                                                                                        null
                                                                                            ? new ConfigurationWrapper(
                                                                                             this
                                                                                                ._configurationManager
                                                                                                .ActiveConfiguration)
                                                                                            : null));
        }

        /// <summary>
        /// Same shape as GetActiveConfiguration, but for the editable current configuration. A
        /// missing configuration gives a reply with a null wrapper.
        /// </summary>
        public GetCurrentConfigurationReply GetCurrentConfiguration()
        {
            return this.ExecuteServerMethodSafely(nameof(GetCurrentConfiguration),
                                                  () => new GetCurrentConfigurationReply(
                                                                                         this._configurationManager
                                                                                            ?.CurrentConfiguration !=
                                                                                         null
                                                                                             ? new ConfigurationWrapper(
                                                                                              this
                                                                                                 ._configurationManager
                                                                                                 .CurrentConfiguration)
                                                                                             : null));
        }

        /// <summary>
        /// Returns the active version info unchanged. The current version info is used as stored,
        /// except when it equals None; then it is rebuilt from the current configuration's Revision
        /// and LastModification. For example, a None version with revision 7 becomes new version
        /// info built from 7 and that configuration's last modification value.
        /// </summary>
        public GetConfigurationsVersionInfoReply GetConfigurationsVersionInfo()
        {
            return this.ExecuteServerMethodSafely(nameof(GetConfigurationsVersionInfo),
                                                  () =>
                                                  {
                                                      // The fallback reads CurrentConfiguration directly.
                                                      // This branch therefore expects a current
                                                      // configuration to exist whenever the stored version
                                                      // info is None.
                                                      LantariaConfigurationVersionInfo universalTime =
                                                          this._configurationManager.CurrentConfigurationVersionInfo
                                                              .Equals(LantariaConfigurationVersionInfo.None)
                                                              ? new LantariaConfigurationVersionInfo(
                                                                                                this._configurationManager
                                                                                                   .CurrentConfiguration
                                                                                                   .Revision,
                                                                                                this._configurationManager
                                                                                                   .CurrentConfiguration
                                                                                                   .LastModification)
                                                              : this._configurationManager
                                                                    .CurrentConfigurationVersionInfo;

                                                      return new GetConfigurationsVersionInfoReply(
                                                       this._configurationManager.ActiveConfigurationVersionInfo,
                                                       universalTime);
                                                  });
        }

        /// <summary>
        /// Looks up one configuration by the requested revision. An unknown revision, where the
        /// manager returns null, gives a reply with a null wrapper instead of an error.
        /// </summary>
        public GetConfigurationReply GetConfiguration(GetConfigurationRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(GetConfiguration),
                                                  () =>
                                                  {
                                                      // The check runs inside the delegate, so a null
                                                      // request raises its exception within
                                                      // ExecuteServerMethodSafely like any other failure
                                                      // of this call.
                                                      if (request == null)
                                                      {
                                                          throw new ArgumentNullException(nameof(request));
                                                      }

                                                      var configuration =
                                                          this._configurationManager.GetConfiguration(request.Revision);
                                                      return new GetConfigurationReply(configuration != null
                                                                                           ? new ConfigurationWrapper
                                                                                              (configuration)
                                                                                           : null);
                                                  });
        }

        /// <summary>
        /// Drops null entries from the manager's gateway active configurations and wraps each
        /// remaining container. An empty result gives a reply over an empty sequence.
        /// </summary>
        public GetGatewayActiveConfigurationsReply GetGatewayActiveConfigurations()
        {
            return this.ExecuteServerMethodSafely(nameof(GetGatewayActiveConfigurations),
                                                  () =>
                                                  {
                                                      return new GetGatewayActiveConfigurationsReply(this._configurationManager
                                                                                                        .GetGatewayActiveConfigurations()
                                                                                                        .Where(c => c != null)
                                                                                                        .Select(c => new ConfigurationContainerWrapper(c)));
                                                  });
        }

        /// <summary>
        /// Like GetGatewayActiveConfigurations, but limited to the gateway identifiers in the
        /// request. Null containers are filtered out the same way.
        /// </summary>
        public GetSpecificGatewayActiveConfigurationsReply GetSpecificGatewayActiveConfigurations(GetSpecificGatewayActiveConfigurationsRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(GetSpecificGatewayActiveConfigurations),
                                                  () =>
                                                  {
                                                      if (request == null)
                                                      {
                                                          throw new ArgumentNullException(nameof(request));
                                                      }

                                                      return new GetSpecificGatewayActiveConfigurationsReply
                                                         (this._configurationManager
                                                             .GetGatewayActiveConfigurations(
                                                              request.Identifiers).Where(c => c != null)
                                                             .Select(c => new ConfigurationContainerWrapper(c)));
                                                  });
        }

        /// <summary>
        /// Only the Master role may call this, and the client must also hold the write lock. The
        /// role alone is not enough.
        /// </summary>
        [Authorize(Roles=Role.Master)]
        public void SaveCurrentConfiguration(SaveCurrentConfigurationRequest request)
        {
            this.ExecuteServerMethodSafely(nameof(SaveCurrentConfiguration),
                                           Action);

            // The validation and the lock check run inside this local function, so they execute
            // within ExecuteServerMethodSafely.
            void Action()
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // The lock is checked for the client identifier carried in the request. A caller
                // without the lock reaches the InvalidOperationException below and the save does
                // not run.
                if (this._configurationManager.IsLockAcquired(request.ClientIdentifier))
                {
                    // The save is passed to MonitoredTask.ExecuteTask under the manager method's
                    // name, together with the operation ID, the unwrapped configuration and the
                    // client ID.
                    MonitoredTask.ExecuteTask(() =>
                                              {
                                                  this._configurationManager.SaveCurrentConfiguration(
                                                   request.OperationId, request.Configuration.GetConfiguration(),
                                                   request.ClientIdentifier);
                                              }, nameof(IConfigurationManager.SaveCurrentConfiguration));

                    return;
                }

                throw new InvalidOperationException("Lock should be acquired prior to calling this method.");
            }
        }

        /// <summary>
        /// Master role only. The requesting client must hold the write lock; otherwise an
        /// InvalidOperationException is thrown and nothing is activated.
        /// </summary>
        [Authorize(Roles=Role.Master)]
        public void ActivateCurrentConfiguration(ActivateCurrentConfigurationRequest request)
        {
            this.ExecuteServerMethodSafely(nameof(ActivateCurrentConfiguration),
                                           Action);

            void Action()
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // The same lock gate as SaveCurrentConfiguration. The activation then goes through
                // MonitoredTask.ExecuteTask with the operation ID and client ID.
                if (this._configurationManager.IsLockAcquired(request.ClientIdentifier))
                {
                    MonitoredTask.ExecuteTask(() =>
                                              {
                                                  this._configurationManager.ActivateCurrentConfiguration(
                                                   request.OperationId, request.ClientIdentifier);
                                              }, nameof(IConfigurationManager.ActivateCurrentConfiguration));

                    return;
                }

                throw new InvalidOperationException("Lock should be acquired prior to calling this method.");
            }
        }

        /// <summary>
        /// Asks the manager for the requested number of unused configuration IDs and locks them.
        /// This service instance is passed as the owner, which lets Dispose unlock them later with
        /// UnlockUnusedConfigurationIds(this).
        /// </summary>
        public GetUnusedConfigurationIdsReply GetUnusedConfigurationIds(GetUnusedConfigurationIdsRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(GetUnusedConfigurationIds), () =>
                                                      {
                                                          if (request == null)
                                                          {
                                                              throw new ArgumentNullException(nameof(request));
                                                          }

                                                          // Only negative counts are rejected here. A count of
                                                          // zero is passed on to the manager.
                                                          if (request.NumberOfConfigurationIds < 0)
                                                          {
                                                              throw new ArgumentOutOfRangeException(
                                                                                                    nameof(request.
                                                                  NumberOfConfigurationIds));
                                                          }

                                                          IEnumerable<Guid> unusedConfigurationIds = this
                                                                                                    ._configurationManager
                                                                                                    .GetAndLockUnusedConfigurationIds
                                                                                                     (request
                                                                                                        .
                                                                                                         NumberOfConfigurationIds,
                                                                                                      this);

                                                          return new GetUnusedConfigurationIdsReply
                                                             (unusedConfigurationIds);
                                                      });
        }

        /// <summary>
        /// Tries to take the write lock for the client and always streams a first reply with the
        /// result. If the lock is refused, the stream ends after that single false reply. If it is
        /// granted, the stream stays open until ReleaseWriteLock completes the channel, so the open
        /// call itself marks the lock as held.
        /// </summary>
        public IAsyncEnumerable<AcquireWriteLockReply> AcquireWriteLock(AcquireWriteLockRequest request,
                                                                        CallContext callContext = default)
        {
            return this.ExecuteServerMethodSafely(nameof(this.AcquireWriteLock),
                                   () =>
                                   {
                                       if (request == null)
                                       {
                                           throw new ArgumentNullException(nameof(request));
                                       }

                                       // The server call context is required because its
                                       // cancellation token ties the lock's lifetime to the call.
                                       if (callContext.ServerCallContext == null)
                                       {
                                           throw new ArgumentNullException(nameof(CallContext.ServerCallContext));
                                       }

                                       bool lockAcquired = this._configurationManager.AcquireWriteLock(request.ClientIdentifier);
                                       // An unbounded channel is never full, so the single write
                                       // below can complete without waiting for a reader.
                                       var replyChannel = Channel.CreateUnbounded<AcquireWriteLockReply>();
                                       // The result is queued before any other step, so the
                                       // client's first stream item always tells it whether it got
                                       // the lock.
                                       replyChannel.Writer.WriteAsync(new AcquireWriteLockReply(lockAcquired), callContext.CancellationToken);

                                       if (lockAcquired)
                                       {
                                           // When the server call is cancelled, for example when
                                           // the client disconnects, this registration calls
                                           // ReleaseWriteLock for the same client. That releases
                                           // the lock and completes the stored channel.
                                           CancellationToken cancellationToken = callContext.ServerCallContext.CancellationToken;
                                           cancellationToken.Register(() =>
                                                                      {
                                                                          this.ReleaseWriteLock(new ReleaseWriteLockRequest(request.ClientIdentifier));
                                                                      });

                                           // Stored so that Dispose can release this lock if it is
                                           // still held.
                                           this._currentClientLockIdentifier = request.ClientIdentifier;
                                           // Kept so that ReleaseWriteLock can complete this
                                           // stream later. A later successful acquisition replaces
                                           // the reference.
                                           this._activeLockAcquisitionStreamChannel = replyChannel;
                                       }
                                       else
                                       {
                                           // Completing the channel ends the client's stream right
                                           // after the false reply.
                                           replyChannel.Writer.Complete();
                                       }
                                       
                                       // The client reads from the channel. Its stream ends when
                                       // the channel is completed or when the call's token is
                                       // cancelled.
                                       return replyChannel.AsAsyncEnumerable(callContext.CancellationToken);
                                   });
        }

        /// <summary>
        /// Asks the manager to release the client's write lock. Only when that succeeds does it
        /// clear the stored client ID and complete the stored channel, which ends the open
        /// AcquireWriteLock stream. A failed release leaves the lock state of this instance
        /// unchanged.
        /// </summary>
        public ReleaseWriteLockReply ReleaseWriteLock(ReleaseWriteLockRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(this.ReleaseWriteLock), () =>
                                                      {
                                                          if (request == null)
                                                          {
                                                              throw new ArgumentNullException(nameof(request));
                                                          }

                                                          ReleaseWriteLockReply releaseWriteLockReply =
                                                              new
                                                                 (this._configurationManager.ReleaseWriteLock(
                                                                                                              request
                                                                                                                 .
                                                                                                                  ClientIdentifier));

                                                          if (releaseWriteLockReply.ReleasedSuccessfully)
                                                          {
                                                              this._currentClientLockIdentifier = null;

                                                              // Completing the writer makes the stream returned by
                                                              // AcquireWriteLock end for the client.
                                                              this._activeLockAcquisitionStreamChannel.Writer.Complete();

                                                              this._activeLockAcquisitionStreamChannel = null;
                                                          }

                                                          return releaseWriteLockReply;
                                                      });
        }

        /// <summary>
        /// Passes the manager's configuration history straight into the reply.
        /// </summary>
        public GetConfigurationsHistoryReply GetConfigurationsHistory()
        {
            return this.ExecuteServerMethodSafely(nameof(GetConfigurationsHistory),
                                                  () =>
                                                  {
                                                      return new
                                                               GetConfigurationsHistoryReply(this._configurationManager
                                                             .GetConfigurationsHistory());
                                                  });
        }


        /// <summary>
        /// Master role only, gated by the write lock like save and activate. The revert goes
        /// through MonitoredTask.ExecuteTask with the operation ID and client ID.
        /// </summary>
        [Authorize(Roles=Role.Master)]
        public void RevertToActiveConfiguration(RevertToActiveConfigurationRequest request)
        {
            this.ExecuteServerMethodSafely(nameof(RevertToActiveConfiguration), Action);

            void Action()
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // If the client does not hold the lock, the InvalidOperationException below is
                // thrown and the revert does not run.
                if (this._configurationManager.IsLockAcquired(request.ClientIdentifier))
                {
                    MonitoredTask.ExecuteTask(() =>
                                              {
                                                  this._configurationManager.RevertToActiveConfiguration
                                                      (request.OperationId, request.ClientIdentifier);
                                              }, nameof(IConfigurationManager.RevertToActiveConfiguration));

                    return;
                }

                throw new InvalidOperationException("Lock should be acquired prior to calling this method.");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Releases OnActiveConfigurationChanged from its wait. The handler resets the event before
        /// it notifies, so an acknowledgement that arrives before the notification is cleared and
        /// does not count.
        /// </summary>
        public void AcknowledgeActiveConfigurationChanged()
        {
            this._acknowledgeActiveConfigChangedManualResetEvent.Set();
        }

        /// <summary>
        /// Releases OnGatewayActiveConfigurationChanged from its wait. The same rule applies: only
        /// a call made after that handler's Reset counts.
        /// </summary>
        public void AcknowledgeGatewayActiveConfigurationChanged()
        {
            this._acknowledgeGatewayActiveConfigChangedManualResetEvent.Set();
        }

        /// <summary>
        /// Releases OnGatewayAddedOrRemoved from its wait. A call made before the handler's Reset
        /// is discarded.
        /// </summary>
        public void AcknowledgeGatewayAddedOrRemoved()
        {
            this._acknowledgeGatewayAddedOrRemovedManualResetEvent.Set();
        }

        #endregion

        #region Notifications Subscriptions

        /// <summary>
        /// The subscriber's stream is produced by the handler from the subscription identifier and
        /// call context. OnCurrentConfigurationChanged later pushes notifications into it.
        /// </summary>
        public IAsyncEnumerable<ConfigurationChangedNotification> SubscribeToCurrentConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier,
                                                                                                         CallContext     callContext = default)
        {
            return this.ExecuteServerMethodSafely(nameof(this.SubscribeToCurrentConfigurationChanges),
                                  () => this._currentConfigurationChangesNotificationsHandler
                                           .Subscribe(subscriptionsIdentifier, callContext));
        }

        /// <summary>
        /// Removes the subscription identified by subscriptionsIdentifier from the
        /// current-configuration handler.
        /// </summary>
        public void UnsubscribeFromCurrentConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            Action action = () => this._currentConfigurationChangesNotificationsHandler.Unsubscribe
                                     (subscriptionsIdentifier);

            this.ExecuteServerMethodSafely(nameof(this.UnsubscribeFromCurrentConfigurationChanges), action);
        }

        /// <summary>
        /// Subscribers to this stream are the ones expected to call
        /// AcknowledgeActiveConfigurationChanged once they have handled a notification.
        /// </summary>
        public IAsyncEnumerable<ConfigurationChangedNotification> SubscribeToActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier,
                                                                                                        CallContext callContext = default)
        {
            return this.ExecuteServerMethodSafely(nameof(this.SubscribeToActiveConfigurationChanges),
                                  () => this._activeConfigurationChangesNotificationsHandler
                                           .Subscribe(subscriptionsIdentifier, callContext));
        }

        /// <summary>
        /// Removes the subscription identified by subscriptionsIdentifier from the
        /// active-configuration handler.
        /// </summary>
        public void UnsubscribeFromActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            Action action = () => this._activeConfigurationChangesNotificationsHandler.Unsubscribe
                                     (subscriptionsIdentifier);

            this.ExecuteServerMethodSafely(nameof(this.UnsubscribeFromActiveConfigurationChanges), action);
        }

        /// <summary>
        /// Subscribers here are expected to acknowledge through
        /// AcknowledgeGatewayActiveConfigurationChanged.
        /// </summary>
        public IAsyncEnumerable<GatewayConfigurationChangedNotification> SubscribeToGatewayActiveConfigurationChanges
            (SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            return this.ExecuteServerMethodSafely(nameof(this.SubscribeToGatewayActiveConfigurationChanges),
                                  () =>
                                      this._gatewayActiveConfigurationChangesNotificationsHandler.Subscribe
                                           (subscriptionsIdentifier, callContext));
        }

        /// <summary>
        /// Removes the subscription identified by subscriptionsIdentifier from the gateway
        /// active-configuration handler.
        /// </summary>
        public void UnsubscribeFromGatewayActiveConfigurationChanges
            (SubscriptionsIdentifier subscriptionsIdentifier)
        {
            Action action =
                () => this._gatewayActiveConfigurationChangesNotificationsHandler.Unsubscribe
                    (subscriptionsIdentifier);

            this.ExecuteServerMethodSafely(nameof(this.UnsubscribeFromGatewayActiveConfigurationChanges), action);
        }

        /// <summary>
        /// Subscribers here are expected to acknowledge through AcknowledgeGatewayAddedOrRemoved.
        /// </summary>
        public IAsyncEnumerable<GatewayAddedOrRemovedNotification> SubscribeToGatewayAddedOrRemoved(SubscriptionsIdentifier subscriptionsIdentifier,
                                                                                                    CallContext callContext = default)
        {
            return this.ExecuteServerMethodSafely(nameof(this.SubscribeToGatewayAddedOrRemoved),
                                  () =>
                                      this._gatewayAddedOrRemovedNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext));
        }

        /// <summary>
        /// Removes the subscription identified by subscriptionsIdentifier from the gateway
        /// added/removed handler.
        /// </summary>
        public void UnsubscribeFromGatewayAddedOrRemoved
            (SubscriptionsIdentifier subscriptionsIdentifier)
        {
            Action action =
                () => this._gatewayAddedOrRemovedNotificationsHandler.Unsubscribe
                    (subscriptionsIdentifier);

            this.ExecuteServerMethodSafely(nameof(this.UnsubscribeFromGatewayAddedOrRemoved), action);
        }

        #endregion

        #region IDisposable Overides

        /// <summary>
        /// base.Dispose runs on every call, but the rest runs only once. The events are detached
        /// first so no new notifications arrive, then the handlers are disposed, and finally the ID
        /// and write locks held by this instance are released.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (this._isDisposed)
            {
                return;
            }

            this._isDisposed = true;

            // The debug message is logged before the events, handlers and locks are cleaned up, so
            // it appears even if the lock release below fails.
            _logger.Debug("configuration service has been successfully disposed");

            this._configurationManager.CurrentConfigurationChanged -= this.OnCurrentConfigurationChanged;
            this._configurationManager.ActiveConfigurationChanged -= this.OnActiveConfigurationChanged;
            this._configurationManager.GatewayActiveConfigurationChanged -= this.OnGatewayActiveConfigurationChanged;
            this._configurationManager.GatewayConfigurationAddedOrRemoved -= this.OnGatewayAddedOrRemoved;

            this._gatewayAddedOrRemovedNotificationsHandler.Dispose();
            this._gatewayActiveConfigurationChangesNotificationsHandler.Dispose();
            this._activeConfigurationChangesNotificationsHandler.Dispose();
            this._currentConfigurationChangesNotificationsHandler.Dispose();

            // Errors while releasing locks are logged and not rethrown, so Dispose completes even
            // when the manager refuses the release.
            try
            {
                // Frees every ID that GetUnusedConfigurationIds locked with this instance as
                // owner.
                this._configurationManager.UnlockUnusedConfigurationIds(this);
            
                // A write lock is released only if this instance still records one. Locks already
                // freed by ReleaseWriteLock have cleared the field.
                if (this._currentClientLockIdentifier != null)
                {
                    this._configurationManager.ReleaseWriteLock(this._currentClientLockIdentifier.Value);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "Unable to release write and unused configuration ids locks on configuration service disposing");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on the thread that raised the manager's event and can block it twice: once while
        /// waiting for the core components, then for up to the acknowledgement timeout. With a 5
        /// second timeout and no acknowledgement, the event raiser is held for at least 5 seconds
        /// after the notification.
        /// </summary>
        private void OnGatewayAddedOrRemoved(object sender, GatewayConfigurationAddedOrRemovedEventArgs args)
        {
            // If the components are not running, only a warning is logged. The notification below
            // is still sent.
            if (!this._coreComponentsWatcher.WaitForComponentsRunning(_componentsToWaitForConfigurationActivation))
            {
                _logger.Warning("Core components are not yet activated, datamanager will not execute GatewayAddedOrRemoved");
            }

            // Reset comes before Notify. An acknowledgement sent in response to this notification
            // therefore counts, while one left over from an earlier event is discarded.
            this._acknowledgeGatewayAddedOrRemovedManualResetEvent.Reset();

            this._gatewayAddedOrRemovedNotificationsHandler.Notify(
             new GatewayAddedOrRemovedNotification(args.AddedConfigurations, args.RemovedConfigurations));

            // A timeout only logs a warning. The handler then returns as if the notification had
            // been acknowledged.
            if (!this._acknowledgeGatewayAddedOrRemovedManualResetEvent.WaitOne(
                 this._acknowledgeActiveConfigChangeTimeout))
            {
                _logger.Warning("GatewayAddedOrRemoved is not acknowledged after a certain timeout");
            }
        }

        /// <summary>
        /// Same wait, reset, notify and wait sequence as OnGatewayAddedOrRemoved. The notification
        /// carries the operation ID, the version info and the gateway configuration identifier.
        /// </summary>
        private void OnGatewayActiveConfigurationChanged(object sender, ConfigurationChangedArgs args)
        {
            if (!this._coreComponentsWatcher.WaitForComponentsRunning(_componentsToWaitForConfigurationActivation))
            {
                _logger.Warning("Core components are not yet activated, datamanager will not execute GatewayActiveConfigurationChanged");
            }

            this._acknowledgeGatewayActiveConfigChangedManualResetEvent.Reset();

            this._gatewayActiveConfigurationChangesNotificationsHandler.Notify(
                                                                               new GatewayConfigurationChangedNotification(args.OperationId,
                                                                                                                           args.LantariaConfigurationVersionInfo,
                                                                                                                           args.ConfigurationIdentifier));

            // The timeout only logs a warning and does not fail the manager's event.
            if (!this._acknowledgeGatewayActiveConfigChangedManualResetEvent.WaitOne(
                 this._acknowledgeActiveConfigChangeTimeout))
            {
                _logger.Warning("GatewayActiveConfigurationChanged is not acknowledged after a certain timeout");
            }
        }

        /// <summary>
        /// Same blocking sequence for the active configuration. The notification carries the
        /// operation ID and the version info, and the wait ends at
        /// AcknowledgeActiveConfigurationChanged or at the timeout.
        /// </summary>
        private void OnActiveConfigurationChanged(object sender, ConfigurationChangedArgs args)
        {
            if (!this._coreComponentsWatcher.WaitForComponentsRunning(_componentsToWaitForConfigurationActivation))
            {
                _logger.Warning("Core components are not yet activated, datamanager will not execute ActiveConfigurationChanged");
            }

            this._acknowledgeActiveConfigChangedManualResetEvent.Reset();

            this._activeConfigurationChangesNotificationsHandler.Notify(new ConfigurationChangedNotification
                                                                          (args.OperationId,
                                                                           args.LantariaConfigurationVersionInfo));

            if (!this._acknowledgeActiveConfigChangedManualResetEvent.WaitOne(
                 this._acknowledgeActiveConfigChangeTimeout))
            {
                _logger.Warning("ActiveConfigurationChanged has not been acknowledged after a certain timeout");
            }
        }

        /// <summary>
        /// Current configuration changes are forwarded right away, with no component wait and no
        /// acknowledgement, so this handler does not hold up the event raiser.
        /// </summary>
        private void OnCurrentConfigurationChanged(object sender, ConfigurationChangedArgs e)
        {
            this._currentConfigurationChangesNotificationsHandler.Notify(
             new ConfigurationChangedNotification(e.OperationId, e.LantariaConfigurationVersionInfo));
        }

        #endregion
    }
}
