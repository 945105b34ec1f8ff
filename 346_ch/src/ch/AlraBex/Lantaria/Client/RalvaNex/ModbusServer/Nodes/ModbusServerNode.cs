/*
 * Represents one Modbus server instance in the system manager tree under its host. The constructor
 * stores the host, the description and the management provider, which subscribes it to the
 * provider's ServerStateChanged. It builds a client from the host's first address and the
 * description's port and instance name, then reads the current server state. That state decides
 * AvailableActions. The client's connection decides DisplayablePanes and is changed by Connect and
 * Disconnect, which raise changing and changed events and then ask the tree to refresh.
 * Access-rights calls go to the host node, and Dispose unhooks the provider handler and
 * disconnects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Panes;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.ModbusServer.ClientCore;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;

using ModbusServerClientCore = ch.AlraBex.Lantaria.ModbusServer.ClientCore.ModbusServerClient;
#pragma warning disable 

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes
{
    internal class ModbusServerNode
        :
            SystemManagerBaseNode,
            IConnectableNode,
            IAccessRightsNode,
            IDisposable
    {
        #region Class members

        /// <summary>
        /// For a local server, the Windows service name is this prefix followed by the instance
        /// name.
        /// </summary>
        private const String MODBUS_SERVICE_NAME_PREFIX = "CymeDor Modbus Server - ";

        /// <summary>
        /// A single node type, named after the class, is shared by all instances.
        /// </summary>
        private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(typeof(ModbusServerNode).Name);

        private readonly ModbusServerClientCore m_modbusServerClient;

        private IModbusServerManagementProvider m_serverManagementProvider;

        #endregion


        #region Events

        public event EventHandler ConnectionStateChanging;
        public event EventHandler ConnectionStateChanged;

        #endregion


        /// <summary>
        /// Set from the client by Connect and cleared by Disconnect.
        /// </summary>
        public ICommunicationMonitoringProvider CommunicationMonitoringProvider { get; private set; }

        /// <summary>
        /// Set from the client by Connect; Disconnect clears it only after the refresh
        /// notifications.
        /// </summary>
        public IConfigurationProvider ConfigurationProvider { get; private set; }

        public HostNode HostNode { get; }

        public ModbusServerDescription ModbusServerDescription { get; private set; }

        public IModbusServerManagementProvider ServerManagementProvider
        {
            get { return this.m_serverManagementProvider; }

            // Moves the ServerStateChanged handler from the old provider to the new one; assigning
            // the same instance does nothing, so the handler is not attached twice.
            private set
            {
                if (this.m_serverManagementProvider != value)
                {
                    if(this.m_serverManagementProvider != null)
                    {
                        this.m_serverManagementProvider.ServerStateChanged -= this.OnServerStateChanged;
                    }

                    this.m_serverManagementProvider = value;

                    if(this.m_serverManagementProvider != null)
                    {
                        this.m_serverManagementProvider.ServerStateChanged += this.OnServerStateChanged;
                    }
                }
            }
        }

        public override String Text { get { return this.ModbusServerDescription.InstanceName; } }

        public override Image Icon { get { return Properties.Resources.ServerIcon; } }

        public override SystemManagerNodeType Type { get { return m_nodeType; } }

        /// <summary>
        /// The overview pane is shown whenever a client exists, and the monitoring pane only while
        /// that client is connected; a host with no address shows no panes.
        /// </summary>
        public override IPaneDescriptor[] DisplayablePanes
        {
            get
            {
                List<IPaneDescriptor> sem_desc = new List<IPaneDescriptor>();

                if (this.m_modbusServerClient != null)
                {
                    sem_desc.Add(ModbusServerOverviewPane.Descriptor.Instance);

                    if (this.m_modbusServerClient.IsConnected)
                        sem_desc.Add(ModbusServerCommunicationMonitoringPane.Descriptor.Instance);
                }

                return sem_desc.ToArray();
            }
        }

        /// <summary>
        /// The access-rights prefix is the host node's own.
        /// </summary>
        String IAccessRightsNode.Prefix { get { return ((IAccessRightsNode)this.HostNode).Prefix; } }

        /// <summary>
        /// False when there is no client, so a node without an address always reads as
        /// disconnected.
        /// </summary>
        public bool Connected { get { return this.m_modbusServerClient != null && this.m_modbusServerClient.IsConnected; } }



        #region IConstructors

        public ModbusServerNode(HostNode host, ModbusServerDescription description, IModbusServerManagementProvider serverManagementProvider)
            : base(host)
        {
            this.HostNode = host ?? throw new ArgumentNullException(nameof(host));
            this.ModbusServerDescription = description ?? throw new ArgumentNullException(nameof(description));
            // The provider is assigned through the property, so the event subscription happens
            // here.
            this.ServerManagementProvider = serverManagementProvider ?? throw new ArgumentNullException(nameof(serverManagementProvider));

            // Only the host's first address is used; a host with no address gets no client, so
            // Connect cannot be used on that node and RefreshServerStatus leaves its state as it is.
            IPAddress address = this.HostNode.Host.Addresses.FirstOrDefault();
            
            if (address != null)
            {
                this.m_modbusServerClient = new ModbusServerClientCore(new SpecifiedModbusServerIdentifier(address.ToString(), this.ModbusServerDescription.Port, this.ModbusServerDescription.InstanceName));
            }

            // Sets the initial state that AvailableActions depends on.
            this.RefreshServerStatus();
        }

        #region Status management

        /// <summary>
        /// Updates ModbusServerDescription.State in place; it does not raise action or pane
        /// notifications itself.
        /// </summary>
        public void RefreshServerStatus()
        {
            if (m_modbusServerClient == null)
            {
                return;
            }

            if (m_modbusServerClient.IsLocal)
            {
                // Stopped and StopPending map to Stopped, and StartPending and Running map to
                // Started; any other service state leaves State as it was.
                switch (ServiceManager.GetServiceStatus(MODBUS_SERVICE_NAME_PREFIX + this.ModbusServerDescription.InstanceName))
                {
                    case ServiceState.Stopped:
                    case ServiceState.StopPending:
                        this.ModbusServerDescription.State = ModbusServerState.Stopped;
                        break;
                    case ServiceState.StartPending:
                    case ServiceState.Running:
                        this.ModbusServerDescription.State = ModbusServerState.Started;
                        break;
                }
            }
            else
            {
                try
                {
                    // A remote server's state is asked of the provider by instance name.
                    this.ModbusServerDescription.State = this.m_serverManagementProvider.GetServerState(this.m_modbusServerClient.InstanceName);
                }
                catch
                {
                    // Any failure of the remote query counts as Stopped, which offers the
                    // stopped-server actions.
                    this.ModbusServerDescription.State = ModbusServerState.Stopped;                    
                }
            }
        }

        #endregion

        #endregion


        #region Public properties

        #region IActionableNode

        /// <summary>
        /// Actions are offered only on the local host; on a remote host, or in any state other than
        /// Stopped or Started, the list is empty.
        /// </summary>
        public override IActionDescriptor[] AvailableActions
        {
            get
            {
                List<IActionDescriptor> res = new List<IActionDescriptor>();

                if(this.HostNode.Host.IsLocalHost)
                {
                    if (this.ModbusServerDescription.State == ModbusServerState.Stopped)
                    {
                        // A stopped server can be deleted or have its configuration changed or
                        // imported.
                        res.Add(DeleteServerAction.Instance);
                        res.Add(ModifyServerConfigurationAction_Modbus.Instance);
                        res.Add(ImportServerConfigAction.Instance);
                    }
                    else if (this.ModbusServerDescription.State == ModbusServerState.Started)
                    {
                        // A started server can be stopped, and also connected or disconnected if
                        // it has a client.
                        res.Add(StopServerAction.Instance);

                        if(this.m_modbusServerClient != null)
                        {
                            if (this.m_modbusServerClient.IsConnected)
                            {
                                // Server currently connected, allow disconnecting
                                res.Add(DisconnectServerAction.Instance);
                            }
                            else
                            {
                                // Server not connected, allow connecting
                                res.Add(ConnectServerAction.Instance);
                            }
                        }
                    }
                }

                return res.ToArray();
            }
        }

        #endregion


        #region IConnectableNode

        /// <summary>
        /// Opens communication channel with Server instance.
        /// </summary>
        public void Connect()
        {
            // Calling Connect while connected throws InvalidOperationException.
            if (this.Connected) throw new InvalidOperationException();

            // Order: changing event, client connect, providers read from the client, changed
            // event, then pane and action refresh so the monitoring pane and the disconnect action
            // show up.
            this.NotifyConnectionStateChanging();
            this.m_modbusServerClient.Connect();
            this.CommunicationMonitoringProvider = this.m_modbusServerClient.CommunicationMonitoringProvider;
            this.ConfigurationProvider = this.m_modbusServerClient.ConfigurationProvider;
            this.NotifyConnectionStateChanged();

            // Refresh list of available panes and actions.
            // Communication Monitoring pane available only when communication provider is available
            this.NotifyDisplayablePanesChanged();
            this.NotifyAvailableActionsChanged();
        }

        /// <summary>
        /// Closes communication channel with Server instance.
        /// </summary>
        public void Disconnect()
        {
            // Calling Disconnect while not connected throws InvalidOperationException.
            if (!this.Connected) throw new InvalidOperationException();

            // The monitoring provider is cleared before the client disconnects, and the pane and
            // action refresh runs after the changed event.
            this.NotifyConnectionStateChanging();
            this.CommunicationMonitoringProvider = null;
            this.m_modbusServerClient.Disconnect();
            this.NotifyConnectionStateChanged();

            // Refresh list of available panes and actions.
            // Communication Monitoring pane not available w/o communication provider
            this.NotifyDisplayablePanesChanged();
            this.NotifyAvailableActionsChanged();
            this.ConfigurationProvider = null;
        }

        #endregion


        #region IAccessRightsNode

        public bool TryLogin(String username, String password)
        {
            // Login, logout and password changes all go to the host node.
            return this.HostNode.TryLogin(username, password);
        }

        public void Logout()
        {
            this.HostNode.Logout();
        }

        public void ChangePassword(String username, String newPassword)
        {
            this.HostNode.ChangePassword(username, newPassword);
        }
        #endregion

        #endregion

        public void Dispose()
        {
            // Unhooks the provider handler so the provider no longer calls into a disposed node.
            if (this.m_serverManagementProvider != null)
            {
                this.m_serverManagementProvider.ServerStateChanged -= this.OnServerStateChanged;
            }

            // The client is disconnected only if connected; no connection events are raised here.
            if (this.Connected)
            {
                this.m_modbusServerClient.Disconnect();
            }
            
        }


        #region Event handlers

        private void OnServerStateChanged(
            IModbusServerManagementProvider sender,
            ModbusServerStateChangedEventArgs args)
        {            
            // Events for other instances are ignored.
            if (args.ServerDescription.InstanceName == this.ModbusServerDescription.InstanceName)
            {
                if (args.RegistrationState == ModbusServerRegistrationState.Changed)
                {
                    // Get descriptor from server provider
                    this.ModbusServerDescription =
                        this.m_serverManagementProvider.GetServersDescriptions().First(d => d.InstanceName == args.ServerDescription.InstanceName);
                }

                // Any event for this instance, whatever its registration state, refreshes the
                // actions, which depend on the description's state.
                this.NotifyAvailableActionsChanged();
            }
        }

        private void NotifyConnectionStateChanging()
        {
            // Raised with EventArgs.Empty; does nothing when there are no subscribers.
            this.ConnectionStateChanging?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyConnectionStateChanged()
        {
            this.ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
