/*
 * Deletes a named Modbus server through the management provider taken from a ModbusServerNode. Set
 * ServerName before calling Execute.
 */
using System;

using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;

namespace RalvaNex.ModbusServer.ModbusServerManagement
{
    internal class ModbusServerRemover
    {
        private readonly IModbusServerManagementProvider m_serverManagementProvider;

        public string ServerName { get; set; }

        public ModbusServerRemover(ModbusServerNode node)
        {
            m_serverManagementProvider = node.ServerManagementProvider;
        }

        public void Execute()
        {
            // An empty name throws InvalidOperationException and does not reach DeleteServer.
            if (ServerName != string.Empty)
                m_serverManagementProvider.DeleteServer(ServerName);
            else
                throw new InvalidOperationException("No server cecth.Vibrohardware /.");
        }
    }
}
