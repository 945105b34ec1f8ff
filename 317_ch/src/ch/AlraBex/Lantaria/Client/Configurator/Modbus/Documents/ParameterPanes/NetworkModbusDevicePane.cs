/*
 * Edits one network Modbus device. The constructor wires the processing-block grid, the mode combo
 * and the timeout units. BindParameters fills the grid from the device's active processing blocks
 * and subscribes to the slave network interface so the link label follows its changes;
 * UnbindParameters clears the grid and drops that subscription. RegisterControls attaches the
 * editors and a mode listener that swaps between the master layout (network interface link) and
 * the slave layout (primary and fallback connections, read/write timeout). The test buttons open a
 * short TCP connection and report whether it succeeded.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Properties;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Modbus;
using Modbus.Device;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
    public partial class NetworkModbusDevicePane : ParameterBasePane
    {
        /// <summary>
        /// Grid rows for the processing blocks. Because it is the grid's DataSource, Add and Clear
        /// show in the grid at once; it is filled in BindParameters and emptied in
        /// UnbindParameters.
        /// </summary>
        private readonly BindingList<ProcessingBlockInfo> _processingBlockInfos;
        /// <summary>
        /// One shared array gives both the duration box and its binding adapter the same unit
        /// choices, so a converted value is always in a unit the box can show.
        /// </summary>
        private static readonly DurationUnit[] _usedDurationUnits = new DurationUnit[] { DurationUnit.Millisecond, DurationUnit.Second, DurationUnit.Minute };

        #region	CTors

        public NetworkModbusDevicePane()
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            _processingBlockInfos = new BindingList<ProcessingBlockInfo>();
            // The list is bound once here and refilled on each bind, so the grid never needs a new
            // data source.
            m_gridControlProcessingBlocks.DataSource = _processingBlockInfos;

            // Items show their localized names but keep the enum value, which the binding listener
            // for the mode later receives.
            m_cbxMode.Initialize<ModbusDeviceMode>(id => id.ToLocalizedString());
            // Every defined ModbusDeviceMode becomes an item, so a new enum member shows up here
            // but throws NotSupportedException in OnModbusDeviceModeChanged until a case is added.
            m_cbxMode.SetItems(Enum.GetValues(typeof(ModbusDeviceMode)).Cast<ModbusDeviceMode>());

            // Timeout values pass through this adapter, which converts between TimeSpan and the
            // units above.
            var durationBindingAdapter = new TimeSpanBindingAdapter(_usedDurationUnits);
            m_dbxReadWriteTimeout.Properties.AvailableUnits = _usedDurationUnits;
            m_dbxReadWriteTimeout.BindingAdapter = durationBindingAdapter;
        }

        #endregion CTors

        #region	Base Class Overrides

        protected override void BindParameters()
        {
            base.BindParameters();

            // The bound object must be a NetworkModbusDevice.
            var networkModbusDevice = GetObject<NetworkModbusDevice>();

            // Only ActiveElements are listed; any other blocks never reach the grid.
            foreach (ModbusProcessingBlock processingBlock in networkModbusDevice.ProcessingBlocks.ActiveElements)
            {
                _processingBlockInfos.Add(new ProcessingBlockInfo(processingBlock));
            }

            // Field must be set before UpdateNetworkInterfaceLinkText and before the link can be
            // clicked, as both read it without a null check.
            _interfaceAdapter = new ModbusNetworkInterfaceAdapter(networkModbusDevice.SlaveNetworkInterface);
            _slaveNetworkInterface = networkModbusDevice.SlaveNetworkInterface;
            // Keeps a reference so UnbindParameters can remove exactly this handler.
            _slaveNetworkInterface.PropertyChanged += OnNetworkModbusInterfacePropertyChanged;
            UpdateNetworkInterfaceLinkText();
        }

        /// <summary>
        /// Clearing the list empties the grid; the null check makes a call without a prior bind
        /// harmless.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            _processingBlockInfos.Clear();

            if (_slaveNetworkInterface != null)
            {
                _slaveNetworkInterface.PropertyChanged -= OnNetworkModbusInterfacePropertyChanged;
                _slaveNetworkInterface = null;
            }
        }

        /// <summary>
        /// Each editor is tied to a binding key. The two state boxes also receive the roles Any and
        /// Configurator.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, StringTable.Get(0x9E99));
            ControlsManager.RegisterControl(m_txtDescription, StringTable.Get(0x0179));
            ControlsManager.RegisterControl(m_txtUnitId, StringTable.Get(0x0301));
            ControlsManager.RegisterControl(m_edbState, StringTable.Get(0x0304), new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Configurator });
            ControlsManager.RegisterControl(_edbFallbackConnectionState, StringTable.Get(0x0279), new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Configurator });
            ControlsManager.RegisterControl(_txtPrimaryConnectionIpAddressOrHostName, StringTable.Get(0x0271));
            ControlsManager.RegisterControl(_txtPrimaryConnectionPort, StringTable.Get(0x0264));
            ControlsManager.RegisterControl(_txtFallbackConnectionIpAddressOrHostName, StringTable.Get(0x0286));
            ControlsManager.RegisterControl(_txtFallbackConnectionPort, StringTable.Get(0x0283));
            ControlsManager.RegisterControl(m_dbxReadWriteTimeout, StringTable.Get(0x0300));
            ControlsManager.RegisterControl(m_cbxMode, StringTable.Get(0x0313));
            // Uses the same key as the mode combo, so each mode value bound through that key calls
            // OnModbusDeviceModeChanged.
            ControlsManager.RegisterBindingConsumer(new BindingListener<ModbusDeviceMode>(OnModbusDeviceModeChanged), StringTable.Get(0x0313));
        }

        #endregion Base Class Overrides

        #region	Event Handling

        private void OnPrimaryConnectionTestClick(object sender, EventArgs e)
        {
            // The decimal spin value is cast to int; the designer caps it at 65535, so the cast
            // does not overflow.
            TestConnection(_txtPrimaryConnectionIpAddressOrHostName.Text, (int)_txtPrimaryConnectionPort.Value);
        }

        private void OnFallbackConnectionTestClick(object sender, EventArgs e)
        {
            TestConnection(_txtFallbackConnectionIpAddressOrHostName.Text, (int)_txtFallbackConnectionPort.Value);
        }

        /// <summary>
        /// The TcpClient constructor connects synchronously on the UI thread, so the pane blocks
        /// until the connect succeeds or fails. Both the client and the Modbus master are disposed
        /// right after the message, so the connection only proves reachability. Any exception,
        /// whether from name resolution, a refused connection or a bad port, shows the same failure
        /// message.
        /// </summary>
        private void TestConnection(string ipAddressOrHostName, int port)
        {
            try
            {
                using (TcpClient client = new TcpClient(ipAddressOrHostName, port))
                using (ModbusIpMaster.CreateIp(client))
                {
                    LantariaMessageBox.ShowInformation(this,
                                            Properties.Resources.TestModbusServerConnection_MessageBox_Title,
                                            Properties.Resources.TestModbusServerConnection_MessageBox_Message_Succeeded);
                }
            }
            catch (Exception)
            {
                LantariaMessageBox.ShowInformation(this,
                                            Properties.Resources.TestModbusServerConnection_MessageBox_Title,
                                            Properties.Resources.TestModbusServerConnection_MessageBox_Message_Failed);
            }
        }

        /// <summary>
        /// Master hides the read/write timeout row and both connection groups and shows the network
        /// interface row; Slave does the reverse. The left panel's row 2 height is set twice in
        /// each case, and the later value wins: 24 for Master, 0 for Slave. An unknown mode throws
        /// NotSupportedException, which is caught here and shown as an unhandled error.
        /// </summary>
        private void OnModbusDeviceModeChanged(ModbusDeviceMode mode)
        {
            try
            {
                switch (mode)
                {
                    case ModbusDeviceMode.Master:
                        m_tlpMainLeftPanel.RowStyles[2].Height = 0;
                        m_tlpMainRightPanel.RowStyles[2].Height = 0;
                        m_tlpMainRightPanel.RowStyles[2].Height = 0;

                        m_lblReadWriteTimeout.Visible = false;
                        m_dbxReadWriteTimeout.Visible = false;

                        _lblPrimaryConnectionIpOrHostname.Visible = false;
                        _txtPrimaryConnectionIpAddressOrHostName.Visible = false;
                        _lblPrimaryConnectionPort.Visible = false;
                        _txtPrimaryConnectionPort.Visible = false;
                        m_btnPrimaryConnectionTest.Visible = false;
                        _grpPrimaryConnection.Visible = false;

                        _grpFallbackConnection.Visible = false;
                        _lblFallbackConnectionIpOrHostname.Visible = false;
                        _txtFallbackConnectionIpAddressOrHostName.Visible = false;
                        _lblFallbackConnectionPort.Visible = false;
                        _txtFallbackConnectionPort.Visible = false;
                        m_btnFallbackConnectionTest.Visible = false;

                        m_tlpMainLeftPanel.RowStyles[2].Height = 24;

                        m_labelNetworkInterface.Visible = true;
                        m_lantariaLinkLabelNetworkInterface.Visible = true;

                        break;
                    case ModbusDeviceMode.Slave:
                        m_tlpMainLeftPanel.RowStyles[2].Height = 24;
                        m_tlpMainRightPanel.RowStyles[2].Height = 24;
                        m_tlpMainRightPanel.RowStyles[2].Height = 24;

                        m_lblReadWriteTimeout.Visible = true;
                        m_dbxReadWriteTimeout.Visible = true;

                        _lblPrimaryConnectionIpOrHostname.Visible = true;
                        _txtPrimaryConnectionIpAddressOrHostName.Visible = true;
                        _lblPrimaryConnectionPort.Visible = true;
                        _txtPrimaryConnectionPort.Visible = true;
                        m_btnPrimaryConnectionTest.Visible = true;
                        _grpPrimaryConnection.Visible = true;

                        _grpFallbackConnection.Visible = true;
                        _lblFallbackConnectionIpOrHostname.Visible = true;
                        _txtFallbackConnectionIpAddressOrHostName.Visible = true;
                        _lblFallbackConnectionPort.Visible = true;
                        _txtFallbackConnectionPort.Visible = true;
                        m_btnFallbackConnectionTest.Visible = true;

                        m_tlpMainLeftPanel.RowStyles[2].Height = 0;

                        m_labelNetworkInterface.Visible = false;
                        m_lantariaLinkLabelNetworkInterface.Visible = false;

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

        #endregion Event Handling

        /// <summary>
        /// The dialog edits through the adapter, whose setters write straight to the interface.
        /// Only on OK is the link text refreshed and the pane marked as changed.
        /// </summary>
        void OnLinkLabelOutputInterfaceClick(object sender, EventArgs e)
        {
            if (new NetworkInterfaceDialog(_interfaceAdapter).ShowDialog() == DialogResult.OK)
            {
                m_lantariaLinkLabelNetworkInterface.Text = _interfaceAdapter.ToString();
                Helper.HasChanges = true;
            }
        }

        /// <summary>
        /// Events for other property names are ignored, so only the watched property refreshes the
        /// link text.
        /// </summary>
        private void OnNetworkModbusInterfacePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == StringTable.Get(0x3BE8))
            {
                UpdateNetworkInterfaceLinkText();
            }
        }

        /// <summary>
        /// Throws if called before BindParameters has created the adapter.
        /// </summary>
        private void UpdateNetworkInterfaceLinkText()
        {
            m_lantariaLinkLabelNetworkInterface.Text = _interfaceAdapter.ToString();
        }

        #region	Fields

        /// <summary>
        /// Created in BindParameters and kept after unbind until the next bind replaces it.
        /// </summary>
        private ModbusNetworkInterfaceAdapter _interfaceAdapter;
        /// <summary>
        /// Non-null only between BindParameters and UnbindParameters; it marks whether a
        /// PropertyChanged handler is attached.
        /// </summary>
        private NetworkModbusInterface _slaveNetworkInterface;

        #endregion Fields

        #region	Types

        /// <summary>
        /// Read-only row for the grid, which reads these public properties by column FieldName.
        /// Each getter reads the block live, so a refresh shows current values. UpdateRate is
        /// turned into a string, so that column sorts as text.
        /// </summary>
        private class ProcessingBlockInfo
        {
            private readonly ModbusProcessingBlock _processingBlock;

            public string ProcessingBlockName
            {
                get
                {
                    return _processingBlock.Name;
                }
            }

            public string UpdateRate
            {
                get
                {
                    return _processingBlock.UpdateRate.ToString();
                }
            }

            public bool RequestDataInBlock
            {
                get
                {
                    return _processingBlock.RequestDataInBlock;
                }
            }

            public ProcessingBlockInfo(ModbusProcessingBlock processingBlock)
            {
                // Rejects a null block up front, so the getters can read it without checks.
                _processingBlock = processingBlock ?? throw new ArgumentNullException(StringTable.Get(0x219E));
            }
        }

        /// <summary>
        /// Passes every Port, Address and UsedProtocol get and set straight to the wrapped
        /// NetworkModbusInterface and keeps no copy, so dialog edits land directly on the
        /// configuration object.
        /// </summary>
        private class ModbusNetworkInterfaceAdapter : NetworkInterfaceAdapter
        {
            private readonly NetworkModbusInterface _networkModbusInterface;

            public override int Port
            {
                get
                {
                    return _networkModbusInterface.Port;
                }
                set
                {
                    _networkModbusInterface.Port = value;
                }
            }

            public override IPAddress Address
            {
                get
                {
                    return _networkModbusInterface.Address;
                }
                set
                {
                    _networkModbusInterface.Address = value;
                }
            }

            public override ProtocolType UsedProtocol
            {
                get
                {
                    return _networkModbusInterface.UsedProtocol;
                }
                set
                {
                    _networkModbusInterface.UsedProtocol = value;
                }
            }

            /// <summary>
            /// The interface is stored as given; a null one fails only at the first property
            /// access.
            /// </summary>
            public ModbusNetworkInterfaceAdapter(NetworkModbusInterface networkModbusInterface)
            {
                _networkModbusInterface = networkModbusInterface;
            }
        }

        #endregion Types
    }
}
