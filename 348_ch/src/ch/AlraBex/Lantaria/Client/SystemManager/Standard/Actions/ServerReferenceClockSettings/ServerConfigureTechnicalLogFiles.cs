using ch.AlraBex.Lantaria.Client.SystemManager;

using ServerNode = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes.ServerNode;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerReferenceClockSettings
{
    internal class ServerConfigureTechnicalLogFiles
    {
        private readonly ServerNode m_serverNode;

        // The reference clock settings.
        public ch.AlraBex.Lantaria.Settings.ReferenceClockSettings ReferenceClockSettings { get; set; }

        /// <summary>
        /// Creates a new server reference clock settings action.
        /// </summary>
        /// <param name="node">The server node to configure.</param>
        public ServerConfigureTechnicalLogFiles(ISystemManagerNode node)
        {
            // Any node other than a ServerNode leaves this null and ReferenceClockSettings unset,
            // so Execute may only be called for a ServerNode.
            m_serverNode = node as ServerNode;
            if (m_serverNode != null)
            {
                ReferenceClockSettings = m_serverNode.ServerInfo.ReferenceClockSettings;
            }
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        public void Execute()
        {
            // Execute writes the settings back to the node.
            m_serverNode.ServerInfo.ReferenceClockSettings = ReferenceClockSettings;
            // Panes are notified only after the assignment, so they show the new settings.
            m_serverNode.NotifyPanesUpdated();

        }
    }
}
