/*
 * Shows live Modbus communication events for one bound server node and, when an event is selected,
 * the data mappings that cover its address range. The SystemManagerNodes setter passes nodes to
 * SetServer, which unbinds the old node and binds the new one. Binding subscribes to connection,
 * server-state and configuration-change events and caches the active Modbus configuration and the
 * Lantaria static entities. The Start and Stop commands subscribe to and unsubscribe from the
 * monitoring provider; incoming events are moved to the UI thread, inserted at the top and trimmed
 * to 200 rows. SetControlsValues recomputes the command states on the UI thread after each state
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Properties;
using ch.AlraBex.Lantaria.Common.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.ModbusServer;
using ch.AlraBex.Lantaria.ModbusServer.ClientCore;
using ch.AlraBex.Lantaria.Threading;
using JetBrains.Annotations;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Panes
{
    using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Properties.Resources;
    /// <summary>
    /// The ModbusServerCommunicationMonitoringPane is a system manager pane, which represents a ModbusServer system manager node.
    /// </summary>
    [SupportsPropertyValidation]
    public class ModbusServerCommunicationMonitoringPane : SystemManagerNodePane
    {
        #region Private Types

        /// <summary>
        /// Describes this pane type to the system manager: its display name from resources, a sort
        /// index of 1, and a factory for new pane instances.
        /// </summary>
        [UsedImplicitly]
        internal class Descriptor : BasePaneDescriptor
        {
            #region Fields

            /// <summary>
            /// Created on first access to Instance and reused afterwards.
            /// </summary>
            private static Descriptor _instance;
            #endregion

            #region Constructors

            private Descriptor()
                : base(Resources.CommunicationMonitoringDisplayName) { }
            #endregion

            #region Properties

            /// <summary>
            /// Every caller gets the same descriptor, so PaneType returns one shared object for all
            /// panes of this kind.
            /// </summary>
            public static Descriptor Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new Descriptor();
                    }
                    return _instance;
                }
            }
            public override int SortIndex => 1;
            #endregion

            #region Methods

            /// <summary>
            /// Each call returns a new, unbound pane; a node is attached later through
            /// SystemManagerNodes.
            /// </summary>
            public override SystemManagerNodePane CreateInstance() => new ModbusServerCommunicationMonitoringPane();
            #endregion
        }
        #endregion

        #region Fields

        /// <summary>
        /// Maximum number of rows kept in the event list; rows beyond it are removed from the
        /// bottom, where the oldest events are.
        /// </summary>
        private const int CAPACITY = 200;
        /// <summary>
        /// Passed to MonitoredTask.ExecuteTaskWithTimeout in UnbindServer; if that work overruns,
        /// the TimeoutException is caught and unbinding goes on.
        /// </summary>
        private const int SERVER_DISCONNECT_TIMEOUT = 5000;
        /// <summary>
        /// True from a successful start until a stop. It keeps the event handler from being
        /// attached twice and chooses which of Start or Stop is enabled.
        /// </summary>
        private bool _receivingEvents = false;
        /// <summary>
        /// Static data entities keyed by Guid, used to check that a mapping's entity still exists.
        /// It is null when no Lantaria configuration is available. Replace and read it only under
        /// _lantariaServerConfigurationLock.
        /// </summary>
        private Dictionary<Guid, IStaticDataEntity> _lantariaServerEntities;
        /// <summary>
        /// Active Modbus configuration whose DataMappings are matched against the selected event;
        /// set in BindServer and cleared in UnbindServer.
        /// </summary>
        private global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer _modbusServerConfiguration;
        private readonly object _lantariaServerConfigurationLock = new object();
        /// <summary>
        /// Static, so it is shared by every pane instance; it serializes reads and writes of
        /// _serverNode through SystemManagerNodes.
        /// </summary>
        private static readonly object _lock = new object();
        private ModbusServerNode _serverNode;
        /// <summary>
        /// Cached delegate that BeginInvoke uses to call the event handler again on the UI thread.
        /// </summary>
        private readonly Action<ICommunicationMonitoringProvider, EventArgs<CommunicationMonitoringEvent>> _onCommunicationEventOccured;
        #endregion

        #region Properties

        /// <summary>
        /// Must return the system manager nodes handled by this pane instance.
        /// A pane must handle all nodes exposed by the node container that exposed it.
        /// One can obtain those nodes by querying myContainer. The first of them is
        /// the one that a pane always receive on construction.
        /// </summary>
        public override ISystemManagerNode[] SystemManagerNodes
        {
            // Returns a new array each time, holding either nothing or only the bound node.
            get
            {
                lock (_lock)
                {
                    if (_serverNode == null)
                    {
                        return new ISystemManagerNode[0];
                    }
                    return new ISystemManagerNode[] { _serverNode };
                }
            }
            set
            {
                // A pane holds at most one node, so arrays longer than one are rejected.
                if (value.Length > 1)
                {
                    throw new ArgumentException();
                }

                lock (_lock)
                {
                    // An empty array unbinds the current node, if there is one.
                    if (value.Length == 0)
                    {
                        if (_serverNode != null)
                        {
                            SetServer(null);
                        }
                        return;
                    }

                    // Any node that is not a ModbusServerNode becomes null here and is treated as
                    // "no server".
                    var serverNode1 = value[0] as ModbusServerNode;
                    // A rebind happens only when the bound node is replaced by a non-matching node
                    // or by a value that is not an LantariaModbusServerSelectionNode. Assigning an
                    // equal node keeps the current binding.
                    if (serverNode1 == null && _serverNode != null || serverNode1 != null && !serverNode1.Equals(_serverNode))
                    {
                        SetServer(serverNode1);
                    }
                }
            }
        }
        public override IPaneDescriptor PaneType => Descriptor.Instance;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusServerCommunicationMonitoringPane"/> class.
        /// </summary>
        public ModbusServerCommunicationMonitoringPane()
        {
            InitializeComponent();

            // Assigned once, after the designer controls exist, so marshalled calls always find a
            // delegate.
            _onCommunicationEventOccured = OnCommunicationMonitoringEventReceived;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Unbinding must happen before _serverNode is replaced, because UnbindServer removes
        /// handlers through the old node.
        /// </summary>
        private void SetServer(ModbusServerNode serverNode)
        {
            if (_serverNode != null)
            {
                UnbindServer();
            }

            _serverNode = serverNode;

            if (_serverNode != null)
            {
                BindServer();
            }
        }

        /// <summary>
        /// Stops monitoring and detaches the three handlers that BindServer attached, all within a
        /// timeout so a slow server cannot block the caller.
        /// </summary>
        private void UnbindServer()
        {
            try
            {
                MonitoredTask.ExecuteTaskWithTimeout(() =>
                {
                    StopToReceiveMessages();
                    _serverNode.ConnectionStateChanged -= OnConnectionStateChanged;
                    _serverNode.ServerManagementProvider.ServerStateChanged -= OnServerStateChanged;
                    _serverNode.ConfigurationProvider.LantariaActiveConfigurationChanged -= OnLantariaActiveConfigurationChanged;
                }, SERVER_DISCONNECT_TIMEOUT);
            }
            catch (TimeoutException)
            {
                // Ignore
            }

            // Cleared even after a timeout, so no selection can look up mappings of a server that
            // is no longer bound.
            _modbusServerConfiguration = null;
        }

        private void BindServer()
        {
            // Clears events from the previous server; monitoring on the new node starts off
            // stopped, so the flag is reset as well.
            m_listView.Items.Clear();

            _receivingEvents = false;

            _serverNode.ConnectionStateChanged += OnConnectionStateChanged;
            _serverNode.ServerManagementProvider.ServerStateChanged += OnServerStateChanged;

            // The Modbus configuration is read only here; later configuration-change events
            // refresh the entities but not this value.
            _modbusServerConfiguration = _serverNode.ConfigurationProvider.GetActiveConfiguration();
            lock (_lantariaServerConfigurationLock)
            {
                var lantariaConfiguration = _serverNode.ConfigurationProvider.GetLantariaActiveConfiguration();
                _lantariaServerEntities = lantariaConfiguration?.GetEntities<IStaticDataEntity>();
            }
            // Subscribed after the first load, so later changes replace the entity dictionary that
            // was just read.
            _serverNode.ConfigurationProvider.LantariaActiveConfigurationChanged += OnLantariaActiveConfigurationChanged;

            // Sets the initial Start/Stop states for the newly bound node.
            SetControlsValues();
        }

        /// <summary>
        /// Swaps the entity dictionary under the lock so OnSelectedIndexChanged never reads it
        /// while it is being replaced.
        /// </summary>
        private void OnLantariaActiveConfigurationChanged(IConfigurationProvider sender, EventArgs args)
        {
            lock (_lantariaServerConfigurationLock)
            {
                var lantariaConfiguration = _serverNode.ConfigurationProvider.GetLantariaActiveConfiguration();
                _lantariaServerEntities = lantariaConfiguration?.GetEntities<IStaticDataEntity>();
            }
        }
        #endregion

        #region Event Handlers

        private void OnConnectionStateChanged(object sender, EventArgs e)
        {
            SetControlsValues();
        }

        private void OnServerStateChanged(IModbusServerManagementProvider sender, ModbusServerStateChangedEventArgs args)
        {
            // Reacts only to a registration change of the instance this pane is bound to; events
            // for other servers or other states are ignored.
            if (args.ServerDescription.InstanceName == _serverNode.ModbusServerDescription.InstanceName && args.RegistrationState == ModbusServerRegistrationState.Changed)
            {
                SetControlsValues();
            }
        }

        private void SetControlsValues()
        {
            // May be raised from non-UI threads; BeginInvoke runs this method again on the UI
            // thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(SetControlsValues));
                return;
            }

            // Commands are enabled only when both the node and its monitoring provider are
            // connected; then exactly one of Start or Stop is enabled, depending on
            // _receivingEvents.
            if (_serverNode != null && _serverNode.Connected && _serverNode.CommunicationMonitoringProvider != null && _serverNode.CommunicationMonitoringProvider.IsConnected)
            {
                if (_receivingEvents)
                {
                    m_startCommand.Enabled = false;
                    m_stopCommand.Enabled = true;
                }
                else
                {
                    m_startCommand.Enabled = true;
                    m_stopCommand.Enabled = false;
                }
            }
            else
            {
                m_startCommand.Enabled = false;
                m_stopCommand.Enabled = false;
            }
        }

        private void OnStartClick(object sender, CommandEventArgs e)
        {
            // The !_receivingEvents check keeps a second click from adding the handler twice and
            // restarting monitoring.
            if (_serverNode != null && _serverNode.CommunicationMonitoringProvider != null && _serverNode.CommunicationMonitoringProvider.IsConnected && !_receivingEvents)
            {
                _serverNode.CommunicationMonitoringProvider.CommunicationMonitoringEventReceived += OnCommunicationMonitoringEventReceived;
                _serverNode.CommunicationMonitoringProvider.StartMonitoring();
                _receivingEvents = true;
            }

            SetControlsValues();
        }

        private void OnStopClick(object sender, CommandEventArgs e)
        {
            StopToReceiveMessages();
            SetControlsValues();
        }

        /// <summary>
        /// Does nothing unless events are being received and the provider is still connected; in
        /// that case _receivingEvents keeps its value.
        /// </summary>
        private void StopToReceiveMessages()
        {
            if (_serverNode != null && _serverNode.CommunicationMonitoringProvider != null && _serverNode.CommunicationMonitoringProvider.IsConnected && _receivingEvents)
            {
                _serverNode.CommunicationMonitoringProvider.CommunicationMonitoringEventReceived -= OnCommunicationMonitoringEventReceived;
                _serverNode.CommunicationMonitoringProvider.StopMonitoring();
                _receivingEvents = false;
            }
        }

        /// <summary>
        /// Called by the monitoring provider, possibly off the UI thread, and again through
        /// _onCommunicationEventOccured once marshalled.
        /// </summary>
        public void OnCommunicationMonitoringEventReceived(ICommunicationMonitoringProvider provider, EventArgs<CommunicationMonitoringEvent> args)
        {
            // The provider and arguments are packed in the order the cached delegate expects.
            if (InvokeRequired)
            {
                object[] parameters = { provider, args };
                BeginInvoke(_onCommunicationEventOccured, parameters);
                return;
            }

            lock (m_listView)
            {
                // The event object is kept in Tag so OnSelectedIndexChanged can rebuild the
                // mapping details from it.
                var listViewItem = new ListViewItem(args.Data.InterfaceDescription)
                {
                    Tag = args.Data
                };
                // Timestamp is converted to local time before formatting, as day.month.year
                // hours:minutes:seconds.
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, args.Data.Timestamp.ToLocalTime().ToString("dd.MM.yyy HH:mm:ss")));
                // Shows the localized memory space with the raw function code in parentheses.
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, $"{args.Data.MemorySpace.ToLocalizedString()} ({args.Data.FunctionCode})"));
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, args.Data.Address.ToString(CultureInfo.InvariantCulture)));
                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, args.Data.Length.ToString(CultureInfo.InvariantCulture)));
                // New events go to the top, so the list reads newest first.
                m_listView.Items.Insert(0, listViewItem);

                // With 200 rows present, the next insert makes 201 and the bottom row is removed,
                // which keeps the count at CAPACITY.
                while (m_listView.Items.Count > CAPACITY)
                {
                    m_listView.Items.RemoveAt(m_listView.Items.Count - 1);
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the details list for the selected event: one row for each address in its range,
        /// filled from the matching data mappings.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_listView.SelectedItems.Count > 0)
            {
                lock (_lantariaServerConfigurationLock)
                {
                    var commEvent = m_listView.SelectedItems[0].Tag as CommunicationMonitoringEvent;
                    if (commEvent != null && _modbusServerConfiguration != null)
                    {
                        // Mappings match by start address only: an event at address 100 with
                        // length 4 selects mappings in the same memory space whose destination is
                        // 100 to 103.
                        var dataMappings =
                            _modbusServerConfiguration.DataMappings.Where(
                                dm =>
                                dm.MemorySpace == commEvent.MemorySpace &&
                                dm.DestinationAddress >= commEvent.Address &&
                                dm.DestinationAddress < commEvent.Address + commEvent.Length).ToArray();

                        lock (m_addressEntityMappingListView)
                        {
                            m_addressEntityMappingListView.Items.Clear();

                            // Every address in the event range is preloaded with null, so each one
                            // gets a row even without a mapping.
                            var addressListViewItemMapping = new Dictionary<int, ListViewItem>(commEvent.Length);

                            for (int i = commEvent.Address; i < commEvent.Address + commEvent.Length; i++)
                            {
                                addressListViewItemMapping.Add(i, null);
                            }

                            if (_lantariaServerEntities != null)
                            {
                                foreach (var dataMapping in dataMappings.OrderBy(dm => dm.DestinationAddress))
                                {
                                    // A mapping fills one row for each address its data type
                                    // occupies. If this returns 2 for a mapping at 103 in a
                                    // 100–103 event, the indexer also adds a row for 104. Later
                                    // mappings overwrite earlier rows at shared addresses.
                                    var modbusAddressesUsedForConversion = ch.AlraBex.Lantaria.Common.Configuration.Modbus.ModbusHelper.NumberOfUsedAddresses(dataMapping.DataType, dataMapping.MemorySpace);
                                    for (int i = dataMapping.DestinationAddress; i < dataMapping.DestinationAddress + modbusAddressesUsedForConversion; i++)
                                    {
                                        var listViewItem = new ListViewItem(i.ToString(CultureInfo.InvariantCulture));
                                        // The entity name is shown only when the mapping has an
                                        // entity id that is still in the current entity
                                        // dictionary; otherwise a "no longer exists" text is
                                        // shown.
                                        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, dataMapping.DataEntityIdentifierId != null && _lantariaServerEntities.ContainsKey(dataMapping.DataEntityIdentifierId.Value) ? dataMapping.DataEntityName : Resources.NotConfiguredEntityDoesNotExistAnymore));
                                        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, $"{ModbusExtension.ToLocalizedString(dataMapping.DataType)}"));
                                        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, dataMapping.ByteOrder.ToLocalizedString(dataMapping.DataType)));
                                        addressListViewItemMapping[i] = listViewItem;
                                    }
                                }
                            }

                            // Addresses still null had no mapping; if the entity dictionary is
                            // null, no mapping rows were made and every address lands here.
                            var emptyAddresses = addressListViewItemMapping.Where(i => i.Value == null).Select(i => i.Key).ToList();

                            foreach (var emptyAddress in emptyAddresses)
                            {
                                var listViewItem = new ListViewItem(emptyAddress.ToString(CultureInfo.InvariantCulture));
                                // Unmapped addresses read "not configured" when entities are
                                // loaded and "server not connected" when they are not.
                                listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, _lantariaServerEntities != null ? Resources.NotConfigured : Resources.ServerNotConnected));
                                addressListViewItemMapping[emptyAddress] = listViewItem;
                            }

                            m_addressEntityMappingListView.Items.AddRange(addressListViewItemMapping.Values.ToArray());
                        }
                    }
                }
            }
        }

        #region Designer

        /// <summary>
        /// Designer-created controls; components owns the image list and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel m_tlpMainLayout;
        private NListView m_listView;
        private ColumnHeader m_colInterface;
        private ColumnHeader m_colTimestamp;
        private ColumnHeader m_colMemorySpace;
        private ColumnHeader m_colSlaveAddress;
        private ImageList m_toolbarImages;
        private NToolbar m_toolbar;
        private NCommand m_startCommand;
        private NCommand m_stopCommand;
        private ColumnHeader m_colLength;
        private NGroupBox m_gBoxDetails;
        private TableLayoutPanel m_tblDetails;
        private NListView m_addressEntityMappingListView;
        private ColumnHeader m_colMappinglMemoryAddress;
        private ColumnHeader m_colMappingEntityName;
        private System.Windows.Forms.Label label1;
        private ColumnHeader m_colMappingModbusTypeUsedForConversion;
        private ColumnHeader m_colModbusValueByteOrdering;

        /// <summary>
        /// Builds the layout: the toolbar is docked at the top above a table whose first row, the
        /// event list, takes the remaining height and whose second row, the 150-pixel details
        /// group, holds a label and the mapping list. It also wires the selection handler and the
        /// Start and Stop clicks.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(ModbusServerCommunicationMonitoringPane));
            m_tlpMainLayout = new TableLayoutPanel();
            m_listView = new NListView();
            m_colInterface = new ColumnHeader();
            m_colTimestamp = new ColumnHeader();
            m_colMemorySpace = new ColumnHeader();
            m_colSlaveAddress = new ColumnHeader();
            m_colLength = new ColumnHeader();
            m_gBoxDetails = new NGroupBox();
            m_tblDetails = new TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            m_addressEntityMappingListView = new NListView();
            m_colMappinglMemoryAddress = new ColumnHeader();
            m_colMappingEntityName = new ColumnHeader();
            m_colMappingModbusTypeUsedForConversion = new ColumnHeader();
            m_colModbusValueByteOrdering = new ColumnHeader();
            m_toolbarImages = new ImageList(components);
            m_toolbar = new NToolbar();
            m_startCommand = new NCommand();
            m_stopCommand = new NCommand();
            m_tlpMainLayout.SuspendLayout();
            m_gBoxDetails.SuspendLayout();
            m_tblDetails.SuspendLayout();
            SuspendLayout();
            //
            // m_tlpMainLayout
            //
            m_tlpMainLayout.ColumnCount = 1;
            m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpMainLayout.Controls.Add(m_listView, 0, 0);
            m_tlpMainLayout.Controls.Add(m_gBoxDetails, 0, 1);
            m_tlpMainLayout.Dock = DockStyle.Fill;
            m_tlpMainLayout.Location = new Point(0, 26);
            m_tlpMainLayout.Name = "";
            m_tlpMainLayout.RowCount = 2;
            m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            m_tlpMainLayout.Size = new Size(567, 321);
            m_tlpMainLayout.TabIndex = 0;
            //
            // m_listView
            //
            m_listView.AlternateRowColorBackColor = Color.Empty;
            m_listView.BackColor = Color.FromArgb(245, 245, 245);
            m_listView.Columns.AddRange(new ColumnHeader[] { m_colInterface, m_colTimestamp, m_colMemorySpace, m_colSlaveAddress, m_colLength });
            m_listView.Dock = DockStyle.Fill;
            m_listView.ForeColor = Color.FromArgb(0, 0, 0);
            m_listView.FullRowSelect = true;
            m_listView.GridLines = true;
            m_listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_listView.Location = new Point(3, 3);
            m_listView.MultiSelect = false;
            m_listView.Name = "";
            m_listView.RightToLeft = RightToLeft.No;
            m_listView.Size = new Size(561, 165);
            m_listView.TabIndex = 14;
            m_listView.UseCompatibleStateImageBehavior = false;
            m_listView.View = View.Details;
            m_listView.SelectedIndexChanged += OnSelectedIndexChanged;
            //
            // m_colInterface
            //
            m_colInterface.Text = "";
            m_colInterface.Width = 237;
            //
            // m_colTimestamp
            //
            m_colTimestamp.Text = "";
            m_colTimestamp.Width = 88;
            //
            // m_colMemorySpace
            //
            m_colMemorySpace.Text = "";
            m_colMemorySpace.Width = 136;
            //
            // m_colSlaveAddress
            //
            m_colSlaveAddress.Text = "";
            m_colSlaveAddress.Width = 91;
            //
            // m_colLength
            //
            m_colLength.Text = "";
            //
            // m_gBoxDetails
            //
            m_gBoxDetails.Controls.Add(m_tblDetails);
            m_gBoxDetails.Dock = DockStyle.Fill;
            m_gBoxDetails.Location = new Point(3, 174);
            m_gBoxDetails.Name = "";
            m_gBoxDetails.Size = new Size(561, 144);
            m_gBoxDetails.TabIndex = 18;
            m_gBoxDetails.TabStop = false;
            m_gBoxDetails.Text = "";
            //
            // m_tblDetails
            //
            m_tblDetails.ColumnCount = 1;
            m_tblDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tblDetails.Controls.Add(label1, 0, 0);
            m_tblDetails.Controls.Add(m_addressEntityMappingListView, 0, 1);
            m_tblDetails.Dock = DockStyle.Fill;
            m_tblDetails.Location = new Point(3, 16);
            m_tblDetails.Name = "";
            m_tblDetails.RowCount = 2;
            m_tblDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblDetails.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tblDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tblDetails.Size = new Size(555, 125);
            m_tblDetails.TabIndex = 0;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new Point(3, 0);
            label1.Name = "";
            label1.Size = new Size(549, 24);
            label1.TabIndex = 18;
            label1.Text = "";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_addressEntityMappingListView
            //
            m_addressEntityMappingListView.AlternateRowColorBackColor = Color.Empty;
            m_addressEntityMappingListView.BackColor = Color.FromArgb(245, 245, 245);
            m_addressEntityMappingListView.Columns.AddRange(new ColumnHeader[] { m_colMappinglMemoryAddress, m_colMappingEntityName, m_colMappingModbusTypeUsedForConversion, m_colModbusValueByteOrdering });
            m_addressEntityMappingListView.Dock = DockStyle.Fill;
            m_addressEntityMappingListView.ForeColor = Color.FromArgb(0, 0, 0);
            m_addressEntityMappingListView.FullRowSelect = true;
            m_addressEntityMappingListView.GridLines = true;
            m_addressEntityMappingListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_addressEntityMappingListView.Location = new Point(3, 27);
            m_addressEntityMappingListView.MultiSelect = false;
            m_addressEntityMappingListView.Name = "";
            m_addressEntityMappingListView.RightToLeft = RightToLeft.No;
            m_addressEntityMappingListView.Size = new Size(549, 95);
            m_addressEntityMappingListView.TabIndex = 16;
            m_addressEntityMappingListView.UseCompatibleStateImageBehavior = false;
            m_addressEntityMappingListView.View = View.Details;
            //
            // m_colMappinglMemoryAddress
            //
            m_colMappinglMemoryAddress.Text = "";
            m_colMappinglMemoryAddress.Width = 53;
            //
            // m_colMappingEntityName
            //
            m_colMappingEntityName.Text = "";
            m_colMappingEntityName.Width = 221;
            //
            // m_colMappingModbusTypeUsedForConversion
            //
            m_colMappingModbusTypeUsedForConversion.Text = "";
            m_colMappingModbusTypeUsedForConversion.Width = 145;
            //
            // m_colModbusValueByteOrdering
            //
            m_colModbusValueByteOrdering.Text = "";
            m_colModbusValueByteOrdering.Width = 124;
            //
            // m_toolbarImages
            //
            m_toolbarImages.ImageStream = (ImageListStreamer)resources.GetObject("");
            m_toolbarImages.TransparentColor = Color.Transparent;
            m_toolbarImages.Images.SetKeyName(0, "");
            m_toolbarImages.Images.SetKeyName(1, "");
            //
            // m_toolbar
            //
            m_toolbar.Commands.AddRange(new NCommand[] { m_startCommand, m_stopCommand });
            m_toolbar.Dock = DockStyle.Top;
            m_toolbar.Location = new Point(0, 0);
            m_toolbar.Name = "";
            m_toolbar.Size = new Size(58, 26);
            m_toolbar.Text = "";
            //
            // m_startCommand
            //
            m_startCommand.Properties.ImageIndex = 1;
            m_startCommand.Properties.ImageList = m_toolbarImages;
            m_startCommand.Click += OnStartClick;
            //
            // m_stopCommand
            //
            m_stopCommand.Properties.ImageIndex = 0;
            m_stopCommand.Properties.ImageList = m_toolbarImages;
            m_stopCommand.Click += OnStopClick;
            //
            // ModbusServerCommunicationMonitoringPane
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tlpMainLayout);
            Controls.Add(m_toolbar);
            Name = "";
            Size = new Size(567, 347);
            Text = "";
            m_tlpMainLayout.ResumeLayout(false);
            m_gBoxDetails.ResumeLayout(false);
            m_tblDetails.ResumeLayout(false);
            m_tblDetails.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
