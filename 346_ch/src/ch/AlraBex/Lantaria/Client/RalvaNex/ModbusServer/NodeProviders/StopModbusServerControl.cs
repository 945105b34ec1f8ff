/*
 * Stops one named Modbus server through the management provider taken from a ModbusServerNode;
 * ServerName is set first, then Execute is called.
 */
using System;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.NodeProviders
{
    internal class StopModbusServerControl
    {
        private readonly IModbusServerManagementProvider m_serverManagementProvider;


        public String ServerName { get; set; }


        #region IConstructors

        public StopModbusServerControl(ModbusServerNode node)
        {
            // The provider is read once here, so a later provider change on the node does not
            // reach this control.
            this.m_serverManagementProvider = node.ServerManagementProvider;
        }

        #endregion

        public void Execute()
        {
            // An empty name throws InvalidOperationException and the provider is not called.
            if (this.ServerName != String.Empty)
            {
                this.m_serverManagementProvider.StopServer(this.ServerName);
            }
            else
            {
                throw new InvalidOperationException("Unable to stop the server");
            }
        }            
    }
}
