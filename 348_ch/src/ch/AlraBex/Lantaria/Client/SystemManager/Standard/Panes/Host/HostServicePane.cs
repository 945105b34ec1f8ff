/*
 * A Windows Forms pane that shows the state of a host's service and the server instances under it,
 * for the single host node held by a SingleNodePaneHelper. A background thread started in the
 * constructor waits on two handles. The exit handle, set in Dispose, stops the thread. The update
 * handle, set by UpdateContent, or a 5000 ms timeout makes it call ShowNode. ShowNode cancels the
 * previous refresh token and passes PopulateHostInformation and PopulateServerInstances to
 * MonitoredTask.ExecuteTaskWithTimeout. When the node changes, its Updated, ChildAdded,
 * ChildRemoved and ServerStateChanged events are moved to the new node, and they patch the server
 * list row by row. All list view changes go through InvokeIfRequired or BeginInvoke so that they
 * run on the control's thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ch.AlraBex.Lantaria.Threading;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Host
{
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;
    public class HostServicePane : SystemManagerNodePane
    {
        // Constants

        private const int REFRESH_TIMEOUT = 5000;

        #region Class Descriptor

        /// <summary>
        /// Singleton descriptor keyed by the pane's full type name. CreateInstance builds a new
        /// pane on every call, while Instance always returns the one descriptor.
        /// </summary>
        internal class Descriptor : BasePaneDescriptor
        {
            private static Descriptor _instance;

            private Descriptor() : base(typeof(HostServicePane).FullName)
            {
            }

            public static Descriptor Instance
            {
                get
                {
                    // Created on the first read of Instance and reused afterwards.
                    if (_instance == null)
                    {
                        _instance = new Descriptor();
                    }

                    return _instance;
                }
            }

            public override SystemManagerNodePane CreateInstance()
            {
                return new HostServicePane();
            }
        }

        #endregion

        #region private Class ListViewColumnSorter

        /// <summary>
        /// Orders list view rows by the text of one column, compared case-insensitively, with the
        /// sign flipped for descending order.
        /// </summary>
        internal class ListViewColumnSorter : IComparer
        {
            private readonly CaseInsensitiveComparer _objectCompare;

            #region Constructor

            public ListViewColumnSorter()
            {
                SortColumn = 0;
                Order = SortOrder.Ascending;
                _objectCompare = new CaseInsensitiveComparer();
            }

            #endregion

            #region Public functions

            // This method returns the result of the string comparison between two rows in the given column.
            public int Compare(object x, object y)
            {
                var listviewX = (ListViewItem)x;
                var listviewY = (ListViewItem)y;

                // Each compared row must have a subitem at SortColumn, or the SubItems indexer
                // throws. For example, a row that has only name and data source can't be compared
                // on column 2.
                var compareResult = _objectCompare.Compare(listviewX.SubItems[SortColumn].Text, listviewY.SubItems[SortColumn].Text);

                // For example, "abc" vs "ABD" compares to a negative number: it stays negative for
                // Ascending and becomes positive for Descending. SortOrder.None makes every pair
                // equal.
                return Order switch
                {
                    SortOrder.Ascending => compareResult,
                    SortOrder.Descending => -compareResult,
                    _ => 0,
                };
            }

            #endregion

            #region Properties

            public int SortColumn { get; set; }

            public SortOrder Order { get; set; }

            #endregion
        }

        #endregion

        /// <summary>
        /// Serializes ShowNode's swap of the cancellation source with ClearNode's clearing of both
        /// lists.
        /// </summary>
        private readonly object _lock = new object();

        private readonly Logger _logger = LoggerProvider.GetLogger("HostServicePane");

        /// <summary>
        /// Holds the one HostNode the pane shows. Its NodeChanging and NodeChanged events move the
        /// node event subscriptions.
        /// </summary>
        private readonly SingleNodePaneHelper<HostNode> _nodeHelper;
        private readonly ListViewColumnSorter _lvServerInstancesColumnSorter;

        /// <summary>
        /// Index 0 is the exit signal and index 1 is the refresh signal. WaitAny reports the lowest
        /// signalled index, so exit wins when both are set.
        /// </summary>
        private readonly WaitHandle[] _eventArray;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel m_mainTable;
        private NGroupBox m_grpHostService;
        private NGroupBox m_grpServerInstances;
        private NListView m_lvHostServer;
        private ColumnHeader m_colValue;
        private ColumnHeader m_colName;
        private NListView m_lvServerInstances;
        private ColumnHeader m_colServerName;
        private ColumnHeader m_colServerDataSource;
        private ColumnHeader m_colServerStatus;

        public HostServicePane()
        {
            _nodeHelper = new SingleNodePaneHelper<HostNode>();
            _nodeHelper.NodeChanging += OnNodeChanging;
            _nodeHelper.NodeChanged += OnNodeChanged;

            InitializeComponent();

            _lvServerInstancesColumnSorter = new ListViewColumnSorter();

            // The ManualResetEvent stays set once Dispose sets it. The AutoResetEvent resets after
            // each wake, so several UpdateContent calls made before the thread wakes give one
            // refresh.
            _eventArray = [new ManualResetEvent(false), new AutoResetEvent(false)];

            // The thread runs UpdateHostInformation until Dispose sets the exit event.
            var updateThread = new MonitoredThread(UpdateHostInformation, "HostServicePane", true);
            updateThread.Thread.Start();
        }
        /// <summary>
        /// Replaced on every ShowNode. Only the newest refresh holds an uncancelled token.
        /// </summary>
        CancellationTokenSource _refreshCancellationTokenSource = new();

        #region private functions

        /// <summary>
        /// Only signals the update thread. The refresh itself runs later on that thread, not on the
        /// caller's.
        /// </summary>
        public override void UpdateContent()
        {
            ((AutoResetEvent)_eventArray[1]).Set();
        }

        private void ShowNode()
        {
            lock (_lock)
            {
                // Cancels the token given to the previous refresh before a fresh source replaces
                // it. This happens under _lock, so two refreshes never share a source.
                _refreshCancellationTokenSource.Cancel();

                _refreshCancellationTokenSource = new CancellationTokenSource();

                if (_nodeHelper.Node != null)
                {
                    // Host rows are built first, then the server list, in one call bounded by
                    // REFRESH_TIMEOUT.
                    MonitoredTask.ExecuteTaskWithTimeout(() =>
                    {
                        PopulateHostInformation();

                        PopulateServerInstances();
                    }, REFRESH_TIMEOUT, _refreshCancellationTokenSource, "ShowNode");
                }
            }
        }

        private void PopulateHostInformation()
        {
            // The old rows are removed at once. The three new rows are built off the UI thread and
            // added together at the end.
            this.InvokeIfRequired(() =>
            {
                m_lvHostServer.Items.Clear();
            });

            var versionItem = new ListViewItem(Resources.HostServicePane_Version);
            var statusItem = new ListViewItem(Resources.HostServicePane_Status);
            var serviceNameItem = new ListViewItem(Resources.HostServicePane_ServiceName);

            // Stays NotInstalled unless a branch below finds the service or client running. Only
            // Running lets the version and name be read from the live client.
            var currentServiceState = ServiceState.NotInstalled;

            if (_nodeHelper.Node == null)
            {
                return;
            }

            var instanceVersion = Resources.HostServicePane_VersionUnknown;
            var instanceServiceName = Resources.HostServicePane_ServiceNameUnknown;

            // DisplayInfo caches "version;serviceName" from the previous refresh. "A;B" gives
            // version A and name B. Null, a string without ';' or one with two ';' keeps both
            // unknown texts.
            var instanceInformation = ((string)_nodeHelper.Node.DisplayInfo)?.Split(';');
            if (instanceInformation is { Length: 2 })
            {
                instanceVersion = instanceInformation[0];
                instanceServiceName = instanceInformation[1];
            }

            // On the local machine with the service installed, the Windows service state decides
            // the status text.
            if (_nodeHelper.Node.Host.IsLocalHost && ServiceManager.IsServiceInstalled(Resources.HostServiceName))
            {
                currentServiceState = ServiceManager.GetServiceStatus(Resources.HostServiceName);
                switch (currentServiceState)
                {
                    case ServiceState.Running:
                        statusItem.SubItems.Add(Resources.HostServicePane_StatusStarted);
                        break;
                    case ServiceState.Stopped:
                        if (_nodeHelper.Node.HostServiceClient != null)
                        {
                            if (_nodeHelper.Node.HostServiceClient.IsConnected)
                            {
                                // The service is stopped but a client is connected, so the host
                                // runs as a console process. This counts as Running so the version
                                // is read from the client below.
                                currentServiceState = ServiceState.Running;
                                statusItem.SubItems.Add(Resources.HostServicePane_StatusConsoleStarted);
                            }
                            else
                            {
                                statusItem.SubItems.Add(Resources.HostServicePane_StatusStopped);
                            }
                        }
                        else
                        {
                            statusItem.SubItems.Add(Resources.HostServicePane_StatusStopped);
                        }

                        break;
                    case ServiceState.StartPending:
                        statusItem.SubItems.Add(Resources.HostServicePane_StatusStarting);
                        break;
                    case ServiceState.StopPending:
                        statusItem.SubItems.Add(Resources.HostServicePane_StatusStopping);
                        break;
                    default:
                        statusItem.SubItems.Add(Resources.HostServicePane_StatusUnknown);
                        break;
                }
            }
            else
            {
                // A remote host, or a local one without the installed service: only the client
                // connection decides the status.
                if (_nodeHelper.Node.HostServiceClient != null)
                {
                    if (_nodeHelper.Node.HostServiceClient.IsConnected)
                    {
                        currentServiceState = ServiceState.Running;
                        statusItem.SubItems.Add(Resources.HostServicePane_StatusStarted);
                    }
                    else
                    {
                        statusItem.SubItems.Add(Resources.HostServicePane_StatusStopped);
                    }
                }
                else
                {
                    // With no client, local and remote hosts get different "not installed" texts,
                    // and the state stays NotInstalled.
                    if (_nodeHelper.Node.Host.IsLocalHost)
                    {
                        statusItem.SubItems.Add(Resources.HostServicePane_HostServiceNotInstalled);
                    }
                    else
                    {
                        statusItem.SubItems.Add(Resources.HostServicePane_StatusNotInstalled);
                    }
                }
            }

            // Live version and name come only from a running client. Otherwise the values cached
            // in DisplayInfo, or the unknown texts, are shown.
            if (_nodeHelper.Node.HostServiceClient != null)
            {
                if (currentServiceState == ServiceState.Running)
                {
                    if (_nodeHelper.Node.HostServiceClient.IsVersionCompatible)
                    {
                        instanceVersion = _nodeHelper.Node.HostServiceClient.Version;
                        versionItem.SubItems.Add(instanceVersion);

                        // If reading Identifier throws, instanceServiceName keeps its cached
                        // value. The catch drops the node's client, so later refreshes take the
                        // no-client branches.
                        try
                        {
                            instanceServiceName = _nodeHelper.Node.HostServiceClient.Identifier;
                            serviceNameItem.SubItems.Add(instanceServiceName);
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e);
                            this.InvokeIfRequired(() =>
                            {
                                _nodeHelper.Node.HostServiceClient = null;
                                m_lvHostServer.Items.Clear();
                                // Runs on the UI thread before the rows are added below, so the
                                // cleared list then receives the three rows with this restart text
                                // on the service name row.
                                serviceNameItem.SubItems.Add(Resources.HostServicePane_VersionUnknownRestart);
                            });
                        }
                    }
                    else
                    {
                        // The version cell shows the incompatibility message with the client's
                        // version. instanceVersion keeps the cached value, and that value is
                        // written back below.
                        versionItem.SubItems.Add(string.Format(Resources.HostServicePane_HostServiceIncompatible,
                                                               _nodeHelper.Node.HostServiceClient.Version));
                        serviceNameItem.SubItems.Add(Resources.HostServicePane_ServiceNameUnknown);
                    }
                }
                else
                {
                    versionItem.SubItems.Add(instanceVersion);
                    serviceNameItem.SubItems.Add(instanceServiceName);
                }
            }
            else
            {
                versionItem.SubItems.Add(instanceVersion);
                serviceNameItem.SubItems.Add(instanceServiceName);
            }

            // Rows are added in a fixed order: version, status, service name.
            this.InvokeIfRequired(() =>
            {
                m_lvHostServer.Items.Add(versionItem);
                m_lvHostServer.Items.Add(statusItem);
                m_lvHostServer.Items.Add(serviceNameItem);
            });

            // Stores what was shown so that the next refresh without a live client repeats the
            // last known version and name.
            _nodeHelper.Node.DisplayInfo = instanceVersion + ';' + instanceServiceName;
        }

        private void PopulateServerInstances()
        {
            if (_nodeHelper.Node == null)
            {
                return;
            }

            // A snapshot of the children is taken so rows can be matched back by Text inside the
            // UI callback. With duplicate texts, Find returns the first node for every one of
            // them.
            var serverInstanceChildren = new List<ServerNode>(_nodeHelper.Node.ServerChildren);

            var listViewItems = _nodeHelper.Node.ServerChildren.Select(c => new ListViewItem(c.Text)).ToArray();

            this.InvokeIfRequired(() =>
            {
                m_lvServerInstances.Items.Clear();

                listViewItems.ForEach(i => AddServerInstanceToList(serverInstanceChildren
                                                                       .Find(x => x.Text == i.Text), i));
            });
        }

        /// <summary>
        /// Fills one row as name, data source, status, and adds it to the server list. A null node
        /// or data interface, or an incompatible version, gives unknown data source and Stopped. A
        /// compatible but unconnected server gets only the data source cell, with no status cell.
        /// </summary>
        private void AddServerInstanceToList(ServerNode serverNode, ListViewItem item)
        {
            Action invokeAction = () =>
            {
                if (serverNode?.ServerDataInterface != null)
                {
                    if (serverNode.ServerDataInterface.IsVersionCompatible)
                    {
                        item.SubItems.Add(serverNode.ServerDataInterface.Location);
                        if (serverNode.ServerDataInterface.IsConnected)
                        {
                            // The status is queried from the server's management provider while
                            // the row is built, inside the invoked action.
                            item.SubItems.Add(GetLocalizedServerStatus(serverNode.ServerDataInterface.ServerManagementProvider.GetServerStatus()));
                        }
                    }
                    else
                    {
                        item.SubItems.Add(Resources.HostServicePane_DataSourceUnknown);
                        item.SubItems.Add(Resources.HostServicePane_StatusStopped);
                    }
                }
                else
                {
                    item.SubItems.Add(Resources.HostServicePane_DataSourceUnknown);
                    item.SubItems.Add(Resources.HostServicePane_StatusStopped);
                }

                m_lvServerInstances.Items.Add(item);
            };

            m_lvServerInstances.InvokeIfRequired(invokeAction);
        }

        /// <summary>
        /// Maps the communication status to display text. Any value other than the four named ones
        /// shows the "not installed" text.
        /// </summary>
        private static string GetLocalizedServerStatus(ch.AlraBex.Lantaria.Server.Communication.Common.Data.ServerStatus status)
        {
            return status switch
            {
                ch.AlraBex.Lantaria.Server.Communication.Common.Data.ServerStatus.Running => Resources.HostServicePane_StatusStarted,
                ch.AlraBex.Lantaria.Server.Communication.Common.Data.ServerStatus.Stopped => Resources.HostServicePane_StatusStopped,
                ch.AlraBex.Lantaria.Server.Communication.Common.Data.ServerStatus.Starting => Resources.HostServicePane_StatusStarting,
                ch.AlraBex.Lantaria.Server.Communication.Common.Data.ServerStatus.Stopping => Resources.HostServicePane_StatusStopping,
                _ => Resources.HostServicePane_StatusNotInstalled,
            };
        }

        private void ClearNode()
        {
            if (InvokeRequired)
            {
                // Off the UI thread, the method posts itself with BeginInvoke and returns without
                // waiting, so clearing happens later on the UI thread.
                BeginInvoke(new Action(ClearNode));
            }
            else
            {
                lock (_lock)
                {
                    m_lvHostServer.Items.Clear();

                    m_lvServerInstances.Items.Clear();
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the outgoing node before the switch, so its events can't change the
        /// lists once the next node is shown.
        /// </summary>
        private void OnNodeChanging(SingleNodePaneHelper<HostNode> sender, EventArgs args)
        {
            if (_nodeHelper.Node != null)
            {
                _nodeHelper.Node.Updated -= OnNodeUpdated;
                _nodeHelper.Node.ChildAdded -= OnChildAdded;
                _nodeHelper.Node.ChildRemoved -= OnChildRemoved;
                _nodeHelper.Node.ServerStateChanged -= OnServerStateChanged;
            }

            ClearNode();
        }

        /// <summary>
        /// Live node events are wired only when the node has a HostServiceClient. A node without
        /// one still gets the refresh from UpdateContent and the periodic timeout.
        /// </summary>
        private void OnNodeChanged(SingleNodePaneHelper<HostNode> sender, EventArgs args)
        {
            if (_nodeHelper.Node != null)
            {
                if (_nodeHelper.Node.HostServiceClient != null)
                {
                    _nodeHelper.Node.Updated += OnNodeUpdated;
                    _nodeHelper.Node.ChildAdded += OnChildAdded;
                    _nodeHelper.Node.ChildRemoved += OnChildRemoved;
                    _nodeHelper.Node.ServerStateChanged += OnServerStateChanged;
                }

                UpdateContent();
            }
        }

        /// <summary>
        /// Refreshes the row whose text equals the instance name from the event. Unlike
        /// AddServerInstanceToList, a compatible server here always gets a status cell, whether or
        /// not it is connected.
        /// </summary>
        private void OnServerStateChanged(object sender, ServerStateChangedEventArgs e)
        {
            if (_nodeHelper.Node == null)
            {
                return;
            }

            var serverInstanceChildren = new List<ServerNode>(_nodeHelper.Node.ServerChildren);

            // Matched on InstanceName, while the rows are matched on item Text below.
            var currentServerInstance = serverInstanceChildren.Find(x => x.InstanceName == e.ServerDescription.InstanceName);

            var item = new ListViewItem(e.ServerDescription.InstanceName);

            Action invokeAction = () =>
            {
                foreach (ListViewItem subItem in m_lvServerInstances.Items)
                {
                    if (subItem.Text == item.Text)
                    {
                        // Clearing SubItems also clears the item's own text, so Text is set again
                        // before the data source and status cells are added back.
                        subItem.SubItems.Clear();
                        subItem.Text = item.Text;

                        if (currentServerInstance?.ServerDataInterface != null)
                        {
                            if (currentServerInstance.ServerDataInterface.IsVersionCompatible)
                            {
                                subItem.SubItems.Add(currentServerInstance.ServerDataInterface.Location);
                                subItem.SubItems.Add(GetLocalizedServerStatus(currentServerInstance.ServerDataInterface.ServerManagementProvider.GetServerStatus()));
                            }
                            else
                            {
                                subItem.SubItems.Add(Resources.HostServicePane_DataSourceUnknown);
                                subItem.SubItems.Add(Resources.HostServicePane_StatusStopped);
                            }
                        }
                        else
                        {
                            subItem.SubItems.Add(Resources.HostServicePane_DataSourceUnknown);
                            subItem.SubItems.Add(Resources.HostServicePane_StatusStopped);
                        }
                    }
                }
            };

            m_lvServerInstances.InvokeIfRequired(invokeAction);
        }

        /// <summary>
        /// A refresh is queued while a node is set. Otherwise both lists are cleared.
        /// </summary>
        private void OnNodeUpdated(object sender, EventArgs<ISystemManagerNode> e)
        {
            if (_nodeHelper.Node != null)
            {
                UpdateContent();
            }
            else
            {
                ClearNode();
            }
        }

        /// <summary>
        /// Appends one row for the added child without clearing the list. The next full refresh
        /// rebuilds the whole list.
        /// </summary>
        private void OnChildAdded(object sender, EventArgs<ISystemManagerNode> e)
        {
            if (_nodeHelper.Node == null)
            {
                return;
            }

            var serverInstanceChildren = new List<ServerNode>(_nodeHelper.Node.ServerChildren);

            // Finds the ServerNode by display text. If none matches, AddServerInstanceToList
            // receives null and shows unknown data source and Stopped.
            var currentServerInstance = serverInstanceChildren.Find(x => x.Text == e.Data.Text);

            var item = new ListViewItem(e.Data.Text);

            AddServerInstanceToList(currentServerInstance, item);
        }

        /// <summary>
        /// Removes the rows whose text equals the removed child's text, on the list view's thread.
        /// </summary>
        private void OnChildRemoved(object sender, EventArgs<ISystemManagerNode> e)
        {
            Action invokeAction = () =>
            {
                foreach (ListViewItem item in m_lvServerInstances.Items)
                {
                    if (item.Text == e.Data.Text)
                    {
                        m_lvServerInstances.Items.Remove(item);
                    }
                }
            };

            m_lvServerInstances.InvokeIfRequired(invokeAction);
        }
        #endregion

        #region ServerInstances column sorter

        /// <summary>
        /// A second click on the same column flips the direction. A click on another column selects
        /// it and restarts at ascending.
        /// </summary>
        private void OnServerInstancesColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == _lvServerInstancesColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                _lvServerInstancesColumnSorter.Order = _lvServerInstancesColumnSorter.Order == SortOrder.Ascending
                                                            ? SortOrder.Descending
                                                            : SortOrder.Ascending;
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                _lvServerInstancesColumnSorter.SortColumn = e.Column;
                _lvServerInstancesColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            m_lvServerInstances.Sort();
        }

        #endregion

        /// <summary>
        /// Every pane of this type reports the same singleton descriptor.
        /// </summary>
        public override IPaneDescriptor PaneType => Descriptor.Instance;

        /// <summary>
        /// Reads and writes go through the helper, whose NodeChanging and NodeChanged events are
        /// wired to the handlers above.
        /// </summary>
        public override ISystemManagerNode[] SystemManagerNodes
        {
            get => _nodeHelper.SystemManagerNodes;
            set => _nodeHelper.SystemManagerNodes = value;
        }

        #region Thread functions

        /// <summary>
        /// WaitAny returns 0 for exit, 1 for UpdateContent and WaitHandle.WaitTimeout after 5000
        /// ms. Every value other than 0 refreshes.
        /// </summary>
        private void UpdateHostInformation()
        {
            var exit = false;

            while (!exit)
            {
                var value = WaitHandle.WaitAny(_eventArray, REFRESH_TIMEOUT);

                switch (value)
                {
                    case 0:
                        exit = true;
                        break;
                    default:
                        try
                        {
                            ShowNode();
                        }
                        catch (Exception e)
                        {
                            // Errors are logged and the loop goes on, so one failed refresh
                            // doesn't end the update thread.
                            _logger.Error(e);
                        }
                        break;
                }
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Sets the exit event so the update thread leaves its loop, and unhooks the helper events
        /// so node changes no longer reach this pane.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                ((ManualResetEvent)_eventArray[0]).Set();
                _nodeHelper.NodeChanging -= OnNodeChanging;
                _nodeHelper.NodeChanged -= OnNodeChanged;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the host service group sits in table row 0 and the server instance
        /// group in row 1. Texts and sizes come from the resource manager. The server list starts
        /// sorted ascending, and its column clicks go to OnServerInstancesColumnClick.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(HostServicePane));
            m_mainTable = new TableLayoutPanel();
            m_grpServerInstances = new NGroupBox();
            m_lvServerInstances = new NListView();
            m_colServerName = new ColumnHeader();
            m_colServerDataSource = new ColumnHeader();
            m_colServerStatus = new ColumnHeader();
            m_grpHostService = new NGroupBox();
            m_lvHostServer = new NListView();
            m_colName = new ColumnHeader();
            m_colValue = new ColumnHeader();
            m_mainTable.SuspendLayout();
            m_grpServerInstances.SuspendLayout();
            m_grpHostService.SuspendLayout();
            SuspendLayout();
            //
            // m_mainTable
            //
            resources.ApplyResources(m_mainTable, "m_mainTable");
            m_mainTable.Controls.Add(m_grpServerInstances, 0, 1);
            m_mainTable.Controls.Add(m_grpHostService, 0, 0);
            m_mainTable.Name = "m_mainTable";
            //
            // m_grpServerInstances
            //
            m_grpServerInstances.Controls.Add(m_lvServerInstances);
            resources.ApplyResources(m_grpServerInstances, "m_grpServerInstances");
            m_grpServerInstances.Name = "m_grpServerInstances";
            m_grpServerInstances.TabStop = false;
            //
            // m_lvServerInstances
            //
            m_lvServerInstances.AlternateRowColorBackColor = Color.Empty;
            m_lvServerInstances.BackColor = Color.FromArgb(245, 245, 245);
            m_lvServerInstances.Columns.AddRange(new ColumnHeader[] { m_colServerName, m_colServerDataSource, m_colServerStatus });
            resources.ApplyResources(m_lvServerInstances, "m_lvServerInstances");
            m_lvServerInstances.ForeColor = Color.FromArgb(0, 0, 0);
            m_lvServerInstances.Name = "m_lvServerInstances";
            m_lvServerInstances.Sorting = SortOrder.Ascending;
            m_lvServerInstances.UseCompatibleStateImageBehavior = false;
            m_lvServerInstances.View = View.Details;
            m_lvServerInstances.ColumnClick += OnServerInstancesColumnClick;
            //
            // m_colServerName
            //
            resources.ApplyResources(m_colServerName, "m_colServerName");
            //
            // m_colServerDataSource
            //
            resources.ApplyResources(m_colServerDataSource, "m_colServerDataSource");
            //
            // m_colServerStatus
            //
            resources.ApplyResources(m_colServerStatus, "m_colServerStatus");
            //
            // m_grpHostService
            //
            m_grpHostService.Controls.Add(m_lvHostServer);
            resources.ApplyResources(m_grpHostService, "m_grpHostService");
            m_grpHostService.Name = "m_grpHostService";
            m_grpHostService.TabStop = false;
            //
            // m_lvHostServer
            //
            m_lvHostServer.AlternateRowColorBackColor = Color.Empty;
            m_lvHostServer.BackColor = Color.FromArgb(245, 245, 245);
            m_lvHostServer.Columns.AddRange(new ColumnHeader[] { m_colName, m_colValue });
            resources.ApplyResources(m_lvHostServer, "m_lvHostServer");
            m_lvHostServer.ForeColor = Color.FromArgb(0, 0, 0);
            m_lvHostServer.Name = "m_lvHostServer";
            m_lvHostServer.UseCompatibleStateImageBehavior = false;
            m_lvHostServer.View = View.Details;
            //
            // m_colName
            //
            resources.ApplyResources(m_colName, "m_colName");
            //
            // m_colValue
            //
            resources.ApplyResources(m_colValue, "m_colValue");
            //
            // HostServicePane
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_mainTable);
            Name = "HostServicePane";
            m_mainTable.ResumeLayout(false);
            m_grpServerInstances.ResumeLayout(false);
            m_grpHostService.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
