/*
 * Holds the Modbus server configuration given at construction and the latest Lantaria
 * configuration passed in through EmitConfigurationChange, which then raises
 * LantariaServerConfigurationChanged. Until the first emit, the Lantaria configuration keeps its
 * field default.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using EventArgs = System.EventArgs;
using System;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    public class ConfigurationManager : IConfigurationManager
    {
        private readonly ModbusServer m_modbusServerConfiguration;
        private LantariaConfiguration m_lantariaConfiguration;

        public event EventHandler<IConfigurationManager, EventArgs> LantariaServerConfigurationChanged;

        public ConfigurationManager(ModbusServer modbusServerConfiguration)
        {
            m_modbusServerConfiguration = modbusServerConfiguration;
        }

        /// <summary>
        /// Returns the instance passed to the constructor, which is never replaced.
        /// </summary>
        public ModbusServer GetActiveConfiguration()
        {
            return m_modbusServerConfiguration;
        }

        public LantariaConfiguration GetLantariaActiveConfiguration()
        {
            return m_lantariaConfiguration;
        }

        internal void EmitConfigurationChange(LantariaConfiguration data)
        {
            // The new configuration is stored before listeners are notified, so handlers calling
            // GetLantariaActiveConfiguration see the new value.
            m_lantariaConfiguration = data;
            // Listeners get only an empty EventArgs and must call GetLantariaActiveConfiguration
            // to read the new data.
            if (LantariaServerConfigurationChanged != null)
            {
                LantariaServerConfigurationChanged(this, new EventArgs());
            }
        }
    }
}
