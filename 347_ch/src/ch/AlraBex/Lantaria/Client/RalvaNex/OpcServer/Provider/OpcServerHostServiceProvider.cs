/*
 * Mirrors the OPC servers registered on one host's service as child nodes of that host in the
 * system manager. The constructor subscribes to the host's service set and unset events.
 * Initialize, and every later service set, rebuilds the node list from the management provider's
 * server descriptions and raises ChildAdded once per server. After that, registration-state events
 * from the provider add or remove single nodes by application name, and an unset raises
 * ChildRemoved for the nodes currently held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Provider
{
    class OpcServerHostServiceProvider : IHostChildNodeProvider, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("OpcServerHostServiceProvider");

        private readonly HostNode m_hostNode;
        /// <summary>
        /// Nodes announced through ChildAdded; entries are disposed when the list is rebuilt or
        /// when a single server is removed.
        /// </summary>
        private readonly List<OpcServerNode> m_systemManagerNodes = new List<OpcServerNode>();

        /// <summary>
        /// Provider whose ServerStateChanged event this instance listens to; it is replaced on a
        /// rebuild only while the client is connected and version compatible.
        /// </summary>
        private IOpcServerManagementProvider m_provider;

        public IActionDescriptor[] AvailableHostActions => new IActionDescriptor[]
         {
            OpcServerHostServiceActionsDescriptor.Instance,
         };

        public event EventHandler<IHostChildNodeProvider, EventArgs<ISystemManagerNode>> ChildAdded;
        public event EventHandler<IHostChildNodeProvider, EventArgs<ISystemManagerNode>> ChildRemoved;

        public OpcServerHostServiceProvider(HostNode hostNode)
        {
            this.m_hostNode = hostNode;

            this.m_hostNode.HostServiceSet += this.OnHostServiceSet;
            this.m_hostNode.HostServiceUnset += this.OnHostServiceUnset;
        }

        public void Initialize()
        {
            this.GetProviderAndNotify();
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Existing nodes are disposed and dropped before the connection check, so a disconnected
        /// or incompatible client leaves the host with no nodes, and no ChildRemoved is raised
        /// here.
        /// </summary>
        private void GetProviderAndNotify()
        {
            this.m_systemManagerNodes.ForEach(n => n.Dispose());
            this.m_systemManagerNodes.Clear();
            if (this.m_hostNode.HostServiceClient.IsConnected && this.m_hostNode.HostServiceClient.IsVersionCompatible)
            {
                // Detach from the previous provider first, so that repeated rebuilds do not stack
                // handlers that would each add a node for the same server.
                if (this.m_provider != null)
                    this.m_provider.ServerStateChanged -= this.OnServerStateChanged;

                try
                {
                    this.m_provider = this.m_hostNode.HostServiceClient.OpcServerManagementProvider;
                }
                catch (Exception ex)
                {
                    // The old provider is already detached and the list is empty, so nothing is
                    // shown until the next service set.
                    _logger.Error(ex, "Error having Opc Server Provider");
                    return;
                }

                if (this.m_provider != null)
                {
                    this.m_provider.ServerStateChanged += this.OnServerStateChanged;
                    // A null result adds no nodes, but the subscription stays in place, so later
                    // Added events still create nodes.
                    IEnumerable<OpcServerDescription> descriptions = this.m_provider.GetServersDescriptions();

                    if (descriptions != null)
                    {
                        foreach (var description in descriptions)
                        {
                            OpcServerNode sysNode = new OpcServerNode(this.m_hostNode, description, this.m_provider);
                            this.m_systemManagerNodes.Add(sysNode);
                            this.ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(sysNode));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Added looks up the description by application name in a freshly fetched list, while
        /// Removed matches held nodes by that same name. For example, a Removed event for a name
        /// that no held node has does nothing.
        /// </summary>
        private void OnServerStateChanged(IOpcServerManagementProvider sender, OpcServerStateChangedEventArgs args)
        {
            if (args.RegistrationState == OpcServerRegistrationState.Added)
            {
                var description = this.m_provider.GetServersDescriptions()
                    ?.FirstOrDefault(s => s.ApplicationName == args.ApplicationName);

                if (description != null)
                {
                    OpcServerNode sysNode = new OpcServerNode(this.m_hostNode, description, this.m_provider);
                    this.m_systemManagerNodes.Add(sysNode);
                    this.ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(sysNode));
                }
            }
            else if (args.RegistrationState == OpcServerRegistrationState.Removed)
            {
                var node = this.m_systemManagerNodes.FirstOrDefault(n => n.OpcServerDescription.ApplicationName == args.ApplicationName);
                if (node != null)
                {
                    this.m_systemManagerNodes.Remove(node);
                    // ChildRemoved is raised before Dispose, so listeners receive a node that has
                    // not been disposed yet.
                    this.ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(node));
                    node.Dispose();
                }
            }
        }

        /// <summary>
        /// The list is not emptied here; the nodes stay until the next rebuild disposes them.
        /// </summary>
        private void OnHostServiceUnset(HostNode sender, EventArgs<HostServiceClient> args)
        {
            if (this.ChildRemoved != null)
            {
                foreach (OpcServerNode node in this.m_systemManagerNodes)
                {
                    this.ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(node));
                }
            }
        }

        private void OnHostServiceSet(HostNode sender, EventArgs<HostServiceClient> args)
        {
            // Only service changes on the host this provider was built for trigger a rebuild.
            if (this.m_hostNode == sender)
            {
                this.GetProviderAndNotify();
            }
        }
    }
}
