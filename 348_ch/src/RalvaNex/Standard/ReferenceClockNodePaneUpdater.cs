/*
 * Holds a server node's reference clock settings for editing; Execute writes them back onto the
 * node and has it refresh its panes.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Settings;

namespace RalvaNex.Standard
{
	internal class ReferenceClockNodePaneUpdater
	{
		private readonly TreeNodeData m_serverNode;

		public ReferenceClockSettings ReferenceClockSettings { get; set; }

		public ReferenceClockNodePaneUpdater(ISystemManagerNode node)
		{
			// A soft cast: for a node that is not a TreeNodeData, the settings stay null.
			m_serverNode = node as TreeNodeData;
			if (m_serverNode != null)
			{
				ReferenceClockSettings = m_serverNode.ServerInfo.ReferenceClockSettings;
			}
		}

		public void Execute()
		{
			m_serverNode.ServerInfo.ReferenceClockSettings = ReferenceClockSettings;
			m_serverNode.NotifyPanesUpdated();
		}
	}

}
