/*
 * Edits the configuration of one Xtran module node. It is a WinForms pane whose controls are
 * registered with the base ControlsManager under graph-node property names, plus a read-only grid
 * that lists processing blocks and their input channels. The connection-mode binding decides how
 * the IP address box behaves. In host-name mode the box is bound to the node; in discovery mode it
 * is unbound, disabled and filled from the resolver's IpAddressUpdated event. Serial-number edits
 * pass through a DelayedAction before they reach StartIpDiscovery, and UnbindParameters undoes the
 * address binding, releases the resolver and empties the grid list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    public class DmsXtranModulePane : Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary>
        /// Rows of the channel grid, one per processing block; it is the grid's DataSource, so
        /// clearing it empties the grid.
        /// </summary>
        private readonly BindingList<ChannelInfo> m_channelInfos;
        /// <summary>
        /// True while the address box is bound to Node.GraphNode, so binding and unbinding are each
        /// done only once per mode change.
        /// </summary>
        private bool m_isAddressBound;
        private NetworkNodeProvider<DmsModuleNetworkNode> m_provider;
        /// <summary>
        /// When this is null, StartIpDiscovery does nothing and no discovered addresses arrive.
        /// </summary>
        private DiscoveryIpAddressResolver<string, DmsModuleNetworkNodeService> m_resolver;
        /// <summary>
        /// Built with a 2000 value and StartIpDiscovery as its action; OnSerialNumberChanged feeds
        /// it the trimmed serial number.
        /// </summary>
        private readonly DelayedAction m_delayedIpDiscoveryCall;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl m_lblSerialNumber;
        private LantariaTextBox m_txtSerialNumber;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private DevExpress.XtraEditors.LabelControl m_lblAutomaticDiscovery;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        private LantariaTextBox m_txtName;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private LantariaComboBox m_cbxNodeId;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private DevExpress.XtraEditors.LabelControl m_lblNodeId;
        private LantariaEnabledDisabledBox m_edbState;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private LantariaMemoBox m_txtDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.GroupControl m_grpChannels;
        private DevExpress.XtraGrid.GridControl m_gridControlChannels;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewChannels;
        private DevExpress.XtraGrid.Columns.GridColumn m_colInputChannelName;
        private DevExpress.XtraGrid.Columns.GridColumn m_colInputChannelType;
        private DevExpress.XtraGrid.Columns.GridColumn m_colProcessingBlockName;
        private DevExpress.XtraGrid.Columns.GridColumn m_colProcessingBlockType;
        private DevExpress.XtraEditors.LabelControl m_lblConnectionMode;
        private LantariaComboBox m_cbxConnectionMode;
        private LantariaCheckBox m_chkApplySafetyConstraints;
        private DevExpress.XtraEditors.LabelControl m_lblHostNameOrIpAddress;
        private LantariaTextBox m_txtHostNameOrIpAddress;
        private DevExpress.XtraEditors.LabelControl m_labelUpdateRate;
        private LantariaComboBox m_cbxUpdateRate;
        private DevExpress.XtraEditors.LabelControl m_labelControlHelpImage;

        /// <summary>
        /// Any exception during setup is shown in a message box rather than thrown, so the pane can
        /// still be created with partly initialized controls.
        /// </summary>
        public DmsXtranModulePane()
        {
            try
            {
                InitializeComponent();

                m_cbxNodeId.Initialize<byte>(id => id.ToString());
                // PopulateNodeId initializes the combo again with its own formatter, which
                // replaces the plain ToString formatter set just above.
                PopulateNodeId();

                m_cbxConnectionMode.Initialize<ConnectionMode>(m => m.ToLocalizedString());
                m_cbxConnectionMode.SetItems(Enum.GetValues(typeof (ConnectionMode)).Cast<ConnectionMode>());

                // Created after InitializeComponent, so the grid exists when it is given this list
                // as its source.
                m_channelInfos = new BindingList<ChannelInfo>();
                m_gridControlChannels.DataSource = m_channelInfos;

                m_delayedIpDiscoveryCall = new DelayedAction(2000,StartIpDiscovery);

                m_cbxUpdateRate.Initialize<TimeSpan>(timeSpan => timeSpan.ToLocalizedString());
                m_cbxUpdateRate.SetItems(DmsXtranModule.SupportedUpdateRates);
            }
            catch(Exception e)
            {
                LantariaMessageBox.ShowUnhandledError(e);
            }
        }

        /// <summary>
        /// The state box and update-rate box get role arguments; the others are registered with
        /// property names only.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, ConfigurationNodeGraphNode.NAME);
            ControlsManager.RegisterControl(m_txtDescription, ConfigurationNodeGraphNode.DESCRIPTION);
            ControlsManager.RegisterControl(m_edbState, NodePropertyNames.IS_DISABLED, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(m_cbxNodeId, NodePropertyNames.NODE_ID);
            ControlsManager.RegisterControl(m_txtSerialNumber, XtranModuleGraphNode.SERIAL_NUMBER);
            // No property name is given here because BindHostNameOrIpAddress attaches and detaches
            // this box's binding itself, depending on the connection mode.
            ControlsManager.RegisterControl(m_txtHostNameOrIpAddress);
            ControlsManager.RegisterControl(m_cbxConnectionMode, XtranModuleGraphNode.CONNECTION_MODE);
            ControlsManager.RegisterControl(m_chkApplySafetyConstraints, XtranModuleGraphNode.APPLY_SAFETY_CONSTRAINTS);
            // Whenever the bound CONNECTION_MODE value changes, OnConnectionModeChanged is called
            // with the new mode.
            ControlsManager.RegisterBindingConsumer(new BindingListener<ConnectionMode>(OnConnectionModeChanged), XtranModuleGraphNode.CONNECTION_MODE);
            ControlsManager.RegisterControl(m_cbxUpdateRate, XtranModuleGraphNode.STANDARD_UPDATE_RATE, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // Unbinding the address box first also clears its text, so a later node does not show
            // a stale address.
            if (m_isAddressBound)
            {
                BindHostNameOrIpAddress(false);
            }

            if (m_resolver != null)
            {
                // The handler is detached before Dispose, so a late update from the resolver
                // cannot reach this pane.
                m_resolver.IpAddressUpdated -= OnResolverIpAddressUpdated;
                m_resolver.Dispose();
                m_resolver = null;
            }
            m_channelInfos.Clear();
        }

        /// <summary>
        /// Offers node ids 0 to 15 but displays them one higher. For example, a stored 0 shows as
        /// "1" and a stored 15 as "16".
        /// </summary>
        private void PopulateNodeId()
        {
            var values = new byte[16];

            for (byte i = 0; i <= 15; i++)
            {
                values[i] = i;
            }

            m_cbxNodeId.Initialize<byte>(b => (b + 1).ToString());
            m_cbxNodeId.SetItems(values);
        }

        private void BindHostNameOrIpAddress(bool bind)
        {
            if (bind)
            {
                // The property name is set before the source, so the binding has its target
                // property when the source arrives.
                m_txtHostNameOrIpAddress.BindingPropertyName = XtranModuleGraphNode.HOST_NAME_OR_ADDRESS;
                m_txtHostNameOrIpAddress.BindingSource = Node.GraphNode;
                m_isAddressBound = true;
            }
            else
            {
                m_txtHostNameOrIpAddress.BindingSource = null;
                // Clearing the text after dropping the source leaves the box empty until the
                // resolver reports addresses.
                m_txtHostNameOrIpAddress.Text = string.Empty;
                m_isAddressBound = false;
            }
        }

        /// <summary>
        /// Opens the configuration tree node of the processing block in the row that was
        /// double-clicked.
        /// </summary>
        private void OnGridViewChannelDoubleClick(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, so it is converted to grid-control
            // coordinates before hit testing.
            var clientPoint = m_gridControlChannels.PointToClient(MousePosition);
            var hitInfo = m_gridViewChannels.CalcHitInfo(clientPoint);
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                int dataSourceRowIndex = m_gridViewChannels.GetDataSourceRowIndex(hitInfo.RowHandle);
                // Handles that map to no item in the list (a negative index, or one past the end)
                // are ignored, so no out-of-range access happens.
                if (dataSourceRowIndex >= 0 && dataSourceRowIndex < m_channelInfos.Count)
                {
                    IHierarchicalTreeNode node = ConfiguratorTreeFactory.GetMainHierarchicalNode(m_channelInfos[dataSourceRowIndex].ProcessingBlock, Node.View);
                    if (node != null)
                    {
                        node.ActivateNode();
                    }
                }
            }
        }

        /// <summary>
        /// Switches the address box between manual entry and discovery. Errors, including unknown
        /// modes, are reported through the message box.
        /// </summary>
        private void OnConnectionModeChanged(ConnectionMode connectionMode)
        {
            try
            {
                switch (connectionMode)
                {
                    case ConnectionMode.HostNameOrIpAddress:
                        {
                            m_txtHostNameOrIpAddress.Enabled = true;

                            if (!m_isAddressBound)
                            {
                                BindHostNameOrIpAddress(true);
                            }

                            // Row 1 of the main table holds the discovery hint label; a height of
                            // 0 collapses it.
                            m_tlpMain.RowStyles[1].Height = 0;
                            m_lblAutomaticDiscovery.Visible = false;
                        }
                        break;
                    case ConnectionMode.BonjourDiscovery:
                        {
                            m_txtHostNameOrIpAddress.Enabled = false;

                            if (m_isAddressBound)
                            {
                                BindHostNameOrIpAddress(false);
                            }

                            // Reopens the hint row at 24 so the discovery label is visible.
                            m_tlpMain.RowStyles[1].Height = 24;
                            m_lblAutomaticDiscovery.Visible = true;

                            // Asks for discovery at once with the node's current serial number
                            // instead of waiting for a serial-number edit.
                            StartIpDiscovery(GetObject<DmsXtranModule>().SerialNumber);
                        }
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            catch (Exception ex)
            {
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        /// <summary>
        /// A null Text becomes an empty string. For example, "  X1 " is passed on as "X1".
        /// </summary>
        private void OnSerialNumberChanged(object sender, EventArgs e)
        {
            m_delayedIpDiscoveryCall.Start(m_txtSerialNumber.Text?.Trim() ?? string.Empty);
        }

        /// <summary>
        /// The argument arrives as object through the delayed action and is cast to string before
        /// it goes to the resolver.
        /// </summary>
        private void StartIpDiscovery(object serialNumber)
        {
            if(m_resolver != null)
            {
                m_resolver.NotifySerialNumberChanged((string) serialNumber);
            }
        }

        private void OnResolverIpAddressUpdated(object sender, EventArgs<IEnumerable<string>> args)
        {
            // Results are shown only in discovery mode, so they never overwrite a bound,
            // user-entered address.
            if(!m_isAddressBound)
            {            
                // Locking on Node means this text update cannot run at the same moment as other
                // code that locks the same node.
                lock (Node)
                {
                    // Multiple results are joined without spaces. For example, entries "a" and "b"
                    // become "a,b", and an empty sequence gives an empty string.
                    var ipAddresses = String.Join(",", args.Data); 
                    m_txtHostNameOrIpAddress.InvokeIfRequired(() => m_txtHostNameOrIpAddress.Text = ipAddresses);
                }
            }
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
        /// Row 1 of m_tlpMain (28 high) holds m_lblAutomaticDiscovery, and OnConnectionModeChanged
        /// resizes that row by index. Moving controls between rows here would break that toggle.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DmsXtranModulePane));
            m_lblSerialNumber = new DevExpress.XtraEditors.LabelControl();
            m_txtSerialNumber = new LantariaTextBox();
            m_lblName = new DevExpress.XtraEditors.LabelControl();
            m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            m_lblAutomaticDiscovery = new DevExpress.XtraEditors.LabelControl();
            m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            m_chkApplySafetyConstraints = new LantariaCheckBox(components);
            m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            m_lblConnectionMode = new DevExpress.XtraEditors.LabelControl();
            m_cbxConnectionMode = new LantariaComboBox();
            m_txtName = new LantariaTextBox();
            m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            m_cbxUpdateRate = new LantariaComboBox();
            m_lblHostNameOrIpAddress = new DevExpress.XtraEditors.LabelControl();
            m_txtHostNameOrIpAddress = new LantariaTextBox();
            m_cbxNodeId = new LantariaComboBox();
            m_lblState = new DevExpress.XtraEditors.LabelControl();
            m_lblNodeId = new DevExpress.XtraEditors.LabelControl();
            m_edbState = new LantariaEnabledDisabledBox();
            m_labelUpdateRate = new DevExpress.XtraEditors.LabelControl();
            m_labelControlHelpImage = new DevExpress.XtraEditors.LabelControl();
            m_grpChannels = new DevExpress.XtraEditors.GroupControl();
            m_gridControlChannels = new DevExpress.XtraGrid.GridControl();
            m_gridViewChannels = new DevExpress.XtraGrid.Views.Grid.GridView();
            m_colInputChannelName = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colInputChannelType = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colProcessingBlockName = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colProcessingBlockType = new DevExpress.XtraGrid.Columns.GridColumn();
            m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            m_txtDescription = new LantariaMemoBox();
            m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)m_txtSerialNumber.Properties).BeginInit();
            m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_chkApplySafetyConstraints.Properties).BeginInit();
            m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxConnectionMode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).BeginInit();
            m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxUpdateRate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_txtHostNameOrIpAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_cbxNodeId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_edbState.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_grpChannels).BeginInit();
            m_grpChannels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_gridControlChannels).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridViewChannels).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).BeginInit();
            m_tlpDescription.SuspendLayout();
            SuspendLayout();
            // 
            // m_lblSerialNumber
            // 
            m_lblSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblSerialNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblSerialNumber.Location = new System.Drawing.Point(4, 35);
            m_lblSerialNumber.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblSerialNumber.Name = "m_lblSerialNumber";
            m_lblSerialNumber.Size = new System.Drawing.Size(69, 13);
            m_lblSerialNumber.TabIndex = 6;
            m_lblSerialNumber.Text = "Serial number:";
            // 
            // m_txtSerialNumber
            // 
            m_txtSerialNumber.BindingPropertyName = null;
            m_txtSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtSerialNumber.Location = new System.Drawing.Point(97, 31);
            m_txtSerialNumber.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_txtSerialNumber.Name = "m_txtSerialNumber";
            m_txtSerialNumber.Size = new System.Drawing.Size(272, 20);
            m_txtSerialNumber.TabIndex = 5;
            m_txtSerialNumber.TextChanged += new System.EventHandler(OnSerialNumberChanged);
            // 
            // m_lblName
            // 
            m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblName.Location = new System.Drawing.Point(4, 7);
            m_lblName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(31, 13);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name:";
            // 
            // m_splitterDescription
            // 
            m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_splitterDescription.Location = new System.Drawing.Point(12, 478);
            m_splitterDescription.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_splitterDescription.MinExtra = 305;
            m_splitterDescription.MinSize = 40;
            m_splitterDescription.Name = "m_splitterDescription";
            m_splitterDescription.Size = new System.Drawing.Size(769, 10);
            m_splitterDescription.TabIndex = 20;
            m_splitterDescription.TabStop = false;
            // 
            // m_lblAutomaticDiscovery
            // 
            m_lblAutomaticDiscovery.Appearance.Image = (System.Drawing.Image)resources.GetObject("m_lblAutomaticDiscovery.Appearance.Image");
            m_lblAutomaticDiscovery.Appearance.Options.UseImage = true;
            m_lblAutomaticDiscovery.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_tlpMain.SetColumnSpan(m_lblAutomaticDiscovery, 3);
            m_lblAutomaticDiscovery.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblAutomaticDiscovery.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            m_lblAutomaticDiscovery.Location = new System.Drawing.Point(4, 111);
            m_lblAutomaticDiscovery.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblAutomaticDiscovery.Name = "m_lblAutomaticDiscovery";
            m_lblAutomaticDiscovery.Size = new System.Drawing.Size(761, 22);
            m_lblAutomaticDiscovery.TabIndex = 27;
            m_lblAutomaticDiscovery.Text = "The IP address is discovered automatically by the serial number.";
            // 
            // m_tlpMain
            // 
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(m_chkApplySafetyConstraints, 0, 2);
            m_tlpMain.Controls.Add(m_tlpLeft, 0, 0);
            m_tlpMain.Controls.Add(m_tlpRight, 2, 0);
            m_tlpMain.Controls.Add(m_lblAutomaticDiscovery, 0, 1);
            m_tlpMain.Controls.Add(m_grpChannels, 0, 4);
            m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMain.Location = new System.Drawing.Point(12, 12);
            m_tlpMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.RowCount = 5;
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMain.Size = new System.Drawing.Size(769, 476);
            m_tlpMain.TabIndex = 21;
            // 
            // m_chkApplySafetyConstraints
            // 
            m_chkApplySafetyConstraints.BindingPropertyName = "ApplySafetyConstraints";
            m_tlpMain.SetColumnSpan(m_chkApplySafetyConstraints, 3);
            m_chkApplySafetyConstraints.Dock = System.Windows.Forms.DockStyle.Fill;
            m_chkApplySafetyConstraints.Location = new System.Drawing.Point(0, 139);
            m_chkApplySafetyConstraints.Margin = new System.Windows.Forms.Padding(0, 3, 4, 1);
            m_chkApplySafetyConstraints.Name = "m_chkApplySafetyConstraints";
            m_chkApplySafetyConstraints.Properties.Caption = "Apply safety constraints";
            m_chkApplySafetyConstraints.Size = new System.Drawing.Size(765, 24);
            m_chkApplySafetyConstraints.TabIndex = 34;
            // 
            // m_tlpLeft
            // 
            m_tlpLeft.ColumnCount = 2;
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLeft.Controls.Add(m_lblConnectionMode, 0, 3);
            m_tlpLeft.Controls.Add(m_cbxConnectionMode, 1, 3);
            m_tlpLeft.Controls.Add(m_lblSerialNumber, 0, 1);
            m_tlpLeft.Controls.Add(m_txtSerialNumber, 1, 1);
            m_tlpLeft.Controls.Add(m_lblName, 0, 0);
            m_tlpLeft.Controls.Add(m_txtName, 1, 0);
            m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            m_tlpLeft.Name = "m_tlpLeft";
            m_tlpLeft.RowCount = 4;
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            m_tlpLeft.Size = new System.Drawing.Size(373, 108);
            m_tlpLeft.TabIndex = 25;
            // 
            // m_lblConnectionMode
            // 
            m_lblConnectionMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblConnectionMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblConnectionMode.Location = new System.Drawing.Point(4, 87);
            m_lblConnectionMode.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblConnectionMode.Name = "m_lblConnectionMode";
            m_lblConnectionMode.Size = new System.Drawing.Size(87, 13);
            m_lblConnectionMode.TabIndex = 32;
            m_lblConnectionMode.Text = "Connection mode:";
            // 
            // m_cbxConnectionMode
            // 
            m_cbxConnectionMode.BindingPropertyName = null;
            m_cbxConnectionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxConnectionMode.Location = new System.Drawing.Point(97, 82);
            m_cbxConnectionMode.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_cbxConnectionMode.Name = "m_cbxConnectionMode";
            m_cbxConnectionMode.Properties.AutoComplete = false;
            m_cbxConnectionMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxConnectionMode.SelectedValue = null;
            m_cbxConnectionMode.Size = new System.Drawing.Size(272, 20);
            m_cbxConnectionMode.TabIndex = 31;
            // 
            // m_txtName
            // 
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtName.Location = new System.Drawing.Point(97, 3);
            m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.Size = new System.Drawing.Size(272, 20);
            m_txtName.TabIndex = 4;
            // 
            // m_tlpRight
            // 
            m_tlpRight.ColumnCount = 3;
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRight.Controls.Add(m_cbxUpdateRate, 2, 2);
            m_tlpRight.Controls.Add(m_lblHostNameOrIpAddress, 0, 3);
            m_tlpRight.Controls.Add(m_txtHostNameOrIpAddress, 2, 3);
            m_tlpRight.Controls.Add(m_cbxNodeId, 2, 1);
            m_tlpRight.Controls.Add(m_lblState, 0, 0);
            m_tlpRight.Controls.Add(m_lblNodeId, 0, 1);
            m_tlpRight.Controls.Add(m_edbState, 2, 0);
            m_tlpRight.Controls.Add(m_labelUpdateRate, 0, 2);
            m_tlpRight.Controls.Add(m_labelControlHelpImage, 1, 2);
            m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpRight.Location = new System.Drawing.Point(396, 0);
            m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            m_tlpRight.Name = "m_tlpRight";
            m_tlpRight.RowCount = 5;
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRight.Size = new System.Drawing.Size(373, 108);
            m_tlpRight.TabIndex = 26;
            // 
            // m_cbxUpdateRate
            // 
            m_cbxUpdateRate.BindingPropertyName = null;
            m_cbxUpdateRate.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxUpdateRate.Location = new System.Drawing.Point(150, 59);
            m_cbxUpdateRate.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_cbxUpdateRate.Name = "m_cbxUpdateRate";
            m_cbxUpdateRate.Properties.AutoComplete = false;
            m_cbxUpdateRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxUpdateRate.SelectedValue = null;
            m_cbxUpdateRate.Size = new System.Drawing.Size(219, 20);
            m_cbxUpdateRate.TabIndex = 35;
            // 
            // m_lblHostNameOrIpAddress
            // 
            m_lblHostNameOrIpAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblHostNameOrIpAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblHostNameOrIpAddress.Location = new System.Drawing.Point(4, 91);
            m_lblHostNameOrIpAddress.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblHostNameOrIpAddress.Name = "m_lblHostNameOrIpAddress";
            m_lblHostNameOrIpAddress.Size = new System.Drawing.Size(56, 13);
            m_lblHostNameOrIpAddress.TabIndex = 32;
            m_lblHostNameOrIpAddress.Text = "IP address:";
            // 
            // m_txtHostNameOrIpAddress
            // 
            m_txtHostNameOrIpAddress.BindingPropertyName = null;
            m_txtHostNameOrIpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtHostNameOrIpAddress.Location = new System.Drawing.Point(150, 87);
            m_txtHostNameOrIpAddress.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_txtHostNameOrIpAddress.Name = "m_txtHostNameOrIpAddress";
            m_txtHostNameOrIpAddress.Size = new System.Drawing.Size(219, 20);
            m_txtHostNameOrIpAddress.TabIndex = 31;
            // 
            // m_cbxNodeId
            // 
            m_cbxNodeId.BindingPropertyName = null;
            m_cbxNodeId.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxNodeId.Location = new System.Drawing.Point(150, 31);
            m_cbxNodeId.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_cbxNodeId.Name = "m_cbxNodeId";
            m_cbxNodeId.Properties.AutoComplete = false;
            m_cbxNodeId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxNodeId.SelectedValue = null;
            m_cbxNodeId.Size = new System.Drawing.Size(219, 20);
            m_cbxNodeId.TabIndex = 30;
            // 
            // m_lblState
            // 
            m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblState.Location = new System.Drawing.Point(4, 7);
            m_lblState.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(30, 13);
            m_lblState.TabIndex = 21;
            m_lblState.Text = "State:";
            // 
            // m_lblNodeId
            // 
            m_lblNodeId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblNodeId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblNodeId.Location = new System.Drawing.Point(4, 35);
            m_lblNodeId.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblNodeId.Name = "m_lblNodeId";
            m_lblNodeId.Size = new System.Drawing.Size(42, 13);
            m_lblNodeId.TabIndex = 2;
            m_lblNodeId.Text = "Node ID:";
            // 
            // m_edbState
            // 
            m_edbState.BindingPropertyName = null;
            m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_edbState.Location = new System.Drawing.Point(150, 3);
            m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_edbState.Name = "m_edbState";
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_edbState.SelectedValue = null;
            m_edbState.Size = new System.Drawing.Size(219, 20);
            m_edbState.TabIndex = 22;
            // 
            // m_labelUpdateRate
            // 
            m_labelUpdateRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelUpdateRate.Location = new System.Drawing.Point(4, 63);
            m_labelUpdateRate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_labelUpdateRate.Name = "m_labelUpdateRate";
            m_labelUpdateRate.Size = new System.Drawing.Size(112, 13);
            m_labelUpdateRate.TabIndex = 33;
            m_labelUpdateRate.Text = "Update rate:";
            // 
            // m_labelControlHelpImage
            // 
            m_labelControlHelpImage.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.img_help;
            m_labelControlHelpImage.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_labelControlHelpImage.Appearance.Options.UseImage = true;
            m_labelControlHelpImage.Appearance.Options.UseImageAlign = true;
            m_labelControlHelpImage.Dock = System.Windows.Forms.DockStyle.Fill;
            m_labelControlHelpImage.Location = new System.Drawing.Point(124, 59);
            m_labelControlHelpImage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_labelControlHelpImage.Name = "m_labelControlHelpImage";
            m_labelControlHelpImage.Size = new System.Drawing.Size(20, 22);
            m_labelControlHelpImage.TabIndex = 36;
            m_labelControlHelpImage.ToolTip = resources.GetString("m_labelControlHelpImage.ToolTip");
            // 
            // m_grpChannels
            // 
            m_tlpMain.SetColumnSpan(m_grpChannels, 3);
            m_grpChannels.Controls.Add(m_gridControlChannels);
            m_grpChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpChannels.Location = new System.Drawing.Point(4, 190);
            m_grpChannels.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_grpChannels.Name = "m_grpChannels";
            m_grpChannels.Size = new System.Drawing.Size(761, 283);
            m_grpChannels.TabIndex = 28;
            m_grpChannels.Text = "Channels";
            // 
            // m_gridControlChannels
            // 
            m_gridControlChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            m_gridControlChannels.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_gridControlChannels.Location = new System.Drawing.Point(2, 23);
            m_gridControlChannels.MainView = m_gridViewChannels;
            m_gridControlChannels.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_gridControlChannels.Name = "m_gridControlChannels";
            m_gridControlChannels.Size = new System.Drawing.Size(757, 258);
            m_gridControlChannels.TabIndex = 0;
            m_gridControlChannels.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            m_gridViewChannels});
            // 
            // m_gridViewChannels
            // 
            m_gridViewChannels.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            m_colInputChannelName,
            m_colInputChannelType,
            m_colProcessingBlockName,
            m_colProcessingBlockType});
            m_gridViewChannels.DetailHeight = 404;
            m_gridViewChannels.GridControl = m_gridControlChannels;
            m_gridViewChannels.Name = "m_gridViewChannels";
            m_gridViewChannels.OptionsBehavior.Editable = false;
            m_gridViewChannels.OptionsBehavior.ReadOnly = true;
            m_gridViewChannels.OptionsView.ShowGroupPanel = false;
            m_gridViewChannels.DoubleClick += new System.EventHandler(OnGridViewChannelDoubleClick);
            // 
            // m_colInputChannelName
            // 
            m_colInputChannelName.Caption = "Input channel name";
            m_colInputChannelName.FieldName = nameof(ChannelInfo.InputChannelName);
            m_colInputChannelName.MinWidth = 23;
            m_colInputChannelName.Name = "m_colInputChannelName";
            m_colInputChannelName.Visible = true;
            m_colInputChannelName.VisibleIndex = 0;
            m_colInputChannelName.Width = 87;
            // 
            // m_colInputChannelType
            // 
            m_colInputChannelType.Caption = "Input channel type";
            m_colInputChannelType.FieldName = nameof(ChannelInfo.InputChannelType);
            m_colInputChannelType.MinWidth = 23;
            m_colInputChannelType.Name = "m_colInputChannelType";
            m_colInputChannelType.Visible = true;
            m_colInputChannelType.VisibleIndex = 1;
            m_colInputChannelType.Width = 87;
            // 
            // m_colProcessingBlockName
            // 
            m_colProcessingBlockName.Caption = "Processing block name";
            m_colProcessingBlockName.FieldName = nameof(ChannelInfo.ProcessingBlockName);
            m_colProcessingBlockName.MinWidth = 23;
            m_colProcessingBlockName.Name = "m_colProcessingBlockName";
            m_colProcessingBlockName.Visible = true;
            m_colProcessingBlockName.VisibleIndex = 2;
            m_colProcessingBlockName.Width = 87;
            // 
            // m_colProcessingBlockType
            // 
            m_colProcessingBlockType.Caption = "Processing block type";
            m_colProcessingBlockType.FieldName = nameof(ChannelInfo.ProcessingBlockType);
            m_colProcessingBlockType.MinWidth = 23;
            m_colProcessingBlockType.Name = "m_colProcessingBlockType";
            m_colProcessingBlockType.Visible = true;
            m_colProcessingBlockType.VisibleIndex = 3;
            m_colProcessingBlockType.Width = 87;
            // 
            // m_lblDescription
            // 
            m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblDescription.Location = new System.Drawing.Point(4, 3);
            m_lblDescription.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(761, 22);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "Description:";
            // 
            // m_txtDescription
            // 
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtDescription.EditValue = "";
            m_txtDescription.Location = new System.Drawing.Point(2, 31);
            m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 4, 1);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.Size = new System.Drawing.Size(763, 83);
            m_txtDescription.TabIndex = 1;
            // 
            // m_tlpDescription
            // 
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_tlpDescription.Location = new System.Drawing.Point(12, 488);
            m_tlpDescription.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Size = new System.Drawing.Size(769, 115);
            m_tlpDescription.TabIndex = 19;
            // 
            // DmsXtranModulePane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpMain);
            Controls.Add(m_tlpDescription);
            Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            Name = "DmsXtranModulePane";
            Padding = new System.Windows.Forms.Padding(12, 12, 12, 12);
            Size = new System.Drawing.Size(793, 615);
            ((System.ComponentModel.ISupportInitialize)m_txtSerialNumber.Properties).EndInit();
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_chkApplySafetyConstraints.Properties).EndInit();
            m_tlpLeft.ResumeLayout(false);
            m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxConnectionMode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).EndInit();
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_cbxUpdateRate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_txtHostNameOrIpAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_cbxNodeId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_edbState.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_grpChannels).EndInit();
            m_grpChannels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_gridControlChannels).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridViewChannels).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).EndInit();
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Wraps one processing block as a grid row. The grid columns bind to these property names
        /// through nameof, so renaming a property needs the matching column FieldName changed as
        /// well.
        /// </summary>
        private class ChannelInfo
        {
            private readonly DmsXtranProcessingBlock m_processingBlock;

            public string InputChannelName
            {
                get
                {
                    // A block with no input channel shows empty name and type cells instead of
                    // throwing.
                    if (m_processingBlock.InputChannel == null)
                    {
                        return string.Empty;
                    }
                    return m_processingBlock.InputChannel.Name;
                }
            }

            public string InputChannelType
            {
                get
                {
                    if (m_processingBlock.InputChannel == null)
                    {
                        return string.Empty;
                    }
                    return m_processingBlock.InputChannel.Type.Name;
                }
            }

            public string ProcessingBlockName
            {
                get
                {
                    return m_processingBlock.Name;
                }
            }

            public string ProcessingBlockType
            {
                get
                {
                    return m_processingBlock.Type.Name;
                }
            }

            public DmsXtranProcessingBlock ProcessingBlock
            {
                get
                {
                    return m_processingBlock;
                }
            }

            /// <summary>
            /// Null is rejected here, so the other getters can read the block without checking.
            /// </summary>
            public ChannelInfo(DmsXtranProcessingBlock processingBlock)
            {
                if (processingBlock == null)
                {
                    throw new ArgumentNullException(nameof(processingBlock));
                }

                m_processingBlock = processingBlock;
            }
        }
    }
}
