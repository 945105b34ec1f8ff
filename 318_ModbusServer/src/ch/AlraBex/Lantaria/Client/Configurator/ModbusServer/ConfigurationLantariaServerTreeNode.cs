/*
 * Tree node for a server entry whose displayed name comes from the wrapped server rather than from
 * the configuration node.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
   public sealed class ConfigurationLantariaServerTreeNode : ModbusServerConfigurationTreeNode
    {
        private readonly ConfigurationLantariaServer _configurationLantariaServer;

        public override string Name
        {
            get { return _configurationLantariaServer.Name; }
        }

        public ConfigurationLantariaServerTreeNode(ConfigurationTreeRootNode root, ConfigurationLantariaServer configurationLantariaServer, ConfigurationView configurationView, LantariaConfiguration configuration)
            : base(root, configuration, configurationView)
        {
            // By the time this check runs, the base constructor has already built the child nodes
            // from the configuration.
            if (configurationLantariaServer == null)
            {
                throw new ArgumentNullException("configurationLantariaServer");
            }

            _configurationLantariaServer = configurationLantariaServer;
        }

    }
}
