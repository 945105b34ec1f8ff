using System;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    /// <summary>
    ///   Provides a communication gate to the configuration of the Modbus server.
    ///   Do never catch exceptions thrown by any methods !
    /// </summary>
    internal class ConfigurationProvider : BaseProvider<IConfigurationService, IModbusServerMainService>, IConfigurationProvider, IModbusServerProvider

    {
        /// <summary>
        ///   Occurs when [LANTARIA active configuration changed].
        /// </summary>
        public event EventHandler<IConfigurationProvider, EventArgs> LantariaActiveConfigurationChanged;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ConfigurationProvider" /> class.
        /// </summary>
        /// <param name="clientConnection">The server connection.</param>
        public ConfigurationProvider(ClientConnection<IModbusServerMainService> clientConnection) : base(clientConnection)
        {
        }

        /// <summary>
        ///   Gets the modbus server active configuration.
        /// </summary>
        /// <returns>The modbus server active configuration.</returns>
        public ModbusServer GetActiveConfiguration() => Service.GetActiveConfiguration()?.ModbusServerWrappedConfiguration?.GetConfiguration();

        /// <summary>
        ///   Gets the LANTARIA active configuration.
        /// </summary>
        /// <returns>The LANTARIA active configuration.</returns>
        public LantariaConfiguration GetLantariaActiveConfiguration() => Service.GetLantariaActiveConfiguration()?.Configuration?.GetConfiguration();

        /// <summary>
        ///   Handles the LANTARIA active configuration changed event.
        /// </summary>
        public void HandleLantariaActiveConfigurationChanged() =>
            ExecuteClientMethodSafelyAsync("Active LANTARIA config changed", () => LantariaActiveConfigurationChanged?.Invoke(this, EventArgs.Empty));

        /// <summary>
        ///   Subscribes to the events of this service coming from the server.
        /// </summary>
        protected override void SubscribeToServerNotifications()
        {
            //Nothing to be handled yet
        }

        /// <summary>
        ///   Unsubscribes from the events of this service coming from the server.
        /// </summary>
        protected override void UnsubscribeFromServerNotifications()
        {
            //Nothing to be handled yet
        }
    }
}
