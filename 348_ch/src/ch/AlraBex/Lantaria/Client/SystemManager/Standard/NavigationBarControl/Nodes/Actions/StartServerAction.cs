/*
 * Starts the server instance behind a navigation node, passing the node's InstanceName to the
 * server management provider. Failures are not thrown; they are raised through ServiceException.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using System;
using ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.NavigationBarControl.Nodes.Actions
{
    internal class StartServerAction
    {
        private readonly IServerManagementProvider m_serverManagementProvider;

        private readonly ServerNode m_serverNode;

        public event EventHandler<EventArgs<Exception>> ServiceException;

        public StartServerAction(ServerNode server, IServerManagementProvider serverManagementProvider)
        {
            m_serverNode = server;
            m_serverManagementProvider = serverManagementProvider;
        }

        public void Execute()
        {
            try
            {
                m_serverManagementProvider.StartServer(m_serverNode.InstanceName);
            }
            catch (Exception ex)
            {
                // The sender is null and the exception is wrapped in EventArgs. With no
                // subscribers, the null-conditional call does nothing and the failure is dropped.
                ServiceException?.Invoke(null,
                    new EventArgs<Exception>(ex));
            }
        }
    }
}
