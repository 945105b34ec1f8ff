/*
 * Serves the active Modbus server configuration and the active Lantaria configuration from the
 * core's configuration manager, and tells remote subscribers when the Lantaria server
 * configuration changes. The constructor resolves the manager and attaches to its change event, so
 * change notifications flow for the whole life of the service without any start step. Each change
 * is sent as an empty notification through one notifications handler shared by all subscription
 * streams. Dispose detaches the event before it disposes the handler.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.Configuration
    #region -> Using <-

    #endregion
{
    /// <summary>
    /// The configuration service is responsible for configuration requests related to the LANTARIA communication server.
    /// </summary>
    public class ConfigurationService : global::ch.AlraBex.Lantaria.Communication.Service, IConfigurationService
    {
        private readonly IConfigurationManager _configurationManager;
        /// <summary>
        /// This one handler fans each notification out to all streams opened through
        /// SubscribeToActiveConfigurationChanges, and its name resolves to
        /// "ConfigurationService.ActiveConfigurationChangeNotification".
        /// </summary>
        private readonly NotificationsHandler<ActiveConfigurationChangeNotification> _activeConfigurationChangeNotificationHandler
            = new NotificationsHandler<ActiveConfigurationChangeNotification>($"{nameof(ConfigurationService)}.{nameof(ActiveConfigurationChangeNotification)}");

        /// <summary>
        /// Initializes a new instance of the class <see cref="ConfigurationService"/>.
        /// </summary>
        /// <param name="coreManager">The core manager.</param>
        public ConfigurationService(
           ICoreManager coreManager)
        {
            _configurationManager = coreManager.GetManager<IConfigurationManager>();
            // The event is attached at construction rather than on request, so an open stream
            // starts receiving changes at once; Dispose must detach it again.
            _configurationManager.LantariaServerConfigurationChanged += OnLantariaServerConfigurationChanged;
        }

        /// <inheritdoc />
        public GetActiveConfigurationReply GetActiveConfiguration()
        {
            return ExecuteServerMethodSafely(nameof(GetActiveConfiguration), () =>
            {
                var config = _configurationManager.GetActiveConfiguration();
                // If the manager returns a null configuration, the reply holds null instead of a
                // wrapper, so callers must handle the case where no configuration exists.
                return new GetActiveConfigurationReply(config is null ? null : new ModbusServerConfigurationWrapper(config));
            });
        }

        /// <inheritdoc />
        public GetLantariaActiveConfigurationReply GetLantariaActiveConfiguration()
        {
            return ExecuteServerMethodSafely(nameof(GetLantariaActiveConfiguration), () =>
            {
                var config = _configurationManager.GetLantariaActiveConfiguration();
                // The same null rule applies as in GetActiveConfiguration, but here the Lantaria
                // configuration is wrapped in the common ConfigurationWrapper type instead.
                return new GetLantariaActiveConfigurationReply(config is null ? null : new Common.Services.Configuration.ConfigurationWrapper(config));
            });
        }

        /// <inheritdoc />
        public IAsyncEnumerable<ActiveConfigurationChangeNotification> SubscribeToActiveConfigurationChanges(
           SubscriptionsIdentifier subscriptionsIdentifier,
           CallContext callContext = default)
        {
            // Each call returns a stream from the shared handler, registered under the given
            // SubscriptionsIdentifier together with the call's CallContext.
            return ExecuteServerMethodSafely(
                nameof(SubscribeToActiveConfigurationChanges),
                () => _activeConfigurationChangeNotificationHandler.Subscribe(subscriptionsIdentifier, callContext));
        }

        /// <inheritdoc />
        public void UnsubscribeFromActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            ExecuteServerMethodSafely(
                nameof(UnsubscribeFromActiveConfigurationChanges),
                () => _activeConfigurationChangeNotificationHandler.Unsubscribe(subscriptionsIdentifier));
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // Detaching before the handler is disposed keeps a late change event from notifying a
            // disposed handler, and stops the manager's delegate from keeping this service
            // reachable.
            _configurationManager.LantariaServerConfigurationChanged -= OnLantariaServerConfigurationChanged;
            _activeConfigurationChangeNotificationHandler.Dispose();
            base.Dispose();
        }
        private void OnLantariaServerConfigurationChanged(IConfigurationManager configurationManager, EventArgs args)
        {
            ExecuteCallbackSafely(
                nameof(OnLantariaServerConfigurationChanged),
                () =>
           {
               // The notification carries no data, so subscribers must call GetActiveConfiguration
               // or GetLantariaActiveConfiguration to get the new values.
               var notification = new ActiveConfigurationChangeNotification();
               _activeConfigurationChangeNotificationHandler.Notify(notification);
           });
        }
    }
}
