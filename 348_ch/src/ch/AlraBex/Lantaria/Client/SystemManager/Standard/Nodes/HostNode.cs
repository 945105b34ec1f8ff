/*
 * Represents one host in the system manager tree and keeps its server child nodes in step with a
 * host service client. Assigning HostServiceClient tears down the previous client's subscriptions
 * and server descriptions, connects the new client and, when its version is compatible, loads the
 * server descriptions and listens for server state changes. Each server node is keyed by instance
 * name and is backed by a description from the host service, a data interface, or both. A node is
 * dropped only once both are cleared. Providers built from statically registered factories add
 * further children through events, and local-host login state sets which actions are offered.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Host;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes
{
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;
    public class HostNode : SystemManagerBaseNode, IDisposable, IAccessRightsNode
    {
        /// <summary>
        /// Server nodes, matched by InstanceName in the Set/Unset methods. GetChildren lists them
        /// ahead of the provider-supplied children.
        /// </summary>
        private readonly List<ServerNode> m_serverChildren;
        /// <summary>
        /// Children added and removed by the host child node providers through their ChildAdded and
        /// ChildRemoved events.
        /// </summary>
        private readonly List<ISystemManagerNode> m_children;
        /// <summary>
        /// One provider per registered factory, created in the constructor. They are disposed when
        /// a connected client is replaced or cleared.
        /// </summary>
        private readonly List<IHostChildNodeProvider> m_hostChildNodeProviders = [];
        private static readonly SystemManagerNodeType m_nodeType = new("Host");
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HostNode));
        /// <summary>
        /// Shared by every HostNode. A node only gets providers from factories registered before it
        /// is constructed, because the constructor reads this list once.
        /// </summary>
        private static readonly List<IHostChildNodeProviderFactory> m_hostChildNodeProviderFactories = [];
        private HostServiceClient? m_hostServiceClient;
        private string? m_tooltipText;
        /// <summary>
        /// Static so the data repository components are loaded once per process rather than once
        /// per node.
        /// </summary>
        private static bool m_assembliesLoaded;

        /// <summary>
        /// Raised at the end of the setter, after the new client is connected and subscribed.
        /// </summary>
        public event EventHandler<HostNode, EventArgs<HostServiceClient>?>? HostServiceSet;
        /// <summary>
        /// Raised first when a client is replaced, while the old client still has its subscriptions
        /// attached.
        /// </summary>
        public event EventHandler<HostNode, EventArgs<HostServiceClient>?>? HostServiceUnset;
        /// <summary>
        /// Re-raised only for Changed registrations, not for Added or Removed.
        /// </summary>
        public event EventHandler<ServerStateChangedEventArgs?>? ServerStateChanged;

        internal IEnumerable<ServerNode> ServerChildren => m_serverChildren;

        /// <summary>
        /// Creates no client connection; providers are created and subscribed before the repository
        /// components are loaded.
        /// </summary>
        public HostNode(Host host) : base(null)
        {
            Host = host;
            m_serverChildren = new List<ServerNode>();
            m_children = new List<ISystemManagerNode>();

            foreach (var factory in m_hostChildNodeProviderFactories)
            {
                IHostChildNodeProvider provider;
                m_hostChildNodeProviders.Add(provider = factory.CreateProvider(this));
                provider.ChildAdded += OnChildAdded;
                provider.ChildRemoved += OnChildRemoved;
            }

            LoadAssemblies();
        }

        /// <summary>
        /// Routes the client through the property setter so that connecting, loading servers and
        /// raising HostServiceSet all happen during construction.
        /// </summary>
        public HostNode(HostServiceClient hostServiceClient) : this(hostServiceClient.Host)
        {
            HostServiceClient = hostServiceClient;
        }

        public Host Host { get; }

        public override string Text => Host.Name;

        /// <summary>
        /// The local host always shows the running icon; a remote host shows the stopped icon
        /// unless a client is present and connected.
        /// </summary>
        public override Image Icon => Host.IsLocalHost
            ? Resources.HostIcon
            : m_hostServiceClient != null && m_hostServiceClient.IsConnected ? Resources.HostIcon : Resources.hoststopped;

        public override string ToolTip
        {
            get
            {
                // The placeholder is returned at once. The background task then computes the real
                // text and reports it through NotifyTooltipTextChanged, so the getter does not
                // wait on host service calls.
                m_tooltipText = Resources.GettingTooltipInfo;

                MonitoredTask.ExecuteTask(() =>
                {
                    UpdateTooltipText();
                    NotifyTooltipTextChanged(m_tooltipText);
                });

                return m_tooltipText;
            }
        }

        public object? DisplayInfo { get; set; }

        /// <summary>
        /// Built fresh on every read. For example, a remote host with a version-compatible client
        /// gets only save configuration, create server and manage servers. A remote host with no
        /// client or an incompatible one gets an empty array.
        /// </summary>
        public override IActionDescriptor[] AvailableActions
        {
            get
            {
                var actions = new List<IActionDescriptor>();

                if (Host.IsLocalHost)
                {
                    actions.Add(HostStartService.Instance);
                    actions.Add(HostStopService.Instance);

                    // With a client, the connect or disconnect choice follows CheckConnection;
                    // without one, it follows the Windows service state.
                    if (m_hostServiceClient != null)
                    {
                        if (m_hostServiceClient.CheckConnection())
                        {
                            actions.Add(HostConnect.Instance);
                        }
                        else
                        {
                            actions.Add(HostDisconnect.Instance);
                        }
                    }
                    else
                    {
                        // Stopped and Paused offer connect. Running, StartPending and every other
                        // state offer disconnect.
                        switch (ServiceManager.GetServiceStatus(Resources.HostServiceName))
                        {
                            case ServiceState.Stopped:
                            case ServiceState.Paused:
                                actions.Add(HostConnect.Instance);
                                break;
                            case ServiceState.Running:
                            case ServiceState.StartPending:
                                actions.Add(HostDisconnect.Instance);
                                break;
                            default:
                                actions.Add(HostDisconnect.Instance);
                                break;
                        }
                    }

                    actions.Add(HostLogin.Instance);
                    actions.Add(HostLogout.Instance);
                    actions.Add(HostChangePassword.Instance);
                    actions.Add(HostManageUsers.Instance);
                }

                var isVersionCompatible = IsVersionCompatible;

                // Server management actions need either the local host or a compatible client.
                if (Host.IsLocalHost || isVersionCompatible)
                {
                    actions.Add(HostSaveConfiguration.Instance);
                    actions.Add(HostCreateNewLantariaServer.Instance);
                    actions.Add(HostManageLantariaServers.Instance);
                }

                // License actions and the providers' extra host actions need both the local host
                // and a compatible client.
                if (Host.IsLocalHost && isVersionCompatible)
                {
                    actions.Add(HostActivateLicense.Instance);
                    actions.Add(HostDeactivateLicense.Instance);
                    actions.Add(HostSynchronizeLicense.Instance);

                    foreach (var provider in m_hostChildNodeProviders)
                    {
                        actions.AddRange(provider.AvailableHostActions);
                    }
                }

                return actions.ToArray();
            }
        }

        public override IPaneDescriptor[] DisplayablePanes
        {
            get
            {
                // The license pane is added under the same rule as the server management actions.
                return Host.IsLocalHost || IsVersionCompatible
                    ? [HostServicePane.Descriptor.Instance, HostLicenseInfoPane.Descriptor.Instance]
                    : [HostServicePane.Descriptor.Instance];
            }
        }

        public override SystemManagerNodeType Type => m_nodeType;

        public override bool IsHighlighted => Host != null && Host.IsLocalHost;

        public HostServiceClient? HostServiceClient
        {
            get => m_hostServiceClient;
            set
            {
                // Assigning the current client again returns early, so it is not disconnected and
                // reconnected.
                if (Equals(m_hostServiceClient, value))
                {
                    return;
                }

                if (m_hostServiceClient != null)
                {
                    HostServiceUnset?.Invoke(this, new EventArgs<HostServiceClient>(m_hostServiceClient));

                    if (m_hostServiceClient.ServerManagementProvider != null)
                    {
                        m_hostServiceClient.ServerManagementProvider.ServerStateChanged -= OnServerStateChanged;
                    }

                    m_hostServiceClient.Updated -= OnHostServiceUpdated;

                    // Providers are disposed only when the old client was still connected.
                    if (m_hostServiceClient.IsConnected)
                    {
                        m_hostServiceClient.Disconnect();

                        foreach (var provider in m_hostChildNodeProviders)
                        {
                            provider.Dispose();
                        }
                    }

                    // The ToList snapshot is needed because UnsetServerDescription can remove
                    // nodes from m_serverChildren while this loop runs. Nodes still backed by a
                    // data interface stay, with their description cleared.
                    var servers = m_serverChildren.Where(s => s.ServerDescription != null).Select(s => s.ServerDescription!).ToList();
                    foreach (var server in servers)
                    {
                        UnsetServerDescription(server);
                    }
                }

                m_hostServiceClient = value;

                if (m_hostServiceClient != null)
                {
                    // A failed connect is logged and swallowed. The setter carries on, and
                    // IsVersionCompatible then decides whether servers are loaded.
                    try
                    {
                        if (!m_hostServiceClient.IsConnected)
                        {
                            m_hostServiceClient.Connect();
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Cannot connect to host service.");
                    }

                    if (IsVersionCompatible)
                    {
                        try
                        {
                            if (m_hostServiceClient.ServerManagementProvider != null)
                            {
                                // The handler is attached before the descriptions are fetched.
                                // Because SetServerDescription matches by instance name, a server
                                // reported both by an event and by the list updates one node
                                // rather than adding two.
                                m_hostServiceClient.ServerManagementProvider.ServerStateChanged += OnServerStateChanged;

                                var serversDzescriptions = m_hostServiceClient.ServerManagementProvider.GetServersDescriptions();
                                if (serversDzescriptions != null)
                                {
                                    foreach (var server in serversDzescriptions)
                                    {
                                        SetServerDescription(server);
                                    }
                                }
                            }
                            else
                            {
                                _logger.Error("Server management provider unavailable");
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e, "Could not initialize LANTARIA servers.");
                        }
                    }

                    // Updated is subscribed even when the connect failed or the version is
                    // incompatible, so later refreshes still reach the tree.
                    m_hostServiceClient.Updated += OnHostServiceUpdated;

                    HostServiceSet?.Invoke(this, new EventArgs<HostServiceClient>(m_hostServiceClient));
                }

                // These run after both clearing and setting. The local host only refreshes its
                // panes, whereas a remote host rebuilds its pane set, because compatibility
                // decides whether the license pane is shown.
                NotifyUpdated();
                NotifyAvailableActionsChanged();

                if (Host.IsLocalHost)
                {
                    NotifyPanesUpdated();
                }
                else
                {
                    NotifyDisplayablePanesChanged();
                }
            }
        }

        /// <summary>
        /// Clearing the client runs the setter's teardown, which disconnects and removes nodes
        /// backed only by a description. The nodes left after that are disposed here and the list
        /// is emptied.
        /// </summary>
        public void Dispose()
        {
            HostServiceClient = null;

            foreach (var node in m_serverChildren)
            {
                node.Dispose();
            }
            m_serverChildren.Clear();
        }

        /// <summary>
        /// Scopes this node's roles in the shared principal. A remote host uses the client
        /// identifier, which is null when no client is set.
        /// </summary>
        string? IAccessRightsNode.Prefix => Host.IsLocalHost ? LocalHostAccessRightsSupplier.Instance.Prefix : m_hostServiceClient?.Identifier;

        /// <summary>
        /// Only the local host validates credentials; for a remote host the method returns false
        /// without touching the principal.
        /// </summary>
        public bool TryLogin(string username, string password)
        {
            bool loggedIn;
            LantariaPrincipal lantariaPrincipal;
            if (Host.IsLocalHost)
            {
                // The null-forgiving operator is used because lantariaPrincipal is checked for null
                // below.
                loggedIn = LocalHostAccessRightsSupplier.Instance.ValidateAccess(username, password, out lantariaPrincipal!);
            }
            else
            {
                return false;
            }

            if (loggedIn && lantariaPrincipal != null)
            {
                var principal = LantariaPrincipal.Current;

                // Roles under this node's prefix are removed before the new ones are added, so
                // logging in as another user does not keep the previous user's roles.
                principal.RemoveRoles(((IAccessRightsNode)this).Prefix);
                principal.AddRoles(lantariaPrincipal.Roles);

                NotifyAvailableActionsChanged();

                return true;
            }

            return false;
        }

        public void Logout()
        {
            // Removes the roles by prefix whether or not a login happened, then refreshes the
            // actions that depend on them.
            LantariaPrincipal.Current.RemoveRoles(((IAccessRightsNode)this).Prefix);
            NotifyAvailableActionsChanged();
        }

        /// <summary>
        /// Only the local host supports password changes; any other host throws
        /// NotSupportedException.
        /// </summary>
        public void ChangePassword(string username, string newPassword)
        {
            if (Host.IsLocalHost)
            {
                LocalHostAccessRightsSupplier.Instance.ChangePassword(username, newPassword);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        protected override ISystemManagerNode[] GetChildren()
        {
            // Union drops duplicates by default equality and keeps server nodes ahead of provider
            // children.
            return m_serverChildren.Union(m_children).ToArray();
        }

        /// <summary>
        /// Checked in order: no client, then an incompatible version, then a missing
        /// ServerManagementProvider. The text is null when none of these applies.
        /// </summary>
        private void UpdateTooltipText()
        {
            if (m_hostServiceClient == null)
            {
                m_tooltipText = Resources.HostNodeToolTipHostServiceNotFound;
            }
            else
            {
                if (!IsVersionCompatible)
                {
                    m_tooltipText = Resources.HostNodeToolTipVersionIncompatible;
                }
                else
                {
                    m_tooltipText = m_hostServiceClient?.ServerManagementProvider == null ? Resources.HostNodeToolTipOtherError : null;
                }
            }
        }

        /// <summary>
        /// Loads the components that match the data repository DLL filter in the top directory only
        /// and initializes each one. The flag is set after the loop, so if a loader throws, the
        /// next node constructed tries again.
        /// </summary>
        private static void LoadAssemblies()
        {
            if (!m_assembliesLoaded)
            {
                foreach (var componentLoader in ComponentLoader.LoadComponents<IDataRepositoryComponentLoader>(LantariaEnvironment.DLL_FILTER_DATA_REPOSITORIES, SearchOption.TopDirectoryOnly))
                {
                    componentLoader.Initialize();
                }

                m_assembliesLoaded = true;
            }
        }

        private void NotifyServerStateChanged(object? sender, ServerStateChangedEventArgs? e)
        {
            ServerStateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Works as an upsert by instance name. It either creates a node backed by this data
        /// interface or replaces the existing node's interface, leaving its description untouched.
        /// </summary>
        public void SetServerDataInterface(IServerDataInterface serverDataInterface)
        {
            var node = m_serverChildren.FirstOrDefault(sn => sn.InstanceName == serverDataInterface.InstanceName);
            if (node == null)
            {
                AddServerNode(new ServerNode(this, serverDataInterface));
            }
            else
            {
                node.ServerDataInterface = serverDataInterface;
            }
        }

        /// <summary>
        /// Same upsert as SetServerDataInterface, applied to the description side of the node.
        /// </summary>
        public void SetServerDescription(ServerDescription server)
        {
            var node = m_serverChildren.FirstOrDefault(sn => sn.InstanceName == server.InstanceName);
            if (node == null)
            {
                AddServerNode(new ServerNode(this, server));
            }
            else
            {
                node.ServerDescription = server;
            }
        }

        public bool UnsetLantariaServer(ServerIdentifier serverIdentifier)
        {
            // Matches on the data interface identifier rather than instance name, and the == true
            // check treats nodes without a data interface as non-matches.
            var node = m_serverChildren.FirstOrDefault(s => s.ServerDataInterface?.Identifier.Equals(serverIdentifier) == true);
            if (node != null)
            {
                node.ServerDataInterface = null;
                // For example, a node with both a description and an interface keeps existing
                // here, and it is removed later by UnsetServerDescription. The method returns true
                // whenever a node was found, even if that node was kept.
                if (node.ServerDescription == null)
                {
                    RemoveServerNode(node);
                    node.Dispose();
                }
                return true;
            }
            return false;
        }

        public bool HasServer(ServerIdentifier serverIdentifier)
        {
            // Uses the same identifier match as UnsetLantariaServer, so nodes backed only by a
            // description are not counted.
            return m_serverChildren.Any(s => s.ServerDataInterface?.Identifier.Equals(serverIdentifier) == true);
        }

        /// <summary>
        /// Mirror of UnsetLantariaServer keyed by instance name. The node is removed only when no data
        /// interface still backs it.
        /// </summary>
        public bool UnsetServerDescription(ServerDescription server)
        {
            var node = m_serverChildren.FirstOrDefault(s => s.InstanceName == server.InstanceName);
            if (node != null)
            {
                node.ServerDescription = null;
                if (node.ServerDataInterface == null)
                {
                    RemoveServerNode(node);
                    node.Dispose();
                }
                return true;
            }
            return false;
        }

        private void AddServerNode(ServerNode node)
        {
            // The node is added before the notification so listeners already see it through
            // GetChildren.
            m_serverChildren.Add(node);
            NotifyChildAdded(node);
        }

        private void RemoveServerNode(ServerNode node)
        {
            // The notification is skipped when the node was not in the list, so removing it twice
            // does not notify twice.
            if (m_serverChildren.Remove(node))
            {
                NotifyChildRemoved(node);
            }
        }

        private void AddChildNode(ISystemManagerNode node)
        {
            m_children.Add(node);
            NotifyChildAdded(node);
        }

        private void RemoveChildNode(ISystemManagerNode node)
        {
            if (m_children.Remove(node))
            {
                NotifyChildRemoved(node);
            }
        }

        /// <summary>
        /// False when no client is set.
        /// </summary>
        private bool IsVersionCompatible => m_hostServiceClient != null && m_hostServiceClient.IsVersionCompatible;

        private void OnHostServiceUpdated(HostServiceClient sender, EventArgs args)
        {
            NotifyUpdated();
        }

        /// <summary>
        /// Events without ServerStateChangedEventArgs are ignored. A RegistrationState outside the
        /// three handled values throws inside the event handler.
        /// </summary>
        private void OnServerStateChanged(object? sender, EventArgs? e)
        {
            if (e is ServerStateChangedEventArgs args)
            {
                switch (args.RegistrationState)
                {
                    case RegistrationState.Added:
                        SetServerDescription(args.ServerDescription);
                        break;
                    case RegistrationState.Removed:
                        UnsetServerDescription(args.ServerDescription);
                        break;
                    case RegistrationState.Changed:
                        // the server has changed its state
                        var childServerNode = m_serverChildren.FirstOrDefault(s => s.InstanceName == args.ServerDescription.InstanceName);
                        // A Changed event for an unknown instance creates the node instead of
                        // being dropped.
                        if (childServerNode == null)
                        {
                            SetServerDescription(args.ServerDescription);
                        }
                        else
                        {
                            childServerNode.SetServerState(args.ServerDescription.State);
                        }
                        // Forwarded with the original sender, after the node has been updated.
                        NotifyServerStateChanged(sender, args);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        private void OnChildAdded(IHostChildNodeProvider sender, EventArgs<ISystemManagerNode> args)
        {
            // Provider children bypass the server list and go to m_children.
            AddChildNode(args.Data);
        }

        private void OnChildRemoved(IHostChildNodeProvider sender, EventArgs<ISystemManagerNode> args)
        {
            RemoveChildNode(args.Data);
        }

        /// <summary>
        /// Factories must be registered before nodes are constructed. Duplicates are not filtered,
        /// so registering a factory twice gives each new node two providers from it.
        /// </summary>
        public static void RegisterHostChildNodeProviderFactory(IHostChildNodeProviderFactory factory)
        {
            m_hostChildNodeProviderFactories.Add(factory);
        }
    }
}
