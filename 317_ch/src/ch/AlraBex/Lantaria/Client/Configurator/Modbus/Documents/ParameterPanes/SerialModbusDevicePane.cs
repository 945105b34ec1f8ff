/*
 * Shows and edits a serial Modbus device's settings. The constructor fills each combo box with its
 * choices: port names from the operating system, baud rates and data bits from
 * SerialModbusConnection, and every value of each enum. It also attaches a read-only grid to a
 * list. BindParameters fills that list with the device's active processing blocks, and
 * UnbindParameters empties it again. RegisterControls ties each editor to a property name, and
 * only the State control is given roles.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
    using SerialTransmissionMode = ch.AlraBex.Lantaria.Common.Configuration.Modbus.SerialTransmissionMode;

    public class SerialModbusDevicePane : ParameterBasePane
    {
        #region Private fields

        /// <summary>
        /// Rows for the processing-block grid. It is created once and kept for the pane's lifetime.
        /// Because it is a BindingList, adding rows on bind and clearing them on unbind update the
        /// grid without setting DataSource again.
        /// </summary>
        private readonly BindingList<ProcessingBlockInfo> _processingBlockInfos;

        #endregion

        #region Constructors

        public SerialModbusDevicePane()
        {
            // This must run first, because it creates the combo boxes and the grid that the lines
            // below configure.
            InitializeComponent();

            m_cbxPort.Initialize<string>(id => id.ToString());
            // The port list is read once, when the pane is built, so a port attached later appears
            // only in a newly built pane. On a machine with no serial ports the list is empty.
            m_cbxPort.SetItems(SerialPort.GetPortNames());
            m_cbxBaudRate.Initialize<int>(id => id.ToString());
            m_cbxBaudRate.SetItems(SerialModbusConnection.PossibleBaudRates);
            m_cbxDataBits.Initialize<int>(id => id.ToString());
            m_cbxDataBits.SetItems(SerialModbusConnection.PossibleDataBits);
            m_cbxEncoding.Initialize<SerialTransmissionMode>(id => id.ToLocalizedString());
            // Enum.GetValues lists every member, so a member added to an enum appears in its combo
            // box with no change here. Its display text comes from ToLocalizedString.
            m_cbxEncoding.SetItems(Enum.GetValues(typeof(SerialTransmissionMode)).Cast<SerialTransmissionMode>());
            m_cbxHandShake.Initialize<Handshake>(id => id.ToLocalizedString());
            m_cbxHandShake.SetItems(Enum.GetValues(typeof(Handshake)).Cast<Handshake>());
            m_cbxParity.Initialize<Parity>(id => id.ToLocalizedString());
            m_cbxParity.SetItems(Enum.GetValues(typeof(Parity)).Cast<Parity>());
            m_cbxStopBits.Initialize<StopBits>(id => id.ToLocalizedString());
            m_cbxStopBits.SetItems(Enum.GetValues(typeof(StopBits)).Cast<StopBits>());
            m_cbxMode.Initialize<ModbusDeviceMode>(id => id.ToLocalizedString());
            m_cbxMode.SetItems(Enum.GetValues(typeof(ModbusDeviceMode)).Cast<ModbusDeviceMode>());

            _processingBlockInfos = new BindingList<ProcessingBlockInfo>();

            // DataSource is set only here. Later changes to the list reach the grid through the
            // BindingList's change notifications.
            m_gridControlProcessingBlocks.DataSource = _processingBlockInfos;
        }
        #endregion

        #region Protected methods

        protected override void BindParameters()
        {
            base.BindParameters();

            // Only ActiveElements are listed. The list is not cleared in this method, so a second
            // bind without an unbind in between would show every block twice.
            foreach (
                var processingBlock in GetObject<ch.AlraBex.Lantaria.Configuration.Modbus.SerialModbusDevice>().ProcessingBlocks.ActiveElements)
            {
                _processingBlockInfos.Add(new ProcessingBlockInfo(processingBlock));
            }
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // Clearing empties the grid and drops the wrappers, which refer to the blocks of the
            // previously bound device.
            _processingBlockInfos.Clear();
        }

        protected override void RegisterControls()
        {
            // The string is the property name that the control edits. A misspelt name compiles
            // without error.
            base.ControlsManager.RegisterControl(m_txtName, "Name");
            base.ControlsManager.RegisterControl(m_txtDescription, "Description");
            base.ControlsManager.RegisterControl(m_txtUnitId, "UnitId");
            // State is the only control registered with roles, passing Admin and Installer to the
            // controls manager.
            base.ControlsManager.RegisterControl(m_edbState, "State", LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Installer);
            base.ControlsManager.RegisterControl(m_cbxBaudRate, "BaudRate");
            base.ControlsManager.RegisterControl(m_cbxEncoding, "Encoding");
            base.ControlsManager.RegisterControl(m_cbxHandShake, "HandShake");
            base.ControlsManager.RegisterControl(m_cbxParity, "Parity");
            base.ControlsManager.RegisterControl(m_cbxPort, "Port");
            base.ControlsManager.RegisterControl(m_cbxDataBits, "DataBits");
            base.ControlsManager.RegisterControl(m_cbxStopBits, "StopBits");
            base.ControlsManager.RegisterControl(m_cbxMode, "Mode");
        }

        #endregion

        #region Dispose support

        /// <summary>
        /// Disposes the designer's component container, then lets the base class dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialModbusDevicePane));
            m_tlpMainLeftPanel = new System.Windows.Forms.TableLayoutPanel();
            m_tlpMode = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlHelp = new DevExpress.XtraEditors.LabelControl();
            m_lblMode = new DevExpress.XtraEditors.LabelControl();
            m_cbxMode = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_cbxHandShake = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_cbxParity = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_cbxPort = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_txtUnitId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox(components);
            m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            m_lblName = new DevExpress.XtraEditors.LabelControl();
            m_lblUnitId = new DevExpress.XtraEditors.LabelControl();
            m_lblHandShake = new DevExpress.XtraEditors.LabelControl();
            m_lblParity = new DevExpress.XtraEditors.LabelControl();
            m_lblPort = new DevExpress.XtraEditors.LabelControl();
            m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            m_lblState = new DevExpress.XtraEditors.LabelControl();
            m_gridControlProcessingBlocks = new DevExpress.XtraGrid.GridControl();
            m_gridViewProcessingBlocks = new DevExpress.XtraGrid.Views.Grid.GridView();
            m_colProcessingBlockName = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colUpdateRate = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colRequestDataInBlock = new DevExpress.XtraGrid.Columns.GridColumn();
            m_grpProcessingBlock = new DevExpress.XtraEditors.GroupControl();
            m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            m_tlpMainRightPanel = new System.Windows.Forms.TableLayoutPanel();
            m_cbxDataBits = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_lblDataBits = new DevExpress.XtraEditors.LabelControl();
            m_cbxEncoding = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_cbxStopBits = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_cbxBaudRate = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            m_lblEncoding = new DevExpress.XtraEditors.LabelControl();
            m_lblStopBits = new DevExpress.XtraEditors.LabelControl();
            m_lblBaudRate = new DevExpress.XtraEditors.LabelControl();
            m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            m_tlpMainLeftPanel.SuspendLayout();
            m_tlpMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_cbxMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxHandShake.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxParity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_txtUnitId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_gridControlProcessingBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_gridViewProcessingBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_grpProcessingBlock)).BeginInit();
            m_grpProcessingBlock.SuspendLayout();
            m_tlpMainLayout.SuspendLayout();
            m_tlpMainRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_cbxDataBits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxStopBits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxBaudRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_txtDescription.Properties)).BeginInit();
            m_tlpDescription.SuspendLayout();
            SuspendLayout();
            //
            // m_tlpMainLeftPanel
            //
            m_tlpMainLeftPanel.AutoSize = true;
            m_tlpMainLeftPanel.ColumnCount = 2;
            m_tlpMainLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpMainLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainLeftPanel.Controls.Add(m_tlpMode, 0, 1);
            m_tlpMainLeftPanel.Controls.Add(m_cbxMode, 1, 1);
            m_tlpMainLeftPanel.Controls.Add(m_cbxHandShake, 1, 4);
            m_tlpMainLeftPanel.Controls.Add(m_cbxParity, 1, 3);
            m_tlpMainLeftPanel.Controls.Add(m_cbxPort, 1, 2);
            m_tlpMainLeftPanel.Controls.Add(m_txtUnitId, 1, 5);
            m_tlpMainLeftPanel.Controls.Add(m_txtName, 1, 0);
            m_tlpMainLeftPanel.Controls.Add(m_lblName, 0, 0);
            m_tlpMainLeftPanel.Controls.Add(m_lblUnitId, 0, 5);
            m_tlpMainLeftPanel.Controls.Add(m_lblHandShake, 0, 4);
            m_tlpMainLeftPanel.Controls.Add(m_lblParity, 0, 3);
            m_tlpMainLeftPanel.Controls.Add(m_lblPort, 0, 2);
            m_tlpMainLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainLeftPanel.Location = new System.Drawing.Point(0, 0);
            m_tlpMainLeftPanel.Margin = new System.Windows.Forms.Padding(0);
            m_tlpMainLeftPanel.Name = "m_tlpMainLeftPanel";
            m_tlpMainLeftPanel.RowCount = 6;
            m_tlpMainLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainLeftPanel.Size = new System.Drawing.Size(288, 144);
            m_tlpMainLeftPanel.TabIndex = 71;
            //
            // m_tlpMode
            //
            m_tlpMode.AutoSize = true;
            m_tlpMode.ColumnCount = 2;
            m_tlpMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMode.Controls.Add(m_labelControlHelp, 1, 0);
            m_tlpMode.Controls.Add(m_lblMode, 0, 0);
            m_tlpMode.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMode.Location = new System.Drawing.Point(0, 24);
            m_tlpMode.Margin = new System.Windows.Forms.Padding(0);
            m_tlpMode.Name = "m_tlpMode";
            m_tlpMode.RowCount = 1;
            m_tlpMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMode.Size = new System.Drawing.Size(67, 24);
            m_tlpMode.TabIndex = 36;
            //
            // m_labelControlHelp
            //
            m_labelControlHelp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlHelp.Appearance.Options.UseImage = true;
            m_labelControlHelp.ImageOptions.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Modbus.Properties.Resources.img_help;
            m_labelControlHelp.Location = new System.Drawing.Point(39, 3);
            m_labelControlHelp.MinimumSize = new System.Drawing.Size(20, 20);
            m_labelControlHelp.Name = "m_labelControlHelp";
            m_labelControlHelp.Size = new System.Drawing.Size(20, 20);
            m_labelControlHelp.TabIndex = 36;
            m_labelControlHelp.ToolTip = resources.GetString("m_labelControlHelp.ToolTip");
            //
            // m_lblMode
            //
            m_lblMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblMode.Location = new System.Drawing.Point(3, 5);
            m_lblMode.Name = "m_lblMode";
            m_lblMode.Size = new System.Drawing.Size(30, 13);
            m_lblMode.TabIndex = 26;
            m_lblMode.Text = "Mode:";
            //
            // m_cbxMode
            //
            m_cbxMode.BindingPropertyName = null;
            m_cbxMode.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxMode.Location = new System.Drawing.Point(69, 27);
            m_cbxMode.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxMode.Name = "m_cbxMode";
            m_cbxMode.Properties.AutoComplete = false;
            m_cbxMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxMode.SelectedValue = null;
            m_cbxMode.Size = new System.Drawing.Size(216, 20);
            m_cbxMode.TabIndex = 35;
            //
            // m_cbxHandShake
            //
            m_cbxHandShake.BindingPropertyName = null;
            m_cbxHandShake.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxHandShake.Location = new System.Drawing.Point(69, 99);
            m_cbxHandShake.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxHandShake.Name = "m_cbxHandShake";
            m_cbxHandShake.Properties.AutoComplete = false;
            m_cbxHandShake.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxHandShake.SelectedValue = null;
            m_cbxHandShake.Size = new System.Drawing.Size(216, 20);
            m_cbxHandShake.TabIndex = 34;
            //
            // m_cbxParity
            //
            m_cbxParity.BindingPropertyName = null;
            m_cbxParity.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxParity.Location = new System.Drawing.Point(69, 75);
            m_cbxParity.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxParity.Name = "m_cbxParity";
            m_cbxParity.Properties.AutoComplete = false;
            m_cbxParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxParity.SelectedValue = null;
            m_cbxParity.Size = new System.Drawing.Size(216, 20);
            m_cbxParity.TabIndex = 33;
            //
            // m_cbxPort
            //
            m_cbxPort.BindingPropertyName = null;
            m_cbxPort.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxPort.Location = new System.Drawing.Point(69, 51);
            m_cbxPort.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxPort.Name = "m_cbxPort";
            m_cbxPort.Properties.AutoComplete = false;
            m_cbxPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxPort.SelectedValue = null;
            m_cbxPort.Size = new System.Drawing.Size(216, 20);
            m_cbxPort.TabIndex = 32;
            //
            // m_txtUnitId
            //
            m_txtUnitId.BindingPropertyName = null;
            m_txtUnitId.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtUnitId.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            m_txtUnitId.Location = new System.Drawing.Point(69, 123);
            m_txtUnitId.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtUnitId.Name = "m_txtUnitId";
            m_txtUnitId.Properties.Mask.EditMask = "[0-9]{1,3}";
            m_txtUnitId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            m_txtUnitId.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            m_txtUnitId.Size = new System.Drawing.Size(216, 20);
            m_txtUnitId.TabIndex = 23;
            //
            // m_txtName
            //
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtName.Location = new System.Drawing.Point(69, 3);
            m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.Properties.AutoHeight = false;
            m_txtName.Size = new System.Drawing.Size(216, 20);
            m_txtName.TabIndex = 21;
            //
            // m_lblName
            //
            m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblName.Location = new System.Drawing.Point(3, 5);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(31, 13);
            m_lblName.TabIndex = 17;
            m_lblName.Text = "Name:";
            //
            // m_lblUnitId
            //
            m_lblUnitId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblUnitId.Location = new System.Drawing.Point(3, 125);
            m_lblUnitId.Name = "m_lblUnitId";
            m_lblUnitId.Size = new System.Drawing.Size(37, 13);
            m_lblUnitId.TabIndex = 19;
            m_lblUnitId.Text = "Unit Id:";
            //
            // m_lblHandShake
            //
            m_lblHandShake.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblHandShake.Location = new System.Drawing.Point(3, 101);
            m_lblHandShake.Name = "m_lblHandShake";
            m_lblHandShake.Size = new System.Drawing.Size(61, 13);
            m_lblHandShake.TabIndex = 26;
            m_lblHandShake.Text = "Hand shake:";
            //
            // m_lblParity
            //
            m_lblParity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblParity.Location = new System.Drawing.Point(3, 77);
            m_lblParity.Name = "m_lblParity";
            m_lblParity.Size = new System.Drawing.Size(32, 13);
            m_lblParity.TabIndex = 25;
            m_lblParity.Text = "Parity:";
            //
            // m_lblPort
            //
            m_lblPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblPort.Location = new System.Drawing.Point(3, 53);
            m_lblPort.Name = "m_lblPort";
            m_lblPort.Size = new System.Drawing.Size(24, 13);
            m_lblPort.TabIndex = 24;
            m_lblPort.Text = "Port:";
            //
            // m_edbState
            //
            m_edbState.BindingPropertyName = null;
            m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_edbState.Location = new System.Drawing.Point(62, 3);
            m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_edbState.Name = "m_edbState";
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_edbState.SelectedValue = null;
            m_edbState.Size = new System.Drawing.Size(223, 20);
            m_edbState.TabIndex = 20;
            //
            // m_lblState
            //
            m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblState.Location = new System.Drawing.Point(3, 5);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(30, 13);
            m_lblState.TabIndex = 17;
            m_lblState.Text = "State:";
            //
            // m_gridControlProcessingBlocks
            //
            m_gridControlProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            m_gridControlProcessingBlocks.Location = new System.Drawing.Point(2, 20);
            m_gridControlProcessingBlocks.MainView = m_gridViewProcessingBlocks;
            m_gridControlProcessingBlocks.Name = "m_gridControlProcessingBlocks";
            m_gridControlProcessingBlocks.Size = new System.Drawing.Size(586, 161);
            m_gridControlProcessingBlocks.TabIndex = 0;
            m_gridControlProcessingBlocks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            m_gridViewProcessingBlocks});
            //
            // m_gridViewProcessingBlocks
            //
            m_gridViewProcessingBlocks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            m_colProcessingBlockName,
            m_colUpdateRate,
            m_colRequestDataInBlock});
            m_gridViewProcessingBlocks.GridControl = m_gridControlProcessingBlocks;
            m_gridViewProcessingBlocks.Name = "m_gridViewProcessingBlocks";
            m_gridViewProcessingBlocks.OptionsBehavior.Editable = false;
            m_gridViewProcessingBlocks.OptionsBehavior.ReadOnly = true;
            m_gridViewProcessingBlocks.OptionsView.ShowGroupPanel = false;
            m_gridViewProcessingBlocks.OptionsView.ShowIndicator = false;
            //
            // m_colProcessingBlockName
            //
            m_colProcessingBlockName.Caption = "Name";
            m_colProcessingBlockName.FieldName = "ProcessingBlockName";
            m_colProcessingBlockName.Name = "m_colProcessingBlockName";
            m_colProcessingBlockName.Visible = true;
            m_colProcessingBlockName.VisibleIndex = 0;
            //
            // m_colUpdateRate
            //
            m_colUpdateRate.Caption = "Update Rate";
            m_colUpdateRate.FieldName = "UpdateRate";
            m_colUpdateRate.Name = "m_colUpdateRate";
            m_colUpdateRate.Visible = true;
            m_colUpdateRate.VisibleIndex = 1;
            //
            // m_colRequestDataInBlock
            //
            m_colRequestDataInBlock.Caption = "Request Data In Block";
            m_colRequestDataInBlock.FieldName = "RequestDataInBlock";
            m_colRequestDataInBlock.Name = "m_colRequestDataInBlock";
            m_colRequestDataInBlock.Visible = true;
            m_colRequestDataInBlock.VisibleIndex = 2;
            //
            // m_grpProcessingBlock
            //
            m_tlpMainLayout.SetColumnSpan(m_grpProcessingBlock, 3);
            m_grpProcessingBlock.Controls.Add(m_gridControlProcessingBlocks);
            m_grpProcessingBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpProcessingBlock.Location = new System.Drawing.Point(3, 167);
            m_grpProcessingBlock.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            m_grpProcessingBlock.Name = "m_grpProcessingBlock";
            m_grpProcessingBlock.Size = new System.Drawing.Size(590, 183);
            m_grpProcessingBlock.TabIndex = 74;
            m_grpProcessingBlock.Text = "Processing Blocks";
            //
            // m_tlpMainLayout
            //
            m_tlpMainLayout.ColumnCount = 3;
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMainLayout.Controls.Add(m_grpProcessingBlock, 0, 2);
            m_tlpMainLayout.Controls.Add(m_tlpMainRightPanel, 2, 0);
            m_tlpMainLayout.Controls.Add(m_tlpMainLeftPanel, 0, 0);
            m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainLayout.Location = new System.Drawing.Point(10, 10);
            m_tlpMainLayout.Name = "m_tlpMainLayout";
            m_tlpMainLayout.RowCount = 3;
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainLayout.Size = new System.Drawing.Size(596, 356);
            m_tlpMainLayout.TabIndex = 26;
            //
            // m_tlpMainRightPanel
            //
            m_tlpMainRightPanel.AutoSize = true;
            m_tlpMainRightPanel.ColumnCount = 2;
            m_tlpMainRightPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpMainRightPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainRightPanel.Controls.Add(m_cbxDataBits, 1, 4);
            m_tlpMainRightPanel.Controls.Add(m_lblDataBits, 0, 4);
            m_tlpMainRightPanel.Controls.Add(m_cbxEncoding, 1, 3);
            m_tlpMainRightPanel.Controls.Add(m_cbxStopBits, 1, 2);
            m_tlpMainRightPanel.Controls.Add(m_cbxBaudRate, 1, 1);
            m_tlpMainRightPanel.Controls.Add(m_lblEncoding, 0, 3);
            m_tlpMainRightPanel.Controls.Add(m_lblStopBits, 0, 2);
            m_tlpMainRightPanel.Controls.Add(m_lblBaudRate, 0, 1);
            m_tlpMainRightPanel.Controls.Add(m_edbState, 1, 0);
            m_tlpMainRightPanel.Controls.Add(m_lblState, 0, 0);
            m_tlpMainRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainRightPanel.Location = new System.Drawing.Point(308, 0);
            m_tlpMainRightPanel.Margin = new System.Windows.Forms.Padding(0);
            m_tlpMainRightPanel.Name = "m_tlpMainRightPanel";
            m_tlpMainRightPanel.RowCount = 6;
            m_tlpMainRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMainRightPanel.Size = new System.Drawing.Size(288, 144);
            m_tlpMainRightPanel.TabIndex = 72;
            //
            // m_cbxDataBits
            //
            m_cbxDataBits.BindingPropertyName = null;
            m_cbxDataBits.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxDataBits.Location = new System.Drawing.Point(62, 99);
            m_cbxDataBits.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxDataBits.Name = "m_cbxDataBits";
            m_cbxDataBits.Properties.AutoComplete = false;
            m_cbxDataBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxDataBits.SelectedValue = null;
            m_cbxDataBits.Size = new System.Drawing.Size(223, 20);
            m_cbxDataBits.TabIndex = 37;
            //
            // m_lblDataBits
            //
            m_lblDataBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblDataBits.Location = new System.Drawing.Point(3, 101);
            m_lblDataBits.Name = "m_lblDataBits";
            m_lblDataBits.Size = new System.Drawing.Size(47, 13);
            m_lblDataBits.TabIndex = 36;
            m_lblDataBits.Text = "Data bits:";
            //
            // m_cbxEncoding
            //
            m_cbxEncoding.BindingPropertyName = null;
            m_cbxEncoding.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxEncoding.Location = new System.Drawing.Point(62, 75);
            m_cbxEncoding.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxEncoding.Name = "m_cbxEncoding";
            m_cbxEncoding.Properties.AutoComplete = false;
            m_cbxEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxEncoding.SelectedValue = null;
            m_cbxEncoding.Size = new System.Drawing.Size(223, 20);
            m_cbxEncoding.TabIndex = 35;
            //
            // m_cbxStopBits
            //
            m_cbxStopBits.BindingPropertyName = null;
            m_cbxStopBits.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxStopBits.Location = new System.Drawing.Point(62, 51);
            m_cbxStopBits.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxStopBits.Name = "m_cbxStopBits";
            m_cbxStopBits.Properties.AutoComplete = false;
            m_cbxStopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxStopBits.SelectedValue = null;
            m_cbxStopBits.Size = new System.Drawing.Size(223, 20);
            m_cbxStopBits.TabIndex = 34;
            //
            // m_cbxBaudRate
            //
            m_cbxBaudRate.BindingPropertyName = null;
            m_cbxBaudRate.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxBaudRate.Location = new System.Drawing.Point(62, 27);
            m_cbxBaudRate.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxBaudRate.Name = "m_cbxBaudRate";
            m_cbxBaudRate.Properties.AutoComplete = false;
            m_cbxBaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_cbxBaudRate.SelectedValue = null;
            m_cbxBaudRate.Size = new System.Drawing.Size(223, 20);
            m_cbxBaudRate.TabIndex = 33;
            //
            // m_lblEncoding
            //
            m_lblEncoding.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblEncoding.Location = new System.Drawing.Point(3, 77);
            m_lblEncoding.Name = "m_lblEncoding";
            m_lblEncoding.Size = new System.Drawing.Size(47, 13);
            m_lblEncoding.TabIndex = 27;
            m_lblEncoding.Text = "Encoding:";
            //
            // m_lblStopBits
            //
            m_lblStopBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblStopBits.Location = new System.Drawing.Point(3, 53);
            m_lblStopBits.Name = "m_lblStopBits";
            m_lblStopBits.Size = new System.Drawing.Size(46, 13);
            m_lblStopBits.TabIndex = 26;
            m_lblStopBits.Text = "Stop bits:";
            //
            // m_lblBaudRate
            //
            m_lblBaudRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_lblBaudRate.Location = new System.Drawing.Point(3, 29);
            m_lblBaudRate.Name = "m_lblBaudRate";
            m_lblBaudRate.Size = new System.Drawing.Size(54, 13);
            m_lblBaudRate.TabIndex = 25;
            m_lblBaudRate.Text = "Baud rate:";
            //
            // m_txtDescription
            //
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtDescription.Location = new System.Drawing.Point(2, 27);
            m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.Size = new System.Drawing.Size(591, 102);
            m_txtDescription.TabIndex = 3;
            //
            // m_lblDescription
            //
            m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblDescription.Location = new System.Drawing.Point(3, 3);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(590, 18);
            m_lblDescription.TabIndex = 2;
            m_lblDescription.Text = "Description";
            //
            // m_tlpDescription
            //
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_tlpDescription.Location = new System.Drawing.Point(10, 366);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpDescription.Size = new System.Drawing.Size(596, 130);
            m_tlpDescription.TabIndex = 25;
            //
            // m_splitterDescription
            //
            m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_splitterDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_splitterDescription.Location = new System.Drawing.Point(10, 361);
            m_splitterDescription.MinExtra = 200;
            m_splitterDescription.MinSize = 40;
            m_splitterDescription.Name = "m_splitterDescription";
            m_splitterDescription.Size = new System.Drawing.Size(596, 5);
            m_splitterDescription.TabIndex = 28;
            m_splitterDescription.TabStop = false;
            //
            // SerialModbusDevicePane
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpMainLayout);
            Controls.Add(m_tlpDescription);
            Name = "SerialModbusDevicePane";
            Padding = new System.Windows.Forms.Padding(10);
            Size = new System.Drawing.Size(616, 506);
            m_tlpMainLeftPanel.ResumeLayout(false);
            m_tlpMainLeftPanel.PerformLayout();
            m_tlpMode.ResumeLayout(false);
            m_tlpMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_cbxMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxHandShake.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxParity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_txtUnitId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_gridControlProcessingBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_gridViewProcessingBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_grpProcessingBlock)).EndInit();
            m_grpProcessingBlock.ResumeLayout(false);
            m_tlpMainLayout.ResumeLayout(false);
            m_tlpMainLayout.PerformLayout();
            m_tlpMainRightPanel.ResumeLayout(false);
            m_tlpMainRightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_cbxDataBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxStopBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_cbxBaudRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_txtDescription.Properties)).EndInit();
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            ResumeLayout(false);
        }
        /// <summary>
        /// m_txtUnitId is constructed with this container, so disposing the container also disposes
        /// the spin box.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLeftPanel;
        /// <summary>
        /// The designer limits the unit id to one to three digits by regular expression, with a
        /// maximum of 255 and a starting value of 0. For example, "300" passes the mask but exceeds
        /// MaxValue.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox m_txtUnitId;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private DevExpress.XtraEditors.LabelControl m_lblUnitId;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        private DevExpress.XtraEditors.GroupControl m_grpProcessingBlock;
        private DevExpress.XtraGrid.GridControl m_gridControlProcessingBlocks;
        /// <summary>
        /// The view is set both non-editable and read-only, so the grid only displays the wrapped
        /// blocks.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewProcessingBlocks;
        private DevExpress.XtraGrid.Columns.GridColumn m_colProcessingBlockName;
        private DevExpress.XtraGrid.Columns.GridColumn m_colUpdateRate;
        private DevExpress.XtraGrid.Columns.GridColumn m_colRequestDataInBlock;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainRightPanel;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private DevExpress.XtraEditors.LabelControl m_lblPort;
        private DevExpress.XtraEditors.LabelControl m_lblParity;
        private DevExpress.XtraEditors.LabelControl m_lblHandShake;
        private DevExpress.XtraEditors.LabelControl m_lblBaudRate;
        private DevExpress.XtraEditors.LabelControl m_lblStopBits;
        private DevExpress.XtraEditors.LabelControl m_lblEncoding;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxPort;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxParity;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxHandShake;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxBaudRate;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxStopBits;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxEncoding;
        private DevExpress.XtraEditors.LabelControl m_lblDataBits;
        private Controls.ComboBox.LantariaComboBox m_cbxDataBits;
        private Controls.ComboBox.LantariaComboBox m_cbxMode;
        private System.Windows.Forms.TableLayoutPanel m_tlpMode;
        private DevExpress.XtraEditors.LabelControl m_labelControlHelp;
        private DevExpress.XtraEditors.LabelControl m_lblMode;
        #endregion

        /// <summary>
        /// Data container to be used in the grid
        /// </summary>
        private class ProcessingBlockInfo
        {
            #region Private fields

            /// <summary>
            /// The properties below read straight through to this block on every access, so the
            /// grid shows whatever values the block holds at the moment the grid reads them.
            /// </summary>
            private readonly ModbusProcessingBlock _processingBlock;

            #endregion

            public string ProcessingBlockName
            {
                get { return _processingBlock.Name; }
            }

            /// <summary>
            /// The update rate is handed to the grid as text from ToString, not as a number.
            /// </summary>
            public string UpdateRate
            {
                get { return _processingBlock.UpdateRate.ToString(); }
            }

            public bool RequestDataInBlock
            {
                get { return _processingBlock.RequestDataInBlock; }
            }

            /// <summary>
            /// Rejecting null here means none of the getters above can dereference a null block.
            /// </summary>
            public ProcessingBlockInfo(ModbusProcessingBlock processingBlock)
            {
                if (processingBlock == null)
                {
                    throw new ArgumentNullException("processingBlock");
                }
                _processingBlock = processingBlock;
            }
        }
    }
}
