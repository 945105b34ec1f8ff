/*
 * Keeps the list of host nodes shown under the hosts category of the system manager tree. The list
 * starts with the local host and is then kept current by a server browser and a host-service
 * browser. Each browser event looks up a node by host or identifier and creates, updates or drops
 * it under a reader-writer lock. ChildAdded or ChildRemoved is raised outside the write lock.
 * Initialize must run before any browser event can arrive, and Dispose stops both browsers,
 * detaches the handlers and disposes every listed node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Providers;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers
{
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;
    public class ServerProvider : ISystemManagerRootNodeProvider
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds at most one node per host for entries added through the browser handlers, which
        /// look up an existing node before adding. Every read and write goes through
        /// m_readerWriterlock because browser events and callers can touch it concurrently.
        /// </summary>
        private readonly List<HostNode> m_hostNodes;
        private IServerBrowser m_serverBrowser;
        private IHostServiceBrowser m_hostServiceBrowser;
        /// <summary>
        /// Recursive entry is allowed. A thread already holding the lock, such as a ChildAdded
        /// subscriber called from OnServerAdded while the upgradeable read lock is held, can take
        /// it again without an exception.
        /// </summary>
        private readonly ReaderWriterLockSlim m_readerWriterlock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Passed as the timeout when clearing a host-service client after the host service is
        /// found not to be installed.
        /// </summary>
        private const int SERVER_TIMEOUT = 5000;

        public ServerProvider()
        {
            m_hostNodes = new List<HostNode>();
        }

        SystemManagerNodeCategory ISystemManagerRootNodeProvider.NodesCategory
        {
            get { return SystemManagerNodeCategory.Hosts; }
        }

        /// <summary>
        /// Only the local host is re-added here. Remote hosts return only when the browsers report
        /// them again.
        /// </summary>
        public void ForceFullRefresh()
        {
            Clear();
            
            // Re-add the local host
            InsertLocalHost();
        }

        public void Initialize()
        {
            // The local host goes in first, so it is present before any browser event can look it
            // up.
            InsertLocalHost();

            m_serverBrowser = new ServerBrowser();
            // Handlers are attached before StartBrowsing, so servers and host services found right
            // away are not missed.
            m_serverBrowser.ServerAdded += OnServerAdded;
            m_serverBrowser.ServerRemoved += OnServerRemoved;
            m_hostServiceBrowser = new HostServiceBrowser();
            m_hostServiceBrowser.HostServiceAdded += OnHostServiceAdded;
            m_hostServiceBrowser.HostServiceRemoved += OnHostServiceRemoved;

            m_serverBrowser.StartBrowsing();
            m_hostServiceBrowser.StartBrowsing();
        }

        public void Dispose()
        {
            // Initialize sets both browsers together, and this block nulls them together. A null
            // server browser therefore means "not initialized or already disposed", and a second
            // Dispose does nothing.
            if (m_serverBrowser != null)
            {
                m_hostServiceBrowser.StopBrowsing();
                m_serverBrowser.StopBrowsing();
                m_hostServiceBrowser.HostServiceAdded -= OnHostServiceAdded;
                m_hostServiceBrowser.HostServiceRemoved -= OnHostServiceRemoved;
                m_serverBrowser.ServerAdded -= OnServerAdded;
                m_serverBrowser.ServerRemoved -= OnServerRemoved;
                // And dispose of all nodes supplied by this provider
                m_readerWriterlock.EnterReadLock();
                try
                {
                    // Nodes are disposed but left in the list, and no ChildRemoved events are
                    // raised.
                    foreach (HostNode hostNode in m_hostNodes)
                    {
                        hostNode.Dispose();
                    }
                }
                finally
                {
                    m_readerWriterlock.ExitReadLock();
                }

                m_hostServiceBrowser.Dispose();
                m_hostServiceBrowser = null;
                m_serverBrowser.Dispose();
                m_serverBrowser = null;
            }
        }

        IEnumerator<ISystemManagerNode> IEnumerable<ISystemManagerNode>.GetEnumerator()
        {
            m_readerWriterlock.EnterReadLock();
            try
            {
                // Returns an enumerator over a copy made under the read lock. Callers can iterate
                // after the lock is released, but later changes are not reflected.
                return m_hostNodes.Cast<ISystemManagerNode>().ToList().GetEnumerator();
            }
            finally
            {
                m_readerWriterlock.ExitReadLock();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ISystemManagerNode>)this).GetEnumerator();
        }

        public event EventHandler<EventArgs<ISystemManagerNode>> ChildAdded;
        public event EventHandler<EventArgs<ISystemManagerNode>> ChildRemoved;

        /// <summary>
        /// Adds without checking for an existing local-host node, so it is only called at start-up
        /// or after Clear has emptied the list.
        /// </summary>
        private void InsertLocalHost()
        {
            _logger.Trace("Inserting local host...");
            HostNode localHostNode = new HostNode(Host.LocalHost);
            m_readerWriterlock.EnterWriteLock();
            try
            {
                // Only the add is locked. ChildAdded below runs after the lock is released, so
                // subscribers may call back into the provider.
                m_hostNodes.Add(localHostNode);
            }
            finally
            {
                m_readerWriterlock.ExitWriteLock();
                _logger.Trace("...local host inserted");
            }
            ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(localHostNode));
        }

        private void OnServerAdded(IServerBrowser serverBrowser, EventArgs<ServerIdentifier> args)
        {
            // The browser's indexer resolves the identifier to its data interface. A host can
            // carry several servers, so the node is looked up by host rather than by server.
            IServerDataInterface serverDataInterface = serverBrowser[args.Data];
            _logger.Trace("Server added: {0}.", serverDataInterface.InstanceName);
            
            // Only one thread at a time can hold the upgradeable read lock. This makes the lookup
            // and the conditional add one step against other handlers that use this mode.
            m_readerWriterlock.EnterUpgradeableReadLock();
            try
            {
                Host serverHost = serverDataInterface.Host;
                HostNode hostNode = m_hostNodes.FirstOrDefault(h => h.Host.Equals(serverHost));
                if (hostNode == null)
                {
                    hostNode = new HostNode(serverHost);
                    m_readerWriterlock.EnterWriteLock();
                    try
                    {
                        m_hostNodes.Add(hostNode);
                    }
                    finally
                    {
                        m_readerWriterlock.ExitWriteLock();
                    }
                    // The server is attached after the node is listed but before ChildAdded, so
                    // subscribers receive a node that already has its server. For a second server
                    // on a known host, only the interface is set and no event is raised.
                    hostNode.SetServerDataInterface(serverDataInterface);
                    ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(hostNode));
                }
                else
                {
                    hostNode.SetServerDataInterface(serverDataInterface);
                }
            }
            finally
            {
                m_readerWriterlock.ExitUpgradeableReadLock();
            }

            _logger.Trace("...server {0} added", args.Data.DisplayedName);
        }

        private void OnServerRemoved(IServerBrowser serverBrowser, EventArgs<ServerIdentifier> args)
        {
            bool removeNode = false;
            HostNode hostNode;

            m_readerWriterlock.EnterUpgradeableReadLock();
            try
            {
                // Finds the node holding this server identifier, not the node for the host.
                hostNode = m_hostNodes.FirstOrDefault(h => h.HasServer(args.Data));

                // The node is dropped only when this is its last server, it has no host-service
                // client and it is not the local host. For example, a remote host with two servers
                // keeps its node when one of them goes away.
                if (hostNode != null
                    && hostNode.ServerChildren.Count() <= 1
                    && hostNode.HostServiceClient == null
                    && !hostNode.Host.IsLocalHost)
                {
                    m_readerWriterlock.EnterWriteLock();
                    try
                    {
                        m_hostNodes.Remove(hostNode);
                    }
                    finally
                    {
                        m_readerWriterlock.ExitWriteLock();
                    }
                    removeNode = true;
                }
            }
            finally
            {
                m_readerWriterlock.ExitUpgradeableReadLock();
            }

            // Runs outside the lock through MonitoredTask. The server is unset even on a node just
            // taken out of the list, and the null check covers an unknown identifier.
            MonitoredTask.ExecuteTask(() => { if (hostNode != null) hostNode.UnsetLantariaServer(args.Data); }, "HandleServerRemoval");

            // The removal event is raised after the lock is released, and only when the node left
            // the list.
            if (removeNode)
            { 
                ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(hostNode));
            }
        }

        private void OnHostServiceAdded(IHostServiceBrowser hostServiceBrowser, LanneNoBrowserEventArgs args)
        {
            // Resolves the browser identifier to its client, whose host is used to match an
            // existing node.
            HostServiceClient hostServiceClient = hostServiceBrowser[args.Identifier];

            bool wasAdded = false;               

            m_readerWriterlock.EnterReadLock();
            HostNode hostNode;
            try
            {
                hostNode = m_hostNodes.FirstOrDefault(h => h.Host.Equals(hostServiceClient.Host));
            }
            finally
            {
                m_readerWriterlock.ExitReadLock();
            }
                
            // An unknown host gets a new node built from the client, which raises ChildAdded. A
            // known host just has the client attached, with no event.
            if (hostNode == null)
            {
                hostNode = new HostNode(hostServiceClient);
                m_readerWriterlock.EnterWriteLock();
                try
                {
                    m_hostNodes.Add(hostNode);
                    wasAdded = true;
                }
                finally
                {
                    m_readerWriterlock.ExitWriteLock();
                }
            }
            else
            {
                hostNode.HostServiceClient = hostServiceClient;
            }

            if (wasAdded)
            {
                ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(hostNode));
            }
        }

        private void OnHostServiceRemoved(IHostServiceBrowser hostServiceBrowser, LanneNoBrowserEventArgs args)
        {
            bool removeNode = false;
            HostNode hostNode;

            m_readerWriterlock.EnterUpgradeableReadLock();
            try
            {
                // Matches on the client's identifier, so nodes without a host-service client are
                // skipped.
                hostNode = m_hostNodes.FirstOrDefault(h => h.HostServiceClient != null && h.HostServiceClient.Identifier.Equals(args.Identifier));
                if (hostNode != null)
                {
                    // The local host and hosts that still carry servers keep their node and lose
                    // only the client. Any other host loses its node entirely.
                    if (hostNode.Host.IsLocalHost || hostNode.ServerChildren.Any())
                    {
                        // User check if LanneNo is not installed, because unregistration could be triggered also during normal operation of the service (when the gateway stops, for example)
                        if (!ServiceManager.IsServiceInstalled(Resources.HostServiceName))
                        {
                            // When the service is not installed, clearing the client runs through
                            // MonitoredTask with SERVER_TIMEOUT. Otherwise it is cleared inline,
                            // and in both cases the upgradeable lock is held meanwhile.
                            MonitoredTask.ExecuteTaskWithTimeout(() => { hostNode.HostServiceClient = null; }, SERVER_TIMEOUT, null, "HostServiceRemoved-CheckState", false);
                        }
                        else
                        {
                            hostNode.HostServiceClient = null;
                        }
                    }
                    else // Remove host
                    {
                        m_readerWriterlock.EnterWriteLock();
                        try
                        {
                            m_hostNodes.Remove(hostNode);
                        }
                        finally
                        {
                            m_readerWriterlock.ExitWriteLock();
                        }
                        removeNode = true;
                    }
                }
            }
            finally
            {
                m_readerWriterlock.ExitUpgradeableReadLock();
            }

            if (removeNode)
            {
                // Raised after the upgradeable lock is released, so subscribers do not run under
                // the provider's lock.
                InvokeChildRemoved(hostNode);
            }
        }

        private void InvokeChildRemoved(HostNode hostNode)
        {
            ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(hostNode));
        }

        /// <summary>
        /// Removes every node one at a time and raises ChildRemoved for each while the upgradeable
        /// read lock is still held. Nodes are not disposed here.
        /// </summary>
        private void Clear()
        {
            m_readerWriterlock.EnterUpgradeableReadLock();
            try
            {
                // The list is copied because it is modified during the loop; enumerating it
                // directly would throw on the first Remove.
                foreach (HostNode hostNode in m_hostNodes.ToList())
                {
                    m_readerWriterlock.EnterWriteLock();
                    try
                    {
                        m_hostNodes.Remove(hostNode);
                    }
                    finally
                    {
                        m_readerWriterlock.ExitWriteLock();
                    }
                    InvokeChildRemoved(hostNode);
                }
            }
            finally
            {
                m_readerWriterlock.ExitUpgradeableReadLock();
            }
        }
    }
}
