/*
 * Creates a Modbus server through the host node's server management provider, then loads a
 * configuration file into it. Callers set ModbusServerDescription and ConfigurationFileName before
 * Execute. Execute prepares the system configuration folder, creates the server, then loads the
 * configuration by instance name.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using System;
using System.Collections.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Actions.Create
{
    /// <summary>
    /// The class to create a new Modbus Server.
    /// </summary>
    internal class ModbusServerCreator
    {
    #region Private Fields

        private readonly IModbusServerManagementProvider m_serverManagementProvider;

    #endregion
    #region Public Properties
        public ModbusServerDescription ModbusServerDescription { get; set; }
        public String ConfigurationFileName { get; set; }
        public IEnumerable<ModbusServerDescription> ExistingModbusServerDescriptions
        {
            // Asks the provider on every read; nothing is cached.
            get { return m_serverManagementProvider.GetServersDescriptions(); }
        }
    #endregion
    #region Constructors
        public ModbusServerCreator(HostNode node)
        {
            m_serverManagementProvider = node.HostServiceClient.ModbusServerManagementProvider;
        }
    #endregion
    #region Public Methods
        public void Execute()
        {
            if (ModbusServerDescription != null)
            {
                // Makes the folder of the system configuration file when it is missing;
                // CreateDirectory also makes any missing parent folders.
                if (!Directory.Exists(Path.GetDirectoryName(ModbusServerDescription.SystemConfigurationFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(ModbusServerDescription.SystemConfigurationFile));
                }
                m_serverManagementProvider.CreateServer(ModbusServerDescription);

                // Runs only after CreateServer returns and targets the new server by its instance
                // name; ConfigurationFileName is passed on unchecked.
                m_serverManagementProvider.LoadConfiguration(ModbusServerDescription.InstanceName, ConfigurationFileName);
            }
            else
            {
                // A null description throws before any folder or server is created.
                throw new InvalidOperationException("ModbusServerCreator: no server description given");
            }
        }

        public Boolean IsConfigurationFileValid(String fileName)
        {
            return m_serverManagementProvider.IsValidConfiguration(fileName);
        }
    #endregion
    }
}
