/*
 * Gives client-side access to the host's Modbus server management service. It lists server
 * descriptions, queries state, and starts, stops, creates and deletes servers by name. It also
 * sends configuration files, either to load into a server or to be checked. Commands wrap their
 * arguments in a request object, call the remote Service and unwrap one reply field. Server state
 * change notifications are subscribed under a per-instance identifier and re-raised as
 * ServerStateChanged with the notification's description and registration state.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ProtoBuf.Grpc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement
{
    internal class ModbusServerManagementProvider : BaseProvider<IModbusServerManagementService, IHostServiceMainService>, IModbusServerManagementProvider, IHostServiceProvider
    {
        #region Events
        public event EventHandler<IModbusServerManagementProvider, ModbusServerStateChangedEventArgs>? ServerStateChanged;
        #endregion
        #region Private Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger("ModbusManagementProvider");
        /// <summary>
        /// Fixed for the life of the instance, so unsubscribe refers to the same subscription that
        /// subscribe created.
        /// </summary>
        private readonly SubscriptionsIdentifier _serverStateChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
        #endregion
        #region Constructor
        public ModbusServerManagementProvider(ClientConnection<IHostServiceMainService> clientConnection) : base(clientConnection)
        {
        }
        #endregion
        #region Public Methods
        public IEnumerable<ModbusServerDescription> GetServersDescriptions()
        {
            var getDescriptionsReply = Service.GetServersDescriptions();
            return getDescriptionsReply.Descriptions;
        }
        /// <summary>
        /// Each query is a separate remote call, so the state may change right after it returns.
        /// </summary>
        public ModbusServerState GetServerState(string serverName)
        {
            var getServerRequest = new GetServerStateRequest(serverName);
            var response = Service.GetServerState(getServerRequest);
            return response.ServerState;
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
        public void CreateServer(ModbusServerDescription modbusServerDescription)
        {
            CreateServerRequest request = new CreateServerRequest(modbusServerDescription);
            Service.CreateServer(request);
        }
        public void DeleteServer(string serverName)
        {
            DeleteServerRequest request = new DeleteServerRequest(serverName);
            Service.DeleteServer(request);
        }
        /// <summary>
        /// Reads the whole file into a buffer sized to its length and sends the bytes with the
        /// server name. Convert.ToInt32 throws OverflowException for a file longer than
        /// int.MaxValue bytes.
        /// </summary>
        public void LoadConfiguration(string serverName, string configurationFilepath)
        {
            using (var configurationFileReader = new FileStream(configurationFilepath, FileMode.Open, FileAccess.Read))
            {
                byte[] configurationData = new byte[configurationFileReader.Length];
                configurationFileReader.Read(configurationData, 0, Convert.ToInt32(configurationFileReader.Length));

                Service.LoadConfiguration(new LoadConfigurationRequest(configurationData, serverName));
            }
        }

        /// <summary>
        /// Returns false without contacting the server when the file is missing or cannot be read.
        /// Otherwise the server's verdict on the bytes decides the result.
        /// </summary>
        public bool IsValidConfiguration(string configurationFilepath)
        {
            // This is a quick existence check. The file can still vanish before it is opened, and
            // that case is handled by the catch below.
            if (File.Exists(configurationFilepath) == false) return false;

            byte[]? configurationData;
            try
            {
                using (var configurationFileReader = new FileStream(configurationFilepath, FileMode.Open, FileAccess.Read))
                {
                    configurationData = new byte[configurationFileReader.Length];
                    _ = configurationFileReader.Read(configurationData, 0, Convert.ToInt32(configurationFileReader.Length));
                }
            }
            catch (Exception e)
            {
                // Any exception while opening or reading is logged with the path and reported as
                // invalid rather than thrown.
                _logger.Error(e, "An exception occured while reading configuration file from path :" + configurationFilepath);
                return false;
            }

            // Only the file contents are sent, not the path, so the server judges the data exactly
            // as it was read here.
            var request = new IsValidConfigurationRequest(configurationData);
            var response = Service.IsValidConfiguration(request);

            return response.IsValid;
        }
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
            // Copies the notification's description and registration state into the event
            // arguments. ModbusServerStateChangedEventArgs throws if the description is null.
            ExecuteClientMethodSafelyAsync(nameof(ServerStateChanged),
                                           () => ServerStateChanged?.Invoke(this, new ModbusServerStateChangedEventArgs(notification.ServerDescription, notification.RegistrationState)));
        }
        #endregion
    }
}
