/*
 * Represents one server instance in the system manager tree. The node can hold only a description
 * of the server, a live data interface, or both, and its actions and panes are computed from that
 * state. The ServerDataInterface setter swaps interfaces: it detaches the old one's handlers,
 * stops and disconnects it on a monitored background task, and builds a new ServerNodeInformation
 * and events monitor for the new one. Connect, Disconnect and the interface's own connection-state
 * events start or stop the 15-second refresh timer, the events monitor, the technical log stream
 * and the provider subscriptions, then raise notifications so the UI recomputes. Component states
 * are cached in a dictionary that is refilled on each refresh and patched by provider events, and
 * login replaces the current principal's roles under this node's rights prefix.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerManagement;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Server;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes
{
    internal class ServerNode : SystemManagerBaseNode, IDisposable, IConnectableNode, IAccessRightsNode
    {
        /// <summary>
        /// Capacity of the bounded technical log history: 250 entries.
        /// </summary>
        private const int DEFAULT_CAPACITY = 250;

        /// <summary>
        /// One node type is shared by every instance; it is built from the class's full name.
        /// </summary>
        private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(typeof(ServerNode).FullName);
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerNode));

        /// <summary>
        /// Polls every 15000 ms (15 s) while connected. Elapsed is wired in the private
        /// constructor. The timer is started by Connect or by a Connected event, and stopped on
        /// disconnect or when a refresh throws.
        /// </summary>
        private readonly Timer m_serverNodeRefresh = new Timer(15000);

        /// <summary>
        /// Cached component states. RefreshComponentStates clears and refills this cache, and
        /// OnServerComponentStateChanged upserts into it. A key that is absent is reported as
        /// Stopped.
        /// </summary>
        private readonly Dictionary<ComponentIdentifier, ComponentState> m_componentStates = new Dictionary<ComponentIdentifier, ComponentState>();

        /// <summary>
        /// Rights prefix, fetched from the access rights provider on the first read while an
        /// interface is set, then reused.
        /// </summary>
        private string m_prefix;

        private IServerDataInterface m_serverDataInterface;

        /// <summary>
        /// Description of the server instance, used to offer start, remove or connect actions when
        /// no connected interface exists.
        /// </summary>
        private ServerDescription m_serverDescription;

        public event EventHandler ConnectionStateChanging;
        public event EventHandler ConnectionStateChanged;
        public event EventHandler<ServerComponentStateChangedEventArgs> ServerComponentStateChanged;
        public event EventHandler ServerStarted;
        public event EventHandler ServerStopped;

        /// <summary>
        /// Reachable means an interface exists and reports a compatible version, so an interface
        /// with an incompatible version counts as unreachable here.
        /// </summary>
        private bool IsServerReachable
        {
            get
            {
                return m_serverDataInterface != null && m_serverDataInterface.IsVersionCompatible;
            }
        }

        /// <summary>
        /// Fixed at construction, from either the data interface or the description.
        /// </summary>
        internal string InstanceName { get; }

        internal IServerDataInterface ServerDataInterface
        {
            get
            {
                return m_serverDataInterface;
            }
            set
            {
                // The same instance, or null assigned over null, returns early, so no teardown and
                // no notifications happen.
                if (object.Equals(m_serverDataInterface, value))
                {
                    return;
                }

                /// EventManager should Stopped before DataInterface is Changed            
                var oldServerEventItemManager = EventManager;
                // The old monitor is captured in a local and the property is cleared, so the
                // background task below can stop it while nothing on the node still refers to it.
                EventManager = null;

                var oldServerDataInterface = m_serverDataInterface;
                if (oldServerDataInterface != null)
                {
                    // Handlers are detached synchronously, so events from the old interface stop
                    // reaching this node before the swap completes.
                    UnregisterDataInterfaceEvents(oldServerDataInterface);
                }
                
                // Runs the old monitor stop, the log-stream stop and the disconnect off the
                // caller's thread. Each step has its own empty catch, so one failure neither skips
                // the later steps nor surfaces to the setter.
                MonitoredTask.ExecuteTask(() =>
                {
                    if (oldServerEventItemManager != null)
                    {
                        try
                        {
                            oldServerEventItemManager.Stop();
                        }
                        catch { }
                    }
                    if (oldServerDataInterface != null)
                    {
                        try
                        {
                            oldServerDataInterface.ServerManagementProvider?.StopReceiveTechnicalLogMessage();
                        }
                        catch { }
                        try
                        {
                            oldServerDataInterface.Disconnect();
                        }
                        catch
                        {
                        }
                    }
                }, nameof(ServerDataInterface));

                // The new interface is assigned after the teardown is queued. The teardown works
                // only on the captured locals, so it never touches the new value.
                m_serverDataInterface = value;

                if (m_serverDataInterface != null)
                {
                    // The info object, handlers and events monitor are rebuilt for the new
                    // interface. Component states are queried only if it is already connected.
                    ServerInfo = new ServerNodeInformation(m_serverDataInterface);
                    RegisterDataInterfaceEvents(m_serverDataInterface);
                    EventManager = new ch.AlraBex.Launcher.Dialogs.EventsMonitor(m_serverDataInterface);

                    if (m_serverDataInterface.IsConnected)
                    {
                        RefreshComponentStates();
                    }
                }

                // These notifications are raised on every real change, including when null is
                // assigned, so the tree, panes and actions refresh.
                NotifyUpdated();
                NotifyDisplayablePanesChanged();
                NotifyAvailableActionsChanged();
            }
        }

        internal ServerDescription ServerDescription
        {
            get
            {
                return m_serverDescription;
            }
            set
            {
                // Only a changed value raises Updated.
                if (m_serverDescription != value)
                {
                    m_serverDescription = value;
                    NotifyUpdated();
                }
            }
        }

        /// <summary>
        /// Null when no interface is set, and after a failed stop during Disconnect.
        /// </summary>
        internal ch.AlraBex.Launcher.Dialogs.EventsMonitor EventManager { get; private set; }

        public HostNode Host { get; }

        public override string Text
        {
            get { return InstanceName; }
        }

        public override Image Icon
        {
            get { return Client.SystemManager.Standard.Properties.Resources.LantariaServerIcon; }
        }

        public override SystemManagerNodeType Type
        {
            get
            {
                return m_nodeType;
            }
        }

        public bool Connected
        {
            get { return m_serverDataInterface != null && m_serverDataInterface.IsConnected; }
        }

        /// <summary>
        /// Builds the action list in two independent blocks. Example: connected with a compatible
        /// version gives Disconnect, Logout, ChangePassword, StartServer, StopServer and Login. An
        /// interface that is not connected gives Connect. A description-only node is not reachable,
        /// so it gives StartServerInstance and RemoveServer.
        /// </summary>
        public override IActionDescriptor[] AvailableActions
        {
            get
            {
                List<IActionDescriptor> actions = new List<IActionDescriptor>();

                if (m_serverDataInterface != null)
                {
                    if (Connected)
                    {
                        actions.Add(DisconnectActionDescriptor.Instance);
                        actions.Add(LogoutActionDescriptor.Instance);
                        actions.Add(ChangePasswordActionDescriptor.Instance);
                        actions.Add(StartServerActionDescriptor.Instance);
                        actions.Add(StopServerActionDescriptor.Instance);

                        if (m_serverDataInterface.IsVersionCompatible)
                        {
                            actions.Add(LoginActionDescriptor.Instance);
                        }
                    }
                    else
                    {
                        actions.Add(ConnectActionDescriptor.Instance);
                    }
                }

                // Applies whether or not an interface exists. With an unconnected, compatible
                // interface, the list holds both Connect and ConnectToServerInstance.
                if (m_serverDescription != null && !Connected)
                {
                    if (IsServerReachable)
                    {
                        actions.Add(ConnectToServerInstanceActionDescriptor.Instance);
                    }
                    else
                    {
                        actions.Add(StartServerInstanceActionDescriptor.Instance);
                        actions.Add(RemoveServerActionDescriptor.Instance);
                    }
                }

                return actions.ToArray();
            }
        }

        /// <summary>
        /// Always returns exactly one pane: not-running when there is no interface or it is
        /// unreachable, otherwise the overview. Because unreachable already covers an incompatible
        /// version, the overview is the only pane reached in the else branches.
        /// </summary>
        public override IPaneDescriptor[] DisplayablePanes
        {
            get
            {
                List<IPaneDescriptor> panes = new List<IPaneDescriptor>();

                if (m_serverDataInterface != null)
                {
                    if (!IsServerReachable)
                    {
                        panes.Add(ServerNotRunningPane.Descriptor.Instance);
                    }
                    else if (m_serverDataInterface.IsVersionCompatible)
                    {
                        panes.Add(ServerOverviewPane.Descriptor.Instance);
                    }
                    else
                    {
                        panes.Add(ServerIncompatibleVersionPane.Descriptor.Instance);
                    }
                }
                else
                {
                    panes.Add(ServerNotRunningPane.Descriptor.Instance);
                }

                return panes.ToArray();
            }
        }

        /// <summary>
        /// Shared setup. It wires the refresh handler but does not start the timer.
        /// </summary>
        private ServerNode(Standard.Nodes.HostNode hostNode, string instanceName) : base(hostNode)
        {
            Host = hostNode;
            InstanceName = instanceName;
            TechnicalLogMessages = new LimitedSizeList<TechnicalLogMessageEventArgs>(DEFAULT_CAPACITY);
            m_serverNodeRefresh.Elapsed += OnServerNodeRefreshElapsed;
        }

        /// <summary>
        /// Assigning through the property runs the full setter: handlers are registered, an events
        /// monitor is created and notifications are raised. Component states are then loaded from
        /// the provider.
        /// </summary>
        public ServerNode(Standard.Nodes.HostNode host, IServerDataInterface serverDataInterface) : this(host, serverDataInterface.InstanceName)
        {
            ServerDataInterface = serverDataInterface;
            ServerInfo = new ServerNodeInformation(ServerDataInterface);

            RefreshComponentStates();
        }

        /// <summary>
        /// Description-only node. The field is set directly, so no Updated notification is raised,
        /// and the interface stays null.
        /// </summary>
        public ServerNode(Standard.Nodes.HostNode host, ServerDescription serverDescription) : this(host, serverDescription.InstanceName)
        {
            m_serverDescription = serverDescription;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Provider handlers are removed first so no log or component events arrive during
            // teardown. A failing logout is only logged so disposal continues.
            UnregisterServerManagementProviderEvents();

            try
            {
                Logout();
            }
            catch (Exception exc)
            {
                _logger.Error(exc);
            }

            ServerInfo?.Dispose();
            // Assigning null after disposing runs the setter, which detaches handlers, queues stop
            // and disconnect of the old interface, and raises notifications.
            ServerDataInterface?.Dispose();
            ServerDataInterface = null;

            m_serverNodeRefresh.Elapsed -= OnServerNodeRefreshElapsed;
        }

        /// <inheritdoc />
        public void Connect()
        {
            // Precondition: not connected. The interface and EventManager must also be set, or the
            // calls below throw.
            if (Connected) throw new InvalidOperationException();

            // The handler is detached so the Connected event raised by Connect() does not repeat
            // this start sequence. The finally block reattaches it even if a step throws.
            m_serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
            try
            {
                NotifyConnectionStateChanging();
                m_serverDataInterface.Connect();
                EventManager.Start();
                m_serverNodeRefresh.Start();
                RegisterServerManagementProviderEvents();
                RefreshComponentStates();
                m_serverDataInterface.ServerManagementProvider.StartReceiveTechnicalLogMessage();
                NotifyPanesUpdated();
                NotifyConnectionStateChanged();
                NotifyDisplayablePanesChanged();
                NotifyAvailableActionsChanged();
            }
            finally
            {
                m_serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
            }
        }

        /// <inheritdoc />
        public void Disconnect()
        {
            // Precondition: connected.
            if (!Connected) throw new InvalidOperationException();

            try
            {
                // Logout runs while the interface is still set, because the rights prefix resolves
                // to empty once the interface is null, and the roles would then not be found.
                Logout();
            }
            catch (Exception exc)
            {
                // The Logout() code only does fancy things to the UI and state,
                //  we don't want exceptions in between breaking the rest of our flow
                _logger.Warning(exc, $"An error occured while logging out of '{InstanceName}' -- Ignoring");
            }

            // Detached so the Disconnected event from the interface does not run the handler's
            // teardown a second time.
            m_serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
            try
            {
                UnregisterServerManagementProviderEvents();
                NotifyConnectionStateChanging();
                m_serverNodeRefresh.Stop();
                try { EventManager.Stop(); }
                catch (Exception ex) 
                { 
                    _logger.Warning(ex, $"An error occured while stopping EventManager for '{InstanceName}' -- Ignoring");
                    // A monitor that fails to stop is dropped, not kept.
                    EventManager = null;
                }
                try { StopReceiveTechnicalLogMessage(); }
                catch (Exception ex)
                {
                    _logger.Warning(ex, $"An error occured while stopping StopReceiveTechnicalLogMessage for '{InstanceName}' -- Ignoring");
                }
                try
                {
                    m_serverDataInterface.Disconnect();
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, $"An error occured while stopping m_serverDataInterface.Disconnect for '{InstanceName}' -- Ignoring");
                    // An interface that fails to disconnect is dropped. The finally block then
                    // skips resubscribing, and the node reports itself as not connected with no
                    // interface.
                    m_serverDataInterface = null;
                }
                NotifyConnectionStateChanged();
                NotifyPanesUpdated();
                NotifyDisplayablePanesChanged();
                NotifyAvailableActionsChanged();
            }
            finally
            {
                if (m_serverDataInterface != null)
                {
                    m_serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
                }
            }
        }

        /// <summary>
        /// Returns the <see cref="ComponentState"/> of a server component specified by its identifier.
        /// </summary>
        public ComponentState GetServerComponentState(ComponentIdentifier componentIdentifier)
        {
            // An unconnected server reports every component as Stopped, and so does an identifier
            // missing from the cache. The interface must be non-null here.
            if (!m_serverDataInterface.IsConnected)
            {
                return ComponentState.Stopped;
            }

            if (!m_componentStates.TryGetValue(componentIdentifier, out var state))
            {
                return ComponentState.Stopped;
            }

            return state;
        }

        /// <summary>
        /// Starts the server component specified by its identifier.
        /// </summary>
        public void StartComponent(ComponentIdentifier componentIdentifier)
        {
            // No connection check is made here. The resulting state reaches the cache through the
            // provider's ServerComponentStateChanged event.
            m_serverDataInterface.ServerManagementProvider.StartComponent(componentIdentifier);
        }

        /// <summary>
        /// Stops the server component specified by its identifier.
        /// </summary>
        public void StopComponent(ComponentIdentifier componentIdentifier)
        {
            m_serverDataInterface.ServerManagementProvider.StopComponent(componentIdentifier);
        }

        /// <summary>
        /// Both wrappers assume a set interface with a management provider.
        /// </summary>
        public void StartReceiveTechnicalLogMessage() => m_serverDataInterface.ServerManagementProvider.StartReceiveTechnicalLogMessage();

        public void StopReceiveTechnicalLogMessage() => m_serverDataInterface.ServerManagementProvider.StopReceiveTechnicalLogMessage();

        /// <summary>
        /// Returns false, leaving the principal untouched, when there is no interface, no provider,
        /// or validation fails. On success the principal's roles for this server are replaced by
        /// those from the validated principal (Item1).
        /// </summary>
        public bool TryLogin(string username, string password)
        {
            var accessRightsProvider = m_serverDataInterface?.AccessRightsProvider;
            
            if (accessRightsProvider != null && accessRightsProvider.ValidateAccess(username, password, out var lantariaPrincipalAndOptions))
            {
                // Replace LantariaPrincipal.Current's roles by those determined by accessRightsProvider
                LantariaPrincipal principal = LantariaPrincipal.Current;

                // Roles are removed before the new ones are added, so roles from an earlier login
                // on this server do not accumulate.
                principal.RemoveRoles(((IAccessRightsNode)this).Prefix);
                principal.AddRoles(lantariaPrincipalAndOptions.Item1.Roles);

                ServerInfo.Refresh();
                NotifyAvailableActionsChanged();
                NotifyPanesUpdated();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Null-tolerant: the current principal may be absent, and ServerInfo is null on
        /// description-only nodes. Notifications are raised in all cases.
        /// </summary>
        public void Logout()
        {
            // Clean up LantariaPrincipal.Current's roles by those determined by accessRightsProvider
            LantariaPrincipal.Current?.RemoveRoles(((IAccessRightsNode)this).Prefix);

            ServerInfo?.Refresh();
            NotifyAvailableActionsChanged();
            NotifyPanesUpdated();
        }

        public void ChangePassword(string username, string newPassword)
        {
            // No null guard. Provider exceptions propagate to the caller.
            var accessRightsProvider = m_serverDataInterface.AccessRightsProvider;

            accessRightsProvider.ChangePassword(username, newPassword);
        }

        /// <summary>
        /// The description must be set. Only Started and Stopped raise their dedicated events;
        /// other states raise only the generic notifications.
        /// </summary>
        internal void SetServerState(ServerState state)
        {
            ServerDescription.State = state;

            if (state == ServerState.Started)
            {
                NotifyServerStarted();
            }
            else if (state == ServerState.Stopped)
            {
                NotifyServerStopped();
            }

            NotifyAvailableActionsChanged();
            NotifyDisplayablePanesChanged();
            NotifyUpdated();
        }

        /// <summary>
        /// The cache is cleared first so components no longer listed disappear. Without info or a
        /// component list the cache stays empty, and every query then reports Stopped. Each listed
        /// identifier costs one provider call, and a duplicate identifier would make Add throw.
        /// </summary>
        private void RefreshComponentStates()
        {
            m_componentStates.Clear();

            if (ServerInfo?.ActivableServerComponents != null)
            {
                ServerInfo.Refresh();

                foreach (var identifier in ServerInfo?.ActivableServerComponents)
                {
                    var state = ServerDataInterface.ServerManagementProvider.GetComponentState(identifier);
                    m_componentStates.Add(identifier, state);
                }
            }
        }

        /// <summary>
        /// No null guard. It is called only after a connection is established.
        /// </summary>
        private void RegisterServerManagementProviderEvents()
        {
            m_serverDataInterface.ServerManagementProvider.TechnicalLogMessageReceived += OnTechnicalLogMessageReceived;
            m_serverDataInterface.ServerManagementProvider.ServerComponentStateChanged += OnServerComponentStateChanged;
        }

        /// <summary>
        /// Tolerates a missing interface or provider, so Dispose and Disconnect can call it in any
        /// state.
        /// </summary>
        private void UnregisterServerManagementProviderEvents()
        {
            var p = m_serverDataInterface?.ServerManagementProvider;

            if (p == null)
            {
                return;
            }

            p.TechnicalLogMessageReceived -= OnTechnicalLogMessageReceived;
            p.ServerComponentStateChanged -= OnServerComponentStateChanged;
        }

        /// <summary>
        /// Called before the field is reassigned, so the field and the parameter are the same old
        /// interface here.
        /// </summary>
        private void UnregisterDataInterfaceEvents(IServerDataInterface oldServerDataInterface)
        {
            oldServerDataInterface.Updated -= OnServerUpdated;
            m_serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
        }

        /// <summary>
        /// Called after the field is assigned, so the field equals the parameter.
        /// </summary>
        private void RegisterDataInterfaceEvents(IServerDataInterface oldServerDataInterface)
        {
            oldServerDataInterface.Updated += OnServerUpdated;
            m_serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
        }

        /// <summary>
        /// Runs on a timer thread. Any exception, such as a timeout, stops polling so a failing
        /// server is not retried every 15 s; polling resumes only through Connect or a Connected
        /// event.
        /// </summary>
        private void OnServerNodeRefreshElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ServerInfo.Refresh();
                RefreshComponentStates();
                NotifyUpdated();
            }
            catch (Exception exc)
            {
                _logger.Warning(exc, $"Timeout for '{InstanceName}' while trying to refresh component states.");
                m_serverNodeRefresh.Stop();
            }
        }

        private void NotifyConnectionStateChanging()
        {
            ConnectionStateChanging?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyServerStopped()
        {
            ServerStopped?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyServerStarted()
        {
            ServerStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Bounded to DEFAULT_CAPACITY entries.
        /// </summary>
        public LimitedSizeList<TechnicalLogMessageEventArgs> TechnicalLogMessages { get; }

        public ServerNodeInformation ServerInfo { get; private set; }

        private void NotifyConnectionStateChanged()
        {
            ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnServerUpdated(IServerDataInterface serverDataInterface, EventArgs e)
        {
            NotifyUpdated();
        }

        public event EventHandler<TechnicalLogMessageEventArgs> TechnicalLogMessage;

        /// <summary>
        /// Empty while no interface is set, which makes role removal in Logout match nothing.
        /// </summary>
        string IAccessRightsNode.Prefix
        {
            get
            {
                if (m_serverDataInterface != null)
                {
                    if (m_prefix == null)
                    {
                        m_prefix = m_serverDataInterface.AccessRightsProvider.GetRightsPrefix();
                    }

                    return m_prefix;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The message is appended before subscribers run, so the history already contains it. It
        /// is forwarded with the provider as sender, not this node.
        /// </summary>
        private void OnTechnicalLogMessageReceived(object sender, TechnicalLogMessageEventArgs e)
        {
            TechnicalLogMessages.Add(e);
            TechnicalLogMessage?.Invoke(sender, e);
        }

        /// <summary>
        /// Handles connection changes reported by the interface itself, such as reconnects and
        /// broken links. It mirrors Connect and Disconnect but does not log out or disconnect the
        /// interface, and other states are ignored.
        /// </summary>
        private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender, EventArgs<ConnectedObjectConnectionState> args)
        {
            if (args.Data == ConnectedObjectConnectionState.Connected)
            {
                EventManager.Start();
                m_serverNodeRefresh.Start();
                StartReceiveTechnicalLogMessage();
                RegisterServerManagementProviderEvents();
                RefreshComponentStates();
                NotifyPanesUpdated();
                NotifyConnectionStateChanged();
                NotifyDisplayablePanesChanged();
                NotifyAvailableActionsChanged();
            }
            else if (args.Data == ConnectedObjectConnectionState.Disconnected || args.Data == ConnectedObjectConnectionState.ConnectionBroken)
            {
                UnregisterServerManagementProviderEvents();
                NotifyConnectionStateChanging();
                m_serverNodeRefresh.Stop();
                // Only this stop is guarded, so a null EventManager would still throw here.
                try { EventManager.Stop(); }
                catch (Exception ex) { _logger.Warning(ex, $"An error occured while stopping EventManager for '{InstanceName}' -- Ignoring"); }
                NotifyConnectionStateChanged();
                NotifyPanesUpdated();
                NotifyDisplayablePanesChanged();
                NotifyAvailableActionsChanged();
            }
        }

        /// <summary>
        /// Upserts the reported state and re-raises the event with this node as sender.
        /// </summary>
        private void OnServerComponentStateChanged(IServerManagementProvider serverManagementProvider, ServerComponentStateChangedEventArgs args)
        {
            if (m_componentStates.ContainsKey(args.ComponentIdentifier))
            {
                m_componentStates[args.ComponentIdentifier] = args.ComponentState;
            }
            else
            {
                m_componentStates.Add(args.ComponentIdentifier, args.ComponentState);
            }

            ServerComponentStateChanged?.Invoke(this, args);
        }
    }
}
