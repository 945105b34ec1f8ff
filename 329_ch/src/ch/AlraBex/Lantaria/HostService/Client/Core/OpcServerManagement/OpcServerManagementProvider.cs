/*
 * Gives client-side access to the host's OPC server management service, where servers are
 * identified by application Guids. It lists descriptions, queries state, and publishes,
 * unpublishes and deletes a server given its live and historical data access application ids. It
 * also sends configuration files to load or to check. Each command builds a request, calls the
 * remote Service and unwraps one reply field. Server state change notifications arrive under a
 * per-instance subscription identifier and are re-raised as ServerStateChanged with the
 * application name and registration state.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ProtoBuf.Grpc;
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement
{
    internal class OpcServerManagementProvider : BaseProvider<IOpcServerManagementService, IHostServiceMainService>, IOpcServerManagementProvider, IHostServiceProvider
    {
        #region Public Events

        public event EventHandler<IOpcServerManagementProvider, OpcServerStateChangedEventArgs>? ServerStateChanged;
        #endregion

        #region Public Properties
        /// <summary>
        /// Passed to PathEx.IsValidFilePath as the expected extension when a configuration path is
        /// checked.
        /// </summary>
        public const string CONFIGFILE_EXTENSION = ".opcscfg";
        #endregion
        #region Private Fields
        private readonly SubscriptionsIdentifier _serverStateChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
        #endregion

        #region Constructor
        public OpcServerManagementProvider(ClientConnection<IHostServiceMainService> clientConnection) : base(clientConnection)
        {
        }

        #endregion

        #region IServerManagementProvider

        #region Queries


        public IEnumerable<OpcServerDescription> GetServersDescriptions()
        {
            var getDescriptionsReply = Service.GetServersDescriptions();
            return getDescriptionsReply.Descriptions;
        }

        public OpcServerState GetServerState(Guid applicationId)
        {
            var getServerRequest = new GetServerStateRequest(applicationId);
            var response = Service.GetServerState(getServerRequest);
            return response.ServerState;
        }

        #endregion
        #region Commands

        /// <summary>
        /// The live and historical ids travel together in one request, and UnpublishServer and
        /// DeleteServer take the same pair.
        /// </summary>
        public void PublishServer(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId)
        {
            PublishServerRequest request = new PublishServerRequest(liveDataAccessApplicationId, historicalDataAccessApplicationId);
            Service.PublishServer(request);
        }
        public void UnpublishServer(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId)
        {
            UnpublishServerRequest unpublishServerRequest = new UnpublishServerRequest(liveDataAccessApplicationId, historicalDataAccessApplicationId);
            Service.UnpublishServer(unpublishServerRequest);
        }
        public void DeleteServer(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId)
        {
            DeleteServerRequest request = new DeleteServerRequest(liveDataAccessApplicationId, historicalDataAccessApplicationId);
            Service.DeleteServer(request);
        }
        public void LoadConfiguration(OpcServerDescription opcServerDescription, string configurationFilepath)
        {
            // FileShare.ReadWrite lets the file be opened while another process already has it
            // open for reading or writing.
            using (var configurationFileReader = new FileStream(configurationFilepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The buffer is sized from the stream length, and the bytes are sent with the
                // server description in one request.
                byte[] configurationData = new byte[configurationFileReader.Length];
                configurationFileReader.Read(configurationData, 0, Convert.ToInt32(configurationFileReader.Length));

                Service.LoadConfiguration(new LoadConfigurationRequest(opcServerDescription, configurationData));
            }
        }

        /// <summary>
        /// Returns true when the server sends back no message. Otherwise a message explains why:
        /// the server's text, or a local resource text for a rejected path. This matches what
        /// NotNullWhen(false) promises callers.
        /// </summary>
        public bool IsValidConfiguration(string configurationFilePath, [NotNullWhen(returnValue: false)] out string? localizedInvalidityMessage)
        {
            // The path check runs first, so a path that fails PathEx.IsValidFilePath is never
            // opened or sent to the server.
            if (PathEx.IsValidFilePath(configurationFilePath, CONFIGFILE_EXTENSION) == true)
            {
                using (var configurationFileReader = new FileStream(configurationFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] configurationData = new byte[configurationFileReader.Length];
                    configurationFileReader.Read(configurationData, 0, Convert.ToInt32(configurationFileReader.Length));
                    var request = new GetMessageIfInvalidConfigurationRequest(configurationData);
                    var response = Service.GetMessageIfInvalidConfiguration(request);
                    localizedInvalidityMessage = response.Message;
                    // A null message means valid, and any non-null message makes the result false.
                    return localizedInvalidityMessage == null;
                }
            }
            else
            {
                // The text is looked up through Resources using its Culture setting, so callers
                // can show it as it is.
                localizedInvalidityMessage = Resources.ErrorConfigurationFilePathContainsUnsupportedCharacters;
                return false;
            }
        }
        #endregion
        #endregion
        #region BaseProvider
        protected override void SubscribeToServerNotifications()
        {
            CallContext callContext = new CallContext();
            // The shared CallContext links the subscription stream with the handler loop. The
            // returned result is not awaited here.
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
            // Only the application name and registration state are passed on. Subscribers that
            // need more must call GetServerState or GetServersDescriptions.
            ExecuteClientMethodSafelyAsync(nameof(ServerStateChanged),
                                           () => ServerStateChanged?.Invoke(this, new OpcServerStateChangedEventArgs(notification.ApplicationName, notification.RegistrationState)));

        }
        #endregion
    }
}
