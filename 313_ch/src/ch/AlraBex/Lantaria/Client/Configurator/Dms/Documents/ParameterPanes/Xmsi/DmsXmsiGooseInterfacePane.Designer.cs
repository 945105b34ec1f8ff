namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    partial class DmsXmsiGooseInterfacePane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DmsXmsiGooseInterfacePane));
            this.m_tableLayoutPanelPane = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlSettings = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelSettingsParameters = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelSettingsUnits = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxVlanPriority = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_txtTimeAllowedToLive = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtMinTimeBetweenGooseTransmission = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtVLanId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtDestAddress = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtGoId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtTransmissionPeriod = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtDataSet = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtGocbRef = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_txtAppId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_labelControlPhaseQualifier = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditPhaseQualifier = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlEnable = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlAppId = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlGocbRef = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDataSet = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditEnable = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_labelControlDestAddress = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlConfigureVLan = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditConfigureVlan = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_labelControlVLanID = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlVLanPriority = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlGoId = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlMaxRetransmissionTimeout = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlTimeAllowedToLive = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlMinTimeBetweenGooseTransmission = new DevExpress.XtraEditors.LabelControl();
            this.m_simpleButtonDefaultUnits = new DevExpress.XtraEditors.SimpleButton();
            this._GCDefaultDeadBand = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._PVBDeltaFrequency = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this._PVBDeltaPercentFDR = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this._lblDeltaPercentFDR = new DevExpress.XtraEditors.LabelControl();
            this._lblDeltaFrequency = new DevExpress.XtraEditors.LabelControl();
            this.m_goosePublishedMeasurementsControl = new ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.GoosePublishedMeasurementsControl();
            this.m_tableLayoutPanelPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlSettings)).BeginInit();
            this.m_tableLayoutPanelSettings.SuspendLayout();
            this.m_tableLayoutPanelSettingsUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxVlanPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtTimeAllowedToLive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtMinTimeBetweenGooseTransmission.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtVLanId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDestAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtGoId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtTransmissionPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDataSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtGocbRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtAppId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditPhaseQualifier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditConfigureVlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCDefaultDeadBand)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._PVBDeltaFrequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PVBDeltaPercentFDR.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelPane
            // 
            resources.ApplyResources(this.m_tableLayoutPanelPane, "m_tableLayoutPanelPane");
            this.m_tableLayoutPanelPane.Controls.Add(this.m_groupControlSettings, 0, 0);
            this.m_tableLayoutPanelPane.Controls.Add(this.m_goosePublishedMeasurementsControl, 0, 2);
            this.m_tableLayoutPanelPane.Name = "m_tableLayoutPanelPane";
            // 
            // m_groupControlSettings
            // 
            resources.ApplyResources(this.m_groupControlSettings, "m_groupControlSettings");
            this.m_groupControlSettings.Controls.Add(this.m_tableLayoutPanelSettings);
            this.m_groupControlSettings.Name = "m_groupControlSettings";
            // 
            // m_tableLayoutPanelSettings
            // 
            resources.ApplyResources(this.m_tableLayoutPanelSettings, "m_tableLayoutPanelSettings");
            this.m_tableLayoutPanelSettings.Controls.Add(this.m_tableLayoutPanelSettingsParameters, 0, 0);
            this.m_tableLayoutPanelSettings.Controls.Add(this.m_tableLayoutPanelSettingsUnits, 0, 1);
            this.m_tableLayoutPanelSettings.Name = "m_tableLayoutPanelSettings";
            // 
            // m_tableLayoutPanelSettingsParameters
            // 
            resources.ApplyResources(this.m_tableLayoutPanelSettingsParameters, "m_tableLayoutPanelSettingsParameters");
            this.m_tableLayoutPanelSettingsParameters.Name = "m_tableLayoutPanelSettingsParameters";
            // 
            // m_tableLayoutPanelSettingsUnits
            // 
            resources.ApplyResources(this.m_tableLayoutPanelSettingsUnits, "m_tableLayoutPanelSettingsUnits");
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_cbxVlanPriority, 4, 4);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtTimeAllowedToLive, 4, 5);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtMinTimeBetweenGooseTransmission, 1, 6);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtVLanId, 4, 3);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtDestAddress, 4, 1);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtGoId, 1, 4);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtTransmissionPeriod, 1, 5);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtDataSet, 1, 3);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtGocbRef, 1, 2);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_txtAppId, 1, 1);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlPhaseQualifier, 3, 6);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_imageComboBoxEditPhaseQualifier, 4, 6);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlEnable, 0, 0);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlAppId, 0, 1);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlGocbRef, 0, 2);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlDataSet, 0, 3);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_checkEditEnable, 1, 0);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlDestAddress, 3, 1);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlConfigureVLan, 3, 2);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_checkEditConfigureVlan, 4, 2);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlVLanID, 3, 3);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlVLanPriority, 3, 4);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlGoId, 0, 4);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlMaxRetransmissionTimeout, 0, 5);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlTimeAllowedToLive, 3, 5);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlMinTimeBetweenGooseTransmission, 0, 6);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_simpleButtonDefaultUnits, 3, 7);
            this.m_tableLayoutPanelSettingsUnits.Controls.Add(this._GCDefaultDeadBand, 0, 7);
            this.m_tableLayoutPanelSettingsUnits.Name = "m_tableLayoutPanelSettingsUnits";
            // 
            // m_cbxVlanPriority
            // 
            this.m_cbxVlanPriority.BindingPropertyName = null;
            resources.ApplyResources(this.m_cbxVlanPriority, "m_cbxVlanPriority");
            this.m_cbxVlanPriority.Name = "m_cbxVlanPriority";
            this.m_cbxVlanPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_cbxVlanPriority.Properties.Buttons"))))});
            this.m_cbxVlanPriority.SelectedValue = null;
            // 
            // m_txtTimeAllowedToLive
            // 
            this.m_txtTimeAllowedToLive.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtTimeAllowedToLive, "m_txtTimeAllowedToLive");
            this.m_txtTimeAllowedToLive.Name = "m_txtTimeAllowedToLive";
            this.m_txtTimeAllowedToLive.Properties.Mask.EditMask = resources.GetString("m_txtTimeAllowedToLive.Properties.Mask.EditMask");
            this.m_txtTimeAllowedToLive.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtTimeAllowedToLive.Properties.Mask.MaskType")));
            // 
            // m_txtMinTimeBetweenGooseTransmission
            // 
            this.m_txtMinTimeBetweenGooseTransmission.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtMinTimeBetweenGooseTransmission, "m_txtMinTimeBetweenGooseTransmission");
            this.m_txtMinTimeBetweenGooseTransmission.Name = "m_txtMinTimeBetweenGooseTransmission";
            this.m_txtMinTimeBetweenGooseTransmission.Properties.Mask.EditMask = resources.GetString("m_txtMinTimeBetweenGooseTransmission.Properties.Mask.EditMask");
            this.m_txtMinTimeBetweenGooseTransmission.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtMinTimeBetweenGooseTransmission.Properties.Mask.MaskType")));
            // 
            // m_txtVLanId
            // 
            this.m_txtVLanId.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtVLanId, "m_txtVLanId");
            this.m_txtVLanId.Name = "m_txtVLanId";
            this.m_txtVLanId.Properties.Mask.EditMask = resources.GetString("m_txtVLanId.Properties.Mask.EditMask");
            this.m_txtVLanId.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtVLanId.Properties.Mask.MaskType")));
            // 
            // m_txtDestAddress
            // 
            this.m_txtDestAddress.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtDestAddress, "m_txtDestAddress");
            this.m_txtDestAddress.Name = "m_txtDestAddress";
            this.m_txtDestAddress.Properties.Mask.EditMask = resources.GetString("m_txtDestAddress.Properties.Mask.EditMask");
            this.m_txtDestAddress.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtDestAddress.Properties.Mask.MaskType")));
            // 
            // m_txtGoId
            // 
            this.m_txtGoId.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtGoId, "m_txtGoId");
            this.m_txtGoId.Name = "m_txtGoId";
            this.m_txtGoId.Properties.Mask.EditMask = resources.GetString("m_txtGoId.Properties.Mask.EditMask");
            this.m_txtGoId.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtGoId.Properties.Mask.MaskType")));
            // 
            // m_txtTransmissionPeriod
            // 
            this.m_txtTransmissionPeriod.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtTransmissionPeriod, "m_txtTransmissionPeriod");
            this.m_txtTransmissionPeriod.Name = "m_txtTransmissionPeriod";
            this.m_txtTransmissionPeriod.Properties.Mask.EditMask = resources.GetString("m_txtTransmissionPeriod.Properties.Mask.EditMask");
            this.m_txtTransmissionPeriod.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtTransmissionPeriod.Properties.Mask.MaskType")));
            // 
            // m_txtDataSet
            // 
            this.m_txtDataSet.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtDataSet, "m_txtDataSet");
            this.m_txtDataSet.Name = "m_txtDataSet";
            this.m_txtDataSet.Properties.Mask.EditMask = resources.GetString("m_txtDataSet.Properties.Mask.EditMask");
            this.m_txtDataSet.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtDataSet.Properties.Mask.MaskType")));
            // 
            // m_txtGocbRef
            // 
            this.m_txtGocbRef.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtGocbRef, "m_txtGocbRef");
            this.m_txtGocbRef.Name = "m_txtGocbRef";
            this.m_txtGocbRef.Properties.Mask.EditMask = resources.GetString("m_txtGocbRef.Properties.Mask.EditMask");
            this.m_txtGocbRef.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtGocbRef.Properties.Mask.MaskType")));
            // 
            // m_txtAppId
            // 
            this.m_txtAppId.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtAppId, "m_txtAppId");
            this.m_txtAppId.Name = "m_txtAppId";
            this.m_txtAppId.Properties.Mask.EditMask = resources.GetString("m_txtAppId.Properties.Mask.EditMask");
            this.m_txtAppId.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_txtAppId.Properties.Mask.MaskType")));
            // 
            // m_labelControlPhaseQualifier
            // 
            resources.ApplyResources(this.m_labelControlPhaseQualifier, "m_labelControlPhaseQualifier");
            this.m_labelControlPhaseQualifier.Name = "m_labelControlPhaseQualifier";
            // 
            // m_imageComboBoxEditPhaseQualifier
            // 
            resources.ApplyResources(this.m_imageComboBoxEditPhaseQualifier, "m_imageComboBoxEditPhaseQualifier");
            this.m_imageComboBoxEditPhaseQualifier.Name = "m_imageComboBoxEditPhaseQualifier";
            this.m_imageComboBoxEditPhaseQualifier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_imageComboBoxEditPhaseQualifier.Properties.Buttons"))))});
            this.m_imageComboBoxEditPhaseQualifier.SelectedIndexChanged += new System.EventHandler(this.OnImageComboBoxEditPhaseQualifierSelectedIndexChanged);
            // 
            // m_labelControlEnable
            // 
            resources.ApplyResources(this.m_labelControlEnable, "m_labelControlEnable");
            this.m_labelControlEnable.Name = "m_labelControlEnable";
            // 
            // m_labelControlAppId
            // 
            resources.ApplyResources(this.m_labelControlAppId, "m_labelControlAppId");
            this.m_labelControlAppId.Name = "m_labelControlAppId";
            // 
            // m_labelControlGocbRef
            // 
            resources.ApplyResources(this.m_labelControlGocbRef, "m_labelControlGocbRef");
            this.m_labelControlGocbRef.Name = "m_labelControlGocbRef";
            // 
            // m_labelControlDataSet
            // 
            resources.ApplyResources(this.m_labelControlDataSet, "m_labelControlDataSet");
            this.m_labelControlDataSet.Name = "m_labelControlDataSet";
            // 
            // m_checkEditEnable
            // 
            this.m_checkEditEnable.BindingPropertyName = null;
            resources.ApplyResources(this.m_checkEditEnable, "m_checkEditEnable");
            this.m_checkEditEnable.Name = "m_checkEditEnable";
            this.m_checkEditEnable.Properties.Caption = resources.GetString("m_checkEditEnable.Properties.Caption");
            // 
            // m_labelControlDestAddress
            // 
            resources.ApplyResources(this.m_labelControlDestAddress, "m_labelControlDestAddress");
            this.m_labelControlDestAddress.Name = "m_labelControlDestAddress";
            // 
            // m_labelControlConfigureVLan
            // 
            resources.ApplyResources(this.m_labelControlConfigureVLan, "m_labelControlConfigureVLan");
            this.m_labelControlConfigureVLan.Name = "m_labelControlConfigureVLan";
            // 
            // m_checkEditConfigureVlan
            // 
            this.m_checkEditConfigureVlan.BindingPropertyName = null;
            resources.ApplyResources(this.m_checkEditConfigureVlan, "m_checkEditConfigureVlan");
            this.m_checkEditConfigureVlan.Name = "m_checkEditConfigureVlan";
            this.m_checkEditConfigureVlan.Properties.Caption = resources.GetString("m_checkEditConfigureVlan.Properties.Caption");
            this.m_checkEditConfigureVlan.CheckedChanged += new System.EventHandler(this.OnConfigureVlanCheckBoxChanged);
            // 
            // m_labelControlVLanID
            // 
            resources.ApplyResources(this.m_labelControlVLanID, "m_labelControlVLanID");
            this.m_labelControlVLanID.Name = "m_labelControlVLanID";
            // 
            // m_labelControlVLanPriority
            // 
            resources.ApplyResources(this.m_labelControlVLanPriority, "m_labelControlVLanPriority");
            this.m_labelControlVLanPriority.Name = "m_labelControlVLanPriority";
            // 
            // m_labelControlGoId
            // 
            resources.ApplyResources(this.m_labelControlGoId, "m_labelControlGoId");
            this.m_labelControlGoId.Name = "m_labelControlGoId";
            // 
            // m_labelControlMaxRetransmissionTimeout
            // 
            resources.ApplyResources(this.m_labelControlMaxRetransmissionTimeout, "m_labelControlMaxRetransmissionTimeout");
            this.m_labelControlMaxRetransmissionTimeout.Name = "m_labelControlMaxRetransmissionTimeout";
            // 
            // m_labelControlTimeAllowedToLive
            // 
            resources.ApplyResources(this.m_labelControlTimeAllowedToLive, "m_labelControlTimeAllowedToLive");
            this.m_labelControlTimeAllowedToLive.Name = "m_labelControlTimeAllowedToLive";
            // 
            // m_labelControlMinTimeBetweenGooseTransmission
            // 
            resources.ApplyResources(this.m_labelControlMinTimeBetweenGooseTransmission, "m_labelControlMinTimeBetweenGooseTransmission");
            this.m_labelControlMinTimeBetweenGooseTransmission.Name = "m_labelControlMinTimeBetweenGooseTransmission";
            // 
            // m_simpleButtonDefaultUnits
            // 
            resources.ApplyResources(this.m_simpleButtonDefaultUnits, "m_simpleButtonDefaultUnits");
            this.m_simpleButtonDefaultUnits.Name = "m_simpleButtonDefaultUnits";
            this.m_simpleButtonDefaultUnits.Click += new System.EventHandler(this.OnSimpleButtonDefaultUnitsClick);
            // 
            // _GCDefaultDeadBand
            // 
            resources.ApplyResources(this._GCDefaultDeadBand, "_GCDefaultDeadBand");
            this.m_tableLayoutPanelSettingsUnits.SetColumnSpan(this._GCDefaultDeadBand, 2);
            this._GCDefaultDeadBand.Controls.Add(this.tableLayoutPanel1);
            this._GCDefaultDeadBand.Name = "_GCDefaultDeadBand";
            this.m_tableLayoutPanelSettingsUnits.SetRowSpan(this._GCDefaultDeadBand, 2);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._PVBDeltaFrequency, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._PVBDeltaPercentFDR, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._lblDeltaPercentFDR, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._lblDeltaFrequency, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _PVBDeltaFrequency
            // 
            this._PVBDeltaFrequency.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this._PVBDeltaFrequency.BindingPropertyName = null;
            resources.ApplyResources(this._PVBDeltaFrequency, "_PVBDeltaFrequency");
            this._PVBDeltaFrequency.HideAngleConventionPart = false;
            this._PVBDeltaFrequency.Name = "_PVBDeltaFrequency";
            this._PVBDeltaFrequency.PhysicalQuantity = null;
            this._PVBDeltaFrequency.TabStop = false;
            this._PVBDeltaFrequency.UseDefaultLookAndFeel = true;
            this._PVBDeltaFrequency.EditValueChanged += new System.EventHandler(this._OnPVBDeltaFrequencyEditValueChanged);
            // 
            // _PVBDeltaPercentFDR
            // 
            this._PVBDeltaPercentFDR.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this._PVBDeltaPercentFDR.BindingPropertyName = null;
            resources.ApplyResources(this._PVBDeltaPercentFDR, "_PVBDeltaPercentFDR");
            this._PVBDeltaPercentFDR.HideAngleConventionPart = false;
            this._PVBDeltaPercentFDR.Name = "_PVBDeltaPercentFDR";
            this._PVBDeltaPercentFDR.PhysicalQuantity = null;
            this._PVBDeltaPercentFDR.TabStop = false;
            this._PVBDeltaPercentFDR.UseDefaultLookAndFeel = true;
            this._PVBDeltaPercentFDR.EditValueChanged += new System.EventHandler(this._OnPVBDeltaPercentFDREditValueChanged);
            // 
            // _lblDeltaPercentFDR
            // 
            resources.ApplyResources(this._lblDeltaPercentFDR, "_lblDeltaPercentFDR");
            this._lblDeltaPercentFDR.Name = "_lblDeltaPercentFDR";
            // 
            // _lblDeltaFrequency
            // 
            resources.ApplyResources(this._lblDeltaFrequency, "_lblDeltaFrequency");
            this._lblDeltaFrequency.Name = "_lblDeltaFrequency";
            // 
            // m_goosePublishedMeasurementsControl
            // 
            resources.ApplyResources(this.m_goosePublishedMeasurementsControl, "m_goosePublishedMeasurementsControl");
            this.m_goosePublishedMeasurementsControl.GridErrorMessage = null;
            this.m_goosePublishedMeasurementsControl.Name = "m_goosePublishedMeasurementsControl";
            // 
            // DmsXmsiGooseInterfacePane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelPane);
            this.Name = "DmsXmsiGooseInterfacePane";
            this.m_tableLayoutPanelPane.ResumeLayout(false);
            this.m_tableLayoutPanelPane.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlSettings)).EndInit();
            this.m_tableLayoutPanelSettings.ResumeLayout(false);
            this.m_tableLayoutPanelSettings.PerformLayout();
            this.m_tableLayoutPanelSettingsUnits.ResumeLayout(false);
            this.m_tableLayoutPanelSettingsUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxVlanPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtTimeAllowedToLive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtMinTimeBetweenGooseTransmission.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtVLanId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDestAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtGoId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtTransmissionPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDataSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtGocbRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtAppId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditPhaseQualifier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditConfigureVlan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCDefaultDeadBand)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._PVBDeltaFrequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PVBDeltaPercentFDR.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPane;
        private DevExpress.XtraEditors.GroupControl m_groupControlSettings;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSettings;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSettingsUnits;
        private DevExpress.XtraEditors.LabelControl m_labelControlPhaseQualifier;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonDefaultUnits;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditPhaseQualifier;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSettingsParameters;
        private ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.GoosePublishedMeasurementsControl m_goosePublishedMeasurementsControl;
        private DevExpress.XtraEditors.LabelControl m_labelControlEnable;
        private DevExpress.XtraEditors.LabelControl m_labelControlAppId;
        private DevExpress.XtraEditors.LabelControl m_labelControlGocbRef;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataSet;
        private DevExpress.XtraEditors.LabelControl m_labelControlMaxRetransmissionTimeout;
        private DevExpress.XtraEditors.LabelControl m_labelControlMinTimeBetweenGooseTransmission;
        private DevExpress.XtraEditors.LabelControl m_labelControlTimeAllowedToLive;
        private DevExpress.XtraEditors.LabelControl m_labelControlGoId;
        private DevExpress.XtraEditors.LabelControl m_labelControlDestAddress;
        private DevExpress.XtraEditors.LabelControl m_labelControlConfigureVLan;
        private DevExpress.XtraEditors.LabelControl m_labelControlVLanID;
        private DevExpress.XtraEditors.LabelControl m_labelControlVLanPriority;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkEditEnable;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtVLanId;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtDestAddress;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtGoId;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtTransmissionPeriod;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtDataSet;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtGocbRef;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtAppId;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkEditConfigureVlan;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtTimeAllowedToLive;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtMinTimeBetweenGooseTransmission;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxVlanPriority;
        private DevExpress.XtraEditors.GroupControl _GCDefaultDeadBand;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl _lblDeltaPercentFDR;
        private DevExpress.XtraEditors.LabelControl _lblDeltaFrequency;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _PVBDeltaFrequency;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _PVBDeltaPercentFDR;
    }
}
