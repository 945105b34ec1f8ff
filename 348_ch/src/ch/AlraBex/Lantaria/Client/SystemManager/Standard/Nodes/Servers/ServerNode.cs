
/*
 * Holds the time zone settings of a standard server node in a property that callers can change,
 * then writes them back and refreshes the panes in Execute.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes.Servers
{
	internal class ServerNode
	{
		private readonly ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes.ServerNode m_serverNode;
		
		public ch.AlraBex.Lantaria.Configuration.Utils.Settings.TimeZoneInfoSettings CurrentTimeZoneInfoSettings { get; set; }

		public ServerNode(ISystemManagerNode node)
		{
			// This stays null for any other node type, and Execute reads it without a check.
			m_serverNode = node as ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes.ServerNode;

			if (m_serverNode != null)
			{
				CurrentTimeZoneInfoSettings = m_serverNode.ServerInfo.CurrentTimeZoneInfoSettings;
			}
		}

		public void Execute()
		{
			// Written back before notifying, so the refreshed panes read the new settings.
			m_serverNode.ServerInfo.CurrentTimeZoneInfoSettings = CurrentTimeZoneInfoSettings;
			m_serverNode.NotifyPanesUpdated();
		}
	}
}
