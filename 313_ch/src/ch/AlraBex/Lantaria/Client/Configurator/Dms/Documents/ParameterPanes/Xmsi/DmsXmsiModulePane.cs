/*
 * Edits one DMS XMSI module in a parameter pane: name, description, state, node id, serial number,
 * connection mode, host name or IP address and redundancy settings. RegisterControls ties most
 * editors to graph node properties, and a binding listener on the connection mode drives the
 * address box. In host name mode the box is bound to the node; in discovery mode it is unbound and
 * filled from resolver updates. Serial number edits feed a DelayedAction that passes the trimmed
 * serial to the resolver. Redundancy controls are enabled from the enabled flag and from the
 * Profibus ports found on the module's definitive primary module.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    public class DmsXmsiModulePane : ParameterBasePane
    {
        #region Attributes

        /// <summary>
        /// True while the address text box is bound to the node's HOST_NAME_OR_ADDRESS property;
        /// resolver updates only write into the box while this is false.
        /// </summary>
        private bool _isAddressBound;
        private readonly XmsiDmsModuleNetworkNodeProvider _provider;
        private DiscoveryIpAddressResolver<string, DmsModuleNetworkNodeService> _resolver;
        /// <summary>
        /// Created in the constructor with 2000 and StartIpDiscovery; each serial number edit calls
        /// Start with the trimmed text, which StartIpDiscovery later casts back to string.
        /// </summary>
        private readonly DelayedAction _delayedIpDiscoveryCall;

        #endregion

        #region constructors

        public DmsXmsiModulePane()
        {
            // Any exception while building the pane is shown in an error box instead of being
            // thrown to the caller.
            try
            {
                InitializeComponent();

                m_cbxRedundancyPrimaryModule.Initialize<DmsXmsiModule>(module => module.Name);
                // Converts between the int model value and the text box: 5 is shown as "5" using
                // invariant culture, and text is read back with int.Parse. The designer mask
                // limits input to one to three digits, so "125" becomes 125.
                this.m_txtProfibusPort0BusAddress.BindingAdapter = new SimpleBindingAdapter<string, int>(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture), int.Parse);
                this.m_txtProfibusPort1BusAddress.BindingAdapter = new SimpleBindingAdapter<string, int>(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture), int.Parse);
                _provider = new XmsiDmsModuleNetworkNodeProvider();
                this.m_cbxNodeId.Initialize<byte>(id => id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Fills the node id combo with the values 0 to 15 before the connection mode combo
                // gets its items.
                this.PopulateNodeId();
                this.m_cbxConnectionMode.Initialize<ConnectionMode>(m => m.ToLocalizedString());
                    
                // Offers every ConnectionMode value, each displayed through ToLocalizedString.
                m_cbxConnectionMode.SetItems<ConnectionMode>(Enum.GetValues(typeof(ConnectionMode)).Cast<ConnectionMode>()); 
                _delayedIpDiscoveryCall = new DelayedAction(2000, StartIpDiscovery);
            }
            catch (Exception ex)
            {
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        #endregion

        #region override

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, ConfigurationNodeGraphNode.NAME);
            ControlsManager.RegisterControl(m_txtDescription, ConfigurationNodeGraphNode.DESCRIPTION);
            // Only the Admin and Service roles are passed for the state box, unlike the other
            // registrations.
            ControlsManager.RegisterControl(m_edbState, NodePropertyNames.IS_DISABLED, LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxNodeId, NodePropertyNames.NODE_ID);
            ControlsManager.RegisterControl(m_txtSerialNumber, DmsXmsiModuleGraphNode.SERIAL_NUMBER);
            // Registered without a property name; its binding is switched on and off by
            // BindHostNameOrIpAddress according to the connection mode.
            ControlsManager.RegisterControl(m_txtHostNameOrIpAddress);
            ControlsManager.RegisterControl(m_cbxConnectionMode, DmsXmsiModuleGraphNode.CONNECTION_MODE);
            ControlsManager.RegisterControl(m_cbRedundancyEnabled,DmsXmsiModuleGraphNode.REDUNDANCY_ENABLED);
            ControlsManager.RegisterControl(m_cbxRedundancyPrimaryModule,DmsXmsiModuleGraphNode.REDUNDANCY_PRIMARY_MODULE);
            ControlsManager.RegisterControl(m_txtProfibusPort0BusAddress,DmsXmsiModuleGraphNode.REDUNDANCY_PRIMARY_MODULE_PROFIBUS_PORT0_BUS_ADDRESS);
            ControlsManager.RegisterControl(m_txtProfibusPort1BusAddress,DmsXmsiModuleGraphNode.REDUNDANCY_PRIMARY_MODULE_PROFIBUS_PORT1_BUS_ADDRESS);
            // Makes OnConnectionModeChanged run with the node's CONNECTION_MODE value whenever
            // that binding delivers one.
            ControlsManager.RegisterBindingConsumer(new BindingListener<ConnectionMode>(OnConnectionModeChanged), DmsXmsiModuleGraphNode.CONNECTION_MODE);
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            // Unbinding the address box also clears its text and resets _isAddressBound, so the
            // next mode callback starts from the unbound state.
            if (_isAddressBound)
            {
                BindHostNameOrIpAddress(false);
            }
            if (_resolver != null)
            {
                // The handler is removed before Dispose so no address update reaches a pane that
                // is no longer bound.
                _resolver.IpAddressUpdated -= OnResolverIpAddressUpdated;
                _resolver.Dispose();
                _resolver = null;
            }
        }

        private void PopulateNodeId()
        {
            // Stored values run from 0 to 15; the formatter given below shows value b as b + 1, so
            // 0 appears as "1" and 15 as "16".
            byte[] data = new byte[16];
            for (byte j = 0; j < data.Length; j++)
            {
                data[j] = j;
            }
            m_cbxNodeId.Initialize<byte>(b => (b + 1).ToString());
            m_cbxNodeId.SetItems(data);

        }

        private void PopulateRedundantPrimaryModules()
        {
            var currentModule = GetObject<DmsXmsiModule>();
            var dmsXmsiModules = currentModule.MeasurementBlock.Modules.OfType<DmsXmsiModule>();
            m_cbxRedundancyPrimaryModule.SetItems(  dmsXmsiModules.Where(m => m != currentModule && !currentModule.IsRedundancyPrimaryModuleCircular(m)));
            SetRedundancyOptions(currentModule.RedundancyEnabled,currentModule.GetDefinitiveRedundancyPrimaryModule());
        }

        #region Binding callbacks

        private void BindHostNameOrIpAddress(bool bind)
        {
            // Binding sets the property name before the source, pointing the box at the current
            // node's HOST_NAME_OR_ADDRESS; unbinding drops the source and empties the text.
            if (bind)
            {
                m_txtHostNameOrIpAddress.BindingPropertyName = DmsXmsiModuleGraphNode.HOST_NAME_OR_ADDRESS;
                m_txtHostNameOrIpAddress.BindingSource = Node.GraphNode;
                _isAddressBound = true;
            }
            else
            {
                m_txtHostNameOrIpAddress.BindingSource = null;
                m_txtHostNameOrIpAddress.Text = string.Empty;
                _isAddressBound = false;
            }
        }

        private void OnConnectionModeChanged(ConnectionMode connectionMode)
        {
            try
            {
                switch (connectionMode)
                {
                    // Fixed address mode: the box is editable and bound to the model, and the
                    // discovery row of the main layout is collapsed to height 0 with its label
                    // hidden.
                    case ConnectionMode.HostNameOrIpAddress:
                        m_txtHostNameOrIpAddress.Enabled = true;
                        if (!_isAddressBound)
                        {
                            BindHostNameOrIpAddress(true);
                        }
                        m_tlpMain.RowStyles[1].Height = 0f;
                        m_lblAutomaticDiscovery.Visible = false;
                        break;
                    // Discovery mode: the box is read-only and unbound, so discovered addresses
                    // never reach the model. The discovery row is restored to 24 pixels, and
                    // discovery starts at once with the module's stored serial number without
                    // waiting for the delay.
                    case ConnectionMode.BonjourDiscovery:
                        m_txtHostNameOrIpAddress.Enabled = false;
                        if (_isAddressBound)
                        {
                            BindHostNameOrIpAddress(false);
                        }
                        m_tlpMain.RowStyles[1].Height = 24f;
                        m_lblAutomaticDiscovery.Visible = true;
                        var module = GetObject<DmsXmsiModule>();
                        var serialNumber = module.SerialNumber;
                        StartIpDiscovery(serialNumber);
                        break;
                    default:
                        // A ConnectionMode value that is neither case ends up in the catch below
                        // and is shown as an error.
                        throw new NotSupportedException();
                }
            }
            catch (Exception ex)
            {
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        #endregion

        #region Serial Number binding / Ip Discovery

        private void OnSerialNumberChanged(object sender, EventArgs e)
        {
            // A null Text becomes an empty string, and surrounding spaces are trimmed before the
            // value is handed to the delayed call.
            _delayedIpDiscoveryCall.Start((m_txtSerialNumber.Text?.Trim() ?? string.Empty));
        }

        private void StartIpDiscovery(object serialNumber)
        {
            // With no resolver present, serial number changes are ignored.
            if (_resolver != null)
            {
                _resolver.NotifySerialNumberChanged((string)serialNumber);
            }
        }

        /// <summary>
        /// callback method to indicate that an ip address for our serial number has been detected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void OnResolverIpAddressUpdated(object sender, EventArgs<IEnumerable<string>> args)
        {
            // Writes only while the box is unbound, so in fixed address mode a configured value is
            // never overwritten. Several results are joined with commas: "a" and "b" become "a,b".
            if (_isAddressBound == false)
            {
                lock (Node)
                {
                    string ipAddresses = string.Join(",", args.Data);
                    m_txtHostNameOrIpAddress.InvokeIfRequired(() => m_txtHostNameOrIpAddress.Text = ipAddresses );
                }
            }
        }

        #endregion

        #region Redundancy

        private void OnRedundancyEnabledCheckedChanged(object sender, EventArgs e)
        {
            // Uses the checkbox state, but asks the module for its definitive primary module
            // instead of reading the combo selection.
            var module = GetObject<DmsXmsiModule>();
            SetRedundancyOptions(m_cbRedundancyEnabled.Checked,module.GetDefinitiveRedundancyPrimaryModule());
        }
        
        private void OnCbxRedundancyPrimaryModuleSelectedIndexChanged(object sender, EventArgs e)
        {
            var module = GetObject<DmsXmsiModule>();
            SetRedundancyOptions(m_cbRedundancyEnabled.Checked,module.GetDefinitiveRedundancyPrimaryModule());
        }

        /// <summary>
        /// Looks for Profibus ports with PortId 0 and 1 on the given module. If the module or its
        /// CommunicationInterfaces is null, both ports stay null: the labels get the empty form and
        /// both port editors are disabled. Each label and bus address box is enabled only when its
        /// port exists and redundancy is enabled. The primary module combo depends on the flag
        /// alone.
        /// </summary>
        private void SetRedundancyOptions(bool redundancyEnabled, DmsXmsiModule redundancyModule)
        {
            DmsXmsiPort profibusPort0 = null;
            DmsXmsiPort profibusPort1 = null;
            if (redundancyModule?.CommunicationInterfaces != null)
            {
                profibusPort0 = redundancyModule.CommunicationInterfaces.OfType<DmsXmsiProfibusPort>()
                    .FirstOrDefault(x => x.PortId == 0);
                profibusPort1 = redundancyModule.CommunicationInterfaces.OfType<DmsXmsiProfibusPort>()
                    .FirstOrDefault(x => x.PortId == 1);
            }
            m_lblProfibusPort0Name.Text = FormatRedundantProfibusPortName(profibusPort0);
            m_lblProfibusPort1Name.Text = FormatRedundantProfibusPortName(profibusPort1);
            m_lblProfibusPort0Name.Enabled = profibusPort0 != null && redundancyEnabled;
            m_txtProfibusPort0BusAddress.Enabled = profibusPort0 != null && redundancyEnabled;
            m_lblProfibusPort1Name.Enabled = profibusPort1 != null && redundancyEnabled;
            m_txtProfibusPort1BusAddress.Enabled = profibusPort1 != null && redundancyEnabled;
            m_cbxRedundancyPrimaryModule.Enabled = redundancyEnabled;
        }
        
        /// <summary>
        /// Fills the resource format with four arguments: port type name, "-", port name and ": ".
        /// For a null port all four are empty strings, so only the format's own text remains.
        /// </summary>
        private static string FormatRedundantProfibusPortName(DmsXmsiPort port)
        {
            return string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXmsiModulePane_ProfibusPortNameFormat,
                port != null? port.Type.Name : string.Empty,
                port != null? "-" : string.Empty,
                port != null? port.Name : string.Empty,
                port != null? ": " : string.Empty);
        }

        #endregion
        #endregion

        #region no refactor

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private LantariaMemoBox m_txtDescription;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private LantariaTextBox m_txtName;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private LantariaEnabledDisabledBox m_edbState;
        private LantariaComboBox m_cbxNodeId;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        private DevExpress.XtraEditors.LabelControl m_lblNodeId;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private DevExpress.XtraEditors.LabelControl m_lblConnectionMode;
        private LantariaComboBox m_cbxConnectionMode;
        private DevExpress.XtraEditors.LabelControl m_lblSerialNumber;
        private LantariaTextBox m_txtSerialNumber;
        private DevExpress.XtraEditors.LabelControl m_lblHostNameOrIpAddress;
        private LantariaTextBox m_txtHostNameOrIpAddress;
        private DevExpress.XtraEditors.LabelControl m_lblAutomaticDiscovery;
        private System.Windows.Forms.TableLayoutPanel m_tlpAveraging;
        private LantariaComboBox m_cbxAveraging;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_ckbxAveraging;
        private DevExpress.XtraEditors.GroupControl m_gbRedundancy;
        private System.Windows.Forms.TableLayoutPanel m_tblRedundancyMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tblRedundancyLeftLayout;
        private LantariaComboBox m_cbxRedundancyPrimaryModule;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_cbRedundancyEnabled;
        private System.Windows.Forms.TableLayoutPanel m_tblProfibusPortBusAddress;
        private DevExpress.XtraEditors.LabelControl m_lblProfibusPort0Name;
        private LantariaTextBox m_txtProfibusPort0BusAddress;
        private LantariaTextBox m_txtProfibusPort1BusAddress;
        private DevExpress.XtraEditors.LabelControl m_lblProfibusPort1Name;

        /// <summary>
        /// Disposes the designer components container, including the two checkboxes created with
        /// it, then defers to the base pane.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the event handlers: serial number TextChanged, redundancy
        /// CheckedChanged and primary module SelectedIndexChanged. The Profibus boxes and primary
        /// module combo start disabled until SetRedundancyOptions runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DmsXmsiModulePane));
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new LantariaMemoBox();
            this.m_lblName = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblHostNameOrIpAddress = new DevExpress.XtraEditors.LabelControl();
            this.m_txtHostNameOrIpAddress = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_cbxNodeId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblState = new DevExpress.XtraEditors.LabelControl();
            this.m_lblNodeId = new DevExpress.XtraEditors.LabelControl();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblConnectionMode = new DevExpress.XtraEditors.LabelControl();
            this.m_cbxConnectionMode = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.m_txtSerialNumber = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblAutomaticDiscovery = new DevExpress.XtraEditors.LabelControl();
            this.m_gbRedundancy = new DevExpress.XtraEditors.GroupControl();
            this.m_tblRedundancyMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_tblRedundancyLeftLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbRedundancyEnabled = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_cbxRedundancyPrimaryModule = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_tblProfibusPortBusAddress = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblProfibusPort1Name = new DevExpress.XtraEditors.LabelControl();
            this.m_txtProfibusPort1BusAddress = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lblProfibusPort0Name = new DevExpress.XtraEditors.LabelControl();
            this.m_txtProfibusPort0BusAddress = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_tlpAveraging = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxAveraging = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_ckbxAveraging = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtHostNameOrIpAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxNodeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            this.m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxConnectionMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gbRedundancy)).BeginInit();
            this.m_gbRedundancy.SuspendLayout();
            this.m_tblRedundancyMainLayout.SuspendLayout();
            this.m_tblRedundancyLeftLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbRedundancyEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxRedundancyPrimaryModule.Properties)).BeginInit();
            this.m_tblProfibusPortBusAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProfibusPort1BusAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProfibusPort0BusAddress.Properties)).BeginInit();
            this.m_tlpAveraging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxAveraging.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ckbxAveraging.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 287);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(511, 100);
            this.m_tlpDescription.TabIndex = 16;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(505, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description:";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(506, 72);
            this.m_txtDescription.TabIndex = 1;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblName.Location = new System.Drawing.Point(3, 3);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(87, 18);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name:";
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.ColumnCount = 2;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.Controls.Add(this.m_lblHostNameOrIpAddress, 0, 3);
            this.m_tlpRight.Controls.Add(this.m_txtHostNameOrIpAddress, 1, 3);
            this.m_tlpRight.Controls.Add(this.m_cbxNodeId, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_lblNodeId, 0, 1);
            this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(265, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 4;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.Size = new System.Drawing.Size(246, 92);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_lblHostNameOrIpAddress
            // 
            this.m_lblHostNameOrIpAddress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblHostNameOrIpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblHostNameOrIpAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblHostNameOrIpAddress.Location = new System.Drawing.Point(3, 71);
            this.m_lblHostNameOrIpAddress.Name = "m_lblHostNameOrIpAddress";
            this.m_lblHostNameOrIpAddress.Size = new System.Drawing.Size(56, 18);
            this.m_lblHostNameOrIpAddress.TabIndex = 32;
            this.m_lblHostNameOrIpAddress.Text = "I.P. Address:";
            // 
            // m_txtHostNameOrIpAddress
            // 
            this.m_txtHostNameOrIpAddress.BindingPropertyName = null;
            this.m_txtHostNameOrIpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtHostNameOrIpAddress.Location = new System.Drawing.Point(64, 71);
            this.m_txtHostNameOrIpAddress.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtHostNameOrIpAddress.Name = "m_txtHostNameOrIpAddress";
            this.m_txtHostNameOrIpAddress.Size = new System.Drawing.Size(179, 20);
            this.m_txtHostNameOrIpAddress.TabIndex = 31;
            // 
            // m_cbxNodeId
            // 
            this.m_cbxNodeId.BindingPropertyName = null;
            this.m_cbxNodeId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxNodeId.Location = new System.Drawing.Point(64, 27);
            this.m_cbxNodeId.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxNodeId.Name = "m_cbxNodeId";
            this.m_cbxNodeId.Properties.AutoComplete = false;
            this.m_cbxNodeId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxNodeId.SelectedValue = null;
            this.m_cbxNodeId.Size = new System.Drawing.Size(179, 20);
            this.m_cbxNodeId.TabIndex = 30;
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblState.Location = new System.Drawing.Point(3, 3);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(56, 18);
            this.m_lblState.TabIndex = 21;
            this.m_lblState.Text = "State:";
            // 
            // m_lblNodeId
            // 
            this.m_lblNodeId.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblNodeId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblNodeId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblNodeId.Location = new System.Drawing.Point(3, 27);
            this.m_lblNodeId.Name = "m_lblNodeId";
            this.m_lblNodeId.Size = new System.Drawing.Size(56, 18);
            this.m_lblNodeId.TabIndex = 2;
            this.m_lblNodeId.Text = "Node ID:";
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.Location = new System.Drawing.Point(64, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.SelectedValue = null;
            this.m_edbState.Size = new System.Drawing.Size(179, 20);
            this.m_edbState.TabIndex = 22;
            // 
            // m_tlpLeft
            // 
            this.m_tlpLeft.ColumnCount = 2;
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeft.Controls.Add(this.m_lblConnectionMode, 0, 3);
            this.m_tlpLeft.Controls.Add(this.m_cbxConnectionMode, 1, 3);
            this.m_tlpLeft.Controls.Add(this.m_lblSerialNumber, 0, 1);
            this.m_tlpLeft.Controls.Add(this.m_txtSerialNumber, 1, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            this.m_tlpLeft.RowCount = 4;
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeft.Size = new System.Drawing.Size(245, 92);
            this.m_tlpLeft.TabIndex = 25;
            // 
            // m_lblConnectionMode
            // 
            this.m_lblConnectionMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblConnectionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblConnectionMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblConnectionMode.Location = new System.Drawing.Point(3, 71);
            this.m_lblConnectionMode.Name = "m_lblConnectionMode";
            this.m_lblConnectionMode.Size = new System.Drawing.Size(87, 18);
            this.m_lblConnectionMode.TabIndex = 32;
            this.m_lblConnectionMode.Text = "Connection mode:";
            // 
            // m_cbxConnectionMode
            // 
            this.m_cbxConnectionMode.BindingPropertyName = null;
            this.m_cbxConnectionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxConnectionMode.Location = new System.Drawing.Point(95, 71);
            this.m_cbxConnectionMode.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxConnectionMode.Name = "m_cbxConnectionMode";
            this.m_cbxConnectionMode.Properties.AutoComplete = false;
            this.m_cbxConnectionMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxConnectionMode.SelectedValue = null;
            this.m_cbxConnectionMode.Size = new System.Drawing.Size(147, 20);
            this.m_cbxConnectionMode.TabIndex = 31;
            // 
            // m_lblSerialNumber
            // 
            this.m_lblSerialNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSerialNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSerialNumber.Location = new System.Drawing.Point(3, 27);
            this.m_lblSerialNumber.Name = "m_lblSerialNumber";
            this.m_lblSerialNumber.Size = new System.Drawing.Size(87, 18);
            this.m_lblSerialNumber.TabIndex = 6;
            this.m_lblSerialNumber.Text = "SN:";
            // 
            // m_txtSerialNumber
            // 
            this.m_txtSerialNumber.BindingPropertyName = null;
            this.m_txtSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtSerialNumber.Location = new System.Drawing.Point(95, 27);
            this.m_txtSerialNumber.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtSerialNumber.Name = "m_txtSerialNumber";
            this.m_txtSerialNumber.Size = new System.Drawing.Size(147, 20);
            this.m_txtSerialNumber.TabIndex = 5;
            this.m_txtSerialNumber.TextChanged += OnSerialNumberChanged;
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(95, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(147, 20);
            this.m_txtName.TabIndex = 4;
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 282);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(511, 5);
            this.m_splitterDescription.TabIndex = 17;
            this.m_splitterDescription.TabStop = false;
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 3;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpMain.Controls.Add(this.m_lblAutomaticDiscovery, 0, 1);
            this.m_tlpMain.Controls.Add(this.m_gbRedundancy, 0, 3);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 5;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(511, 377);
            this.m_tlpMain.TabIndex = 18;
            // 
            // m_lblAutomaticDiscovery
            // 
            this.m_lblAutomaticDiscovery.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_lblAutomaticDiscovery.Appearance.Image")));
            this.m_lblAutomaticDiscovery.Appearance.Options.UseImage = true;
            this.m_lblAutomaticDiscovery.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_tlpMain.SetColumnSpan(this.m_lblAutomaticDiscovery, 3);
            this.m_lblAutomaticDiscovery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAutomaticDiscovery.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_lblAutomaticDiscovery.Location = new System.Drawing.Point(3, 95);
            this.m_lblAutomaticDiscovery.Name = "m_lblAutomaticDiscovery";
            this.m_lblAutomaticDiscovery.Size = new System.Drawing.Size(505, 18);
            this.m_lblAutomaticDiscovery.TabIndex = 27;
            this.m_lblAutomaticDiscovery.Text = "Automatic discovery";
            // 
            // m_gbRedundancy
            // 
            this.m_tlpMain.SetColumnSpan(this.m_gbRedundancy, 3);
            this.m_gbRedundancy.Controls.Add(this.m_tblRedundancyMainLayout);
            this.m_gbRedundancy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbRedundancy.Location = new System.Drawing.Point(3, 139);
            this.m_gbRedundancy.Name = "m_gbRedundancy";
            this.m_gbRedundancy.Size = new System.Drawing.Size(505, 96);
            this.m_gbRedundancy.TabIndex = 28;
            this.m_gbRedundancy.Text = "Redundancy";
            // 
            // m_tblRedundancyMainLayout
            // 
            this.m_tblRedundancyMainLayout.ColumnCount = 3;
            this.m_tblRedundancyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblRedundancyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblRedundancyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblRedundancyMainLayout.Controls.Add(this.m_tblRedundancyLeftLayout, 0, 0);
            this.m_tblRedundancyMainLayout.Controls.Add(this.m_tblProfibusPortBusAddress, 0, 1);
            this.m_tblRedundancyMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblRedundancyMainLayout.Location = new System.Drawing.Point(2, 20);
            this.m_tblRedundancyMainLayout.Name = "m_tblRedundancyMainLayout";
            this.m_tblRedundancyMainLayout.RowCount = 3;
            this.m_tblRedundancyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblRedundancyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblRedundancyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblRedundancyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblRedundancyMainLayout.Size = new System.Drawing.Size(501, 74);
            this.m_tblRedundancyMainLayout.TabIndex = 0;
            // 
            // m_tblRedundancyLeftLayout
            // 
            this.m_tblRedundancyLeftLayout.ColumnCount = 2;
            this.m_tblRedundancyLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblRedundancyLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblRedundancyLeftLayout.Controls.Add(this.m_cbRedundancyEnabled, 0, 0);
            this.m_tblRedundancyLeftLayout.Controls.Add(this.m_cbxRedundancyPrimaryModule, 1, 0);
            this.m_tblRedundancyLeftLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblRedundancyLeftLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tblRedundancyLeftLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblRedundancyLeftLayout.Name = "m_tblRedundancyLeftLayout";
            this.m_tblRedundancyLeftLayout.RowCount = 1;
            this.m_tblRedundancyLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblRedundancyLeftLayout.Size = new System.Drawing.Size(240, 24);
            this.m_tblRedundancyLeftLayout.TabIndex = 0;
            // 
            // m_cbRedundancyEnabled
            // 
            this.m_cbRedundancyEnabled.BindingPropertyName = null;
            this.m_cbRedundancyEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbRedundancyEnabled.Location = new System.Drawing.Point(0, 3);
            this.m_cbRedundancyEnabled.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_cbRedundancyEnabled.Name = "m_cbRedundancyEnabled";
            this.m_cbRedundancyEnabled.Properties.AutoWidth = true;
            this.m_cbRedundancyEnabled.Properties.Caption = "Enabled";
            this.m_cbRedundancyEnabled.Size = new System.Drawing.Size(99, 20);
            this.m_cbRedundancyEnabled.TabIndex = 33;
            this.m_cbRedundancyEnabled.CheckedChanged += OnRedundancyEnabledCheckedChanged;
            // 
            // m_cbxRedundancyPrimaryModule
            // 
            this.m_cbxRedundancyPrimaryModule.BindingPropertyName = null;
            this.m_cbxRedundancyPrimaryModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxRedundancyPrimaryModule.Enabled = false;
            this.m_cbxRedundancyPrimaryModule.Location = new System.Drawing.Point(104, 3);
            this.m_cbxRedundancyPrimaryModule.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxRedundancyPrimaryModule.Name = "m_cbxRedundancyPrimaryModule";
            this.m_cbxRedundancyPrimaryModule.Properties.AutoComplete = false;
            this.m_cbxRedundancyPrimaryModule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxRedundancyPrimaryModule.SelectedValue = null;
            this.m_cbxRedundancyPrimaryModule.Size = new System.Drawing.Size(133, 20);
            this.m_cbxRedundancyPrimaryModule.TabIndex = 32;
            this.m_cbxRedundancyPrimaryModule.SelectedIndexChanged += OnCbxRedundancyPrimaryModuleSelectedIndexChanged;
            // 
            // m_tblProfibusPortBusAddress
            // 
            this.m_tblProfibusPortBusAddress.ColumnCount = 2;
            this.m_tblProfibusPortBusAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblProfibusPortBusAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblProfibusPortBusAddress.Controls.Add(this.m_lblProfibusPort1Name, 0, 1);
            this.m_tblProfibusPortBusAddress.Controls.Add(this.m_txtProfibusPort1BusAddress, 1, 1);
            this.m_tblProfibusPortBusAddress.Controls.Add(this.m_lblProfibusPort0Name, 0, 0);
            this.m_tblProfibusPortBusAddress.Controls.Add(this.m_txtProfibusPort0BusAddress, 1, 0);
            this.m_tblProfibusPortBusAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblProfibusPortBusAddress.Location = new System.Drawing.Point(0, 24);
            this.m_tblProfibusPortBusAddress.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblProfibusPortBusAddress.Name = "m_tblProfibusPortBusAddress";
            this.m_tblProfibusPortBusAddress.RowCount = 2;
            this.m_tblRedundancyMainLayout.SetRowSpan(this.m_tblProfibusPortBusAddress, 2);
            this.m_tblProfibusPortBusAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblProfibusPortBusAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblProfibusPortBusAddress.Size = new System.Drawing.Size(240, 50);
            this.m_tblProfibusPortBusAddress.TabIndex = 3;
            // 
            // m_lblProfibusPort1Name
            // 
            this.m_lblProfibusPort1Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblProfibusPort1Name.Enabled = false;
            this.m_lblProfibusPort1Name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblProfibusPort1Name.Location = new System.Drawing.Point(3, 28);
            this.m_lblProfibusPort1Name.Name = "m_lblProfibusPort1Name";
            this.m_lblProfibusPort1Name.Size = new System.Drawing.Size(1, 19);
            this.m_lblProfibusPort1Name.TabIndex = 32;
            // 
            // m_txtProfibusPort1BusAddress
            // 
            this.m_txtProfibusPort1BusAddress.BindingPropertyName = null;
            this.m_txtProfibusPort1BusAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtProfibusPort1BusAddress.Enabled = false;
            this.m_txtProfibusPort1BusAddress.Location = new System.Drawing.Point(8, 28);
            this.m_txtProfibusPort1BusAddress.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtProfibusPort1BusAddress.Name = "m_txtProfibusPort1BusAddress";
            this.m_txtProfibusPort1BusAddress.Properties.Mask.EditMask = "(\\d){1,3}";
            this.m_txtProfibusPort1BusAddress.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.m_txtProfibusPort1BusAddress.Size = new System.Drawing.Size(229, 20);
            this.m_txtProfibusPort1BusAddress.TabIndex = 33;
            // 
            // m_lblProfibusPort0Name
            // 
            this.m_lblProfibusPort0Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblProfibusPort0Name.Enabled = false;
            this.m_lblProfibusPort0Name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblProfibusPort0Name.Location = new System.Drawing.Point(3, 3);
            this.m_lblProfibusPort0Name.Name = "m_lblProfibusPort0Name";
            this.m_lblProfibusPort0Name.Size = new System.Drawing.Size(1, 19);
            this.m_lblProfibusPort0Name.TabIndex = 32;
            // 
            // m_txtProfibusPort0BusAddress
            // 
            this.m_txtProfibusPort0BusAddress.BindingPropertyName = null;
            this.m_txtProfibusPort0BusAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtProfibusPort0BusAddress.Enabled = false;
            this.m_txtProfibusPort0BusAddress.Location = new System.Drawing.Point(8, 3);
            this.m_txtProfibusPort0BusAddress.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtProfibusPort0BusAddress.Name = "m_txtProfibusPort0BusAddress";
            this.m_txtProfibusPort0BusAddress.Properties.Mask.EditMask = "(\\d){1,3}";
            this.m_txtProfibusPort0BusAddress.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.m_txtProfibusPort0BusAddress.Size = new System.Drawing.Size(229, 20);
            this.m_txtProfibusPort0BusAddress.TabIndex = 33;
            // 
            // m_tlpAveraging
            // 
            this.m_tlpAveraging.ColumnCount = 2;
            this.m_tlpAveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpAveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpAveraging.Controls.Add(this.m_cbxAveraging, 1, 0);
            this.m_tlpAveraging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpAveraging.Location = new System.Drawing.Point(0, 0);
            this.m_tlpAveraging.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpAveraging.Name = "m_tlpAveraging";
            this.m_tlpAveraging.RowCount = 1;
            this.m_tlpAveraging.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpAveraging.Size = new System.Drawing.Size(200, 100);
            this.m_tlpAveraging.TabIndex = 0;
            // 
            // m_cbxAveraging
            // 
            this.m_cbxAveraging.BindingPropertyName = null;
            this.m_cbxAveraging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxAveraging.Location = new System.Drawing.Point(2, 3);
            this.m_cbxAveraging.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxAveraging.Name = "m_cbxAveraging";
            this.m_cbxAveraging.Properties.AutoComplete = false;
            this.m_cbxAveraging.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxAveraging.SelectedValue = null;
            this.m_cbxAveraging.Size = new System.Drawing.Size(195, 20);
            this.m_cbxAveraging.TabIndex = 40;
            // 
            // m_ckbxAveraging
            // 
            this.m_ckbxAveraging.BindingPropertyName = null;
            this.m_ckbxAveraging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ckbxAveraging.Location = new System.Drawing.Point(0, 3);
            this.m_ckbxAveraging.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_ckbxAveraging.Name = "m_ckbxAveraging";
            this.m_ckbxAveraging.Properties.Caption = "";
            this.m_ckbxAveraging.Size = new System.Drawing.Size(19, 19);
            this.m_ckbxAveraging.TabIndex = 0;
            // 
            // DmsXmsiModulePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.Controls.Add(this.m_tlpMain);
            this.Name = "DmsXmsiModulePane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(531, 397);
            this.m_tlpDescription.ResumeLayout(false);
            this.m_tlpDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtHostNameOrIpAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxNodeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxConnectionMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gbRedundancy)).EndInit();
            this.m_gbRedundancy.ResumeLayout(false);
            this.m_tblRedundancyMainLayout.ResumeLayout(false);
            this.m_tblRedundancyLeftLayout.ResumeLayout(false);
            this.m_tblRedundancyLeftLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbRedundancyEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxRedundancyPrimaryModule.Properties)).EndInit();
            this.m_tblProfibusPortBusAddress.ResumeLayout(false);
            this.m_tblProfibusPortBusAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProfibusPort1BusAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtProfibusPort0BusAddress.Properties)).EndInit();
            this.m_tlpAveraging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxAveraging.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ckbxAveraging.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    #endregion

    }
}
