using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.Label;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
    partial class NetworkModbusDevicePane
    {
        #region	Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override
            void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NetworkModbusDevicePane));
            m_txtDescription = new LantariaMemoBox();
            m_lblDescription = new LabelControl();
            m_tlpDescription = new TableLayoutPanel();
            m_tlpMainLayout = new TableLayoutPanel();
            _grpPrimaryConnection = new GroupControl();
            tableLayoutPanel2 = new TableLayoutPanel();
            _tblPrimaryConnectionPort = new TableLayoutPanel();
            _txtPrimaryConnectionPort = new LantariaSpinBox(components);
            _lblPrimaryConnectionPort = new LabelControl();
            _tblPrimaryConnectionHostname = new TableLayoutPanel();
            _txtPrimaryConnectionIpAddressOrHostName = new LantariaTextBox();
            _lblPrimaryConnectionIpOrHostname = new LabelControl();
            m_btnPrimaryConnectionTest = new SimpleButton();
            _grpFallbackConnection = new GroupControl();
            _tblFallbackConnection = new TableLayoutPanel();
            _tblFallbackConnectionState = new TableLayoutPanel();
            _edbFallbackConnectionState = new LantariaEnabledDisabledBox();
            _lblFallbackConnectionState = new LabelControl();
            _tblFallbackConnectionPort = new TableLayoutPanel();
            _txtFallbackConnectionPort = new LantariaSpinBox(components);
            _lblFallbackConnectionPort = new LabelControl();
            _tblFallbackConnectionHostname = new TableLayoutPanel();
            _txtFallbackConnectionIpAddressOrHostName = new LantariaTextBox();
            _lblFallbackConnectionIpOrHostname = new LabelControl();
            m_btnFallbackConnectionTest = new SimpleButton();
            m_grpProcessingBlock = new GroupControl();
            m_gridControlProcessingBlocks = new GridControl();
            m_gridViewProcessingBlocks = new GridView();
            m_colProcessingBlockName = new GridColumn();
            m_colUpdateRate = new GridColumn();
            m_colRequestDataInBlock = new GridColumn();
            m_tlpMainRightPanel = new TableLayoutPanel();
            m_dbxReadWriteTimeout = new LantariaDurationBox();
            m_txtUnitId = new LantariaSpinBox(components);
            m_edbState = new LantariaEnabledDisabledBox();
            m_lblReadWriteTimeout = new LabelControl();
            m_lblUnitId = new LabelControl();
            m_lblState = new LabelControl();
            m_tlpMainLeftPanel = new TableLayoutPanel();
            m_tlpMode = new TableLayoutPanel();
            m_labelControlHelp = new LabelControl();
            m_lblMode = new LabelControl();
            m_cbxMode = new LantariaComboBox();
            m_labelNetworkInterface = new LabelControl();
            m_lantariaLinkLabelNetworkInterface = new LantariaLinkLabel();
            m_txtName = new LantariaTextBox();
            m_lblName = new LabelControl();
            m_splitterDescription = new SplitterControl();
            ((ISupportInitialize)m_txtDescription.Properties).BeginInit();
            m_tlpDescription.SuspendLayout();
            m_tlpMainLayout.SuspendLayout();
            ((ISupportInitialize)_grpPrimaryConnection).BeginInit();
            _grpPrimaryConnection.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            _tblPrimaryConnectionPort.SuspendLayout();
            ((ISupportInitialize)_txtPrimaryConnectionPort.Properties).BeginInit();
            _tblPrimaryConnectionHostname.SuspendLayout();
            ((ISupportInitialize)_txtPrimaryConnectionIpAddressOrHostName.Properties).BeginInit();
            ((ISupportInitialize)_grpFallbackConnection).BeginInit();
            _grpFallbackConnection.SuspendLayout();
            _tblFallbackConnection.SuspendLayout();
            _tblFallbackConnectionState.SuspendLayout();
            ((ISupportInitialize)_edbFallbackConnectionState.Properties).BeginInit();
            _tblFallbackConnectionPort.SuspendLayout();
            ((ISupportInitialize)_txtFallbackConnectionPort.Properties).BeginInit();
            _tblFallbackConnectionHostname.SuspendLayout();
            ((ISupportInitialize)_txtFallbackConnectionIpAddressOrHostName.Properties).BeginInit();
            ((ISupportInitialize)m_grpProcessingBlock).BeginInit();
            m_grpProcessingBlock.SuspendLayout();
            ((ISupportInitialize)m_gridControlProcessingBlocks).BeginInit();
            ((ISupportInitialize)m_gridViewProcessingBlocks).BeginInit();
            m_tlpMainRightPanel.SuspendLayout();
            ((ISupportInitialize)m_dbxReadWriteTimeout.Properties).BeginInit();
            ((ISupportInitialize)m_txtUnitId.Properties).BeginInit();
            ((ISupportInitialize)m_edbState.Properties).BeginInit();
            m_tlpMainLeftPanel.SuspendLayout();
            m_tlpMode.SuspendLayout();
            ((ISupportInitialize)m_cbxMode.Properties).BeginInit();
            ((ISupportInitialize)m_txtName.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_txtDescription
            // 
            m_txtDescription.BindingPropertyName = null;
            resources.ApplyResources(m_txtDescription, StringTable.Get(179));
            m_txtDescription.Name = StringTable.Get(179);
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(m_lblDescription, StringTable.Get(180));
            m_lblDescription.Name = StringTable.Get(180);
            // 
            // m_tlpDescription
            // 
            resources.ApplyResources(m_tlpDescription, StringTable.Get(181));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Name = StringTable.Get(181);
            // 
            // m_tlpMainLayout
            // 
            resources.ApplyResources(m_tlpMainLayout, StringTable.Get(260));
            m_tlpMainLayout.Controls.Add(_grpPrimaryConnection, 0, 2);
            m_tlpMainLayout.Controls.Add(_grpFallbackConnection, 0, 4);
            m_tlpMainLayout.Controls.Add(m_grpProcessingBlock, 0, 6);
            m_tlpMainLayout.Controls.Add(m_tlpMainRightPanel, 2, 0);
            m_tlpMainLayout.Controls.Add(m_tlpMainLeftPanel, 0, 0);
            m_tlpMainLayout.Name = StringTable.Get(260);
            // 
            // _grpPrimaryConnection
            // 
            resources.ApplyResources(_grpPrimaryConnection, StringTable.Get(261));
            m_tlpMainLayout.SetColumnSpan(_grpPrimaryConnection, 3);
            _grpPrimaryConnection.Controls.Add(tableLayoutPanel2);
            _grpPrimaryConnection.Name = StringTable.Get(261);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, StringTable.Get(262));
            tableLayoutPanel2.Controls.Add(_tblPrimaryConnectionPort, 2, 0);
            tableLayoutPanel2.Controls.Add(_tblPrimaryConnectionHostname, 0, 0);
            tableLayoutPanel2.Controls.Add(m_btnPrimaryConnectionTest, 2, 1);
            tableLayoutPanel2.Name = StringTable.Get(262);
            // 
            // _tblPrimaryConnectionPort
            // 
            resources.ApplyResources(_tblPrimaryConnectionPort, StringTable.Get(263));
            _tblPrimaryConnectionPort.Controls.Add(_txtPrimaryConnectionPort, 1, 0);
            _tblPrimaryConnectionPort.Controls.Add(_lblPrimaryConnectionPort, 0, 0);
            _tblPrimaryConnectionPort.Name = StringTable.Get(263);
            // 
            // _txtPrimaryConnectionPort
            // 
            _txtPrimaryConnectionPort.BindingPropertyName = null;
            resources.ApplyResources(_txtPrimaryConnectionPort, StringTable.Get(264));
            _txtPrimaryConnectionPort.Name = StringTable.Get(264);
            _txtPrimaryConnectionPort.Properties.MaskSettings.Set(StringTable.Get(265), typeof(DevExpress.Data.Mask.RegExpMaskManager));
            _txtPrimaryConnectionPort.Properties.MaskSettings.Set(StringTable.Get(266), true);
            _txtPrimaryConnectionPort.Properties.MaskSettings.Set(StringTable.Get(267), StringTable.Get(268));
            _txtPrimaryConnectionPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            // 
            // _lblPrimaryConnectionPort
            // 
            resources.ApplyResources(_lblPrimaryConnectionPort, StringTable.Get(269));
            _lblPrimaryConnectionPort.Name = StringTable.Get(269);
            // 
            // _tblPrimaryConnectionHostname
            // 
            resources.ApplyResources(_tblPrimaryConnectionHostname, StringTable.Get(270));
            _tblPrimaryConnectionHostname.Controls.Add(_txtPrimaryConnectionIpAddressOrHostName, 1, 0);
            _tblPrimaryConnectionHostname.Controls.Add(_lblPrimaryConnectionIpOrHostname, 0, 0);
            _tblPrimaryConnectionHostname.Name = StringTable.Get(270);
            // 
            // _txtPrimaryConnectionIpAddressOrHostName
            // 
            _txtPrimaryConnectionIpAddressOrHostName.BindingPropertyName = null;
            resources.ApplyResources(_txtPrimaryConnectionIpAddressOrHostName, StringTable.Get(271));
            _txtPrimaryConnectionIpAddressOrHostName.Name = StringTable.Get(271);
            _txtPrimaryConnectionIpAddressOrHostName.Properties.AutoHeight = (bool)resources.GetObject(StringTable.Get(272));
            _txtPrimaryConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(265), typeof(DevExpress.Data.Mask.RegExpMaskManager));
            _txtPrimaryConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(266), true);
            _txtPrimaryConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(267), StringTable.Get(324));
            _txtPrimaryConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(273), false);
            // 
            // _lblPrimaryConnectionIpOrHostname
            // 
            resources.ApplyResources(_lblPrimaryConnectionIpOrHostname, StringTable.Get(274));
            _lblPrimaryConnectionIpOrHostname.Name = StringTable.Get(274);
            // 
            // m_btnPrimaryConnectionTest
            // 
            resources.ApplyResources(m_btnPrimaryConnectionTest, StringTable.Get(275));
            m_btnPrimaryConnectionTest.Name = StringTable.Get(275);
            m_btnPrimaryConnectionTest.Click += OnPrimaryConnectionTestClick;
            // 
            // _grpFallbackConnection
            // 
            resources.ApplyResources(_grpFallbackConnection, StringTable.Get(276));
            m_tlpMainLayout.SetColumnSpan(_grpFallbackConnection, 3);
            _grpFallbackConnection.Controls.Add(_tblFallbackConnection);
            _grpFallbackConnection.Name = StringTable.Get(276);
            // 
            // _tblFallbackConnection
            // 
            resources.ApplyResources(_tblFallbackConnection, StringTable.Get(277));
            _tblFallbackConnection.Controls.Add(_tblFallbackConnectionState, 0, 0);
            _tblFallbackConnection.Controls.Add(_tblFallbackConnectionPort, 2, 1);
            _tblFallbackConnection.Controls.Add(_tblFallbackConnectionHostname, 0, 1);
            _tblFallbackConnection.Controls.Add(m_btnFallbackConnectionTest, 2, 2);
            _tblFallbackConnection.Name = StringTable.Get(277);
            // 
            // _tblFallbackConnectionState
            // 
            resources.ApplyResources(_tblFallbackConnectionState, StringTable.Get(278));
            _tblFallbackConnectionState.Controls.Add(_edbFallbackConnectionState, 0, 0);
            _tblFallbackConnectionState.Controls.Add(_lblFallbackConnectionState, 0, 0);
            _tblFallbackConnectionState.Name = StringTable.Get(278);
            // 
            // _edbFallbackConnectionState
            // 
            _edbFallbackConnectionState.BindingPropertyName = null;
            resources.ApplyResources(_edbFallbackConnectionState, StringTable.Get(279));
            _edbFallbackConnectionState.Name = StringTable.Get(279);
            _edbFallbackConnectionState.Properties.AutoComplete = false;
            _edbFallbackConnectionState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject(StringTable.Get(280))) });
            _edbFallbackConnectionState.SelectedValue = null;
            // 
            // _lblFallbackConnectionState
            // 
            resources.ApplyResources(_lblFallbackConnectionState, StringTable.Get(281));
            _lblFallbackConnectionState.Name = StringTable.Get(281);
            // 
            // _tblFallbackConnectionPort
            // 
            resources.ApplyResources(_tblFallbackConnectionPort, StringTable.Get(282));
            _tblFallbackConnectionPort.Controls.Add(_txtFallbackConnectionPort, 1, 0);
            _tblFallbackConnectionPort.Controls.Add(_lblFallbackConnectionPort, 0, 0);
            _tblFallbackConnectionPort.Name = StringTable.Get(282);
            // 
            // _txtFallbackConnectionPort
            // 
            _txtFallbackConnectionPort.BindingPropertyName = null;
            resources.ApplyResources(_txtFallbackConnectionPort, StringTable.Get(283));
            _txtFallbackConnectionPort.Name = StringTable.Get(283);
            _txtFallbackConnectionPort.Properties.MaskSettings.Set(StringTable.Get(265), typeof(DevExpress.Data.Mask.RegExpMaskManager));
            _txtFallbackConnectionPort.Properties.MaskSettings.Set(StringTable.Get(266), true);
            _txtFallbackConnectionPort.Properties.MaskSettings.Set(StringTable.Get(267), StringTable.Get(268));
            _txtFallbackConnectionPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            // 
            // _lblFallbackConnectionPort
            // 
            resources.ApplyResources(_lblFallbackConnectionPort, StringTable.Get(284));
            _lblFallbackConnectionPort.Name = StringTable.Get(284);
            // 
            // _tblFallbackConnectionHostname
            // 
            resources.ApplyResources(_tblFallbackConnectionHostname, StringTable.Get(285));
            _tblFallbackConnectionHostname.Controls.Add(_txtFallbackConnectionIpAddressOrHostName, 1, 0);
            _tblFallbackConnectionHostname.Controls.Add(_lblFallbackConnectionIpOrHostname, 0, 0);
            _tblFallbackConnectionHostname.Name = StringTable.Get(285);
            // 
            // _txtFallbackConnectionIpAddressOrHostName
            // 
            _txtFallbackConnectionIpAddressOrHostName.BindingPropertyName = null;
            resources.ApplyResources(_txtFallbackConnectionIpAddressOrHostName, StringTable.Get(286));
            _txtFallbackConnectionIpAddressOrHostName.Name = StringTable.Get(286);
            _txtFallbackConnectionIpAddressOrHostName.Properties.AutoHeight = (bool)resources.GetObject(StringTable.Get(287));
            _txtFallbackConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(265), typeof(DevExpress.Data.Mask.RegExpMaskManager));
            _txtFallbackConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(266), true);
            _txtFallbackConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(267), StringTable.Get(324));
            _txtFallbackConnectionIpAddressOrHostName.Properties.MaskSettings.Set(StringTable.Get(273), false);
            // 
            // _lblFallbackConnectionIpOrHostname
            // 
            resources.ApplyResources(_lblFallbackConnectionIpOrHostname, StringTable.Get(288));
            _lblFallbackConnectionIpOrHostname.Name = StringTable.Get(288);
            // 
            // m_btnFallbackConnectionTest
            // 
            resources.ApplyResources(m_btnFallbackConnectionTest, StringTable.Get(289));
            m_btnFallbackConnectionTest.Name = StringTable.Get(289);
            m_btnFallbackConnectionTest.Click += OnFallbackConnectionTestClick;
            // 
            // m_grpProcessingBlock
            // 
            m_tlpMainLayout.SetColumnSpan(m_grpProcessingBlock, 3);
            m_grpProcessingBlock.Controls.Add(m_gridControlProcessingBlocks);
            resources.ApplyResources(m_grpProcessingBlock, StringTable.Get(290));
            m_grpProcessingBlock.Name = StringTable.Get(290);
            // 
            // m_gridControlProcessingBlocks
            // 
            resources.ApplyResources(m_gridControlProcessingBlocks, StringTable.Get(291));
            m_gridControlProcessingBlocks.MainView = m_gridViewProcessingBlocks;
            m_gridControlProcessingBlocks.Name = StringTable.Get(291);
            m_gridControlProcessingBlocks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridViewProcessingBlocks });
            // 
            // m_gridViewProcessingBlocks
            // 
            m_gridViewProcessingBlocks.Columns.AddRange(new GridColumn[] { m_colProcessingBlockName, m_colUpdateRate, m_colRequestDataInBlock });
            m_gridViewProcessingBlocks.GridControl = m_gridControlProcessingBlocks;
            m_gridViewProcessingBlocks.Name = StringTable.Get(292);
            m_gridViewProcessingBlocks.OptionsBehavior.Editable = false;
            m_gridViewProcessingBlocks.OptionsBehavior.ReadOnly = true;
            m_gridViewProcessingBlocks.OptionsView.ShowGroupPanel = false;
            m_gridViewProcessingBlocks.OptionsView.ShowIndicator = false;
            // 
            // m_colProcessingBlockName
            // 
            resources.ApplyResources(m_colProcessingBlockName, StringTable.Get(293));
            m_colProcessingBlockName.FieldName = StringTable.Get(294);
            m_colProcessingBlockName.Name = StringTable.Get(293);
            // 
            // m_colUpdateRate
            // 
            resources.ApplyResources(m_colUpdateRate, StringTable.Get(295));
            m_colUpdateRate.FieldName = StringTable.Get(296);
            m_colUpdateRate.Name = StringTable.Get(295);
            // 
            // m_colRequestDataInBlock
            // 
            resources.ApplyResources(m_colRequestDataInBlock, StringTable.Get(297));
            m_colRequestDataInBlock.FieldName = StringTable.Get(298);
            m_colRequestDataInBlock.Name = StringTable.Get(297);
            // 
            // m_tlpMainRightPanel
            // 
            resources.ApplyResources(m_tlpMainRightPanel, StringTable.Get(299));
            m_tlpMainRightPanel.Controls.Add(m_dbxReadWriteTimeout, 1, 2);
            m_tlpMainRightPanel.Controls.Add(m_txtUnitId, 1, 1);
            m_tlpMainRightPanel.Controls.Add(m_edbState, 1, 0);
            m_tlpMainRightPanel.Controls.Add(m_lblReadWriteTimeout, 0, 2);
            m_tlpMainRightPanel.Controls.Add(m_lblUnitId, 0, 1);
            m_tlpMainRightPanel.Controls.Add(m_lblState, 0, 0);
            m_tlpMainRightPanel.Name = StringTable.Get(299);
            // 
            // m_dbxReadWriteTimeout
            // 
            m_dbxReadWriteTimeout.BindingPropertyName = null;
            resources.ApplyResources(m_dbxReadWriteTimeout, StringTable.Get(300));
            m_dbxReadWriteTimeout.Name = StringTable.Get(300);
            m_dbxReadWriteTimeout.Properties.ReadOnly = true;
            m_dbxReadWriteTimeout.TabStop = false;
            m_dbxReadWriteTimeout.UseDefaultLookAndFeel = true;
            // 
            // m_txtUnitId
            // 
            m_txtUnitId.BindingPropertyName = null;
            resources.ApplyResources(m_txtUnitId, StringTable.Get(301));
            m_txtUnitId.Name = StringTable.Get(301);
            m_txtUnitId.Properties.Mask.EditMask = resources.GetString(StringTable.Get(302));
            m_txtUnitId.Properties.Mask.MaskType = (MaskType)resources.GetObject(StringTable.Get(303));
            m_txtUnitId.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
            // 
            // m_edbState
            // 
            m_edbState.BindingPropertyName = null;
            resources.ApplyResources(m_edbState, StringTable.Get(304));
            m_edbState.Name = StringTable.Get(304);
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject(StringTable.Get(305))) });
            m_edbState.SelectedValue = null;
            // 
            // m_lblReadWriteTimeout
            // 
            resources.ApplyResources(m_lblReadWriteTimeout, StringTable.Get(306));
            m_lblReadWriteTimeout.Name = StringTable.Get(306);
            // 
            // m_lblUnitId
            // 
            resources.ApplyResources(m_lblUnitId, StringTable.Get(307));
            m_lblUnitId.Name = StringTable.Get(307);
            // 
            // m_lblState
            // 
            resources.ApplyResources(m_lblState, StringTable.Get(308));
            m_lblState.Name = StringTable.Get(308);
            // 
            // m_tlpMainLeftPanel
            // 
            resources.ApplyResources(m_tlpMainLeftPanel, StringTable.Get(309));
            m_tlpMainLeftPanel.Controls.Add(m_tlpMode, 0, 1);
            m_tlpMainLeftPanel.Controls.Add(m_cbxMode, 1, 1);
            m_tlpMainLeftPanel.Controls.Add(m_labelNetworkInterface, 0, 2);
            m_tlpMainLeftPanel.Controls.Add(m_lantariaLinkLabelNetworkInterface, 1, 2);
            m_tlpMainLeftPanel.Controls.Add(m_txtName, 1, 0);
            m_tlpMainLeftPanel.Controls.Add(m_lblName, 0, 0);
            m_tlpMainLeftPanel.Name = StringTable.Get(309);
            // 
            // m_tlpMode
            // 
            resources.ApplyResources(m_tlpMode, StringTable.Get(310));
            m_tlpMode.Controls.Add(m_labelControlHelp, 1, 0);
            m_tlpMode.Controls.Add(m_lblMode, 0, 0);
            m_tlpMode.Name = StringTable.Get(310);
            // 
            // m_labelControlHelp
            // 
            resources.ApplyResources(m_labelControlHelp, StringTable.Get(311));
            m_labelControlHelp.Appearance.Options.UseImage = true;
            m_labelControlHelp.ImageOptions.Image = Properties.Resources.img_help;
            m_labelControlHelp.Name = StringTable.Get(311);
            // 
            // m_lblMode
            // 
            resources.ApplyResources(m_lblMode, StringTable.Get(312));
            m_lblMode.Name = StringTable.Get(312);
            // 
            // m_cbxMode
            // 
            m_cbxMode.BindingPropertyName = null;
            resources.ApplyResources(m_cbxMode, StringTable.Get(313));
            m_cbxMode.Name = StringTable.Get(313);
            m_cbxMode.Properties.AutoComplete = false;
            m_cbxMode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject(StringTable.Get(314))) });
            m_cbxMode.SelectedValue = null;
            // 
            // m_labelNetworkInterface
            // 
            resources.ApplyResources(m_labelNetworkInterface, StringTable.Get(315));
            m_labelNetworkInterface.Name = StringTable.Get(315);
            // 
            // m_lantariaLinkLabelNetworkInterface
            // 
            resources.ApplyResources(m_lantariaLinkLabelNetworkInterface, StringTable.Get(316));
            m_lantariaLinkLabelNetworkInterface.Appearance.Font = (System.Drawing.Font)resources.GetObject(StringTable.Get(317));
            m_lantariaLinkLabelNetworkInterface.Appearance.ForeColor = System.Drawing.Color.Blue;
            m_lantariaLinkLabelNetworkInterface.Appearance.Options.UseFont = true;
            m_lantariaLinkLabelNetworkInterface.Appearance.Options.UseForeColor = true;
            m_lantariaLinkLabelNetworkInterface.Cursor = Cursors.Default;
            m_lantariaLinkLabelNetworkInterface.Name = StringTable.Get(316);
            m_lantariaLinkLabelNetworkInterface.Click += OnLinkLabelOutputInterfaceClick;
            // 
            // m_txtName
            // 
            m_txtName.BindingPropertyName = null;
            resources.ApplyResources(m_txtName, StringTable.Get(318));
            m_txtName.Name = StringTable.Get(318);
            m_txtName.Properties.AutoHeight = (bool)resources.GetObject(StringTable.Get(319));
            // 
            // m_lblName
            // 
            resources.ApplyResources(m_lblName, StringTable.Get(320));
            m_lblName.Name = StringTable.Get(320);
            // 
            // m_splitterDescription
            // 
            resources.ApplyResources(m_splitterDescription, StringTable.Get(321));
            m_splitterDescription.Name = StringTable.Get(321);
            m_splitterDescription.TabStop = false;
            // 
            // NetworkModbusDevicePane
            // 
            resources.ApplyResources(this, StringTable.Get(322));
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpMainLayout);
            Controls.Add(m_tlpDescription);
            Name = StringTable.Get(323);
            ((ISupportInitialize)m_txtDescription.Properties).EndInit();
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            m_tlpMainLayout.ResumeLayout(false);
            m_tlpMainLayout.PerformLayout();
            ((ISupportInitialize)_grpPrimaryConnection).EndInit();
            _grpPrimaryConnection.ResumeLayout(false);
            _grpPrimaryConnection.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            _tblPrimaryConnectionPort.ResumeLayout(false);
            _tblPrimaryConnectionPort.PerformLayout();
            ((ISupportInitialize)_txtPrimaryConnectionPort.Properties).EndInit();
            _tblPrimaryConnectionHostname.ResumeLayout(false);
            _tblPrimaryConnectionHostname.PerformLayout();
            ((ISupportInitialize)_txtPrimaryConnectionIpAddressOrHostName.Properties).EndInit();
            ((ISupportInitialize)_grpFallbackConnection).EndInit();
            _grpFallbackConnection.ResumeLayout(false);
            _grpFallbackConnection.PerformLayout();
            _tblFallbackConnection.ResumeLayout(false);
            _tblFallbackConnection.PerformLayout();
            _tblFallbackConnectionState.ResumeLayout(false);
            _tblFallbackConnectionState.PerformLayout();
            ((ISupportInitialize)_edbFallbackConnectionState.Properties).EndInit();
            _tblFallbackConnectionPort.ResumeLayout(false);
            _tblFallbackConnectionPort.PerformLayout();
            ((ISupportInitialize)_txtFallbackConnectionPort.Properties).EndInit();
            _tblFallbackConnectionHostname.ResumeLayout(false);
            _tblFallbackConnectionHostname.PerformLayout();
            ((ISupportInitialize)_txtFallbackConnectionIpAddressOrHostName.Properties).EndInit();
            ((ISupportInitialize)m_grpProcessingBlock).EndInit();
            m_grpProcessingBlock.ResumeLayout(false);
            ((ISupportInitialize)m_gridControlProcessingBlocks).EndInit();
            ((ISupportInitialize)m_gridViewProcessingBlocks).EndInit();
            m_tlpMainRightPanel.ResumeLayout(false);
            m_tlpMainRightPanel.PerformLayout();
            ((ISupportInitialize)m_dbxReadWriteTimeout.Properties).EndInit();
            ((ISupportInitialize)m_txtUnitId.Properties).EndInit();
            ((ISupportInitialize)m_edbState.Properties).EndInit();
            m_tlpMainLeftPanel.ResumeLayout(false);
            m_tlpMainLeftPanel.PerformLayout();
            m_tlpMode.ResumeLayout(false);
            m_tlpMode.PerformLayout();
            ((ISupportInitialize)m_cbxMode.Properties).EndInit();
            ((ISupportInitialize)m_txtName.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion Methods

        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private LantariaMemoBox m_txtDescription;
        private LabelControl m_lblDescription;
        private TableLayoutPanel m_tlpDescription;
        private TableLayoutPanel m_tlpMainLayout;
        private GroupControl m_grpProcessingBlock;
        private GridColumn m_colProcessingBlockName;
        private GroupControl _grpPrimaryConnection;
        private GroupControl _grpFallbackConnection;
        private GridControl m_gridControlProcessingBlocks;
        private GridView m_gridViewProcessingBlocks;
        private LabelControl m_labelControlHelp;
        private LabelControl m_lblMode;
        private LabelControl m_labelNetworkInterface;
        private LabelControl m_lblName;
        private LabelControl m_lblReadWriteTimeout;
        private LabelControl m_lblState;
        private LabelControl m_lblUnitId;
        private SimpleButton m_btnFallbackConnectionTest;
        private SimpleButton m_btnPrimaryConnectionTest;
        private SplitterControl m_splitterDescription;
        private TableLayoutPanel m_tlpMainLeftPanel;
        private TableLayoutPanel m_tlpMainRightPanel;
        private TableLayoutPanel m_tlpMode;
        private LantariaComboBox m_cbxMode;
        private LantariaDurationBox m_dbxReadWriteTimeout;
        private LantariaLinkLabel m_lantariaLinkLabelNetworkInterface;
        private LantariaTextBox m_txtName;
        private LantariaEnabledDisabledBox m_edbState;
        private LantariaSpinBox m_txtUnitId;
        private LabelControl _lblPrimaryConnectionIpOrHostname;
        private GridColumn m_colRequestDataInBlock;
        private GridColumn m_colUpdateRate;
        private LabelControl _lblFallbackConnectionIpOrHostname;
        private LabelControl _lblFallbackConnectionPort;
        private LabelControl _lblFallbackConnectionState;
        private LabelControl _lblPrimaryConnectionPort;
        private TableLayoutPanel _tblFallbackConnection;
        private TableLayoutPanel _tblFallbackConnectionHostname;
        private TableLayoutPanel _tblFallbackConnectionPort;
        private TableLayoutPanel _tblFallbackConnectionState;
        private TableLayoutPanel _tblPrimaryConnectionHostname;
        private TableLayoutPanel _tblPrimaryConnectionPort;
        private TableLayoutPanel tableLayoutPanel2;
        private LantariaEnabledDisabledBox _edbFallbackConnectionState;
        private LantariaSpinBox _txtFallbackConnectionPort;
        private LantariaSpinBox _txtPrimaryConnectionPort;
        private LantariaTextBox _txtFallbackConnectionIpAddressOrHostName;
        private LantariaTextBox _txtPrimaryConnectionIpAddressOrHostName;

        #endregion Fields
    }
}
