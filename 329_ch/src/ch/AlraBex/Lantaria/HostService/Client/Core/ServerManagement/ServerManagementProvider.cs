/*
 * Gives client-side access to the host's server management service, where servers are addressed by
 * name. It lists descriptions and starts, stops and queries servers. It registers a server from a
 * file path, or creates one from a project location and instance name, with a Windows service
 * start mode. It also asks the server to validate a configuration path. Each method wraps its
 * arguments in a request, makes one remote call and unwraps a single reply field. State change
 * notifications are subscribed under a per-instance identifier and re-raised as
 * ServerStateChanged, with arguments built from the whole notification.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ProtoBuf.Grpc;
using System;
using System.Collections.Generic;
using System.ServiceProcess;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement
{
    internal class ServerManagementProvider : BaseProvider<IServerManagementService, IHostServiceMainService>, IServerManagementProvider, IHostServiceProvider
    {
        #region Events
        /// <summary>
        /// Declared as a plain EventHandler but raised with ServerStateChangedEventArgs, so
        /// handlers must cast the arguments to read them.
        /// </summary>
        public event EventHandler? ServerStateChanged;
        #endregion
        #region Private Fields
        private readonly SubscriptionsIdentifier _serverStateChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
        #endregion
        #region Constructor
        public ServerManagementProvider(ClientConnection<IHostServiceMainService> clientConnection) : base(clientConnection)
        {
        }
        #endregion
        #region Public Methods
        public IEnumerable<ServerDescription> GetServersDescriptions()
        {
            var getDescriptionsReply = Service.GetServersDescriptions();
            return getDescriptionsReply.Descriptions;
        }

        public void StartServer(string serverName)
        {
            StartServerRequest request = new StartServerRequest(serverName);
            Service.StartServer(request);
        }
        public void StopServer(string serverName)
        {
            StopServerRequest request = new StopServerRequest(serverName);
            Service.StopServer(request);
        }
        public ServerState GetServerState(string serverName)
        {
            var request = new GetServerStateRequest(serverName);
            var response = Service.GetServerState(request);
            return response.ServerState;
        }
        /// <summary>
        /// Only the path and start mode are sent, so the path is resolved on the host side. The
        /// reply's description identifies the newly registered server.
        /// </summary>
        public ServerDescription RegisterServer(string filePath, ServiceStartMode startMode)
        {
            var changeTransmission = new RegisterServerRequest(filePath, startMode);
            var response = Service.RegisterServer(changeTransmission);

            return response.Description;
        }
        public void UnregisterServer(string serverName)
        {
            var unregisterServerRequest = new UnregisterServerRequest(serverName);
            Service.UnregisterServer(unregisterServerRequest);
        }
        public ServerDescription CreateServer(string projectLocation, string instanceName, ServiceStartMode startMode)
        {
            CreateServerRequest request = new CreateServerRequest(projectLocation, instanceName, startMode);
            var response = Service.CreateServer(request);
            return response.Description;
        }
        /// <summary>
        /// Unlike the Modbus and OPC variants, no file is read here, and the path string itself
        /// goes to the server.
        /// </summary>
        public bool IsValidConfiguration(string configurationFilepath)
        {
            var request = new IsValidConfigurationRequest(configurationFilepath);
            var response = Service.IsValidConfiguration(request);
            return response.IsValid;
        }
        #endregion
        #region BaseProvider
        protected override void SubscribeToServerNotifications()
        {
            CallContext callContext = new CallContext();
            // The CallContext is shared between the subscription stream and the handler loop, and
            // the result is not awaited here.
            NotificationsHandler<ServerStateChangeNotification>.HandleNotificationsAsync(Service.SubscribeToServerStateChanges(_serverStateChangesSubscriptionsIdentifier, callContext),
                                                                                         HandleServerStateChanged,
                                                                                         callContext);
        }
        protected override void UnsubscribeFromServerNotifications()
        {
            Service.UnsubscribeFromServerStateChanges(_serverStateChangesSubscriptionsIdentifier);
        }
        #endregion
        #region Private Methods
        private void HandleServerStateChanged(ServerStateChangeNotification notification)
        {
            // The whole notification is handed to the event arguments, and the handler runs
            // through ExecuteClientMethodSafelyAsync under the event's name.
            ExecuteClientMethodSafelyAsync(nameof(ServerStateChanged),
                                           () => ServerStateChanged?.Invoke(this, new ServerStateChangedEventArgs(notification)));
        }
        #endregion
    }
}
