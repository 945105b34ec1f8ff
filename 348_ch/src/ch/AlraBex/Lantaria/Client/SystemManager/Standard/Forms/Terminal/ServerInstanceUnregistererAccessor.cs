namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Forms.Terminal
{
    using System;
    using System.Linq;
    using Nodes;

    /// <summary>
    /// Contains all methods needed to unregister a specified server instance.
    /// </summary>
    internal class ServerInstanceUnregistererAccessor
    {
        #region Fields

        /// <summary>
        /// Provides all needeed methods for server instance management.
        /// </summary>
        private readonly ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement.IServerManagementProvider m_serverManagementProvider;

        /// <summary>
        /// Represents a node of the virtual host instance.
        /// </summary>
        private readonly HostNode m_host;

        /// <summary>
        /// Holds the corresponding value for the associated field.
        /// </summary>
        private string m_serverName;

        #endregion

        #region Properties

        /// <summary>
        /// Holds the name of the server instance which should be removed.
        /// </summary>
        public string ServerName
        {
            get
            {
                return m_serverName;
            }

            set
            {
                m_serverName = value;
            }
        }

        #endregion

        #region Construction and Initializing

        /// <summary>
        /// Initializes a new instance of type <see cref="ServerInstanceUnregistererAccessor"/>.
        /// </summary>
        /// <param name="host">Represents a node of the virtual host instance.</param>
        public ServerInstanceUnregistererAccessor(HostNode host)
        {
            m_host = host;
            // The provider is read once here, so a provider that becomes available later is not
            // seen by this instance.
            m_serverManagementProvider = m_host.HostServiceClient.ServerManagementProvider;
        }

        #endregion

        /// <summary>
        /// Executes the removement of asssociated/specified server instance.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown when process/operation could not be accomplished.
        /// </exception>
        public void Execute()
        {
            // A missing provider is reported as InvalidOperationException before any unregister
            // call is attempted.
            if (m_serverManagementProvider == null)
            {
                throw new InvalidOperationException();
            }

            // ServerName must be set before Execute; the name is passed on unchanged, without
            // checking it against the known instances.
            m_serverManagementProvider.UnregisterServer(m_serverName);
        }

        /// <summary>
        /// Get all possible servers instances from host database provider.
        /// </summary>
        /// <returns>Returns an array of all relevant servers initial connect data (e.g. names).</returns>
        public string[] GetServersInstancesNames()
        {
            // Only server children that have a description are listed, so servers without one
            // cannot be picked for unregistering.
            return m_host.ServerChildren.Where(s => s.ServerDescription != null)
                         .Select(s => s.InstanceName).ToArray();
        }
    }
}
