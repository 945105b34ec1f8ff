/*
 * Shows one bound server's status in a system-manager pane: an information table, a tree of
 * startable components grouped by category, and a live technical log view. Binding subscribes to
 * the server node's connection, update and log events, and unbinding removes them. Each refresh
 * runs through UpdateContent on the UI thread, which rebuilds the component tree and rewrites
 * every information row. Component state changes arrive separately through
 * HandleServerComponentStateChanged, which updates a single tree node in place. Clicking a
 * component's button starts it if it is stopped and stops it if it is running.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Server
{
    using ch.AlraBex.Lantaria.AccessRights;
    using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
    using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Controls;
    using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
    using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
    using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
    using ch.AlraBex.Lantaria.Licensing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using Grpc.Core;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public sealed class ServerOverviewPane : SingleServerBasePane
    {
        /// <summary>
        /// Shared by all instances. UpdateContent uses it to log exceptions, which are not rethrown
        /// to the caller.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerOverviewPane));

        /// <summary>
        /// Owns the tooltip and the refresh timer, so Dispose releases both with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabelControl m_lblRole;
        private SplitContainerControl m_splitContainerControl;
        private TableLayoutPanel m_tableLayoutPanel1;
        private GroupControl m_groupControlData;
        private GroupControl m_groupControlInformation;
        private TableLayoutPanel m_tableLayoutPanel2;
        private GroupControl m_groupControlLogger;
        private LoggerSelectionControl _loggerSelectionControl;
        private TableLayoutPanel m_tableLayoutPanelInfo;
        private System.Windows.Forms.Label m_labelInstanceName;
        private System.Windows.Forms.Label m_labelDataSource;
        private System.Windows.Forms.Label m_labelVersion;
        private System.Windows.Forms.Label m_labelStartTime;
        private System.Windows.Forms.Label m_labelTechLoggingLevel;
        private System.Windows.Forms.Label m_labelRefClockType;
        private System.Windows.Forms.Label m_textInstanceName;
        private System.Windows.Forms.Label m_textDataSource;
        private System.Windows.Forms.Label m_textVersion;
        private System.Windows.Forms.Label m_textStartTime;
        private System.Windows.Forms.Label m_textTechLoggingLevel;
        private System.Windows.Forms.Label m_textRefClockType;
        private LogMessagesView m_logMessagesView;
        private System.Windows.Forms.Label m_labelConfiguration;
        private System.Windows.Forms.Label m_textConfiguration;
        private System.Windows.Forms.ToolTip m_toolTip;
        /// <summary>
        /// Ticks every 1000 ms. It is enabled only between OnServerBinded and OnServerUnbinding.
        /// </summary>
        private System.Windows.Forms.Timer m_timerRefresh;
        private System.Windows.Forms.Label m_labelSiteTime;
        private System.Windows.Forms.Label m_textSiteTime;

        public override IPaneDescriptor PaneType => Descriptor.Instance;

        public ServerOverviewPane()
        {
            InitializeComponent();

            // Gives the component tree the pane's background colour so it blends into the group
            // box.
            _loggerSelectionControl.BackColor = BackColor;
            _loggerSelectionControl.TreeList.BackColor = BackColor;
            _loggerSelectionControl.ButtonClick += OnButtonClick;

            // These three calls start the pane blank, with the optional rows hidden, before any
            // server is bound. UpdateContent later fills the rows or hides them again.
            InitializeInstanceInfo();
            InitializeReferenceClockSettings();
            InitializeTechnicalLogSettings();
            PopulateStatus();
        }

        /// <summary>
        /// Full refresh, used after binding, on node updates and on disconnect. Every step touches
        /// controls, so the whole sequence is marshalled to the UI thread.
        /// </summary>
        public override void UpdateContent()
        {
            try
            {
                this.InvokeIfRequired(() =>
                {
                    FillComponentList();

                    PopulateInstanceInfo();
                    PopulateReferenceClockSettings();
                    PopulateTechnicalLogSettings();
                    // PopulateTechnicalLogView queues its own BeginInvoke, so the log view is
                    // reloaded after this batch finishes, not inside it.
                    PopulateTechnicalLogView();
                    PopulateStatus();
                    PopulateTimeZoneSettings();
                });
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Raised from the server node's event thread. BeginInvoke posts the message to the UI
        /// thread without blocking that thread.
        /// </summary>
        internal void TechnicalLogMessage(object sender, TechnicalLogMessageEventArgs e)
        {
            this.BeginInvoke(() =>
            {
                m_logMessagesView.RegisterLogMessage(e);
            });
        }

        /// <summary>
        /// The order matters here. Subscribe first, hook the log only if the node is already
        /// connected, then hand over server info, refresh, and finally start the timer.
        /// </summary>
        protected override void OnServerBinded()
        {
            ServerNode.ConnectionStateChanged += OnServerNodeConnectionStateChanged;
            ServerNode.Updated += OnServerNodeUpdated;

            if (ServerNode.Connected)
            {
                RegisterTechnicalLogMessage();
            }

            // The component tree control needs the server info before FillComponentList adds nodes
            // for it.
            _loggerSelectionControl.ServerInfos = ServerNode.ServerInfo;

            UpdateContent();

            m_timerRefresh.Enabled = true;
        }

        /// <summary>
        /// Refreshes before detaching, then undoes each subscription made in OnServerBinded. The
        /// log hook is removed only when connected, which mirrors how it was added.
        /// </summary>
        protected override void OnServerUnbinding()
        {
            UpdateContent();

            if (ServerNode.Connected)
            {
                UnregisterTechnicalLogMessage();
            }

            ServerNode.Updated -= OnServerNodeUpdated;
            ServerNode.ConnectionStateChanged -= OnServerNodeConnectionStateChanged;

            m_timerRefresh.Enabled = false;
        }

        protected override void OnControlLoaded()
        {
            // Puts the splitter at one third of the pane's height. For example, the designer
            // height of 454 gives a position of 151.
            m_splitContainerControl.SplitterPosition = Height / 3;
        }

        /// <summary>
        /// A disconnect clears the log and refreshes, so the tree is emptied and the
        /// server-dependent rows are hidden. A connect only re-hooks the log stream.
        /// </summary>
        private void OnServerNodeConnectionStateChanged(object sender, EventArgs e)
        {
            if (ServerNode.Connected)
            {
                RegisterTechnicalLogMessage();
            }
            else
            {
                UnregisterTechnicalLogMessage();
                UpdateContent();
            }
        }

        private void OnServerNodeUpdated(object sender, EventArgs<ISystemManagerNode> e) => UpdateContent();

        /// <summary>
        /// Acts on the first selected tree node only. Nodes without a ComponentIdentifier tag, such
        /// as category roots, are ignored.
        /// </summary>
        private void OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (ServerNode is null)
            {
                return;
            }

            TreeListMultiSelection selection = _loggerSelectionControl.TreeList.Selection;

            TreeListNode node = selection[0];
            if (node != null && node.Tag is ComponentIdentifier componentIdentifier)
            {
                // Only the Stopped and Running states lead to an action. Any other state does
                // nothing.
                switch (ServerNode.GetServerComponentState(componentIdentifier))
                {
                    // Start Component
                    case Lantaria.ComponentState.Stopped:
                        {
                            try
                            {
                                ServerNode.StartComponent(componentIdentifier);
                                // The check mark is flipped only after the call returns without
                                // throwing. A refused call leaves the tree as it was.
                                node.Checked = !node.Checked;
                            }
                            catch (RpcException rpce) when (rpce.StatusCode == StatusCode.PermissionDenied)
                            {
                                ch.AlraBex.Lantaria.Forms.LantariaMessageBox.ShowError(this, Resources.ChannelError);
                            }
                            catch (LicenseException lex)
                            {
                                ch.AlraBex.Lantaria.Forms.LantariaMessageBox.ShowError(this, lex.Message);
                            }
                            break;
                        }
                    // Stop Component
                    case Lantaria.ComponentState.Running:
                        {
                            try
                            {
                                ServerNode.StopComponent(componentIdentifier);
                                node.Checked = !node.Checked;
                            }
                            catch (RpcException rpce) when (rpce.StatusCode == StatusCode.PermissionDenied)
                            {
                                ch.AlraBex.Lantaria.Forms.LantariaMessageBox.ShowError(this, Resources.ChannelError);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch. When the node is not connected, the tree is left empty.
        /// </summary>
        private void FillComponentList()
        {
            TreeList treeList = _loggerSelectionControl.TreeList;
            treeList.ClearNodes();

            if (ServerNode?.Connected ?? false)
            {
                IEnumerable<ComponentIdentifier> activeComponents = ServerNode?.ServerInfo.ActivableServerComponents;

                // Collects distinct categories in first-seen order. For example, components A(X),
                // B(Y), C(X) give [X, Y]. X then receives A and C, and Y receives B.
                List<ComponentCategoryIdentifier> categories = [];
                foreach (ComponentIdentifier component in activeComponents)
                {
                    if (!categories.Contains(component.Category))
                    {
                        categories.Add(component.Category);
                    }
                }

                // BeginUnboundLoad and EndUnboundLoad batch the node additions so the tree is not
                // redrawn for each one.
                treeList.BeginUnboundLoad();

                foreach (ComponentCategoryIdentifier category in categories)
                {
                    TreeListNode rootNode = treeList.AppendNode(new object[] { category.Name }, null);
                    rootNode.StateImageIndex = LoggerSelectionControl.BlankImageIndex;
                    ComponentCategoryIdentifier currentCategory = category;
                    // Copying the category into a local keeps the lambda bound to this loop
                    // iteration's value.
                    foreach (ComponentIdentifier activeComponent in activeComponents.Where(c => c.Category.Equals(currentCategory)))
                    {
                        Lantaria.ComponentState state = ServerNode.GetServerComponentState(activeComponent);
                        TreeListNode node = treeList.AppendNode(new object[] { activeComponent.Name }, rootNode);
                        node.StateImageIndex = GetStateImageIndex(state);
                        // The Tag holds the ComponentIdentifier that OnButtonClick and
                        // HandleServerComponentStateChanged use to find the component again.
                        node.Tag = activeComponent;
                        node.Checked = state == Lantaria.ComponentState.Running;
                    }
                }

                // Category roots show the running image if at least one child is running, and the
                // stopped image otherwise. This replaces the blank image set above.
                foreach (TreeListNode node in treeList.Nodes)
                {
                    node.StateImageIndex = GetRunningComponentChildCount(node) == 0 ? LoggerSelectionControl.StoppedImageIndex : LoggerSelectionControl.RunningImageIndex;
                }

                treeList.EndUnboundLoad();
                treeList.ExpandAll();
            }
        }

        /// <summary>
        /// Sets the view's capacity from the node's message buffer on the UI thread, then
        /// subscribes to new messages.
        /// </summary>
        private void RegisterTechnicalLogMessage()
        {
            if (ServerNode is not null)
            {
                BeginInvoke((Action)(() => m_logMessagesView.Capacity = ServerNode.TechnicalLogMessages.Capacity));
                ServerNode.TechnicalLogMessage += TechnicalLogMessage;
            }
        }

        /// <summary>
        /// Clears the view on the UI thread and detaches from the node's log event.
        /// </summary>
        private void UnregisterTechnicalLogMessage()
        {
            if (ServerNode is not null)
            {
                BeginInvoke(m_logMessagesView.Clear);
                ServerNode.TechnicalLogMessage -= TechnicalLogMessage;
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread when called from elsewhere. The tree is touched only on
        /// that thread.
        /// </summary>
        protected override void HandleServerComponentStateChanged(ComponentIdentifier componentIdentifier, Lantaria.ComponentState componentState)
        {
            if (InvokeRequired)
            {
                BeginInvoke(() => HandleServerComponentStateChanged(componentIdentifier, componentState));
                return;
            }

            TreeList threeList = _loggerSelectionControl.TreeList;

            // Finds the first component node whose Identifier matches. The state shown is then
            // re-read from ServerNode rather than taken from the componentState argument.
            TreeListNode nodeState = GetNodes([], threeList.Nodes).FirstOrDefault(n =>
            {
                return n.Tag is ComponentIdentifier cid && cid.Identifier.Equals(componentIdentifier.Identifier);
            });

            if (nodeState != null)
            {
                ComponentIdentifier currentCid = nodeState.Tag as ComponentIdentifier;

                ServerNodeInformation serverInfo = ServerNode?.ServerInfo;
                if (componentIdentifier != null && serverInfo != null)
                {
                    Lantaria.ComponentState state = ServerNode.GetServerComponentState(currentCid);
                    nodeState.StateImageIndex = GetStateImageIndex(state);
                    nodeState.Checked = state == Lantaria.ComponentState.Running;
                }

                // After a child changes, the parent category's image is recomputed, because one
                // running child is enough to mark the category as running.
                nodeState.ParentNode.StateImageIndex = GetRunningComponentChildCount(nodeState.ParentNode) == 0 ? LoggerSelectionControl.StoppedImageIndex : LoggerSelectionControl.RunningImageIndex;
            }
        }

        /// <summary>
        /// Depth-first walk that appends only nodes tagged with a ComponentIdentifier, so category
        /// roots are skipped but their children are kept. The same list is passed down and
        /// returned.
        /// </summary>
        private static List<TreeListNode> GetNodes(List<TreeListNode> nodeCollection, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Tag is ComponentIdentifier)
                {
                    nodeCollection.Add(node);
                }
                nodeCollection = GetNodes(nodeCollection, node.Nodes);
            }

            return nodeCollection;
        }

        /// <summary>
        /// Maps Stopped and Running to the control's matching image indexes. Every other state gets
        /// index 2.
        /// </summary>
        private static int GetStateImageIndex(Lantaria.ComponentState state)
        {
            return state switch
            {
                Lantaria.ComponentState.Stopped => LoggerSelectionControl.StoppedImageIndex,
                Lantaria.ComponentState.Running => LoggerSelectionControl.RunningImageIndex,
                _ => 2,
            };
        }

        /// <summary>
        /// Counts only direct children whose current server state is Running. It returns 0 when
        /// there is no server info, so callers then show the stopped image.
        /// </summary>
        private int GetRunningComponentChildCount(TreeListNode parentNode)
        {
            int count = 0;

            if (ServerNode?.ServerInfo is null)
            {
                return count;
            }

            foreach (TreeListNode childNode in parentNode.Nodes)
            {
                if (childNode.Tag is ComponentIdentifier cid && ServerNode.GetServerComponentState(cid) == Lantaria.ComponentState.Running)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Hidden until PopulateReferenceClockSettings finds server info.
        /// </summary>
        private void InitializeReferenceClockSettings()
        {
            m_labelRefClockType.Visible = false;
            m_textRefClockType.Visible = false;
        }

        /// <summary>
        /// Blanks the designer placeholder texts and the two tooltips so no sample text shows
        /// before binding.
        /// </summary>
        private void InitializeInstanceInfo()
        {
            m_textInstanceName.Text = string.Empty;
            m_textConfiguration.Text = string.Empty;
            m_textDataSource.Text = string.Empty;
            m_textVersion.Text = string.Empty;
            m_textStartTime.Text = string.Empty;

            m_toolTip.SetToolTip(m_textConfiguration, string.Empty);
            m_toolTip.SetToolTip(m_textDataSource, string.Empty);
        }

        /// <summary>
        /// Sets row style 6 to an absolute height of zero and hides the technical logging level
        /// label pair until server info is available.
        /// </summary>
        private void InitializeTechnicalLogSettings()
        {
            m_tableLayoutPanelInfo.RowStyles[6].SizeType = SizeType.Absolute;
            m_tableLayoutPanelInfo.RowStyles[6].Height = 0;
            m_labelTechLoggingLevel.Visible = false;
            m_textTechLoggingLevel.Visible = false;
        }

        private void PopulateTimeZoneSettings()
        {
            // Shows the site time row only when server info exists. Null time-zone settings
            // display as unknown.
            if (ServerNode?.ServerInfo is not null)
            {
                m_labelSiteTime.Visible = true;
                m_textSiteTime.Visible = true;

                TimeZoneInfoSettings timeZoneInfoSettings = ServerNode.ServerInfo.CurrentTimeZoneInfoSettings;
                m_textSiteTime.Text = (timeZoneInfoSettings is not null ?
                    TimestampDisplayFormatter.GetTimeZoneDisplayName(timeZoneInfoSettings.TimeZoneInfo, true) :
                    Resources.ServerOverviewUnknownSetting);
            }
            else
            {
                m_labelSiteTime.Visible = false;
                m_textSiteTime.Visible = false;
            }
        }

        private void PopulateReferenceClockSettings()
        {
            // Shows the NTP server name when NTP is enabled and the local-clock text otherwise.
            // Missing settings show as unknown, and a missing server info hides the row.
            if (ServerNode?.ServerInfo is not null)
            {
                m_labelRefClockType.Visible = true;
                m_textRefClockType.Visible = true;

                Lantaria.Settings.ReferenceClockSettings referenceClockSettings = ServerNode.ServerInfo.ReferenceClockSettings;
                if (referenceClockSettings is not null)
                {
                    m_textRefClockType.Text =
                        referenceClockSettings.NtpEnabled
                            ? string.Format(Resources.ServerOverviewNtp, referenceClockSettings.NtpServerName)
                            : Resources.ServerOverviewLocalClock;
                }
                else
                {
                    m_textRefClockType.Text = Resources.ServerOverviewUnknownSetting;
                }
            }
            else
            {
                m_labelRefClockType.Visible = false;
                m_textRefClockType.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing without server info, so the last values shown stay in place.
        /// </summary>
        private void PopulateInstanceInfo()
        {
            if (ServerNode?.ServerInfo is not null)
            {
                m_textInstanceName.Text = ServerNode.InstanceName;
                m_textConfiguration.Text = ServerNode.ServerInfo.ActiveConfigurationText;
                // Wraps the data source path using the pane handle, the label font and the Width
                // value of column style 1. The full path goes into the tooltip, wrapped at 75.
                m_textDataSource.Text = PathWrapperHelper.Wrap(ServerNode.ServerInfo.DataSource, Handle, m_textDataSource.Font, m_tableLayoutPanelInfo.ColumnStyles[1].Width);
                m_textVersion.Text = ServerNode.ServerInfo.Version;
                // Converts the start time to local time and shows 24-hour time followed by the
                // day, abbreviated month and year. A null start time shows the unknown-status
                // text.
                m_textStartTime.Text = ServerNode.ServerInfo.StartTime?.ToLocalTime().ToString("HH:mm:ss d MMM yyyy") ?? Resources.HostServicePane_StatusUnknown;

                m_toolTip.SetToolTip(m_textDataSource, PathWrapperHelper.Wrap(ServerNode.ServerInfo.DataSourceFullName, 75));
            }
        }

        private void PopulateTechnicalLogSettings()
        {
            if (ServerNode?.ServerInfo is not null)
            {
                // Row style 6 switches to AutoSize when server info exists and back to an absolute
                // zero height when it does not. This matches InitializeTechnicalLogSettings.
                m_tableLayoutPanelInfo.RowStyles[6].SizeType = SizeType.AutoSize;
                m_tableLayoutPanelInfo.RowStyles[6].Height = 0;
                m_labelTechLoggingLevel.Visible = true;
                m_textTechLoggingLevel.Visible = true;
                // Shows the global log level, or the unknown setting text if the node has no
                // technical log settings.
                m_textTechLoggingLevel.Text = ServerNode.ServerInfo.TechnicalLogSettings?.GlobalLogLevel.ToString() ?? Resources.ServerOverviewUnknownSetting;
            }
            else
            {
                m_tableLayoutPanelInfo.RowStyles[6].SizeType = SizeType.Absolute;
                m_tableLayoutPanelInfo.RowStyles[6].Height = 0;
                m_labelTechLoggingLevel.Visible = false;
                m_textTechLoggingLevel.Visible = false;
            }
        }

        /// <summary>
        /// Replaces the view's contents with a snapshot array of the node's buffered messages. The
        /// view is always cleared, even when no node is bound.
        /// </summary>
        private void PopulateTechnicalLogView()
        {
            BeginInvoke(() =>
            {
                m_logMessagesView.Clear();
                if (ServerNode is not null)
                {
                    m_logMessagesView.RegisterLogMessages(ServerNode.TechnicalLogMessages.ToArray());
                }
            });
        }

        /// <summary>
        /// Shows the user-level label followed by the level returned for the string "ServerNode".
        /// </summary>
        private void PopulateStatus() => m_lblRole.Text = Resources.UserLevel_Label + " " + AccessRightsUtility.GetUserLevel(nameof(ServerNode));

        /// <summary>
        /// Runs again on each resize so the data source path is re-wrapped to the new width.
        /// </summary>
        private void OnTableLayoutPanelInfoResize(object sender, EventArgs e)
        {
            PopulateInstanceInfo();
        }

        private void OnTimerRefreshTick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards the tree control's connection-lost event to the base pane together with the
        /// bound node.
        /// </summary>
        private void OnLoggerSelectionControlConnectionLost(object sender, EventArgs e)
        {
            FireConnectionLost(sender, ServerNode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The top split holds information on the left and components on the
        /// right. The info table has eight auto rows plus a filler row, and the bottom split holds
        /// the technical log and the role label.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_splitContainerControl = new SplitContainerControl();
            m_tableLayoutPanel1 = new TableLayoutPanel();
            m_groupControlData = new GroupControl();
            _loggerSelectionControl = new LoggerSelectionControl();
            m_groupControlInformation = new GroupControl();
            m_tableLayoutPanelInfo = new TableLayoutPanel();
            m_labelInstanceName = new System.Windows.Forms.Label();
            m_textInstanceName = new System.Windows.Forms.Label();
            m_labelConfiguration = new System.Windows.Forms.Label();
            m_labelDataSource = new System.Windows.Forms.Label();
            m_textDataSource = new System.Windows.Forms.Label();
            m_labelVersion = new System.Windows.Forms.Label();
            m_textVersion = new System.Windows.Forms.Label();
            m_labelStartTime = new System.Windows.Forms.Label();
            m_textStartTime = new System.Windows.Forms.Label();
            m_labelTechLoggingLevel = new System.Windows.Forms.Label();
            m_textTechLoggingLevel = new System.Windows.Forms.Label();
            m_labelRefClockType = new System.Windows.Forms.Label();
            m_textRefClockType = new System.Windows.Forms.Label();
            m_textConfiguration = new System.Windows.Forms.Label();
            m_labelSiteTime = new System.Windows.Forms.Label();
            m_textSiteTime = new System.Windows.Forms.Label();
            m_tableLayoutPanel2 = new TableLayoutPanel();
            m_groupControlLogger = new GroupControl();
            m_logMessagesView = new LogMessagesView();
            m_lblRole = new LabelControl();
            m_toolTip = new System.Windows.Forms.ToolTip(components);
            m_timerRefresh = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)m_splitContainerControl).BeginInit();
            m_splitContainerControl.SuspendLayout();
            m_tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_groupControlData).BeginInit();
            m_groupControlData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_groupControlInformation).BeginInit();
            m_groupControlInformation.SuspendLayout();
            m_tableLayoutPanelInfo.SuspendLayout();
            m_tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_groupControlLogger).BeginInit();
            m_groupControlLogger.SuspendLayout();
            SuspendLayout();
            //
            // m_splitContainerControl
            //
            m_splitContainerControl.Dock = DockStyle.Fill;
            m_splitContainerControl.Horizontal = false;
            m_splitContainerControl.Location = new Point(0, 0);
            m_splitContainerControl.Name = "m_splitContainerControl";
            m_splitContainerControl.Panel1.Controls.Add(m_tableLayoutPanel1);
            m_splitContainerControl.Panel1.Text = "Panel1";
            m_splitContainerControl.Panel2.Controls.Add(m_tableLayoutPanel2);
            m_splitContainerControl.Panel2.Text = "Panel2";
            m_splitContainerControl.Size = new Size(685, 454);
            m_splitContainerControl.SplitterPosition = 230;
            m_splitContainerControl.TabIndex = 3;
            m_splitContainerControl.Text = "splitContainerControl";
            //
            // m_tableLayoutPanel1
            //
            m_tableLayoutPanel1.ColumnCount = 2;
            m_tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanel1.Controls.Add(m_groupControlData, 1, 0);
            m_tableLayoutPanel1.Controls.Add(m_groupControlInformation, 0, 0);
            m_tableLayoutPanel1.Dock = DockStyle.Fill;
            m_tableLayoutPanel1.Location = new Point(0, 0);
            m_tableLayoutPanel1.Name = "m_tableLayoutPanel1";
            m_tableLayoutPanel1.RowCount = 1;
            m_tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            m_tableLayoutPanel1.Size = new Size(685, 230);
            m_tableLayoutPanel1.TabIndex = 0;
            //
            // m_groupControlData
            //
            m_groupControlData.Controls.Add(_loggerSelectionControl);
            m_groupControlData.Dock = DockStyle.Fill;
            m_groupControlData.Location = new Point(345, 3);
            m_groupControlData.Name = "m_groupControlData";
            m_groupControlData.Size = new Size(337, 224);
            m_groupControlData.TabIndex = 1;
            m_groupControlData.Text = "Components";
            //
            // _loggerSelectionControl
            //
            _loggerSelectionControl.Dock = DockStyle.Fill;
            _loggerSelectionControl.Location = new Point(2, 20);
            _loggerSelectionControl.Name = "_loggerSelectionControl";
            _loggerSelectionControl.ServerInfos = null;
            _loggerSelectionControl.Size = new Size(333, 202);
            _loggerSelectionControl.TabIndex = 1;
            _loggerSelectionControl.ConnectionLost += OnLoggerSelectionControlConnectionLost;
            //
            // m_groupControlInformation
            //
            m_groupControlInformation.Controls.Add(m_tableLayoutPanelInfo);
            m_groupControlInformation.Dock = DockStyle.Fill;
            m_groupControlInformation.Location = new Point(3, 3);
            m_groupControlInformation.Name = "m_groupControlInformation";
            m_groupControlInformation.Size = new Size(336, 224);
            m_groupControlInformation.TabIndex = 0;
            m_groupControlInformation.Text = "Information";
            //
            // m_tableLayoutPanelInfo
            //
            m_tableLayoutPanelInfo.ColumnCount = 2;
            m_tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            m_tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelInfo.Controls.Add(m_labelInstanceName, 0, 0);
            m_tableLayoutPanelInfo.Controls.Add(m_textInstanceName, 1, 0);
            m_tableLayoutPanelInfo.Controls.Add(m_labelConfiguration, 0, 1);
            m_tableLayoutPanelInfo.Controls.Add(m_labelDataSource, 0, 2);
            m_tableLayoutPanelInfo.Controls.Add(m_textDataSource, 1, 2);
            m_tableLayoutPanelInfo.Controls.Add(m_labelVersion, 0, 3);
            m_tableLayoutPanelInfo.Controls.Add(m_textVersion, 1, 3);
            m_tableLayoutPanelInfo.Controls.Add(m_labelStartTime, 0, 4);
            m_tableLayoutPanelInfo.Controls.Add(m_textStartTime, 1, 4);
            m_tableLayoutPanelInfo.Controls.Add(m_labelTechLoggingLevel, 0, 5);
            m_tableLayoutPanelInfo.Controls.Add(m_textTechLoggingLevel, 1, 5);
            m_tableLayoutPanelInfo.Controls.Add(m_labelRefClockType, 0, 6);
            m_tableLayoutPanelInfo.Controls.Add(m_textRefClockType, 1, 6);
            m_tableLayoutPanelInfo.Controls.Add(m_textConfiguration, 1, 1);
            m_tableLayoutPanelInfo.Controls.Add(m_labelSiteTime, 0, 7);
            m_tableLayoutPanelInfo.Controls.Add(m_textSiteTime, 1, 7);
            m_tableLayoutPanelInfo.Dock = DockStyle.Fill;
            m_tableLayoutPanelInfo.Location = new Point(2, 20);
            m_tableLayoutPanelInfo.Name = "m_tableLayoutPanelInfo";
            m_tableLayoutPanelInfo.RowCount = 9;
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelInfo.Size = new Size(332, 202);
            m_tableLayoutPanelInfo.TabIndex = 1;
            m_tableLayoutPanelInfo.Resize += OnTableLayoutPanelInfoResize;
            //
            // m_labelInstanceName
            //
            m_labelInstanceName.AutoSize = true;
            m_labelInstanceName.Dock = DockStyle.Fill;
            m_labelInstanceName.Font = new Font("Tahoma", 8.25F);
            m_labelInstanceName.Location = new Point(3, 3);
            m_labelInstanceName.Margin = new System.Windows.Forms.Padding(3);
            m_labelInstanceName.Name = "m_labelInstanceName";
            m_labelInstanceName.Size = new Size(144, 13);
            m_labelInstanceName.TabIndex = 0;
            m_labelInstanceName.Text = "Instance Name:";
            //
            // m_textInstanceName
            //
            m_textInstanceName.AutoSize = true;
            m_textInstanceName.Dock = DockStyle.Fill;
            m_textInstanceName.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_textInstanceName.Location = new Point(153, 3);
            m_textInstanceName.Margin = new System.Windows.Forms.Padding(3);
            m_textInstanceName.Name = "m_textInstanceName";
            m_textInstanceName.Size = new Size(176, 13);
            m_textInstanceName.TabIndex = 6;
            m_textInstanceName.Text = "m_textInstanceName";
            //
            // m_labelConfiguration
            //
            m_labelConfiguration.AutoSize = true;
            m_labelConfiguration.Dock = DockStyle.Fill;
            m_labelConfiguration.Font = new Font("Tahoma", 8.25F);
            m_labelConfiguration.Location = new Point(3, 22);
            m_labelConfiguration.Margin = new System.Windows.Forms.Padding(3);
            m_labelConfiguration.Name = "m_labelConfiguration";
            m_labelConfiguration.Size = new Size(144, 13);
            m_labelConfiguration.TabIndex = 14;
            m_labelConfiguration.Text = "Configuration:";
            //
            // m_labelDataSource
            //
            m_labelDataSource.AutoSize = true;
            m_labelDataSource.Dock = DockStyle.Fill;
            m_labelDataSource.Font = new Font("Tahoma", 8.25F);
            m_labelDataSource.Location = new Point(3, 41);
            m_labelDataSource.Margin = new System.Windows.Forms.Padding(3);
            m_labelDataSource.Name = "m_labelDataSource";
            m_labelDataSource.Size = new Size(144, 13);
            m_labelDataSource.TabIndex = 1;
            m_labelDataSource.Text = "Data Source:";
            //
            // m_textDataSource
            //
            m_textDataSource.AutoSize = true;
            m_textDataSource.Dock = DockStyle.Fill;
            m_textDataSource.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_textDataSource.Location = new Point(153, 41);
            m_textDataSource.Margin = new System.Windows.Forms.Padding(3);
            m_textDataSource.Name = "m_textDataSource";
            m_textDataSource.Size = new Size(176, 13);
            m_textDataSource.TabIndex = 7;
            m_textDataSource.Text = "m_textDataSource";
            //
            // m_labelVersion
            //
            m_labelVersion.AutoSize = true;
            m_labelVersion.Dock = DockStyle.Fill;
            m_labelVersion.Font = new Font("Tahoma", 8.25F);
            m_labelVersion.Location = new Point(3, 60);
            m_labelVersion.Margin = new System.Windows.Forms.Padding(3);
            m_labelVersion.Name = "m_labelVersion";
            m_labelVersion.Size = new Size(144, 13);
            m_labelVersion.TabIndex = 2;
            m_labelVersion.Text = "Version:";
            //
            // m_textVersion
            //
            m_textVersion.AutoSize = true;
            m_textVersion.Dock = DockStyle.Fill;
            m_textVersion.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_textVersion.Location = new Point(153, 60);
            m_textVersion.Margin = new System.Windows.Forms.Padding(3);
            m_textVersion.Name = "m_textVersion";
            m_textVersion.Size = new Size(176, 13);
            m_textVersion.TabIndex = 8;
            m_textVersion.Text = "m_textVersion";
            //
            // m_labelStartTime
            //
            m_labelStartTime.AutoSize = true;
            m_labelStartTime.Dock = DockStyle.Fill;
            m_labelStartTime.Font = new Font("Tahoma", 8.25F);
            m_labelStartTime.Location = new Point(3, 79);
            m_labelStartTime.Margin = new System.Windows.Forms.Padding(3);
            m_labelStartTime.Name = "m_labelStartTime";
            m_labelStartTime.Size = new Size(144, 13);
            m_labelStartTime.TabIndex = 3;
            m_labelStartTime.Text = "Start Time:";
            //
            // m_textStartTime
            //
            m_textStartTime.AutoSize = true;
            m_textStartTime.Dock = DockStyle.Fill;
            m_textStartTime.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_textStartTime.Location = new Point(153, 79);
            m_textStartTime.Margin = new System.Windows.Forms.Padding(3);
            m_textStartTime.Name = "m_textStartTime";
            m_textStartTime.Size = new Size(176, 13);
            m_textStartTime.TabIndex = 9;
            m_textStartTime.Text = "m_textStartTime";
            //
            // m_labelTechLoggingLevel
            //
            m_labelTechLoggingLevel.AutoSize = true;
            m_labelTechLoggingLevel.Dock = DockStyle.Fill;
            m_labelTechLoggingLevel.Location = new Point(3, 98);
            m_labelTechLoggingLevel.Margin = new System.Windows.Forms.Padding(3);
            m_labelTechLoggingLevel.Name = "m_labelTechLoggingLevel";
            m_labelTechLoggingLevel.Size = new Size(144, 15);
            m_labelTechLoggingLevel.TabIndex = 4;
            m_labelTechLoggingLevel.Text = "Technical Logging Level:";
            //
            // m_textTechLoggingLevel
            //
            m_textTechLoggingLevel.Dock = DockStyle.Fill;
            m_textTechLoggingLevel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_textTechLoggingLevel.Location = new Point(153, 98);
            m_textTechLoggingLevel.Margin = new System.Windows.Forms.Padding(3);
            m_textTechLoggingLevel.Name = "m_textTechLoggingLevel";
            m_textTechLoggingLevel.Size = new Size(176, 15);
            m_textTechLoggingLevel.TabIndex = 10;
            m_textTechLoggingLevel.Text = "m_textTechLoggingLevel";
            //
            // m_labelRefClockType
            //
            m_labelRefClockType.AutoSize = true;
            m_labelRefClockType.Dock = DockStyle.Fill;
            m_labelRefClockType.Location = new Point(3, 119);
            m_labelRefClockType.Margin = new System.Windows.Forms.Padding(3);
            m_labelRefClockType.Name = "m_labelRefClockType";
            m_labelRefClockType.Size = new Size(144, 13);
            m_labelRefClockType.TabIndex = 5;
            m_labelRefClockType.Text = "Reference Clock:";
            //
            // m_textRefClockType
            //
            m_textRefClockType.AutoSize = true;
            m_textRefClockType.Dock = DockStyle.Fill;
            m_textRefClockType.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_textRefClockType.Location = new Point(153, 119);
            m_textRefClockType.Margin = new System.Windows.Forms.Padding(3);
            m_textRefClockType.Name = "m_textRefClockType";
            m_textRefClockType.Size = new Size(176, 13);
            m_textRefClockType.TabIndex = 11;
            m_textRefClockType.Text = "m_textRefClockType";
            //
            // m_textConfiguration
            //
            m_textConfiguration.AutoSize = true;
            m_textConfiguration.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_textConfiguration.Location = new Point(153, 22);
            m_textConfiguration.Margin = new System.Windows.Forms.Padding(3);
            m_textConfiguration.Name = "m_textConfiguration";
            m_textConfiguration.Size = new Size(119, 13);
            m_textConfiguration.TabIndex = 17;
            m_textConfiguration.Text = "m_textConfiguration";
            //
            // m_labelSiteTime
            //
            m_labelSiteTime.AutoSize = true;
            m_labelSiteTime.Dock = DockStyle.Fill;
            m_labelSiteTime.Location = new Point(3, 138);
            m_labelSiteTime.Margin = new System.Windows.Forms.Padding(3);
            m_labelSiteTime.Name = "m_labelSiteTime";
            m_labelSiteTime.Size = new Size(144, 13);
            m_labelSiteTime.TabIndex = 18;
            m_labelSiteTime.Text = "Site Time:";
            //
            // m_textSiteTime
            //
            m_textSiteTime.AutoSize = true;
            m_textSiteTime.Dock = DockStyle.Fill;
            m_textSiteTime.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_textSiteTime.Location = new Point(153, 138);
            m_textSiteTime.Margin = new System.Windows.Forms.Padding(3);
            m_textSiteTime.Name = "m_textSiteTime";
            m_textSiteTime.Size = new Size(176, 13);
            m_textSiteTime.TabIndex = 19;
            m_textSiteTime.Text = "m_textSiteTime";
            //
            // m_tableLayoutPanel2
            //
            m_tableLayoutPanel2.ColumnCount = 1;
            m_tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel2.Controls.Add(m_groupControlLogger, 0, 0);
            m_tableLayoutPanel2.Controls.Add(m_lblRole, 0, 1);
            m_tableLayoutPanel2.Dock = DockStyle.Fill;
            m_tableLayoutPanel2.Location = new Point(0, 0);
            m_tableLayoutPanel2.Name = "m_tableLayoutPanel2";
            m_tableLayoutPanel2.RowCount = 2;
            m_tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            m_tableLayoutPanel2.Size = new Size(685, 219);
            m_tableLayoutPanel2.TabIndex = 0;
            //
            // m_groupControlLogger
            //
            m_groupControlLogger.Controls.Add(m_logMessagesView);
            m_groupControlLogger.Dock = DockStyle.Fill;
            m_groupControlLogger.Location = new Point(3, 3);
            m_groupControlLogger.Name = "m_groupControlLogger";
            m_groupControlLogger.Size = new Size(679, 183);
            m_groupControlLogger.TabIndex = 2;
            m_groupControlLogger.Text = "Technical Log";
            //
            // m_logMessagesView
            //
            m_logMessagesView.Dock = DockStyle.Fill;
            m_logMessagesView.Location = new Point(2, 20);
            m_logMessagesView.Name = "m_logMessagesView";
            m_logMessagesView.Size = new Size(675, 161);
            m_logMessagesView.TabIndex = 2;
            //
            // m_lblRole
            //
            m_lblRole.Anchor = AnchorStyles.Right;
            m_lblRole.Location = new Point(633, 197);
            m_lblRole.Name = "m_lblRole";
            m_lblRole.Size = new Size(49, 13);
            m_lblRole.TabIndex = 2;
            m_lblRole.Text = "User Level";
            //
            // m_timerRefresh
            //
            m_timerRefresh.Interval = 1000;
            m_timerRefresh.Tick += OnTimerRefreshTick;
            //
            // ServerOverviewPane
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_splitContainerControl);
            Name = "ServerOverviewPane";
            Size = new Size(685, 454);
            Text = "Server Overview";
            ((System.ComponentModel.ISupportInitialize)m_splitContainerControl).EndInit();
            m_splitContainerControl.ResumeLayout(false);
            m_tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_groupControlData).EndInit();
            m_groupControlData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_groupControlInformation).EndInit();
            m_groupControlInformation.ResumeLayout(false);
            m_tableLayoutPanelInfo.ResumeLayout(false);
            m_tableLayoutPanelInfo.PerformLayout();
            m_tableLayoutPanel2.ResumeLayout(false);
            m_tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_groupControlLogger).EndInit();
            m_groupControlLogger.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Describes this pane type to the system manager: its title, its sort position and how to
        /// create it.
        /// </summary>
        internal class Descriptor : BasePaneDescriptor
        {
            private static Descriptor _instance;

            /// <summary>
            /// Created on first access and then reused, so every pane shares one descriptor.
            /// </summary>
            public static Descriptor Instance
            {
                get
                {
                    if (_instance is null)
                    {
                        _instance = new Descriptor();
                    }
                    return _instance;
                }
            }

            public override int SortIndex => 5;

            private Descriptor() : base("Server Overview")
            {
            }

            /// <summary>
            /// Each call returns a new, unbound pane.
            /// </summary>
            public override SystemManagerNodePane CreateInstance() => new ServerOverviewPane();
        }
    }
}
