/*
 * Client-side proxy for configuration. The two getters pass straight through to the remote service
 * from the base provider's Service property and return its results unchanged. The service calls
 * back HandleLantariaActiveConfigurationChanged, which republishes the change to local subscribers
 * as LantariaActiveConfigurationChanged.
 */
namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    using System;
    using global::ch.AlraBex.Lantaria.ModbusServer;
    using global::ch.AlraBex.Lantaria.ModbusServer.ClientCore;
    using global::ch.AlraBex.Lantaria.ModbusServer.WCF.Common.Services;
    using global::ch.AlraBex.Lantaria.WCF.Declarations;

    
    internal class ConfigurationProvider : global::ch.AlraBex.Lantaria.WCF.Client.BaseProvider<IConfigurationService, IModbusServerMainService>, IConfigurationProvider, IModbusServerProvider, IConfigurationServiceCallback, IServiceCallback<IConfigurationService>, IServiceCallback {
        
        public event global::ch.AlraBex.Lantaria.EventHandler<IConfigurationProvider, EventArgs> LantariaActiveConfigurationChanged;

        public ConfigurationProvider(global::ch.AlraBex.Lantaria.WCF.Client.ClientConnection<IModbusServerMainService> clientConnection) : 
                base(clientConnection) {
        }
        
        public global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer GetActiveConfiguration() {
            return this.Service.GetActiveConfiguration();
        }
        
        public global::ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration GetLantariaActiveConfiguration() {
            return this.Service.GetLantariaActiveConfiguration();
        }
        
        public void HandleLantariaActiveConfigurationChanged() {
            // Raised with EventArgs.Empty inside a lambda given to ExecuteClientMethodSafelyAsync,
            // so subscribers get no configuration data and must fetch it themselves, for example
            // with GetLantariaActiveConfiguration.
            this.ExecuteClientMethodSafelyAsync(TEYBNLJRHY.GYGNPRNKOU(5768), () => {
                this.LantariaActiveConfigurationChanged?.Invoke(this, EventArgs.Empty);
            }, false);
        }
        
        /// <summary>
        /// Overrides the base HeartBeat with no action.
        /// </summary>
        public override void HeartBeat() {
        }
    }
}
