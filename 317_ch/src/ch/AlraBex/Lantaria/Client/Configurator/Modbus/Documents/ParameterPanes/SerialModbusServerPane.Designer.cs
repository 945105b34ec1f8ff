using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Gridcontrol = DevExpress.XtraGrid.GridControl;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
    public class SerialModbusServerPane : ParameterBasePane
    {
        private readonly BindingList<ProcessingBlockInfo> m_processingBlockInfos;

        private IContainer components;
        private TableLayoutPanel m_tlpMainLeftPanel;
        private LantariaSpinBox m_txtUnitId;
        private LantariaTextBox m_txtName;
        private LabelControl m_lblUnitId;
        private LabelControl m_lblName;
        private LantariaEnabledDisabledBox m_edbState;
        private TableLayoutPanel m_tlpMainLayout;
        private GroupControl m_grpProcessingBlock;
        private Gridcontrol m_gridControlProcessingBlocks;
        private GridView m_gridViewProcessingBlocks;
        private GridColumn m_colProcessingBlockName;
        private GridColumn m_colUpdateRate;
        private GridColumn m_colRequestDataInBlock;
        private TableLayoutPanel m_tlpMainRightPanel;
        private LabelControl m_lblState;
        private LabelControl m_lblPort;
        private LabelControl m_lblParity;
        private LabelControl m_lblHandShake;
        private LabelControl m_lblBaudRate;
        private LabelControl m_lblStopBits;
        private LabelControl m_lblTransmissionMode;
        private LantariaMemoBox m_txtDescription;
        private LabelControl m_lblDescription;
        private TableLayoutPanel m_tlpDescription;
        private SplitterControl m_splitterDescription;
        private LantariaComboBox m_cbxPort;
        private LantariaComboBox m_cbxParity;
        private LantariaComboBox m_cbxHandShake;
        private LantariaComboBox m_cbxBaudRate;
        private LantariaComboBox m_cbxStopBits;
        private LantariaComboBox m_cbxEncoding;
        private LabelControl m_lblDataBits;
        private LantariaComboBox m_cbxDataBits;

        public SerialModbusServerPane()
        {
            InitializeComponent();

            // Port
            m_cbxPort.Initialize<string>(id => id.ToString());
            m_cbxPort.SetItems<string>(SerialPort.GetPortNames());

            // BaudRate
            m_cbxBaudRate.Initialize<int>(id => id.ToString());
            m_cbxBaudRate.SetItems<int>(SerialModbusServer.PossibleBaudRates);

            // DataBits
            m_cbxDataBits.Initialize<int>(id => id.ToString());
            m_cbxDataBits.SetItems<int>(SerialModbusServer.PossibleDataBits);

            // Encoding
            m_cbxEncoding.Initialize<SerialModbusEncoding>(id => id.ToLocalizedString());
            m_cbxEncoding.SetItems(Enum.GetValues(typeof(SerialModbusEncoding)).Cast<SerialModbusEncoding>());

            // HandShake
            m_cbxHandShake.Initialize<Handshake>(id => id.ToLocalizedString());
            m_cbxHandShake.SetItems(Enum.GetValues(typeof(Handshake)).Cast<Handshake>());

            // Parity
            m_cbxParity.Initialize<Parity>(id => id.ToLocalizedString());
            m_cbxParity.SetItems(Enum.GetValues(typeof(Parity)).Cast<Parity>());

            // StopBits
            m_cbxStopBits.Initialize<StopBits>(id => id.ToLocalizedString());
            m_cbxStopBits.SetItems(Enum.GetValues(typeof(StopBits)).Cast<StopBits>());

            m_processingBlockInfos = new BindingList<ProcessingBlockInfo>();
            m_gridControlProcessingBlocks.DataSource = m_processingBlockInfos;
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            var serialModbusServer = GetObject<SerialModbusServer>();
            foreach (var processingBlock in serialModbusServer.ProcessingBlocks.ActiveElements)
            {
                m_processingBlockInfos.Add(new ProcessingBlockInfo(processingBlock));
            }
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            m_processingBlockInfos.Clear();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, "Name");
            ControlsManager.RegisterControl(m_txtDescription, "Description");
            ControlsManager.RegisterControl(m_txtUnitId, "UnitId");
            ControlsManager.RegisterControl(m_edbState, "IsEnabled", new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Configurator });
            ControlsManager.RegisterControl(m_cbxBaudRate, "BaudRate");
            ControlsManager.RegisterControl(m_cbxEncoding, "Encoding");
            ControlsManager.RegisterControl(m_cbxHandShake, "HandShake");
            ControlsManager.RegisterControl(m_cbxParity, "Parity");
            ControlsManager.RegisterControl(m_cbxPort, "Port");
            ControlsManager.RegisterControl(m_cbxDataBits, "DataBits");
            ControlsManager.RegisterControl(m_cbxStopBits, "StopBits");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            m_tlpMainLeftPanel = new TableLayoutPanel();
            m_cbxHandShake = new LantariaComboBox();
            m_cbxParity = new LantariaComboBox();
            m_cbxPort = new LantariaComboBox();
            m_lblHandShake = new LabelControl();
            m_lblParity = new LabelControl();
            m_lblPort = new LabelControl();
            m_txtUnitId = new LantariaSpinBox(components);
            m_txtName = new LantariaTextBox();
            m_lblUnitId = new LabelControl();
            m_lblName = new LabelControl();
            m_edbState = new LantariaEnabledDisabledBox();
            m_lblState = new LabelControl();
            m_gridControlProcessingBlocks = new Gridcontrol();
            m_gridViewProcessingBlocks = new GridView();
            m_colProcessingBlockName = new GridColumn();
            m_colUpdateRate = new GridColumn();
            m_colRequestDataInBlock = new GridColumn();
            m_grpProcessingBlock = new GroupControl();
            m_tlpMainLayout = new TableLayoutPanel();
            m_tlpMainRightPanel = new TableLayoutPanel();
            m_cbxDataBits = new LantariaComboBox();
            m_lblDataBits = new LabelControl();
            m_cbxEncoding = new LantariaComboBox();
            m_cbxStopBits = new LantariaComboBox();
            m_cbxBaudRate = new LantariaComboBox();
            m_lblTransmissionMode = new LabelControl();
            m_lblStopBits = new LabelControl();
            m_lblBaudRate = new LabelControl();
            m_txtDescription = new LantariaMemoBox();
            m_lblDescription = new LabelControl();
            m_tlpDescription = new TableLayoutPanel();
            m_splitterDescription = new SplitterControl();
            m_tlpMainLeftPanel.SuspendLayout();
            ((ISupportInitialize)m_cbxHandShake.Properties).BeginInit();
            ((ISupportInitialize)m_cbxParity.Properties).BeginInit();
            ((ISupportInitialize)m_cbxPort.Properties).BeginInit();
            ((ISupportInitialize)m_txtUnitId.Properties).BeginInit();
            ((ISupportInitialize)m_txtName.Properties).BeginInit();
            ((ISupportInitialize)m_edbState.Properties).BeginInit();
            ((ISupportInitialize)m_gridControlProcessingBlocks).BeginInit();
            ((ISupportInitialize)m_gridViewProcessingBlocks).BeginInit();
            ((ISupportInitialize)m_grpProcessingBlock).BeginInit();
            m_grpProcessingBlock.SuspendLayout();
            m_tlpMainLayout.SuspendLayout();
            m_tlpMainRightPanel.SuspendLayout();
            ((ISupportInitialize)m_cbxDataBits.Properties).BeginInit();
            ((ISupportInitialize)m_cbxEncoding.Properties).BeginInit();
            ((ISupportInitialize)m_cbxStopBits.Properties).BeginInit();
            ((ISupportInitialize)m_cbxBaudRate.Properties).BeginInit();
            ((ISupportInitialize)m_txtDescription.Properties).BeginInit();
            m_tlpDescription.SuspendLayout();
            SuspendLayout();
            // 
            // m_tlpMainLeftPanel
            // 
            m_tlpMainLeftPanel.ColumnCount = 2;
            m_tlpMainLeftPanel.ColumnStyles.Add(new ColumnStyle());
            m_tlpMainLeftPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpMainLeftPanel.Controls.Add(m_cbxHandShake, 1, 3);
            m_tlpMainLeftPanel.Controls.Add(m_cbxParity, 1, 2);
            m_tlpMainLeftPanel.Controls.Add(m_cbxPort, 1, 1);
            m_tlpMainLeftPanel.Controls.Add(m_lblHandShake, 0, 3);
            m_tlpMainLeftPanel.Controls.Add(m_lblParity, 0, 2);
            m_tlpMainLeftPanel.Controls.Add(m_lblPort, 0, 1);
            m_tlpMainLeftPanel.Controls.Add(m_txtUnitId, 1, 4);
            m_tlpMainLeftPanel.Controls.Add(m_txtName, 1, 0);
            m_tlpMainLeftPanel.Controls.Add(m_lblUnitId, 0, 4);
            m_tlpMainLeftPanel.Controls.Add(m_lblName, 0, 0);
            m_tlpMainLeftPanel.Dock = DockStyle.Fill;
            m_tlpMainLeftPanel.Location = new System.Drawing.Point(0, 0);
            m_tlpMainLeftPanel.Margin = new Padding(0);
            m_tlpMainLeftPanel.Name = "m_tlpMainLeftPanel";
            m_tlpMainLeftPanel.RowCount = 5;
            m_tlpMainLeftPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainLeftPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMainLeftPanel.Size = new System.Drawing.Size(288, 120);
            m_tlpMainLeftPanel.TabIndex = 71;
            // 
            // m_cbxHandShake
            // 
            m_cbxHandShake.BindingPropertyName = null;
            m_cbxHandShake.Dock = DockStyle.Fill;
            m_cbxHandShake.Location = new System.Drawing.Point(69, 75);
            m_cbxHandShake.Margin = new Padding(2, 3, 3, 1);
            m_cbxHandShake.Name = "m_cbxHandShake";
            m_cbxHandShake.Properties.AutoComplete = false;
            m_cbxHandShake.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxHandShake.SelectedValue = null;
            m_cbxHandShake.Size = new System.Drawing.Size(216, 20);
            m_cbxHandShake.TabIndex = 34;
            // 
            // m_cbxParity
            // 
            m_cbxParity.BindingPropertyName = null;
            m_cbxParity.Dock = DockStyle.Fill;
            m_cbxParity.Location = new System.Drawing.Point(69, 51);
            m_cbxParity.Margin = new Padding(2, 3, 3, 1);
            m_cbxParity.Name = "m_cbxParity";
            m_cbxParity.Properties.AutoComplete = false;
            m_cbxParity.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxParity.SelectedValue = null;
            m_cbxParity.Size = new System.Drawing.Size(216, 20);
            m_cbxParity.TabIndex = 33;
            // 
            // m_cbxPort
            // 
            m_cbxPort.BindingPropertyName = null;
            m_cbxPort.Dock = DockStyle.Fill;
            m_cbxPort.Location = new System.Drawing.Point(69, 27);
            m_cbxPort.Margin = new Padding(2, 3, 3, 1);
            m_cbxPort.Name = "m_cbxPort";
            m_cbxPort.Properties.AutoComplete = false;
            m_cbxPort.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxPort.SelectedValue = null;
            m_cbxPort.Size = new System.Drawing.Size(216, 20);
            m_cbxPort.TabIndex = 32;
            // 
            // m_lblHandShake
            // 
            m_lblHandShake.Anchor = AnchorStyles.Left;
            m_lblHandShake.Location = new System.Drawing.Point(3, 77);
            m_lblHandShake.Name = "m_lblHandShake";
            m_lblHandShake.Size = new System.Drawing.Size(61, 13);
            m_lblHandShake.TabIndex = 26;
            m_lblHandShake.Text = "Handshake:";
            // 
            // m_lblParity
            // 
            m_lblParity.Anchor = AnchorStyles.Left;
            m_lblParity.Location = new System.Drawing.Point(3, 53);
            m_lblParity.Name = "m_lblParity";
            m_lblParity.Size = new System.Drawing.Size(32, 13);
            m_lblParity.TabIndex = 25;
            m_lblParity.Text = "Parity:";
            // 
            // m_lblPort
            // 
            m_lblPort.Anchor = AnchorStyles.Left;
            m_lblPort.Location = new System.Drawing.Point(3, 29);
            m_lblPort.Name = "m_lblPort";
            m_lblPort.Size = new System.Drawing.Size(24, 13);
            m_lblPort.TabIndex = 24;
            m_lblPort.Text = "Port:";
            // 
            // m_txtUnitId
            // 
            m_txtUnitId.BindingPropertyName = null;
            m_txtUnitId.Dock = DockStyle.Fill;
            m_txtUnitId.EditValue = 0m;
            m_txtUnitId.Location = new System.Drawing.Point(69, 99);
            m_txtUnitId.Margin = new Padding(2, 3, 3, 1);
            m_txtUnitId.Name = "m_txtUnitId";
            m_txtUnitId.Properties.Mask.EditMask = @"\d{1,3}";
            m_txtUnitId.Properties.Mask.MaskType = MaskType.RegEx;
            m_txtUnitId.Properties.MaxValue = 255m;
            m_txtUnitId.Size = new System.Drawing.Size(216, 20);
            m_txtUnitId.TabIndex = 23;
            // 
            // m_txtName
            // 
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = DockStyle.Fill;
            m_txtName.Location = new System.Drawing.Point(69, 3);
            m_txtName.Margin = new Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.Properties.AutoHeight = false;
            m_txtName.Size = new System.Drawing.Size(216, 20);
            m_txtName.TabIndex = 21;
            // 
            // m_lblUnitId
            // 
            m_lblUnitId.Anchor = AnchorStyles.Left;
            m_lblUnitId.Location = new System.Drawing.Point(3, 101);
            m_lblUnitId.Name = "m_lblUnitId";
            m_lblUnitId.Size = new System.Drawing.Size(37, 13);
            m_lblUnitId.TabIndex = 19;
            m_lblUnitId.Text = "Unit Id:";
            // 
            // m_lblName
            // 
            m_lblName.Anchor = AnchorStyles.Left;
            m_lblName.Location = new System.Drawing.Point(3, 5);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(31, 13);
            m_lblName.TabIndex = 17;
            m_lblName.Text = "Name:";
            // 
            // m_edbState
            // 
            m_edbState.BindingPropertyName = null;
            m_edbState.Dock = DockStyle.Fill;
            m_edbState.Location = new System.Drawing.Point(102, 3);
            m_edbState.Margin = new Padding(2, 3, 3, 1);
            m_edbState.Name = "m_edbState";
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_edbState.SelectedValue = null;
            m_edbState.Size = new System.Drawing.Size(183, 20);
            m_edbState.TabIndex = 20;
            // 
            // m_lblState
            // 
            m_lblState.Anchor = AnchorStyles.Left;
            m_lblState.Location = new System.Drawing.Point(3, 5);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(30, 13);
            m_lblState.TabIndex = 17;
            m_lblState.Text = "State:";
            // 
            // m_gridControlProcessingBlocks
            // 
            m_gridControlProcessingBlocks.Dock = DockStyle.Fill;
            m_gridControlProcessingBlocks.Location = new System.Drawing.Point(2, 21);
            m_gridControlProcessingBlocks.MainView = m_gridViewProcessingBlocks;
            m_gridControlProcessingBlocks.Name = "m_gridControlProcessingBlocks";
            m_gridControlProcessingBlocks.Size = new System.Drawing.Size(586, 184);
            m_gridControlProcessingBlocks.TabIndex = 0;
            m_gridControlProcessingBlocks.ViewCollection.AddRange(new BaseView[] { m_gridViewProcessingBlocks });
            // 
            // m_gridViewProcessingBlocks
            // 
            m_gridViewProcessingBlocks.Columns.AddRange(new GridColumn[] { m_colProcessingBlockName, m_colUpdateRate, m_colRequestDataInBlock });
            m_gridViewProcessingBlocks.GridControl = m_gridControlProcessingBlocks;
            m_gridViewProcessingBlocks.Name = "m_gridViewProcessingBlocks";
            m_gridViewProcessingBlocks.OptionsBehavior.Editable = false;
            m_gridViewProcessingBlocks.OptionsBehavior.ReadOnly = true;
            m_gridViewProcessingBlocks.OptionsView.ShowGroupPanel = false;
            m_gridViewProcessingBlocks.OptionsView.ShowIndicator = false;
            // 
            // m_colProcessingBlockName
            // 
            m_colProcessingBlockName.Caption = "Processing Block";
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
            m_grpProcessingBlock.Dock = DockStyle.Fill;
            m_grpProcessingBlock.Location = new System.Drawing.Point(3, 143);
            m_grpProcessingBlock.Margin = new Padding(3, 3, 3, 6);
            m_grpProcessingBlock.Name = "m_grpProcessingBlock";
            m_grpProcessingBlock.Size = new System.Drawing.Size(590, 207);
            m_grpProcessingBlock.TabIndex = 74;
            m_grpProcessingBlock.Text = "Processing Blocks";
            // 
            // m_tlpMainLayout
            // 
            m_tlpMainLayout.ColumnCount = 3;
            m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMainLayout.Controls.Add(m_grpProcessingBlock, 0, 2);
            m_tlpMainLayout.Controls.Add(m_tlpMainRightPanel, 2, 0);
            m_tlpMainLayout.Controls.Add(m_tlpMainLeftPanel, 0, 0);
            m_tlpMainLayout.Dock = DockStyle.Fill;
            m_tlpMainLayout.Location = new System.Drawing.Point(10, 10);
            m_tlpMainLayout.Name = "m_tlpMainLayout";
            m_tlpMainLayout.RowCount = 3;
            m_tlpMainLayout.RowStyles.Add(new RowStyle());
            m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpMainLayout.Size = new System.Drawing.Size(596, 356);
            m_tlpMainLayout.TabIndex = 26;
            // 
            // m_tlpMainRightPanel
            // 
            m_tlpMainRightPanel.ColumnCount = 2;
            m_tlpMainRightPanel.ColumnStyles.Add(new ColumnStyle());
            m_tlpMainRightPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpMainRightPanel.Controls.Add(m_cbxDataBits, 1, 4);
            m_tlpMainRightPanel.Controls.Add(m_lblDataBits, 0, 4);
            m_tlpMainRightPanel.Controls.Add(m_cbxEncoding, 1, 3);
            m_tlpMainRightPanel.Controls.Add(m_cbxStopBits, 1, 2);
            m_tlpMainRightPanel.Controls.Add(m_cbxBaudRate, 1, 1);
            m_tlpMainRightPanel.Controls.Add(m_lblTransmissionMode, 0, 3);
            m_tlpMainRightPanel.Controls.Add(m_lblStopBits, 0, 2);
            m_tlpMainRightPanel.Controls.Add(m_lblBaudRate, 0, 1);
            m_tlpMainRightPanel.Controls.Add(m_edbState, 1, 0);
            m_tlpMainRightPanel.Controls.Add(m_lblState, 0, 0);
            m_tlpMainRightPanel.Dock = DockStyle.Fill;
            m_tlpMainRightPanel.Location = new System.Drawing.Point(308, 0);
            m_tlpMainRightPanel.Margin = new Padding(0);
            m_tlpMainRightPanel.Name = "m_tlpMainRightPanel";
            m_tlpMainRightPanel.RowCount = 5;
            m_tlpMainRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpMainRightPanel.Size = new System.Drawing.Size(288, 120);
            m_tlpMainRightPanel.TabIndex = 72;
            // 
            // m_cbxDataBits
            // 
            m_cbxDataBits.BindingPropertyName = null;
            m_cbxDataBits.Dock = DockStyle.Fill;
            m_cbxDataBits.Location = new System.Drawing.Point(102, 99);
            m_cbxDataBits.Margin = new Padding(2, 3, 3, 1);
            m_cbxDataBits.Name = "m_cbxDataBits";
            m_cbxDataBits.Properties.AutoComplete = false;
            m_cbxDataBits.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxDataBits.SelectedValue = null;
            m_cbxDataBits.Size = new System.Drawing.Size(183, 20);
            m_cbxDataBits.TabIndex = 37;
            // 
            // m_lblDataBits
            // 
            m_lblDataBits.Anchor = AnchorStyles.Left;
            m_lblDataBits.Location = new System.Drawing.Point(3, 101);
            m_lblDataBits.Name = "m_lblDataBits";
            m_lblDataBits.Size = new System.Drawing.Size(47, 13);
            m_lblDataBits.TabIndex = 36;
            m_lblDataBits.Text = "Data Bits:";
            // 
            // m_cbxEncoding
            // 
            m_cbxEncoding.BindingPropertyName = null;
            m_cbxEncoding.Dock = DockStyle.Fill;
            m_cbxEncoding.Location = new System.Drawing.Point(102, 75);
            m_cbxEncoding.Margin = new Padding(2, 3, 3, 1);
            m_cbxEncoding.Name = "m_cbxEncoding";
            m_cbxEncoding.Properties.AutoComplete = false;
            m_cbxEncoding.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxEncoding.SelectedValue = null;
            m_cbxEncoding.Size = new System.Drawing.Size(183, 20);
            m_cbxEncoding.TabIndex = 35;
            // 
            // m_cbxStopBits
            // 
            m_cbxStopBits.BindingPropertyName = null;
            m_cbxStopBits.Dock = DockStyle.Fill;
            m_cbxStopBits.Location = new System.Drawing.Point(102, 51);
            m_cbxStopBits.Margin = new Padding(2, 3, 3, 1);
            m_cbxStopBits.Name = "m_cbxStopBits";
            m_cbxStopBits.Properties.AutoComplete = false;
            m_cbxStopBits.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxStopBits.SelectedValue = null;
            m_cbxStopBits.Size = new System.Drawing.Size(183, 20);
            m_cbxStopBits.TabIndex = 34;
            // 
            // m_cbxBaudRate
            // 
            m_cbxBaudRate.BindingPropertyName = null;
            m_cbxBaudRate.Dock = DockStyle.Fill;
            m_cbxBaudRate.Location = new System.Drawing.Point(102, 27);
            m_cbxBaudRate.Margin = new Padding(2, 3, 3, 1);
            m_cbxBaudRate.Name = "m_cbxBaudRate";
            m_cbxBaudRate.Properties.AutoComplete = false;
            m_cbxBaudRate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxBaudRate.SelectedValue = null;
            m_cbxBaudRate.Size = new System.Drawing.Size(183, 20);
            m_cbxBaudRate.TabIndex = 33;
            // 
            // m_lblTransmissionMode
            // 
            m_lblTransmissionMode.Anchor = AnchorStyles.Left;
            m_lblTransmissionMode.Location = new System.Drawing.Point(3, 77);
            m_lblTransmissionMode.Name = "m_lblTransmissionMode";
            m_lblTransmissionMode.Size = new System.Drawing.Size(94, 13);
            m_lblTransmissionMode.TabIndex = 27;
            m_lblTransmissionMode.Text = "Transmission Mode:";
            // 
            // m_lblStopBits
            // 
            m_lblStopBits.Anchor = AnchorStyles.Left;
            m_lblStopBits.Location = new System.Drawing.Point(3, 53);
            m_lblStopBits.Name = "m_lblStopBits";
            m_lblStopBits.Size = new System.Drawing.Size(46, 13);
            m_lblStopBits.TabIndex = 26;
            m_lblStopBits.Text = "Stop Bits:";
            // 
            // m_lblBaudRate
            // 
            m_lblBaudRate.Anchor = AnchorStyles.Left;
            m_lblBaudRate.Location = new System.Drawing.Point(3, 29);
            m_lblBaudRate.Name = "m_lblBaudRate";
            m_lblBaudRate.Size = new System.Drawing.Size(54, 13);
            m_lblBaudRate.TabIndex = 25;
            m_lblBaudRate.Text = "Baud Rate:";
            // 
            // m_txtDescription
            // 
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = DockStyle.Fill;
            m_txtDescription.Location = new System.Drawing.Point(2, 27);
            m_txtDescription.Margin = new Padding(2, 3, 3, 1);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.Size = new System.Drawing.Size(591, 102);
            m_txtDescription.TabIndex = 3;
            m_txtDescription.UseOptimizedRendering = true;
            // 
            // m_lblDescription
            // 
            m_lblDescription.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblDescription.Dock = DockStyle.Fill;
            m_lblDescription.Location = new System.Drawing.Point(3, 3);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(590, 18);
            m_lblDescription.TabIndex = 2;
            m_lblDescription.Text = "Description:";
            // 
            // m_tlpDescription
            // 
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = DockStyle.Bottom;
            m_tlpDescription.Location = new System.Drawing.Point(10, 366);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tlpDescription.Size = new System.Drawing.Size(596, 130);
            m_tlpDescription.TabIndex = 25;
            // 
            // m_splitterDescription
            // 
            m_splitterDescription.Dock = DockStyle.Bottom;
            m_splitterDescription.ImeMode = ImeMode.NoControl;
            m_splitterDescription.Location = new System.Drawing.Point(10, 361);
            m_splitterDescription.MinExtra = 200;
            m_splitterDescription.MinSize = 40;
            m_splitterDescription.Name = "m_splitterDescription";
            m_splitterDescription.Size = new System.Drawing.Size(596, 5);
            m_splitterDescription.TabIndex = 28;
            m_splitterDescription.TabStop = false;
            // 
            // SerialModbusServerPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpMainLayout);
            Controls.Add(m_tlpDescription);
            Name = "SerialModbusServerPane";
            Padding = new Padding(10);
            Size = new System.Drawing.Size(616, 506);
            m_tlpMainLeftPanel.ResumeLayout(false);
            m_tlpMainLeftPanel.PerformLayout();
            ((ISupportInitialize)m_cbxHandShake.Properties).EndInit();
            ((ISupportInitialize)m_cbxParity.Properties).EndInit();
            ((ISupportInitialize)m_cbxPort.Properties).EndInit();
            ((ISupportInitialize)m_txtUnitId.Properties).EndInit();
            ((ISupportInitialize)m_txtName.Properties).EndInit();
            ((ISupportInitialize)m_edbState.Properties).EndInit();
            ((ISupportInitialize)m_gridControlProcessingBlocks).EndInit();
            ((ISupportInitialize)m_gridViewProcessingBlocks).EndInit();
            ((ISupportInitialize)m_grpProcessingBlock).EndInit();
            m_grpProcessingBlock.ResumeLayout(false);
            m_tlpMainLayout.ResumeLayout(false);
            m_tlpMainRightPanel.ResumeLayout(false);
            m_tlpMainRightPanel.PerformLayout();
            ((ISupportInitialize)m_cbxDataBits.Properties).EndInit();
            ((ISupportInitialize)m_cbxEncoding.Properties).EndInit();
            ((ISupportInitialize)m_cbxStopBits.Properties).EndInit();
            ((ISupportInitialize)m_cbxBaudRate.Properties).EndInit();
            ((ISupportInitialize)m_txtDescription.Properties).EndInit();
            m_tlpDescription.ResumeLayout(false);
            ResumeLayout(false);
        }

        private class ProcessingBlockInfo
        {
            private readonly ModbusProcessingBlock m_processingBlock;

            public string ProcessingBlockName
            {
                get { return m_processingBlock.Name; }
            }

            public string UpdateRate
            {
                get { return m_processingBlock.UpdateRate.ToString(); }
            }

            public bool RequestDataInBlock
            {
                get { return m_processingBlock.RequestDataInBlock; }
            }

            public ProcessingBlockInfo(ModbusProcessingBlock processingBlock)
            {
                if (processingBlock == null)
                {
                    throw new System.ArgumentNullException(nameof(processingBlock));
                }

                m_processingBlock = processingBlock;
            }
        }
    }
}
