using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls
{
    public class OfflineDataStorageGeneralControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public OfflineDataStorageGeneralControl()
        {
            this.InitializeComponent();
            this.m_textBoxFilename.Validated += this.OnTextBoxFilenameValidated;
            this.m_textBoxFilename.TextChanged += this.OnTextBoxFilenameTextChanged;
            this.m_folderBrowserButtonEdit.Validated += this.OnFolderBrowserButtonEditValidated;
            this.m_folderBrowserButtonEdit.TextChanged += this.OnFolderBrowserButtonEditTextChanged;
            this.m_checkBoxDefaultLocation.CheckedChanged += this.OnCheckBoxDefaultLocationCheckedChanged;
            this.m_checkBoxDefaultFileName.CheckedChanged += this.OnCheckBoxDefaultFileNameCheckedChanged;
            this.m_checkBoxCompressOutputFiles.CheckedChanged += this.OnCheckBoxCompressOutputFilesCheckedChanged;
            this.m_checkBoxCustomCompressionCommand.CheckedChanged += this.OnCheckBoxCustomCompressionCommandCheckedChanged;
            this.m_durationBoxDataFileTimeSpan.EditValueChanged += this.OnDurationBoxDataFileTimeSpanValueChanged;
            this.m_durationBoxTotalDataSpan.EditValueChanged += this.OnDurationBoxTotalDataSpanValueChanged;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfflineDataStorageGeneralControl));
            this.m_tableLayoutPanelGlobal = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelHeaderRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelState = new DevExpress.XtraEditors.LabelControl();
            this.m_enabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tableLayoutPanelHeaderLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelName = new DevExpress.XtraEditors.LabelControl();
            this.m_textBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_groupBoxOutputFileSettings = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._labelControlStorageFolder = new DevExpress.XtraEditors.LabelControl();
            this._labelControlFileName = new DevExpress.XtraEditors.LabelControl();
            this.m_checkBoxDefaultLocation = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_checkBoxCreateLogReportFile = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_checkBoxCreateSummaryFile = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_labelLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_labelFilename = new DevExpress.XtraEditors.LabelControl();
            this.m_folderBrowserButtonEdit = new ch.AlraBex.Lantaria.Client.Configurator.Controls.FolderBrowserButtonEdit.FolderBrowserButtonEdit();
            this.m_textBoxFilename = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_checkBoxDefaultFileName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_checkBoxUseTwoByteFormat = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_checkBoxCompressOutputFiles = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_tableLayoutPanelCustomCompressionCommand = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlCustomCompressionTool = new DevExpress.XtraEditors.LabelControl();
            this.m_checkBoxCustomCompressionCommand = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_textBoxCustomCompressionCommand = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_groupBoxDataSpan = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelDataSpan = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelDataSpanRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDataLogging = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDataCopy = new DevExpress.XtraEditors.LabelControl();
            this.m_panelArrow2 = new System.Windows.Forms.Panel();
            this.m_panelArrow1 = new System.Windows.Forms.Panel();
            this.m_tableLayoutPanelDataSpanLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelTotalDataSpanSegment = new System.Windows.Forms.TableLayoutPanel();
            this.m_panelTotalDataSpanSegmentLeft = new System.Windows.Forms.Panel();
            this.m_panelTotalDataSpanSegmentRight = new System.Windows.Forms.Panel();
            this.m_panelTotalDataSpanSegmentUp = new System.Windows.Forms.Panel();
            this.m_tableLayoutPanelDataFiles = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDataFile3 = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDataFile4 = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDataFile2 = new DevExpress.XtraEditors.LabelControl();
            this.m_durationBoxDataFileTimeSpan = new ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox();
            this.m_labelDataFileTimeSpan = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDataFile1 = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelDataFileSegment = new System.Windows.Forms.TableLayoutPanel();
            this.m_panelDataFileSegmentLeft = new System.Windows.Forms.Panel();
            this.m_panelDataFileSegmentRight = new System.Windows.Forms.Panel();
            this.m_panelDataFileSegmentDown = new System.Windows.Forms.Panel();
            this.m_labelTotalDataSpan = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlOnlineDatabase = new DevExpress.XtraEditors.LabelControl();
            this.m_durationBoxTotalDataSpan = new ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox();
            this.m_tableLayoutPanelGlobal.SuspendLayout();
            this.m_tableLayoutPanelHeader.SuspendLayout();
            this.m_tableLayoutPanelHeaderRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_enabledDisabledBoxState.Properties)).BeginInit();
            this.m_tableLayoutPanelHeaderLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxOutputFileSettings)).BeginInit();
            this.m_groupBoxOutputFileSettings.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxDefaultLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCreateLogReportFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCreateSummaryFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_folderBrowserButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxDefaultFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxUseTwoByteFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCompressOutputFiles.Properties)).BeginInit();
            this.m_tableLayoutPanelCustomCompressionCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCustomCompressionCommand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxCustomCompressionCommand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxDataSpan)).BeginInit();
            this.m_groupBoxDataSpan.SuspendLayout();
            this.m_tableLayoutPanelDataSpan.SuspendLayout();
            this.m_tableLayoutPanelDataSpanRight.SuspendLayout();
            this.m_tableLayoutPanelDataSpanLeft.SuspendLayout();
            this.m_tableLayoutPanelTotalDataSpanSegment.SuspendLayout();
            this.m_tableLayoutPanelDataFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_durationBoxDataFileTimeSpan.Properties)).BeginInit();
            this.m_tableLayoutPanelDataFileSegment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_durationBoxTotalDataSpan.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelGlobal
            // 
            this.m_tableLayoutPanelGlobal.ColumnCount = 1;
            this.m_tableLayoutPanelGlobal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGlobal.Controls.Add(this.m_tableLayoutPanelHeader, 0, 0);
            this.m_tableLayoutPanelGlobal.Controls.Add(this.m_groupBoxOutputFileSettings, 0, 4);
            this.m_tableLayoutPanelGlobal.Controls.Add(this.m_groupBoxDataSpan, 0, 2);
            this.m_tableLayoutPanelGlobal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelGlobal.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelGlobal.Name = "m_tableLayoutPanelGlobal";
            this.m_tableLayoutPanelGlobal.RowCount = 6;
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 315F));
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGlobal.Size = new System.Drawing.Size(814, 671);
            this.m_tableLayoutPanelGlobal.TabIndex = 8;
            // 
            // m_tableLayoutPanelHeader
            // 
            this.m_tableLayoutPanelHeader.ColumnCount = 3;
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelHeader.Controls.Add(this.m_tableLayoutPanelHeaderRight, 2, 0);
            this.m_tableLayoutPanelHeader.Controls.Add(this.m_tableLayoutPanelHeaderLeft, 0, 0);
            this.m_tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHeader.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelHeader.Name = "m_tableLayoutPanelHeader";
            this.m_tableLayoutPanelHeader.RowCount = 1;
            this.m_tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelHeader.Size = new System.Drawing.Size(814, 24);
            this.m_tableLayoutPanelHeader.TabIndex = 6;
            // 
            // m_tableLayoutPanelHeaderRight
            // 
            this.m_tableLayoutPanelHeaderRight.ColumnCount = 2;
            this.m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelHeaderRight.Controls.Add(this.m_labelState, 0, 0);
            this.m_tableLayoutPanelHeaderRight.Controls.Add(this.m_enabledDisabledBoxState, 1, 0);
            this.m_tableLayoutPanelHeaderRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHeaderRight.Location = new System.Drawing.Point(417, 0);
            this.m_tableLayoutPanelHeaderRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelHeaderRight.Name = "m_tableLayoutPanelHeaderRight";
            this.m_tableLayoutPanelHeaderRight.RowCount = 1;
            this.m_tableLayoutPanelHeaderRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelHeaderRight.Size = new System.Drawing.Size(397, 24);
            this.m_tableLayoutPanelHeaderRight.TabIndex = 8;
            // 
            // m_labelState
            // 
            this.m_labelState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelState.Location = new System.Drawing.Point(3, 3);
            this.m_labelState.Name = "m_labelState";
            this.m_labelState.Size = new System.Drawing.Size(30, 18);
            this.m_labelState.TabIndex = 3;
            this.m_labelState.Text = "State";
            // 
            // m_enabledDisabledBoxState
            // 
            this.m_enabledDisabledBoxState.BindingPropertyName = null;
            this.m_enabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_enabledDisabledBoxState.Location = new System.Drawing.Point(38, 3);
            this.m_enabledDisabledBoxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_enabledDisabledBoxState.Name = "m_enabledDisabledBoxState";
            this.m_enabledDisabledBoxState.Properties.AutoComplete = false;
            this.m_enabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_enabledDisabledBoxState.SelectedValue = null;
            this.m_enabledDisabledBoxState.Size = new System.Drawing.Size(356, 20);
            this.m_enabledDisabledBoxState.TabIndex = 5;
            // 
            // m_tableLayoutPanelHeaderLeft
            // 
            this.m_tableLayoutPanelHeaderLeft.ColumnCount = 2;
            this.m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelHeaderLeft.Controls.Add(this.m_labelName, 0, 0);
            this.m_tableLayoutPanelHeaderLeft.Controls.Add(this.m_textBoxName, 1, 0);
            this.m_tableLayoutPanelHeaderLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelHeaderLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelHeaderLeft.Name = "m_tableLayoutPanelHeaderLeft";
            this.m_tableLayoutPanelHeaderLeft.RowCount = 1;
            this.m_tableLayoutPanelHeaderLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelHeaderLeft.Size = new System.Drawing.Size(397, 24);
            this.m_tableLayoutPanelHeaderLeft.TabIndex = 7;
            // 
            // m_labelName
            // 
            this.m_labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelName.Location = new System.Drawing.Point(3, 3);
            this.m_labelName.Name = "m_labelName";
            this.m_labelName.Size = new System.Drawing.Size(31, 18);
            this.m_labelName.TabIndex = 2;
            this.m_labelName.Text = "Name";
            // 
            // m_textBoxName
            // 
            this.m_textBoxName.BindingPropertyName = null;
            this.m_textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textBoxName.Location = new System.Drawing.Point(39, 3);
            this.m_textBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_textBoxName.Name = "m_textBoxName";
            this.m_textBoxName.Size = new System.Drawing.Size(355, 20);
            this.m_textBoxName.TabIndex = 4;
            // 
            // m_groupBoxOutputFileSettings
            // 
            this.m_groupBoxOutputFileSettings.AutoSize = true;
            this.m_groupBoxOutputFileSettings.Controls.Add(this.m_tableLayoutPanel);
            this.m_groupBoxOutputFileSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxOutputFileSettings.Location = new System.Drawing.Point(3, 390);
            this.m_groupBoxOutputFileSettings.Name = "m_groupBoxOutputFileSettings";
            this.m_groupBoxOutputFileSettings.Size = new System.Drawing.Size(808, 190);
            this.m_groupBoxOutputFileSettings.TabIndex = 1;
            this.m_groupBoxOutputFileSettings.Text = "Output file settings";
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.AutoSize = true;
            this.m_tableLayoutPanel.ColumnCount = 4;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this._labelControlStorageFolder, 3, 0);
            this.m_tableLayoutPanel.Controls.Add(this._labelControlFileName, 3, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxDefaultLocation, 2, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxCreateLogReportFile, 0, 5);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxCreateSummaryFile, 0, 6);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelLocation, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelFilename, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_folderBrowserButtonEdit, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_textBoxFilename, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxDefaultFileName, 2, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxUseTwoByteFormat, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxCompressOutputFiles, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_tableLayoutPanelCustomCompressionCommand, 0, 4);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 7;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(804, 168);
            this.m_tableLayoutPanel.TabIndex = 13;
            // 
            // _labelControlStorageFolder
            // 
            this._labelControlStorageFolder.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_labelControlStorageFolder.Appearance.Image")));
            this._labelControlStorageFolder.Appearance.Options.UseImage = true;
            this._labelControlStorageFolder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelControlStorageFolder.Location = new System.Drawing.Point(580, 3);
            this._labelControlStorageFolder.Name = "_labelControlStorageFolder";
            this._labelControlStorageFolder.Size = new System.Drawing.Size(18, 19);
            this._labelControlStorageFolder.TabIndex = 8;
            this._labelControlStorageFolder.UseMnemonic = false;
            // 
            // _labelControlFileName
            // 
            this._labelControlFileName.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_labelControlFileName.Appearance.Image")));
            this._labelControlFileName.Appearance.Options.UseImage = true;
            this._labelControlFileName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._labelControlFileName.Location = new System.Drawing.Point(580, 29);
            this._labelControlFileName.Name = "_labelControlFileName";
            this._labelControlFileName.Size = new System.Drawing.Size(18, 19);
            this._labelControlFileName.TabIndex = 8;
            this._labelControlFileName.UseMnemonic = false;
            // 
            // m_checkBoxDefaultLocation
            // 
            this.m_checkBoxDefaultLocation.BindingPropertyName = null;
            this.m_checkBoxDefaultLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxDefaultLocation.Location = new System.Drawing.Point(529, 3);
            this.m_checkBoxDefaultLocation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxDefaultLocation.Name = "m_checkBoxDefaultLocation";
            this.m_checkBoxDefaultLocation.Properties.AutoWidth = true;
            this.m_checkBoxDefaultLocation.Properties.Caption = "Default";
            this.m_checkBoxDefaultLocation.Size = new System.Drawing.Size(45, 22);
            this.m_checkBoxDefaultLocation.TabIndex = 12;
            // 
            // m_checkBoxCreateLogReportFile
            // 
            this.m_checkBoxCreateLogReportFile.BindingPropertyName = null;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkBoxCreateLogReportFile, 4);
            this.m_checkBoxCreateLogReportFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxCreateLogReportFile.Location = new System.Drawing.Point(0, 125);
            this.m_checkBoxCreateLogReportFile.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxCreateLogReportFile.Name = "m_checkBoxCreateLogReportFile";
            this.m_checkBoxCreateLogReportFile.Properties.Caption = "Create a log report linked with this output file";
            this.m_checkBoxCreateLogReportFile.Size = new System.Drawing.Size(801, 19);
            this.m_checkBoxCreateLogReportFile.TabIndex = 3;
            // 
            // m_checkBoxCreateSummaryFile
            // 
            this.m_checkBoxCreateSummaryFile.BindingPropertyName = null;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkBoxCreateSummaryFile, 4);
            this.m_checkBoxCreateSummaryFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxCreateSummaryFile.Location = new System.Drawing.Point(0, 148);
            this.m_checkBoxCreateSummaryFile.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxCreateSummaryFile.Name = "m_checkBoxCreateSummaryFile";
            this.m_checkBoxCreateSummaryFile.Properties.Caption = "Create an Excel file summarizing measurements for each channel";
            this.m_checkBoxCreateSummaryFile.Size = new System.Drawing.Size(801, 19);
            this.m_checkBoxCreateSummaryFile.TabIndex = 4;
            // 
            // m_labelLocation
            // 
            this.m_labelLocation.Appearance.Options.UseTextOptions = true;
            this.m_labelLocation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelLocation.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelLocation.Location = new System.Drawing.Point(3, 3);
            this.m_labelLocation.Name = "m_labelLocation";
            this.m_labelLocation.Size = new System.Drawing.Size(73, 20);
            this.m_labelLocation.TabIndex = 7;
            this.m_labelLocation.Text = "Storage folder:";
            // 
            // m_labelFilename
            // 
            this.m_labelFilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelFilename.Location = new System.Drawing.Point(3, 29);
            this.m_labelFilename.Name = "m_labelFilename";
            this.m_labelFilename.Size = new System.Drawing.Size(73, 19);
            this.m_labelFilename.TabIndex = 9;
            this.m_labelFilename.Text = "File name:";
            // 
            // m_folderBrowserButtonEdit
            // 
            this.m_folderBrowserButtonEdit.BindingPropertyName = null;
            this.m_folderBrowserButtonEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_folderBrowserButtonEdit.EditValue = "";
            this.m_folderBrowserButtonEdit.Location = new System.Drawing.Point(82, 3);
            this.m_folderBrowserButtonEdit.Name = "m_folderBrowserButtonEdit";
            this.m_folderBrowserButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_folderBrowserButtonEdit.Size = new System.Drawing.Size(444, 20);
            this.m_folderBrowserButtonEdit.TabIndex = 6;
            // 
            // m_textBoxFilename
            // 
            this.m_textBoxFilename.BindingPropertyName = null;
            this.m_textBoxFilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textBoxFilename.Location = new System.Drawing.Point(81, 29);
            this.m_textBoxFilename.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_textBoxFilename.Name = "m_textBoxFilename";
            this.m_textBoxFilename.Size = new System.Drawing.Size(445, 20);
            this.m_textBoxFilename.TabIndex = 10;
            // 
            // m_checkBoxDefaultFileName
            // 
            this.m_checkBoxDefaultFileName.BindingPropertyName = null;
            this.m_checkBoxDefaultFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxDefaultFileName.Location = new System.Drawing.Point(529, 29);
            this.m_checkBoxDefaultFileName.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxDefaultFileName.Name = "m_checkBoxDefaultFileName";
            this.m_checkBoxDefaultFileName.Properties.AutoWidth = true;
            this.m_checkBoxDefaultFileName.Properties.Caption = "Default";
            this.m_checkBoxDefaultFileName.Size = new System.Drawing.Size(45, 21);
            this.m_checkBoxDefaultFileName.TabIndex = 11;
            // 
            // m_checkBoxUseTwoByteFormat
            // 
            this.m_checkBoxUseTwoByteFormat.BindingPropertyName = null;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkBoxUseTwoByteFormat, 4);
            this.m_checkBoxUseTwoByteFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxUseTwoByteFormat.Location = new System.Drawing.Point(0, 54);
            this.m_checkBoxUseTwoByteFormat.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxUseTwoByteFormat.Name = "m_checkBoxUseTwoByteFormat";
            this.m_checkBoxUseTwoByteFormat.Properties.Caption = "Use two-byte format";
            this.m_checkBoxUseTwoByteFormat.Size = new System.Drawing.Size(801, 19);
            this.m_checkBoxUseTwoByteFormat.TabIndex = 0;
            // 
            // m_checkBoxCompressOutputFiles
            // 
            this.m_checkBoxCompressOutputFiles.BindingPropertyName = null;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkBoxCompressOutputFiles, 4);
            this.m_checkBoxCompressOutputFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxCompressOutputFiles.Location = new System.Drawing.Point(0, 77);
            this.m_checkBoxCompressOutputFiles.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxCompressOutputFiles.Name = "m_checkBoxCompressOutputFiles";
            this.m_checkBoxCompressOutputFiles.Properties.Caption = "Compress output file(s)";
            this.m_checkBoxCompressOutputFiles.Size = new System.Drawing.Size(801, 19);
            this.m_checkBoxCompressOutputFiles.TabIndex = 1;
            // 
            // m_tableLayoutPanelCustomCompressionCommand
            // 
            this.m_tableLayoutPanelCustomCompressionCommand.AutoSize = true;
            this.m_tableLayoutPanelCustomCompressionCommand.ColumnCount = 3;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_tableLayoutPanelCustomCompressionCommand, 4);
            this.m_tableLayoutPanelCustomCompressionCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 199F));
            this.m_tableLayoutPanelCustomCompressionCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelCustomCompressionCommand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelCustomCompressionCommand.Controls.Add(this.m_labelControlCustomCompressionTool, 0, 0);
            this.m_tableLayoutPanelCustomCompressionCommand.Controls.Add(this.m_checkBoxCustomCompressionCommand, 0, 0);
            this.m_tableLayoutPanelCustomCompressionCommand.Controls.Add(this.m_textBoxCustomCompressionCommand, 2, 0);
            this.m_tableLayoutPanelCustomCompressionCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelCustomCompressionCommand.Location = new System.Drawing.Point(0, 97);
            this.m_tableLayoutPanelCustomCompressionCommand.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelCustomCompressionCommand.Name = "m_tableLayoutPanelCustomCompressionCommand";
            this.m_tableLayoutPanelCustomCompressionCommand.RowCount = 1;
            this.m_tableLayoutPanelCustomCompressionCommand.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelCustomCompressionCommand.Size = new System.Drawing.Size(804, 25);
            this.m_tableLayoutPanelCustomCompressionCommand.TabIndex = 7;
            // 
            // m_labelControlCustomCompressionTool
            // 
            this.m_labelControlCustomCompressionTool.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_labelControlCustomCompressionTool.Appearance.Image")));
            this.m_labelControlCustomCompressionTool.Appearance.Options.UseImage = true;
            this.m_labelControlCustomCompressionTool.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlCustomCompressionTool.Location = new System.Drawing.Point(202, 3);
            this.m_labelControlCustomCompressionTool.Name = "m_labelControlCustomCompressionTool";
            this.m_labelControlCustomCompressionTool.Size = new System.Drawing.Size(18, 19);
            this.m_labelControlCustomCompressionTool.TabIndex = 7;
            this.m_labelControlCustomCompressionTool.UseMnemonic = false;
            // 
            // m_checkBoxCustomCompressionCommand
            // 
            this.m_checkBoxCustomCompressionCommand.BindingPropertyName = null;
            this.m_checkBoxCustomCompressionCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxCustomCompressionCommand.Location = new System.Drawing.Point(20, 3);
            this.m_checkBoxCustomCompressionCommand.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.m_checkBoxCustomCompressionCommand.Name = "m_checkBoxCustomCompressionCommand";
            this.m_checkBoxCustomCompressionCommand.Properties.Caption = "Use custom compression tool";
            this.m_checkBoxCustomCompressionCommand.Size = new System.Drawing.Size(176, 19);
            this.m_checkBoxCustomCompressionCommand.TabIndex = 2;
            // 
            // m_textBoxCustomCompressionCommand
            // 
            this.m_textBoxCustomCompressionCommand.BindingPropertyName = null;
            this.m_textBoxCustomCompressionCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textBoxCustomCompressionCommand.Location = new System.Drawing.Point(225, 3);
            this.m_textBoxCustomCompressionCommand.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_textBoxCustomCompressionCommand.Name = "m_textBoxCustomCompressionCommand";
            this.m_textBoxCustomCompressionCommand.Size = new System.Drawing.Size(576, 20);
            this.m_textBoxCustomCompressionCommand.TabIndex = 5;
            // 
            // m_groupBoxDataSpan
            // 
            this.m_groupBoxDataSpan.Controls.Add(this.m_tableLayoutPanelDataSpan);
            this.m_groupBoxDataSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxDataSpan.Location = new System.Drawing.Point(3, 51);
            this.m_groupBoxDataSpan.Name = "m_groupBoxDataSpan";
            this.m_groupBoxDataSpan.Size = new System.Drawing.Size(808, 309);
            this.m_groupBoxDataSpan.TabIndex = 0;
            this.m_groupBoxDataSpan.Text = "Data span";
            // 
            // m_tableLayoutPanelDataSpan
            // 
            this.m_tableLayoutPanelDataSpan.ColumnCount = 2;
            this.m_tableLayoutPanelDataSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.m_tableLayoutPanelDataSpan.Controls.Add(this.m_tableLayoutPanelDataSpanRight, 1, 0);
            this.m_tableLayoutPanelDataSpan.Controls.Add(this.m_tableLayoutPanelDataSpanLeft, 0, 0);
            this.m_tableLayoutPanelDataSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataSpan.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelDataSpan.Name = "m_tableLayoutPanelDataSpan";
            this.m_tableLayoutPanelDataSpan.RowCount = 1;
            this.m_tableLayoutPanelDataSpan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpan.Size = new System.Drawing.Size(804, 287);
            this.m_tableLayoutPanelDataSpan.TabIndex = 16;
            // 
            // m_tableLayoutPanelDataSpanRight
            // 
            this.m_tableLayoutPanelDataSpanRight.ColumnCount = 2;
            this.m_tableLayoutPanelDataSpanRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.m_tableLayoutPanelDataSpanRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.m_tableLayoutPanelDataSpanRight.Controls.Add(this.m_labelControlDataLogging, 1, 0);
            this.m_tableLayoutPanelDataSpanRight.Controls.Add(this.m_labelControlDataCopy, 1, 1);
            this.m_tableLayoutPanelDataSpanRight.Controls.Add(this.m_panelArrow2, 0, 1);
            this.m_tableLayoutPanelDataSpanRight.Controls.Add(this.m_panelArrow1, 0, 0);
            this.m_tableLayoutPanelDataSpanRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataSpanRight.Location = new System.Drawing.Point(717, 3);
            this.m_tableLayoutPanelDataSpanRight.Name = "m_tableLayoutPanelDataSpanRight";
            this.m_tableLayoutPanelDataSpanRight.RowCount = 3;
            this.m_tableLayoutPanelDataSpanRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.m_tableLayoutPanelDataSpanRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.m_tableLayoutPanelDataSpanRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpanRight.Size = new System.Drawing.Size(84, 281);
            this.m_tableLayoutPanelDataSpanRight.TabIndex = 15;
            // 
            // m_labelControlDataLogging
            // 
            this.m_labelControlDataLogging.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataLogging.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataLogging.Location = new System.Drawing.Point(43, 3);
            this.m_labelControlDataLogging.Name = "m_labelControlDataLogging";
            this.m_labelControlDataLogging.Size = new System.Drawing.Size(38, 77);
            this.m_labelControlDataLogging.TabIndex = 14;
            this.m_labelControlDataLogging.Text = "Datalogging";
            // 
            // m_labelControlDataCopy
            // 
            this.m_labelControlDataCopy.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataCopy.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataCopy.Location = new System.Drawing.Point(43, 86);
            this.m_labelControlDataCopy.Name = "m_labelControlDataCopy";
            this.m_labelControlDataCopy.Size = new System.Drawing.Size(38, 113);
            this.m_labelControlDataCopy.TabIndex = 15;
            this.m_labelControlDataCopy.Text = "Copy";
            // 
            // m_panelArrow2
            // 
            this.m_panelArrow2.BackgroundImage = global::ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources.Arrow2;
            this.m_panelArrow2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_panelArrow2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow2.Location = new System.Drawing.Point(3, 86);
            this.m_panelArrow2.Name = "m_panelArrow2";
            this.m_panelArrow2.Size = new System.Drawing.Size(34, 113);
            this.m_panelArrow2.TabIndex = 16;
            // 
            // m_panelArrow1
            // 
            this.m_panelArrow1.BackgroundImage = global::ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources.Arrow1;
            this.m_panelArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_panelArrow1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow1.Location = new System.Drawing.Point(3, 3);
            this.m_panelArrow1.Name = "m_panelArrow1";
            this.m_panelArrow1.Size = new System.Drawing.Size(34, 77);
            this.m_panelArrow1.TabIndex = 17;
            // 
            // m_tableLayoutPanelDataSpanLeft
            // 
            this.m_tableLayoutPanelDataSpanLeft.ColumnCount = 1;
            this.m_tableLayoutPanelDataSpanLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_tableLayoutPanelTotalDataSpanSegment, 0, 4);
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_tableLayoutPanelDataFiles, 0, 4);
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_labelTotalDataSpan, 0, 2);
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_labelControlOnlineDatabase, 0, 1);
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_durationBoxTotalDataSpan, 0, 3);
            this.m_tableLayoutPanelDataSpanLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataSpanLeft.Location = new System.Drawing.Point(3, 3);
            this.m_tableLayoutPanelDataSpanLeft.Name = "m_tableLayoutPanelDataSpanLeft";
            this.m_tableLayoutPanelDataSpanLeft.RowCount = 5;
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelDataSpanLeft.Size = new System.Drawing.Size(708, 281);
            this.m_tableLayoutPanelDataSpanLeft.TabIndex = 14;
            // 
            // m_tableLayoutPanelTotalDataSpanSegment
            // 
            this.m_tableLayoutPanelTotalDataSpanSegment.ColumnCount = 3;
            this.m_tableLayoutPanelTotalDataSpanSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.m_tableLayoutPanelTotalDataSpanSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelTotalDataSpanSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.m_tableLayoutPanelTotalDataSpanSegment.Controls.Add(this.m_panelTotalDataSpanSegmentLeft, 0, 0);
            this.m_tableLayoutPanelTotalDataSpanSegment.Controls.Add(this.m_panelTotalDataSpanSegmentRight, 2, 0);
            this.m_tableLayoutPanelTotalDataSpanSegment.Controls.Add(this.m_panelTotalDataSpanSegmentUp, 1, 0);
            this.m_tableLayoutPanelTotalDataSpanSegment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelTotalDataSpanSegment.Location = new System.Drawing.Point(10, 153);
            this.m_tableLayoutPanelTotalDataSpanSegment.Margin = new System.Windows.Forms.Padding(10, 3, 8, 1);
            this.m_tableLayoutPanelTotalDataSpanSegment.Name = "m_tableLayoutPanelTotalDataSpanSegment";
            this.m_tableLayoutPanelTotalDataSpanSegment.RowCount = 1;
            this.m_tableLayoutPanelTotalDataSpanSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelTotalDataSpanSegment.Size = new System.Drawing.Size(690, 16);
            this.m_tableLayoutPanelTotalDataSpanSegment.TabIndex = 19;
            // 
            // m_panelTotalDataSpanSegmentLeft
            // 
            this.m_panelTotalDataSpanSegmentLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelTotalDataSpanSegmentLeft.BackColor = System.Drawing.Color.Black;
            this.m_panelTotalDataSpanSegmentLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_panelTotalDataSpanSegmentLeft.Location = new System.Drawing.Point(0, 0);
            this.m_panelTotalDataSpanSegmentLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelTotalDataSpanSegmentLeft.Name = "m_panelTotalDataSpanSegmentLeft";
            this.m_panelTotalDataSpanSegmentLeft.Size = new System.Drawing.Size(1, 16);
            this.m_panelTotalDataSpanSegmentLeft.TabIndex = 17;
            // 
            // m_panelTotalDataSpanSegmentRight
            // 
            this.m_panelTotalDataSpanSegmentRight.BackColor = System.Drawing.Color.Black;
            this.m_panelTotalDataSpanSegmentRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_panelTotalDataSpanSegmentRight.Location = new System.Drawing.Point(687, 0);
            this.m_panelTotalDataSpanSegmentRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelTotalDataSpanSegmentRight.Name = "m_panelTotalDataSpanSegmentRight";
            this.m_panelTotalDataSpanSegmentRight.Size = new System.Drawing.Size(1, 16);
            this.m_panelTotalDataSpanSegmentRight.TabIndex = 18;
            // 
            // m_panelTotalDataSpanSegmentUp
            // 
            this.m_panelTotalDataSpanSegmentUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelTotalDataSpanSegmentUp.BackColor = System.Drawing.Color.Black;
            this.m_panelTotalDataSpanSegmentUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_panelTotalDataSpanSegmentUp.Location = new System.Drawing.Point(1, 0);
            this.m_panelTotalDataSpanSegmentUp.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelTotalDataSpanSegmentUp.Name = "m_panelTotalDataSpanSegmentUp";
            this.m_panelTotalDataSpanSegmentUp.Size = new System.Drawing.Size(686, 1);
            this.m_panelTotalDataSpanSegmentUp.TabIndex = 19;
            // 
            // m_tableLayoutPanelDataFiles
            // 
            this.m_tableLayoutPanelDataFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tableLayoutPanelDataFiles.ColumnCount = 4;
            this.m_tableLayoutPanelDataFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelDataFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelDataFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelDataFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile3, 1, 0);
            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile4, 0, 0);
            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile2, 2, 0);
            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_durationBoxDataFileTimeSpan, 3, 3);
            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelDataFileTimeSpan, 3, 2);
            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile1, 3, 0);
            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_tableLayoutPanelDataFileSegment, 3, 1);
            this.m_tableLayoutPanelDataFiles.Location = new System.Drawing.Point(0, 170);
            this.m_tableLayoutPanelDataFiles.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelDataFiles.Name = "m_tableLayoutPanelDataFiles";
            this.m_tableLayoutPanelDataFiles.RowCount = 4;
            this.m_tableLayoutPanelDataFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataFiles.Size = new System.Drawing.Size(708, 108);
            this.m_tableLayoutPanelDataFiles.TabIndex = 13;
            // 
            // m_labelControlDataFile3
            // 
            this.m_labelControlDataFile3.Appearance.BackColor = System.Drawing.Color.Gray;
            this.m_labelControlDataFile3.Appearance.Font = new System.Drawing.Font("Arial Black", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlDataFile3.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlDataFile3.Appearance.Options.UseBackColor = true;
            this.m_labelControlDataFile3.Appearance.Options.UseFont = true;
            this.m_labelControlDataFile3.Appearance.Options.UseForeColor = true;
            this.m_labelControlDataFile3.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataFile3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlDataFile3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataFile3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataFile3.Location = new System.Drawing.Point(187, 3);
            this.m_labelControlDataFile3.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.m_labelControlDataFile3.Name = "m_labelControlDataFile3";
            this.m_labelControlDataFile3.Size = new System.Drawing.Size(157, 39);
            this.m_labelControlDataFile3.TabIndex = 14;
            this.m_labelControlDataFile3.Text = "Data file 2";
            // 
            // m_labelControlDataFile4
            // 
            this.m_labelControlDataFile4.Appearance.BackColor = System.Drawing.Color.Gray;
            this.m_labelControlDataFile4.Appearance.Font = new System.Drawing.Font("Arial Black", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlDataFile4.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlDataFile4.Appearance.Options.UseBackColor = true;
            this.m_labelControlDataFile4.Appearance.Options.UseFont = true;
            this.m_labelControlDataFile4.Appearance.Options.UseForeColor = true;
            this.m_labelControlDataFile4.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataFile4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlDataFile4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataFile4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataFile4.Location = new System.Drawing.Point(10, 3);
            this.m_labelControlDataFile4.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.m_labelControlDataFile4.Name = "m_labelControlDataFile4";
            this.m_labelControlDataFile4.Size = new System.Drawing.Size(157, 39);
            this.m_labelControlDataFile4.TabIndex = 13;
            this.m_labelControlDataFile4.Text = "Data file 1";
            // 
            // m_labelControlDataFile2
            // 
            this.m_labelControlDataFile2.Appearance.BackColor = System.Drawing.Color.Gray;
            this.m_labelControlDataFile2.Appearance.Font = new System.Drawing.Font("Arial Black", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlDataFile2.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlDataFile2.Appearance.Options.UseBackColor = true;
            this.m_labelControlDataFile2.Appearance.Options.UseFont = true;
            this.m_labelControlDataFile2.Appearance.Options.UseForeColor = true;
            this.m_labelControlDataFile2.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataFile2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlDataFile2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataFile2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataFile2.Location = new System.Drawing.Point(364, 3);
            this.m_labelControlDataFile2.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.m_labelControlDataFile2.Name = "m_labelControlDataFile2";
            this.m_labelControlDataFile2.Size = new System.Drawing.Size(157, 39);
            this.m_labelControlDataFile2.TabIndex = 12;
            this.m_labelControlDataFile2.Text = "Data file 3";
            // 
            // m_durationBoxDataFileTimeSpan
            // 
            this.m_durationBoxDataFileTimeSpan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_durationBoxDataFileTimeSpan.BindingPropertyName = null;
            this.m_durationBoxDataFileTimeSpan.Location = new System.Drawing.Point(535, 87);
            this.m_durationBoxDataFileTimeSpan.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_durationBoxDataFileTimeSpan.Name = "m_durationBoxDataFileTimeSpan";
            this.m_durationBoxDataFileTimeSpan.Size = new System.Drawing.Size(167, 20);
            this.m_durationBoxDataFileTimeSpan.TabIndex = 9;
            this.m_durationBoxDataFileTimeSpan.TabStop = false;
            this.m_durationBoxDataFileTimeSpan.UseDefaultLookAndFeel = true;
            // 
            // m_labelDataFileTimeSpan
            // 
            this.m_labelDataFileTimeSpan.Appearance.Options.UseTextOptions = true;
            this.m_labelDataFileTimeSpan.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelDataFileTimeSpan.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelDataFileTimeSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelDataFileTimeSpan.Location = new System.Drawing.Point(534, 68);
            this.m_labelDataFileTimeSpan.Name = "m_labelDataFileTimeSpan";
            this.m_labelDataFileTimeSpan.Size = new System.Drawing.Size(171, 13);
            this.m_labelDataFileTimeSpan.TabIndex = 7;
            this.m_labelDataFileTimeSpan.Text = "Data file time span";
            // 
            // m_labelControlDataFile1
            // 
            this.m_labelControlDataFile1.Appearance.BackColor = System.Drawing.Color.Gray;
            this.m_labelControlDataFile1.Appearance.Font = new System.Drawing.Font("Arial Black", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlDataFile1.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlDataFile1.Appearance.Options.UseBackColor = true;
            this.m_labelControlDataFile1.Appearance.Options.UseFont = true;
            this.m_labelControlDataFile1.Appearance.Options.UseForeColor = true;
            this.m_labelControlDataFile1.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataFile1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlDataFile1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataFile1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataFile1.Location = new System.Drawing.Point(541, 3);
            this.m_labelControlDataFile1.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.m_labelControlDataFile1.Name = "m_labelControlDataFile1";
            this.m_labelControlDataFile1.Size = new System.Drawing.Size(157, 39);
            this.m_labelControlDataFile1.TabIndex = 11;
            this.m_labelControlDataFile1.Text = "Data file 4";
            // 
            // m_tableLayoutPanelDataFileSegment
            // 
            this.m_tableLayoutPanelDataFileSegment.ColumnCount = 3;
            this.m_tableLayoutPanelDataFileSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.m_tableLayoutPanelDataFileSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataFileSegment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.m_tableLayoutPanelDataFileSegment.Controls.Add(this.m_panelDataFileSegmentLeft, 0, 0);
            this.m_tableLayoutPanelDataFileSegment.Controls.Add(this.m_panelDataFileSegmentRight, 2, 0);
            this.m_tableLayoutPanelDataFileSegment.Controls.Add(this.m_panelDataFileSegmentDown, 1, 0);
            this.m_tableLayoutPanelDataFileSegment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataFileSegment.Location = new System.Drawing.Point(541, 46);
            this.m_tableLayoutPanelDataFileSegment.Margin = new System.Windows.Forms.Padding(10, 1, 8, 3);
            this.m_tableLayoutPanelDataFileSegment.Name = "m_tableLayoutPanelDataFileSegment";
            this.m_tableLayoutPanelDataFileSegment.RowCount = 1;
            this.m_tableLayoutPanelDataFileSegment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataFileSegment.Size = new System.Drawing.Size(159, 16);
            this.m_tableLayoutPanelDataFileSegment.TabIndex = 18;
            // 
            // m_panelDataFileSegmentLeft
            // 
            this.m_panelDataFileSegmentLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelDataFileSegmentLeft.BackColor = System.Drawing.Color.Black;
            this.m_panelDataFileSegmentLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_panelDataFileSegmentLeft.Location = new System.Drawing.Point(0, 0);
            this.m_panelDataFileSegmentLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelDataFileSegmentLeft.Name = "m_panelDataFileSegmentLeft";
            this.m_panelDataFileSegmentLeft.Size = new System.Drawing.Size(1, 16);
            this.m_panelDataFileSegmentLeft.TabIndex = 17;
            // 
            // m_panelDataFileSegmentRight
            // 
            this.m_panelDataFileSegmentRight.BackColor = System.Drawing.Color.Black;
            this.m_panelDataFileSegmentRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_panelDataFileSegmentRight.Location = new System.Drawing.Point(156, 0);
            this.m_panelDataFileSegmentRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelDataFileSegmentRight.Name = "m_panelDataFileSegmentRight";
            this.m_panelDataFileSegmentRight.Size = new System.Drawing.Size(1, 16);
            this.m_panelDataFileSegmentRight.TabIndex = 18;
            // 
            // m_panelDataFileSegmentDown
            // 
            this.m_panelDataFileSegmentDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelDataFileSegmentDown.BackColor = System.Drawing.Color.Black;
            this.m_panelDataFileSegmentDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_panelDataFileSegmentDown.Location = new System.Drawing.Point(1, 15);
            this.m_panelDataFileSegmentDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelDataFileSegmentDown.Name = "m_panelDataFileSegmentDown";
            this.m_panelDataFileSegmentDown.Size = new System.Drawing.Size(155, 1);
            this.m_panelDataFileSegmentDown.TabIndex = 19;
            // 
            // m_labelTotalDataSpan
            // 
            this.m_labelTotalDataSpan.Appearance.Options.UseTextOptions = true;
            this.m_labelTotalDataSpan.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelTotalDataSpan.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelTotalDataSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelTotalDataSpan.Location = new System.Drawing.Point(3, 110);
            this.m_labelTotalDataSpan.Name = "m_labelTotalDataSpan";
            this.m_labelTotalDataSpan.Size = new System.Drawing.Size(702, 13);
            this.m_labelTotalDataSpan.TabIndex = 6;
            this.m_labelTotalDataSpan.Text = "Total data span";
            // 
            // m_labelControlOnlineDatabase
            // 
            this.m_labelControlOnlineDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelControlOnlineDatabase.Appearance.BackColor = System.Drawing.Color.Red;
            this.m_labelControlOnlineDatabase.Appearance.Font = new System.Drawing.Font("Arial Black", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelControlOnlineDatabase.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseBackColor = true;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseFont = true;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseForeColor = true;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseTextOptions = true;
            this.m_labelControlOnlineDatabase.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlOnlineDatabase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlOnlineDatabase.Location = new System.Drawing.Point(400, 63);
            this.m_labelControlOnlineDatabase.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.m_labelControlOnlineDatabase.Name = "m_labelControlOnlineDatabase";
            this.m_labelControlOnlineDatabase.Padding = new System.Windows.Forms.Padding(80, 8, 80, 8);
            this.m_labelControlOnlineDatabase.Size = new System.Drawing.Size(298, 41);
            this.m_labelControlOnlineDatabase.TabIndex = 10;
            this.m_labelControlOnlineDatabase.Text = "Online database";
            // 
            // m_durationBoxTotalDataSpan
            // 
            this.m_durationBoxTotalDataSpan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_durationBoxTotalDataSpan.BindingPropertyName = null;
            this.m_durationBoxTotalDataSpan.Location = new System.Drawing.Point(253, 129);
            this.m_durationBoxTotalDataSpan.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_durationBoxTotalDataSpan.Name = "m_durationBoxTotalDataSpan";
            this.m_durationBoxTotalDataSpan.Size = new System.Drawing.Size(201, 20);
            this.m_durationBoxTotalDataSpan.TabIndex = 8;
            this.m_durationBoxTotalDataSpan.TabStop = false;
            this.m_durationBoxTotalDataSpan.UseDefaultLookAndFeel = true;
            // 
            // OfflineDataStorageGeneralControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelGlobal);
            this.Name = "OfflineDataStorageGeneralControl";
            this.Size = new System.Drawing.Size(814, 671);
            this.m_tableLayoutPanelGlobal.ResumeLayout(false);
            this.m_tableLayoutPanelGlobal.PerformLayout();
            this.m_tableLayoutPanelHeader.ResumeLayout(false);
            this.m_tableLayoutPanelHeaderRight.ResumeLayout(false);
            this.m_tableLayoutPanelHeaderRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_enabledDisabledBoxState.Properties)).EndInit();
            this.m_tableLayoutPanelHeaderLeft.ResumeLayout(false);
            this.m_tableLayoutPanelHeaderLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxOutputFileSettings)).EndInit();
            this.m_groupBoxOutputFileSettings.ResumeLayout(false);
            this.m_groupBoxOutputFileSettings.PerformLayout();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxDefaultLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCreateLogReportFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCreateSummaryFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_folderBrowserButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxDefaultFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxUseTwoByteFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCompressOutputFiles.Properties)).EndInit();
            this.m_tableLayoutPanelCustomCompressionCommand.ResumeLayout(false);
            this.m_tableLayoutPanelCustomCompressionCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCustomCompressionCommand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxCustomCompressionCommand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxDataSpan)).EndInit();
            this.m_groupBoxDataSpan.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpan.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpanRight.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpanRight.PerformLayout();
            this.m_tableLayoutPanelDataSpanLeft.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpanLeft.PerformLayout();
            this.m_tableLayoutPanelTotalDataSpanSegment.ResumeLayout(false);
            this.m_tableLayoutPanelDataFiles.ResumeLayout(false);
            this.m_tableLayoutPanelDataFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_durationBoxDataFileTimeSpan.Properties)).EndInit();
            this.m_tableLayoutPanelDataFileSegment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_durationBoxTotalDataSpan.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGlobal;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelHeader;
        private DevExpress.XtraEditors.LabelControl m_labelName;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_textBoxName;
        private DevExpress.XtraEditors.GroupControl m_groupBoxOutputFileSettings;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxUseTwoByteFormat;
        private DevExpress.XtraEditors.GroupControl m_groupBoxDataSpan;
        private DevExpress.XtraEditors.LabelControl m_labelControlOnlineDatabase;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox m_durationBoxDataFileTimeSpan;
        private DevExpress.XtraEditors.LabelControl m_labelTotalDataSpan;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox m_durationBoxTotalDataSpan;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxCreateSummaryFile;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxCreateLogReportFile;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxCompressOutputFiles;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl m_labelLocation;
        private DevExpress.XtraEditors.LabelControl m_labelFilename;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.FolderBrowserButtonEdit.FolderBrowserButtonEdit m_folderBrowserButtonEdit;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_textBoxFilename;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelHeaderRight;
        private DevExpress.XtraEditors.LabelControl m_labelState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_enabledDisabledBoxState;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelHeaderLeft;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDataSpan;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDataSpanRight;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataLogging;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataCopy;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDataSpanLeft;
        private System.Windows.Forms.Panel m_panelArrow2;
        private System.Windows.Forms.Panel m_panelArrow1;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDataFiles;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataFile3;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataFile4;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataFile2;
        private DevExpress.XtraEditors.LabelControl m_labelDataFileTimeSpan;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataFile1;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDataFileSegment;
        private System.Windows.Forms.Panel m_panelDataFileSegmentLeft;
        private System.Windows.Forms.Panel m_panelDataFileSegmentRight;
        private System.Windows.Forms.Panel m_panelDataFileSegmentDown;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTotalDataSpanSegment;
        private System.Windows.Forms.Panel m_panelTotalDataSpanSegmentLeft;
        private System.Windows.Forms.Panel m_panelTotalDataSpanSegmentRight;
        private System.Windows.Forms.Panel m_panelTotalDataSpanSegmentUp;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxDefaultLocation;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelCustomCompressionCommand;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxCustomCompressionCommand;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_textBoxCustomCompressionCommand;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxDefaultFileName;
        private DevExpress.XtraEditors.LabelControl m_labelControlCustomCompressionTool;
        private DevExpress.XtraEditors.LabelControl _labelControlStorageFolder;
        private DevExpress.XtraEditors.LabelControl _labelControlFileName;

        public ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox TextBoxName { get { return this.m_textBoxName; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox EnabledDisabledBoxState { get { return this.m_enabledDisabledBoxState; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox DurationBoxTotalDataSpan { get { return m_durationBoxTotalDataSpan; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox DurationBoxDataFileTimeSpan { get { return m_durationBoxDataFileTimeSpan; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.FolderBrowserButtonEdit.FolderBrowserButtonEdit FolderBrowserButtonEdit { get { return m_folderBrowserButtonEdit; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox TextBoxFilename { get { return m_textBoxFilename; } }

        public ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox CheckBoxDefaultLocation { get { return m_checkBoxDefaultLocation; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox CheckBoxDefaultFileName { get { return m_checkBoxDefaultFileName; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox CheckBoxUseTwoByteFormat { get { return m_checkBoxUseTwoByteFormat; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox CheckBoxCompressOutputFiles { get { return m_checkBoxCompressOutputFiles; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox CheckBoxCustomCompressionCommand { get { return m_checkBoxCustomCompressionCommand; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox TextBoxCustomCompressionCommand { get { return m_textBoxCustomCompressionCommand; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox CheckBoxCreateLogReportFile { get { return m_checkBoxCreateLogReportFile; } }
        public ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox CheckBoxCreateSummaryFile { get { return m_checkBoxCreateSummaryFile; } }

        private void OnTextBoxFilenameValidated(object sender, EventArgs eventArgs)
        {
            this.UpdateErrors();
        }

        private void OnFolderBrowserButtonEditValidated(object sender, EventArgs eventArgs)
        {
            this.UpdateErrors();
        }

        private void OnTextBoxFilenameTextChanged(object sender, EventArgs eventArgs)
        {
            this.m_checkBoxDefaultFileName.Checked = false;
            this.UpdateErrors();
        }

        private void OnFolderBrowserButtonEditTextChanged(object sender, EventArgs eventArgs)
        {
            this.m_checkBoxDefaultLocation.Checked = false;
            this.UpdateErrors();
        }

        private void UpdateErrors()
        {
            if (!ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.OfflineDataStorage.IsValidFolderPath(m_folderBrowserButtonEdit.Text))
            {
                this.m_folderBrowserButtonEdit.ErrorText = Lantaria.Winform.Properties.Resources.Error_DestinationPathInvalid;
                this.m_folderBrowserButtonEdit.ErrorIcon = DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIconInternal(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                this.m_folderBrowserButtonEdit.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;

                this.m_textBoxFilename.ErrorText = string.Empty;
            }
            else
            {
                this.m_folderBrowserButtonEdit.ErrorText = string.Empty;

                string errorMessage;
                if (!ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.OfflineDataStorage.IsValidFilePath(m_textBoxFilename.Text, m_folderBrowserButtonEdit.Text, out errorMessage))
                {
                    this.m_textBoxFilename.ErrorText = errorMessage;
                    this.m_textBoxFilename.ErrorIcon = DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIconInternal(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                    this.m_textBoxFilename.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
                }
                else
                {
                    this.m_textBoxFilename.ErrorText = string.Empty;
                }
            }
        }

        private void OnCheckBoxDefaultLocationCheckedChanged(Object sender, EventArgs eventArgs)
        {
            this.UpdateDefaultLocation();
        }

        private void OnCheckBoxDefaultFileNameCheckedChanged(Object sender, EventArgs eventArgs)
        {
            this.UpdateDefaultFileName();
        }

        private void UpdateDefaultLocation()
        {
            if (this.m_checkBoxDefaultLocation.Checked)
            {
                this.m_folderBrowserButtonEdit.TextChanged -= this.OnFolderBrowserButtonEditTextChanged;

                try
                {
                    this.m_folderBrowserButtonEdit.Text = DEFAULT_FOLDER;
                    this.UpdateErrors();
                }
                finally
                {
                    this.m_folderBrowserButtonEdit.TextChanged += this.OnFolderBrowserButtonEditTextChanged;
                }
            }
        }

        private void UpdateDefaultFileName()
        {
            if (this.m_checkBoxDefaultFileName.Checked)
            {
                this.m_textBoxFilename.TextChanged -= this.OnTextBoxFilenameTextChanged;

                try
                {
                    this.m_textBoxFilename.Text = DEFAULT_FILENAME;

                    // must make sure the binding gets updated, otherwise there will always
                    // be a mismatch when switching to another data storage
                    m_textBoxFilename.UpdateBridgeValue();

                    this.UpdateErrors();
                }
                finally
                {
                    this.m_textBoxFilename.TextChanged += this.OnTextBoxFilenameTextChanged;
                }
            }
        }

        private void OnCheckBoxCompressOutputFilesCheckedChanged(Object sender, EventArgs eventArgs)
        {
            this.UpdateCustomCompressionCommandControlState();
        }

        private void UpdateCustomCompressionCommandControlState()
        {
            this.m_textBoxCustomCompressionCommand.Enabled = this.m_checkBoxCompressOutputFiles.Checked;
            this.m_checkBoxCustomCompressionCommand.Enabled = this.m_checkBoxCompressOutputFiles.Checked;
        }

        private void OnDurationBoxDataFileTimeSpanValueChanged(Object sender, EventArgs eventArgs)
        {
            UpdateDataFilesCount();
        }

        private void OnDurationBoxTotalDataSpanValueChanged(Object sender, EventArgs eventArgs)
        {
            UpdateDataFilesCount();
        }

        private int? m_dataFilesCount;
        private bool m_dataFilesCountInitialized;
        private int m_columnCount;
        private void UpdateDataFilesCount()
        {
            Duration totalDataSpan = m_durationBoxTotalDataSpan.Value;
            Duration dataFileTimeSpan = m_durationBoxDataFileTimeSpan.Value;

            const int defaultColumnCount = 4;
            int columnCount = defaultColumnCount;

            int? newDataFilesCount;
            newDataFilesCount = ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.OfflineDataStorageHelper.GetNumberOfDataFiles(totalDataSpan, dataFileTimeSpan);

            const int maxColumnCount = 4;
            if (newDataFilesCount < maxColumnCount)
            {
                columnCount = newDataFilesCount.Value;
            }

            if (m_dataFilesCount != newDataFilesCount || !m_dataFilesCountInitialized)
            {
                m_dataFilesCountInitialized = true;
                m_dataFilesCount = newDataFilesCount;

                if (m_columnCount != columnCount)
                {
                    m_columnCount = columnCount;

                    this.m_tableLayoutPanelDataFiles.ColumnCount = columnCount;

                    this.m_tableLayoutPanelDataFiles.Controls.Remove(this.m_labelControlDataFile1);
                    this.m_tableLayoutPanelDataFiles.Controls.Remove(this.m_labelControlDataFile2);
                    this.m_tableLayoutPanelDataFiles.Controls.Remove(this.m_labelControlDataFile3);
                    this.m_tableLayoutPanelDataFiles.Controls.Remove(this.m_labelControlDataFile4);

                    switch (columnCount)
                    {
                        case 1:
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile1, 0, 0);
                            break;

                        case 2:
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile1, 1, 0);
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile2, 0, 0);
                            break;

                        case 3:
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile1, 2, 0);
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile2, 1, 0);
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile4, 0, 0);
                            break;

                        case 4:
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile1, 3, 0);
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile2, 2, 0);
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile3, 1, 0);
                            this.m_tableLayoutPanelDataFiles.Controls.Add(this.m_labelControlDataFile4, 0, 0);
                            break;

                        default:
                            break;
                    }
                }

                this.m_labelControlDataFile4.Text = "Data file n = " + (newDataFilesCount.HasValue ? newDataFilesCount.ToString() : "?");
            }
        }

        private void OnCheckBoxCustomCompressionCommandCheckedChanged(Object sender, EventArgs eventArgs)
        {
            this.UpdateTextBoxCustomCompressionCommandState();
        }

        private void UpdateTextBoxCustomCompressionCommandState()
        {
            this.m_textBoxCustomCompressionCommand.Enabled = this.m_checkBoxCustomCompressionCommand.Checked;
        }

        private const string DEFAULT_FOLDER = "<Database folder>\\Offline data storage";
        private const string DEFAULT_FILENAME = "<Database name>_<yyyyMMddHHmmss>.vshda";
    }
}
