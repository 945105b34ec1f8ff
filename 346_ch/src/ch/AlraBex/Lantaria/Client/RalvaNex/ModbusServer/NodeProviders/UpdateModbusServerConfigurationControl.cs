/*
 * Loads a configuration into one named Modbus server through the management provider taken from a
 * ModbusServerNode. It also offers a check of a configuration file path. ServerConfiguration and
 * ServerName are set first, then Execute is called.
 */
using System;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.NodeProviders
{
    internal class UpdateModbusServerConfigurationControl
    {
        private readonly IModbusServerManagementProvider m_serverManagementProvider;


        public String ServerConfiguration { get; set; }


#pragma warning disable IDE1006 // Naming Styles

        public String ServerName { get; set; }
#pragma warning restore IDE1006 // Naming Styles

        #region IConstructors

        public UpdateModbusServerConfigurationControl(ModbusServerNode node)
        {
            // The provider is read once here, so a later provider change on the node does not
            // reach this control.
            this.m_serverManagementProvider = node.ServerManagementProvider;
        }

        #endregion


        public bool IsValidConfiguration(String configurationFilepath)
        {
            // Validation is left entirely to the provider, and Execute does not call it, so
            // callers check first if they need to.
            return this.m_serverManagementProvider.IsValidConfiguration(configurationFilepath);
        }


        public void Execute()
        {
            // A null configuration or an empty name throws InvalidOperationException with the same
            // message; only when both checks pass is LoadConfiguration called.
            if(this.ServerConfiguration == null)
            {
                throw new InvalidOperationException("Unable to update Modbus Server configuration");
            }
            if (this.ServerName == String.Empty)
            {
                throw new InvalidOperationException("Unable to update Modbus Server configuration");
            }
            else
            {
                this.m_serverManagementProvider.LoadConfiguration(this.ServerName, this.ServerConfiguration);
            }
        }
    }
}
