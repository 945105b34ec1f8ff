/*
 * Stops a server instance through a management provider, identified by the node's instance name.
 * Failures are not thrown; they are reported through the ServiceException event.
 */
#region Using Directives

using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using System;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement;

#endregion

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
    internal class StopServerAction
    {
        #region  Fields

        private readonly IServerManagementProvider m_serverManagementProvider;
        private readonly ServerNode m_serverNode;
        #endregion

        #region Public Events

        public event EventHandler<EventArgs<Exception>> ServiceException;
        #endregion

        #region  Public Methods

        public StopServerAction(ServerNode server, IServerManagementProvider serverManagementProvider)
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
            catch (Exception exception)
            {
                // The event is raised with a null sender. With no subscriber, the exception is
                // dropped and Execute returns normally.
                ServiceException?.Invoke(null, new EventArgs<Exception>(exception));
            }
        }
        #endregion
    }
}
