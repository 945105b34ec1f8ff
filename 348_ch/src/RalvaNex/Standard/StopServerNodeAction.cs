/*
 * Stops one server instance, named by its tree node, through the server management provider, and
 * turns any failure into a ServiceException event instead of an exception.
 */
using System;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
using ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;

namespace RalvaNex.Standard
{
	internal class StopServerNodeAction
	{
		private readonly IServerManagementProvider m_serverManagementProvider;

		private readonly TreeNodeData m_serverNode;

		public event EventHandler<ch.AlraBex.Lantaria.EventArgs<Exception>> ServiceException;

		public StopServerNodeAction(TreeNodeData server, IServerManagementProvider serverManagementProvider)
		{
			m_serverNode = server;
			m_serverManagementProvider = serverManagementProvider;
		}

		public void Execute()
		{
			try
			{
				m_serverManagementProvider.StopServer(m_serverNode.InstanceName);
			}
			catch (Exception argsEx)
			{
				// The sender is null rather than this object, and with no subscribers the
				// exception is silently dropped.
				this.ServiceException?.Invoke(null, new ch.AlraBex.Lantaria.EventArgs<Exception>(argsEx));
			}
		}
	}
}
