/*
 * Keeps the Modbus server child nodes under one host node in step with the host service. The
 * constructor hooks the host's HostServiceSet and HostServiceUnset events. Initialize, and each
 * HostServiceSet from this host, rebuild the children: old nodes are disposed, the management
 * provider is fetched from the host service client, and a ModbusServerNode is created and
 * announced through ChildAdded for each described server. After that, the provider's
 * ServerStateChanged events add or remove single nodes, matched by InstanceName.
 * m_systemManagerNodes is the state that the rebuilds and these single updates share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.NodeProviders
{
    internal class ModbusServerManagementProvider
        :
            IHostChildNodeProvider,
            IDisposable
    {
        private readonly HostNode m_hostNode;

        /// <summary>
        /// Provider used by the last rebuild; a rebuild moves this class's ServerStateChanged
        /// handler from the old instance to the new one.
        /// </summary>
        private IModbusServerManagementProvider m_provider;


        public event EventHandler<IHostChildNodeProvider, ch.AlraBex.Lantaria.EventArgs<ISystemManagerNode>> ChildAdded;
        public event EventHandler<IHostChildNodeProvider, ch.AlraBex.Lantaria.EventArgs<ISystemManagerNode>> ChildRemoved;


        /// <summary>
        /// Only the add-server action is offered at host level, in a new array on each read.
        /// </summary>
        public IActionDescriptor[] AvailableHostActions
        {
            get { return new IActionDescriptor[] { AddServerAction.Instance }; }
        }


        /// <summary>
        /// Only hooks the host events; no servers are listed until Initialize or a HostServiceSet
        /// for this host runs.
        /// </summary>
        public ModbusServerManagementProvider(HostNode hostNode)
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

        private void GetProviderAndNotify()
        {
            // Old nodes are disposed, which unhooks their provider handlers and disconnects them,
            // and the list is emptied so a repeated rebuild does not duplicate children.
            this.m_systemManagerNodes.ForEach(n => n.Dispose());
            this.m_systemManagerNodes.Clear();

            // When the client is disconnected or not version compatible, the list stays empty and
            // no ChildAdded is raised.
            if (this.m_hostNode.HostServiceClient.IsConnected && this.m_hostNode.HostServiceClient.IsVersionCompatible)
            {
                // The handler comes off the previous provider before the fetch, so it is not
                // attached twice if the client returns the same instance.
                if (this.m_provider != null)
                    this.m_provider.ServerStateChanged -= this.OnServerStateChanged;

                // Fetch server management provider
                try
                {
                    this.m_provider = this.m_hostNode.HostServiceClient.ModbusServerManagementProvider;
                }
                catch (Exception ex)
                {
                    // On a failed fetch the list stays empty and m_provider still holds the old
                    // reference, now without this handler.
                    _logger.Error(ex, "unable to retrieve service manager provider");
                    return;
                }

                // If provider is available, register to its events and list servers
                if (this.m_provider != null)
                {
                    // Subscribed before listing so registrations raised while listing reach
                    // OnServerStateChanged; the previous subscription is removed before fetching.
                    this.m_provider.ServerStateChanged += this.OnServerStateChanged;

                    // Get the list of the already registered Modbus Servers
                    foreach (ModbusServerDescription desc in this.m_provider.GetServersDescriptions())
                    {
                        // Every node gets the same provider and subscribes to it itself, so one
                        // state change reaches both this class and the node.
                        ModbusServerNode item = new ModbusServerNode(this.m_hostNode, desc, this.m_provider);
                        this.m_systemManagerNodes.Add(item);
                        this.ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(item));
                    }
                }
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ModbusServerManagementProvider).Name);

        /// <summary>
        /// Children currently announced; they are owned here and disposed on a rebuild or when
        /// their server is removed.
        /// </summary>
        private readonly List<ModbusServerNode> m_systemManagerNodes = new List<ModbusServerNode>();

        #region UI Event handlers

        /// <summary>
        /// Handles only Added and Removed; Changed is left to the matching ModbusServerNode, which
        /// subscribes to the same event.
        /// </summary>
        private void OnServerStateChanged(
            IModbusServerManagementProvider sender,
            ModbusServerStateChangedEventArgs args)
        {       
            // If a new Modbus Server is registered
            if (args.RegistrationState == ModbusServerRegistrationState.Added)
            {
                // Get updated descriptor
                ModbusServerDescription desc =
                    this.m_provider.GetServersDescriptions().FirstOrDefault(s => s.InstanceName == args.ServerDescription.InstanceName);
                
                // The node is built from the provider's current list, not from the event args; if
                // the server is not in that list, no node is added.
                if(desc != null)
                {
                    // Add new node to the tree
                    ModbusServerNode item = new ModbusServerNode(this.m_hostNode, desc, this.m_provider);
                    this.m_systemManagerNodes.Add(item);
                    this.ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(item));
                }
            }
            // If a Modbus Server is unregistered
            else if (args.RegistrationState == ModbusServerRegistrationState.Removed)
            {
                // The node is found by InstanceName; a name that is not tracked is ignored.
                var item = this.m_systemManagerNodes.FirstOrDefault(n => n.ModbusServerDescription.InstanceName == args.ServerDescription.InstanceName);
                
                // Remove node from tree
                if(item != null)
                {
                    // The node leaves the list and ChildRemoved is raised before Dispose, so
                    // listeners still get a live node.
                    this.m_systemManagerNodes.Remove(item);
                    this.ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(item));
                    item.Dispose();
                }
            }
        }
               
        #endregion


        #region HostNode events handlers
        

        /// <summary>
        /// Raises ChildRemoved for every tracked node; the nodes stay in the list until the next
        /// rebuild disposes them.
        /// </summary>
        private void OnHostServiceUnset(HostNode sender, ch.AlraBex.Lantaria.EventArgs<HostServiceClient> args)
        {
            // For all served (child) nodes
            if (this.ChildRemoved != null)
            {
                foreach (ModbusServerNode child in this.m_systemManagerNodes)
                {
                    this.ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(child));
                }
            }
        }
        
        private void OnHostServiceSet(HostNode sender, ch.AlraBex.Lantaria.EventArgs<HostServiceClient> args)
        {
            // If this notification is meant for this class instance
            if (this.m_hostNode == sender)
            {
                this.GetProviderAndNotify();
            }
        }

        #endregion
    }
}
