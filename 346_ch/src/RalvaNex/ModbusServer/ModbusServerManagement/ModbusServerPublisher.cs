/*
 * Creates a Modbus server through the host service's management provider and then loads a
 * configuration file into it. Callers set ModbusServerDescription and ConfigurationFileName before
 * calling Execute. Execute creates the directory of the description's system configuration file if
 * it is missing, creates the server, and then loads the configuration by instance name. The other
 * members pass straight through to the same provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;

namespace RalvaNex.ModbusServer.ModbusServerManagement
{
    internal class ModbusServerPublisher
    {
        private readonly IModbusServerManagementProvider m_serverManagementProvider;

        public ModbusServerDescription ModbusServerDescription { get; set; }

        public string ConfigurationFileName { get; set; }

        /// <summary>
        /// The provider is queried again on each access, so each read returns the provider's
        /// current list rather than a cached one.
        /// </summary>
        public IEnumerable<ModbusServerDescription> ExistingModbusServerDescriptions => m_serverManagementProvider.GetServersDescriptions();

        public ModbusServerPublisher(HostNode node)
        {
            m_serverManagementProvider = node.HostServiceClient.ModbusServerManagementProvider;
        }

        public void Execute()
        {
            // The cast to object makes this a plain reference null check that skips any overloaded
            // != operator on the description type.
            if ((object)ModbusServerDescription != null)
            {
                //Check if the folder in which the configuration must be stored already exit. Else create it
                if (!Directory.Exists(Path.GetDirectoryName(ModbusServerDescription.SystemConfigurationFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(ModbusServerDescription.SystemConfigurationFile));
                }

                // The server is created before LoadConfiguration runs, because that call finds the
                // server by its InstanceName.
                m_serverManagementProvider.CreateServer(ModbusServerDescription);

                //Loads the configuration of the server.
                m_serverManagementProvider.LoadConfiguration(ModbusServerDescription.InstanceName, ConfigurationFileName);
            }
            else
                throw new InvalidOperationException("No server cecth.Vibrohardware /.");
        }

        public bool IsConfigurationFileValid(string fileName)
        {
            return m_serverManagementProvider.IsValidConfiguration(fileName);
        }
    }
}
