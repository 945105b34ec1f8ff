using System;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    /// <summary>
    ///   Provides a communication gate to the Modbus Server.
    /// </summary>
    public class ModbusServerMainProvider : BaseProvider<IModbusServerMainService, IModbusServerMainService>

    {
        /// <summary>
        ///   The modbus server client.
        /// </summary>
        private readonly ModbusServerClient _modbusServerClient;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ModbusServerMainProvider" /> class.
        /// </summary>
        /// <param name="clientConnection">The client connection.</param>
        /// <param name="modbusServerClient">The modbus server client.</param>
        public ModbusServerMainProvider(ClientConnection<IModbusServerMainService> clientConnection, ModbusServerClient modbusServerClient) : base(clientConnection)
        {
            _modbusServerClient = modbusServerClient;
        }

        /// <summary>
        ///   Gets the interface version.
        /// </summary>
        /// <returns>The interface version.</returns>
        public Version GetInterfaceVersion()
        {
            // This blocks on a server call, and it needs the connection the provider was created
            // with.
            return Service.GetInterfaceVersion().Version;
        }

        /// <summary>
        ///   Gets the name of the instance.
        /// </summary>
        /// <returns>The name of the instance.</returns>
        public string GetInstanceName()
        {
            // ModbusServerClient caches this value after the first successful call.
            return Service.GetInstanceName().InstanceName;
        }

        /// <summary>
        ///   Called when [updated].
        /// </summary>
        public void OnUpdated() => ExecuteClientMethodSafelyAsync("UpdateEvent received", () => _modbusServerClient.HandleUpdated());

        /// <summary>
        ///   Subscribes to the events of this service coming from the server.
        /// </summary>
        protected override void SubscribeToServerNotifications()
        {
            //No notifications yet
        }

        /// <summary>
        ///   Unsubscribes from the events of this service coming from the server.
        /// </summary>
        protected override void UnsubscribeFromServerNotifications()
        {
            //No notifications yet
        }
    }
}
