using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Winform.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

#pragma warning disable
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;

partial class DmsXtranSelteToEntityPane : ParameterBasePane
{
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.TableLayoutPanel m_tlpMain;

	private DevExpress.XtraEditors.GroupControl groupControl1;

	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

	private DevExpress.XtraEditors.LabelControl labelControl1;

	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

	private DevExpress.XtraEditors.LabelControl labelControl3;

	private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxXProcessingBlock;

	private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxYProcessingBlock;

	private DevExpress.XtraTab.XtraTabControl m_tabctrlPaths;
	private DevExpress.XtraTab.XtraTabPage m_tabpageMainPath;
	private System.Windows.Forms.TableLayoutPanel m_tlpMainPathMainLayout;
	private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
	private DevExpress.XtraEditors.LabelControl m_lblDescription;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
	private DevExpress.XtraEditors.GroupControl m_grpAlarms;
	private ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsEditorControl m_alarmControl;
	private DevExpress.XtraEditors.GroupControl m_grpFullDisplayMode;
	private System.Windows.Forms.TableLayoutPanel m_tableFullDisplay;
	private System.Windows.Forms.TableLayoutPanel m_tableFullDisplayRight;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_ckbUseCustomFullDisplayRange;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvxFullDisplayMin;
	private DevExpress.XtraEditors.LabelControl m_lblUseCustomFullDisplayRange;
	private DevExpress.XtraEditors.LabelControl m_lblFullDisplayMin;
	private System.Windows.Forms.TableLayoutPanel m_tableFullDisplayLeft;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvxFullDisplayMax;
	private DevExpress.XtraEditors.LabelControl m_lblFullDisplayMax;
	private System.Windows.Forms.TableLayoutPanel m_tlpRight;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtPhysicalQuantity;
	private DevExpress.XtraEditors.LabelControl m_lblPhysicalQuantity;
	private DevExpress.XtraEditors.LabelControl m_lblState;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_cbxState;
	private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
	protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxDataType;
	private DevExpress.XtraEditors.LabelControl m_lblOutput;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
	private DevExpress.XtraEditors.LabelControl m_lblName;
	private DevExpress.XtraEditors.LabelControl labelControl4;
	private DevExpress.XtraEditors.LabelControl labelControl2;
	protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxMethod;
	private DevExpress.XtraEditors.LabelControl labelControl5;
	protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbPreferedQualifier;
	private DevExpress.XtraEditors.LabelControl m_lblResponseTime;
	protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbExtractionType;
	private DevExpress.XtraEditors.LabelControl m_lblExponentialAverage;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox m_spinBoxExponentialAverage;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox m_dBResponseTime;
	private DevExpress.XtraEditors.LabelControl labelControl6;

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

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
        m_tabctrlPaths = new DevExpress.XtraTab.XtraTabControl();
        m_tabpageMainPath = new DevExpress.XtraTab.XtraTabPage();
        m_tlpMainPathMainLayout = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
        m_grpAlarms = new DevExpress.XtraEditors.GroupControl();
        m_alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsEditorControl();
        m_grpFullDisplayMode = new DevExpress.XtraEditors.GroupControl();
        m_tableFullDisplay = new System.Windows.Forms.TableLayoutPanel();
        m_tableFullDisplayRight = new System.Windows.Forms.TableLayoutPanel();
        m_ckbUseCustomFullDisplayRange = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(components);
        m_pvxFullDisplayMin = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
        m_lblUseCustomFullDisplayRange = new DevExpress.XtraEditors.LabelControl();
        m_lblFullDisplayMin = new DevExpress.XtraEditors.LabelControl();
        m_tableFullDisplayLeft = new System.Windows.Forms.TableLayoutPanel();
        m_pvxFullDisplayMax = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
        m_lblFullDisplayMax = new DevExpress.XtraEditors.LabelControl();
        m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
        labelControl5 = new DevExpress.XtraEditors.LabelControl();
        m_lblResponseTime = new DevExpress.XtraEditors.LabelControl();
        m_dBResponseTime = new ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox();
        m_txtPhysicalQuantity = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
        m_lblPhysicalQuantity = new DevExpress.XtraEditors.LabelControl();
        m_lblState = new DevExpress.XtraEditors.LabelControl();
        m_cbPreferedQualifier = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
        m_cbxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
        m_lblExponentialAverage = new DevExpress.XtraEditors.LabelControl();
        m_spinBoxExponentialAverage = new ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox(components);
        m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
        m_cbxDataType = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
        labelControl4 = new DevExpress.XtraEditors.LabelControl();
        m_lblOutput = new DevExpress.XtraEditors.LabelControl();
        m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
        m_lblName = new DevExpress.XtraEditors.LabelControl();
        m_cbExtractionType = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
        labelControl2 = new DevExpress.XtraEditors.LabelControl();
        m_cbxMethod = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
        labelControl6 = new DevExpress.XtraEditors.LabelControl();
        m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
        m_lblDescription = new DevExpress.XtraEditors.LabelControl();
        m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
        groupControl1 = new DevExpress.XtraEditors.GroupControl();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        labelControl1 = new DevExpress.XtraEditors.LabelControl();
        m_lantariaTextBoxXProcessingBlock = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
        tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        m_lantariaTextBoxYProcessingBlock = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
        labelControl3 = new DevExpress.XtraEditors.LabelControl();
        m_tlpMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_tabctrlPaths).BeginInit();
        m_tabctrlPaths.SuspendLayout();
        m_tabpageMainPath.SuspendLayout();
        m_tlpMainPathMainLayout.SuspendLayout();
        tableLayoutPanel4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_grpAlarms).BeginInit();
        m_grpAlarms.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_grpFullDisplayMode).BeginInit();
        m_grpFullDisplayMode.SuspendLayout();
        m_tableFullDisplay.SuspendLayout();
        m_tableFullDisplayRight.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_ckbUseCustomFullDisplayRange.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_pvxFullDisplayMin.Properties).BeginInit();
        m_tableFullDisplayLeft.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_pvxFullDisplayMax.Properties).BeginInit();
        m_tlpRight.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_dBResponseTime.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_txtPhysicalQuantity.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_cbPreferedQualifier.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxState.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_spinBoxExponentialAverage.Properties).BeginInit();
        m_tlpLeft.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_cbxDataType.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_cbExtractionType.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxMethod.Properties).BeginInit();
        m_tlpDescription.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
        groupControl1.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxXProcessingBlock.Properties).BeginInit();
        tableLayoutPanel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxYProcessingBlock.Properties).BeginInit();
        SuspendLayout();
        m_tlpMain.AutoSize = true;
        m_tlpMain.ColumnCount = 3;
        m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        m_tlpMain.Controls.Add(m_tabctrlPaths, 0, 1);
        m_tlpMain.Controls.Add(groupControl1, 0, 0);
        m_tlpMain.Dock = System.Windows.Forms.DockStyle.Top;
        m_tlpMain.Location = new System.Drawing.Point(10, 10);
        m_tlpMain.Name = "m_tlpMain";
        m_tlpMain.RowCount = 2;
        m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tlpMain.Size = new System.Drawing.Size(624, 847);
        m_tlpMain.TabIndex = 6;
        m_tlpMain.SetColumnSpan(m_tabctrlPaths, 3);
        m_tabctrlPaths.Dock = System.Windows.Forms.DockStyle.Top;
        m_tabctrlPaths.Location = new System.Drawing.Point(3, 56);
        m_tabctrlPaths.Name = "m_tabctrlPaths";
        m_tabctrlPaths.SelectedTabPage = m_tabpageMainPath;
        m_tabctrlPaths.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { m_tabpageMainPath });
        m_tabctrlPaths.Size = new System.Drawing.Size(618, 788);
        m_tabctrlPaths.TabIndex = 36;
        // 
        // m_tabpageMainPath
        // 
        m_tabpageMainPath.Controls.Add(m_tlpMainPathMainLayout);
        m_tabpageMainPath.Name = "m_tabpageMainPath";
        m_tabpageMainPath.Padding = new System.Windows.Forms.Padding(10);
        m_tabpageMainPath.Size = new System.Drawing.Size(612, 760);
        m_tabpageMainPath.Text = "Measure";
        // 
        // m_tlpMainPathMainLayout
        // 
        m_tlpMainPathMainLayout.AutoSize = true;
        m_tlpMainPathMainLayout.ColumnCount = 1;
        m_tlpMainPathMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tlpMainPathMainLayout.Controls.Add(tableLayoutPanel4, 0, 1);
        m_tlpMainPathMainLayout.Controls.Add(m_tlpDescription, 0, 3);
        m_tlpMainPathMainLayout.Dock = System.Windows.Forms.DockStyle.Top;
        m_tlpMainPathMainLayout.Location = new System.Drawing.Point(10, 10);
        m_tlpMainPathMainLayout.Name = "m_tlpMainPathMainLayout";
        m_tlpMainPathMainLayout.RowCount = 4;
        m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpMainPathMainLayout.Size = new System.Drawing.Size(592, 740);
        m_tlpMainPathMainLayout.TabIndex = 1;
        // 
        // tableLayoutPanel4
        // 
        tableLayoutPanel4.AutoSize = true;
        tableLayoutPanel4.ColumnCount = 3;
        tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanel4.Controls.Add(m_grpAlarms, 0, 4);
        tableLayoutPanel4.Controls.Add(m_grpFullDisplayMode, 0, 2);
        tableLayoutPanel4.Controls.Add(m_tlpRight, 2, 0);
        tableLayoutPanel4.Controls.Add(m_tlpLeft, 0, 0);
        tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanel4.Name = "tableLayoutPanel4";
        tableLayoutPanel4.RowCount = 6;
        tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel4.Size = new System.Drawing.Size(586, 542);
        tableLayoutPanel4.TabIndex = 9;
        // 
        // m_grpAlarms
        // 
        m_grpAlarms.AutoSize = true;
        tableLayoutPanel4.SetColumnSpan(m_grpAlarms, 3);
        m_grpAlarms.Controls.Add(m_alarmControl);
        m_grpAlarms.Dock = System.Windows.Forms.DockStyle.Top;
        m_grpAlarms.Location = new System.Drawing.Point(3, 236);
        m_grpAlarms.Margin = new System.Windows.Forms.Padding(3, 14, 3, 3);
        m_grpAlarms.MinimumSize = new System.Drawing.Size(0, 100);
        m_grpAlarms.Name = "m_grpAlarms";
        m_grpAlarms.Size = new System.Drawing.Size(580, 303);
        m_grpAlarms.TabIndex = 33;
        m_grpAlarms.Text = "Alarms";
        // 
        // m_alarmControl
        // 
        m_alarmControl.AutoSize = true;
        m_alarmControl.Dock = System.Windows.Forms.DockStyle.Top;
        m_alarmControl.Location = new System.Drawing.Point(2, 21);
        m_alarmControl.Margin = new System.Windows.Forms.Padding(0);
        m_alarmControl.MaximumSize = new System.Drawing.Size(0, 400);
        m_alarmControl.MinimumSize = new System.Drawing.Size(0, 280);
        m_alarmControl.Name = "m_alarmControl";
        m_alarmControl.Size = new System.Drawing.Size(576, 280);
        m_alarmControl.TabIndex = 2;
        // 
        // m_grpFullDisplayMode
        // 
        tableLayoutPanel4.SetColumnSpan(m_grpFullDisplayMode, 3);
        m_grpFullDisplayMode.Controls.Add(m_tableFullDisplay);
        m_grpFullDisplayMode.Dock = System.Windows.Forms.DockStyle.Top;
        m_grpFullDisplayMode.Location = new System.Drawing.Point(3, 150);
        m_grpFullDisplayMode.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
        m_grpFullDisplayMode.Name = "m_grpFullDisplayMode";
        m_grpFullDisplayMode.Size = new System.Drawing.Size(580, 72);
        m_grpFullDisplayMode.TabIndex = 32;
        m_grpFullDisplayMode.Text = "Full Display Mode";
        // 
        // m_tableFullDisplay
        // 
        m_tableFullDisplay.ColumnCount = 3;
        m_tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        m_tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        m_tableFullDisplay.Controls.Add(m_tableFullDisplayRight, 0, 0);
        m_tableFullDisplay.Controls.Add(m_tableFullDisplayLeft, 2, 0);
        m_tableFullDisplay.Dock = System.Windows.Forms.DockStyle.Top;
        m_tableFullDisplay.Location = new System.Drawing.Point(2, 21);
        m_tableFullDisplay.Margin = new System.Windows.Forms.Padding(0);
        m_tableFullDisplay.Name = "m_tableFullDisplay";
        m_tableFullDisplay.RowCount = 1;
        m_tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
        m_tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
        m_tableFullDisplay.Size = new System.Drawing.Size(576, 49);
        m_tableFullDisplay.TabIndex = 0;
        // 
        // m_tableFullDisplayRight
        // 
        m_tableFullDisplayRight.ColumnCount = 2;
        m_tableFullDisplayRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableFullDisplayRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableFullDisplayRight.Controls.Add(m_ckbUseCustomFullDisplayRange, 1, 0);
        m_tableFullDisplayRight.Controls.Add(m_pvxFullDisplayMin, 1, 1);
        m_tableFullDisplayRight.Controls.Add(m_lblUseCustomFullDisplayRange, 0, 0);
        m_tableFullDisplayRight.Controls.Add(m_lblFullDisplayMin, 0, 1);
        m_tableFullDisplayRight.Dock = System.Windows.Forms.DockStyle.Top;
        m_tableFullDisplayRight.Location = new System.Drawing.Point(0, 0);
        m_tableFullDisplayRight.Margin = new System.Windows.Forms.Padding(0);
        m_tableFullDisplayRight.Name = "m_tableFullDisplayRight";
        m_tableFullDisplayRight.RowCount = 2;
        m_tableFullDisplayRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        m_tableFullDisplayRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        m_tableFullDisplayRight.Size = new System.Drawing.Size(278, 49);
        m_tableFullDisplayRight.TabIndex = 1;
        // 
        // m_ckbUseCustomFullDisplayRange
        // 
        m_ckbUseCustomFullDisplayRange.BindingPropertyName = null;
        m_ckbUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Top;
        m_ckbUseCustomFullDisplayRange.Location = new System.Drawing.Point(101, 3);
        m_ckbUseCustomFullDisplayRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
        m_ckbUseCustomFullDisplayRange.Name = "m_ckbUseCustomFullDisplayRange";
        m_ckbUseCustomFullDisplayRange.Properties.Caption = "";
        m_ckbUseCustomFullDisplayRange.Size = new System.Drawing.Size(174, 19);
        m_ckbUseCustomFullDisplayRange.TabIndex = 0;
        // 
        // m_pvxFullDisplayMin
        // 
        m_pvxFullDisplayMin.BindingPropertyName = null;
        m_pvxFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Top;
        m_pvxFullDisplayMin.Enabled = false;
        m_pvxFullDisplayMin.Location = new System.Drawing.Point(103, 26);
        m_pvxFullDisplayMin.Margin = new System.Windows.Forms.Padding(2);
        m_pvxFullDisplayMin.Name = "m_pvxFullDisplayMin";
        m_pvxFullDisplayMin.ReadOnly = false;
        m_pvxFullDisplayMin.Size = new System.Drawing.Size(173, 20);
        m_pvxFullDisplayMin.TabIndex = 0;
        m_pvxFullDisplayMin.TabStop = false;
        // 
        // m_lblUseCustomFullDisplayRange
        // 
        m_lblUseCustomFullDisplayRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblUseCustomFullDisplayRange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblUseCustomFullDisplayRange.Location = new System.Drawing.Point(3, 5);
        m_lblUseCustomFullDisplayRange.Name = "m_lblUseCustomFullDisplayRange";
        m_lblUseCustomFullDisplayRange.Size = new System.Drawing.Size(95, 13);
        m_lblUseCustomFullDisplayRange.TabIndex = 1;
        m_lblUseCustomFullDisplayRange.Text = "Use a custom range";
        // 
        // m_lblFullDisplayMin
        // 
        m_lblFullDisplayMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblFullDisplayMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblFullDisplayMin.Location = new System.Drawing.Point(3, 30);
        m_lblFullDisplayMin.Name = "m_lblFullDisplayMin";
        m_lblFullDisplayMin.Size = new System.Drawing.Size(73, 13);
        m_lblFullDisplayMin.TabIndex = 1;
        m_lblFullDisplayMin.Text = "Minimum value";
        // 
        // m_tableFullDisplayLeft
        // 
        m_tableFullDisplayLeft.ColumnCount = 2;
        m_tableFullDisplayLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableFullDisplayLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableFullDisplayLeft.Controls.Add(m_pvxFullDisplayMax, 1, 1);
        m_tableFullDisplayLeft.Controls.Add(m_lblFullDisplayMax, 0, 1);
        m_tableFullDisplayLeft.Dock = System.Windows.Forms.DockStyle.Top;
        m_tableFullDisplayLeft.Location = new System.Drawing.Point(298, 0);
        m_tableFullDisplayLeft.Margin = new System.Windows.Forms.Padding(0);
        m_tableFullDisplayLeft.Name = "m_tableFullDisplayLeft";
        m_tableFullDisplayLeft.RowCount = 2;
        m_tableFullDisplayLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        m_tableFullDisplayLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        m_tableFullDisplayLeft.Size = new System.Drawing.Size(278, 49);
        m_tableFullDisplayLeft.TabIndex = 0;
        // 
        // m_pvxFullDisplayMax
        // 
        m_pvxFullDisplayMax.BindingPropertyName = null;
        m_pvxFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Top;
        m_pvxFullDisplayMax.Enabled = false;
        m_pvxFullDisplayMax.Location = new System.Drawing.Point(85, 26);
        m_pvxFullDisplayMax.Margin = new System.Windows.Forms.Padding(2);
        m_pvxFullDisplayMax.Name = "m_pvxFullDisplayMax";
        m_pvxFullDisplayMax.ReadOnly = false;
        m_pvxFullDisplayMax.Size = new System.Drawing.Size(191, 20);
        m_pvxFullDisplayMax.TabIndex = 0;
        m_pvxFullDisplayMax.TabStop = false;
        // 
        // m_lblFullDisplayMax
        // 
        m_lblFullDisplayMax.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblFullDisplayMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblFullDisplayMax.Location = new System.Drawing.Point(3, 30);
        m_lblFullDisplayMax.Name = "m_lblFullDisplayMax";
        m_lblFullDisplayMax.Size = new System.Drawing.Size(77, 13);
        m_lblFullDisplayMax.TabIndex = 1;
        m_lblFullDisplayMax.Text = "Maximum value";
        // 
        // m_tlpRight
        // 
        m_tlpRight.AutoSize = true;
        m_tlpRight.ColumnCount = 2;
        m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tlpRight.Controls.Add(labelControl5, 0, 3);
        m_tlpRight.Controls.Add(m_lblResponseTime, 0, 5);
        m_tlpRight.Controls.Add(m_dBResponseTime, 1, 5);
        m_tlpRight.Controls.Add(m_txtPhysicalQuantity, 1, 1);
        m_tlpRight.Controls.Add(m_lblPhysicalQuantity, 0, 1);
        m_tlpRight.Controls.Add(m_lblState, 0, 0);
        m_tlpRight.Controls.Add(m_cbPreferedQualifier, 1, 3);
        m_tlpRight.Controls.Add(m_cbxState, 1, 0);
        m_tlpRight.Controls.Add(m_lblExponentialAverage, 0, 4);
        m_tlpRight.Controls.Add(m_spinBoxExponentialAverage, 1, 4);
        m_tlpRight.Dock = System.Windows.Forms.DockStyle.Top;
        m_tlpRight.Location = new System.Drawing.Point(303, 0);
        m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
        m_tlpRight.Name = "m_tlpRight";
        m_tlpRight.RowCount = 6;
        m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
        m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpRight.Size = new System.Drawing.Size(283, 136);
        m_tlpRight.TabIndex = 1;
        // 
        // labelControl5
        // 
        labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Left;
        labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        labelControl5.Location = new System.Drawing.Point(3, 67);
        labelControl5.Name = "labelControl5";
        labelControl5.Size = new System.Drawing.Size(44, 13);
        labelControl5.TabIndex = 37;
        labelControl5.Text = "Qualifier";
        // 
        // m_lblResponseTime
        // 
        m_lblResponseTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblResponseTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblResponseTime.Location = new System.Drawing.Point(3, 117);
        m_lblResponseTime.Name = "m_lblResponseTime";
        m_lblResponseTime.Size = new System.Drawing.Size(59, 13);
        m_lblResponseTime.TabIndex = 41;
        m_lblResponseTime.Text = "Resp. time";
        // 
        // m_dBResponseTime
        // 
        m_dBResponseTime.BindingPropertyName = null;
        m_dBResponseTime.Dock = System.Windows.Forms.DockStyle.Top;
        m_dBResponseTime.Location = new System.Drawing.Point(112, 115);
        m_dBResponseTime.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_dBResponseTime.Name = "m_dBResponseTime";
        m_dBResponseTime.ReadOnly = false;
        m_dBResponseTime.Size = new System.Drawing.Size(168, 20);
        m_dBResponseTime.TabIndex = 43;
        m_dBResponseTime.TabStop = false;
        // 
        // m_txtPhysicalQuantity
        // 
        m_txtPhysicalQuantity.BindingPropertyName = null;
        m_txtPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Top;
        m_txtPhysicalQuantity.Enabled = false;
        m_txtPhysicalQuantity.Location = new System.Drawing.Point(112, 27);
        m_txtPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_txtPhysicalQuantity.Name = "m_txtPhysicalQuantity";
        m_txtPhysicalQuantity.Size = new System.Drawing.Size(168, 20);
        m_txtPhysicalQuantity.TabIndex = 29;
        m_txtPhysicalQuantity.TabStop = false;
        // 
        // m_lblPhysicalQuantity
        // 
        m_lblPhysicalQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblPhysicalQuantity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblPhysicalQuantity.Location = new System.Drawing.Point(3, 29);
        m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
        m_lblPhysicalQuantity.Size = new System.Drawing.Size(87, 13);
        m_lblPhysicalQuantity.TabIndex = 4;
        m_lblPhysicalQuantity.Text = "Physical quantity";
        // 
        // m_lblState
        // 
        m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblState.Location = new System.Drawing.Point(3, 5);
        m_lblState.Name = "m_lblState";
        m_lblState.Size = new System.Drawing.Size(30, 13);
        m_lblState.TabIndex = 0;
        m_lblState.Text = "State";
        // 
        // m_cbPreferedQualifier
        // 
        m_cbPreferedQualifier.BindingPropertyName = null;
        m_cbPreferedQualifier.Dock = System.Windows.Forms.DockStyle.Top;
        m_cbPreferedQualifier.Location = new System.Drawing.Point(112, 65);
        m_cbPreferedQualifier.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_cbPreferedQualifier.Name = "m_cbPreferedQualifier";
        m_cbPreferedQualifier.Properties.AutoComplete = true;
        m_cbPreferedQualifier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbPreferedQualifier.Properties.Sorted = true;
        m_cbPreferedQualifier.SelectedValue = null;
        m_cbPreferedQualifier.Size = new System.Drawing.Size(168, 20);
        m_cbPreferedQualifier.TabIndex = 38;
        // 
        // m_cbxState
        // 
        m_cbxState.BindingPropertyName = null;
        m_cbxState.Dock = System.Windows.Forms.DockStyle.Top;
        m_cbxState.Location = new System.Drawing.Point(112, 3);
        m_cbxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_cbxState.Name = "m_cbxState";
        m_cbxState.Properties.AutoComplete = false;
        m_cbxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbxState.SelectedValue = null;
        m_cbxState.Size = new System.Drawing.Size(168, 20);
        m_cbxState.TabIndex = 3;
        // 
        // m_lblExponentialAverage
        // 
        m_lblExponentialAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblExponentialAverage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblExponentialAverage.Location = new System.Drawing.Point(3, 92);
        m_lblExponentialAverage.Name = "m_lblExponentialAverage";
        m_lblExponentialAverage.Size = new System.Drawing.Size(104, 13);
        m_lblExponentialAverage.TabIndex = 40;
        m_lblExponentialAverage.Text = "Exponential Average";
        // 
        // m_spinBoxExponentialAverage
        // 
        m_spinBoxExponentialAverage.BindingPropertyName = null;
        m_spinBoxExponentialAverage.Dock = System.Windows.Forms.DockStyle.Top;
        m_spinBoxExponentialAverage.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        m_spinBoxExponentialAverage.Location = new System.Drawing.Point(113, 89);
        m_spinBoxExponentialAverage.Name = "m_spinBoxExponentialAverage";
        m_spinBoxExponentialAverage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_spinBoxExponentialAverage.Properties.IsFloatValue = false;
        m_spinBoxExponentialAverage.Properties.Mask.EditMask = "N00";
        m_spinBoxExponentialAverage.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        m_spinBoxExponentialAverage.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        m_spinBoxExponentialAverage.Size = new System.Drawing.Size(167, 20);
        m_spinBoxExponentialAverage.TabIndex = 42;
        // 
        // m_tlpLeft
        // 
        m_tlpLeft.AutoSize = true;
        m_tlpLeft.ColumnCount = 3;
        m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tlpLeft.Controls.Add(m_cbxDataType, 1, 1);
        m_tlpLeft.Controls.Add(labelControl4, 0, 3);
        m_tlpLeft.Controls.Add(m_lblOutput, 0, 1);
        m_tlpLeft.Controls.Add(m_txtName, 1, 0);
        m_tlpLeft.Controls.Add(m_lblName, 0, 0);
        m_tlpLeft.Controls.Add(m_cbExtractionType, 1, 3);
        m_tlpLeft.Controls.Add(labelControl2, 0, 4);
        m_tlpLeft.Controls.Add(m_cbxMethod, 1, 4);
        m_tlpLeft.Controls.Add(labelControl6, 2, 3);
        m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Top;
        m_tlpLeft.Location = new System.Drawing.Point(0, 0);
        m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
        m_tlpLeft.Name = "m_tlpLeft";
        m_tlpLeft.RowCount = 5;
        m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
        m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tlpLeft.Size = new System.Drawing.Size(283, 136);
        m_tlpLeft.TabIndex = 0;
        // 
        // m_cbxDataType
        // 
        m_cbxDataType.BindingPropertyName = null;
        m_tlpLeft.SetColumnSpan(m_cbxDataType, 2);
        m_cbxDataType.Dock = System.Windows.Forms.DockStyle.Top;
        m_cbxDataType.Enabled = false;
        m_cbxDataType.Location = new System.Drawing.Point(88, 27);
        m_cbxDataType.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_cbxDataType.Name = "m_cbxDataType";
        m_cbxDataType.Properties.AutoComplete = false;
        m_cbxDataType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbxDataType.SelectedValue = null;
        m_cbxDataType.Size = new System.Drawing.Size(192, 20);
        m_cbxDataType.TabIndex = 34;
        // 
        // labelControl4
        // 
        labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Left;
        labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        labelControl4.Location = new System.Drawing.Point(3, 68);
        labelControl4.Name = "labelControl4";
        labelControl4.Size = new System.Drawing.Size(80, 13);
        labelControl4.TabIndex = 36;
        labelControl4.Text = "Extraction type";
        // 
        // m_lblOutput
        // 
        m_lblOutput.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblOutput.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblOutput.Location = new System.Drawing.Point(3, 29);
        m_lblOutput.Name = "m_lblOutput";
        m_lblOutput.Size = new System.Drawing.Size(54, 13);
        m_lblOutput.TabIndex = 4;
        m_lblOutput.Text = "Data output";
        // 
        // m_txtName
        // 
        m_txtName.BindingPropertyName = null;
        m_tlpLeft.SetColumnSpan(m_txtName, 2);
        m_txtName.Dock = System.Windows.Forms.DockStyle.Top;
        m_txtName.EditValue = "";
        m_txtName.Location = new System.Drawing.Point(88, 3);
        m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_txtName.Name = "m_txtName";
        m_txtName.Properties.AutoHeight = false;
        m_txtName.Size = new System.Drawing.Size(192, 20);
        m_txtName.TabIndex = 3;
        // 
        // m_lblName
        // 
        m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblName.Location = new System.Drawing.Point(3, 5);
        m_lblName.Name = "m_lblName";
        m_lblName.Size = new System.Drawing.Size(31, 13);
        m_lblName.TabIndex = 0;
        m_lblName.Text = "Name";
        // 
        // m_cbExtractionType
        // 
        m_cbExtractionType.BindingPropertyName = null;
        m_cbExtractionType.Dock = System.Windows.Forms.DockStyle.Top;
        m_cbExtractionType.Enabled = false;
        m_cbExtractionType.Location = new System.Drawing.Point(88, 65);
        m_cbExtractionType.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_cbExtractionType.Name = "m_cbExtractionType";
        m_cbExtractionType.Properties.AutoComplete = false;
        m_cbExtractionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbExtractionType.SelectedValue = null;
        m_cbExtractionType.Size = new System.Drawing.Size(165, 20);
        m_cbExtractionType.TabIndex = 39;
        // 
        // labelControl2
        // 
        labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Left;
        labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        labelControl2.Location = new System.Drawing.Point(3, 105);
        labelControl2.Name = "labelControl2";
        labelControl2.Size = new System.Drawing.Size(40, 13);
        labelControl2.TabIndex = 35;
        labelControl2.Text = "Method";
        // 
        // m_cbxMethod
        // 
        m_cbxMethod.BindingPropertyName = null;
        m_tlpLeft.SetColumnSpan(m_cbxMethod, 2);
        m_cbxMethod.Dock = System.Windows.Forms.DockStyle.Top;
        m_cbxMethod.Location = new System.Drawing.Point(88, 91);
        m_cbxMethod.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_cbxMethod.Name = "m_cbxMethod";
        m_cbxMethod.Properties.AutoComplete = false;
        m_cbxMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbxMethod.SelectedValue = null;
        m_cbxMethod.Size = new System.Drawing.Size(192, 20);
        m_cbxMethod.TabIndex = 36;
        // 
        // labelControl6
        // 
        labelControl6.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.img_help;
        labelControl6.Dock = System.Windows.Forms.DockStyle.Top;
        labelControl6.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
        labelControl6.Location = new System.Drawing.Point(259, 65);
        labelControl6.Name = "labelControl6";
        labelControl6.Size = new System.Drawing.Size(21, 20);
        labelControl6.TabIndex = 40;
        labelControl6.ToolTip = "This parameter is only required for DMX products";
        // 
        // m_tlpDescription
        // 
        m_tlpDescription.AutoSize = true;
        m_tlpDescription.ColumnCount = 1;
        m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
        m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
        m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Top;
        m_tlpDescription.Location = new System.Drawing.Point(3, 551);
        m_tlpDescription.Name = "m_tlpDescription";
        m_tlpDescription.RowCount = 2;
        m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tlpDescription.Size = new System.Drawing.Size(586, 186);
        m_tlpDescription.TabIndex = 7;
        // 
        // m_lblDescription
        // 
        m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        m_lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
        m_lblDescription.Location = new System.Drawing.Point(3, 3);
        m_lblDescription.Name = "m_lblDescription";
        m_lblDescription.Size = new System.Drawing.Size(580, 18);
        m_lblDescription.TabIndex = 0;
        m_lblDescription.Text = "Description";
        // 
        // m_txtDescription
        // 
        m_txtDescription.BindingPropertyName = null;
        m_txtDescription.Dock = System.Windows.Forms.DockStyle.Top;
        m_txtDescription.EditValue = "";
        m_txtDescription.Location = new System.Drawing.Point(2, 27);
        m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_txtDescription.MaximumSize = new System.Drawing.Size(0, 150);
        m_txtDescription.Name = "m_txtDescription";
        m_txtDescription.UseOptimizedRendering = true;
        m_txtDescription.Size = new System.Drawing.Size(581, 150);
        m_txtDescription.TabIndex = 1;
        // 
        // groupControl1
        // 
        groupControl1.AutoSize = true;
        m_tlpMain.SetColumnSpan(groupControl1, 3);
        groupControl1.Controls.Add(tableLayoutPanel1);
        groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
        groupControl1.Location = new System.Drawing.Point(3, 3);
        groupControl1.Name = "groupControl1";
        groupControl1.Size = new System.Drawing.Size(618, 47);
        groupControl1.TabIndex = 34;
        groupControl1.Text = "Common";
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.AutoSize = true;
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 2, 0);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanel1.Location = new System.Drawing.Point(2, 21);
        tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 1;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel1.Size = new System.Drawing.Size(614, 24);
        tableLayoutPanel1.TabIndex = 0;
        // 
        // tableLayoutPanel2
        // 
        tableLayoutPanel2.AutoSize = true;
        tableLayoutPanel2.ColumnCount = 2;
        tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel2.Controls.Add(labelControl1, 0, 0);
        tableLayoutPanel2.Controls.Add(m_lantariaTextBoxXProcessingBlock, 1, 0);
        tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        tableLayoutPanel2.RowCount = 1;
        tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        tableLayoutPanel2.Size = new System.Drawing.Size(297, 24);
        tableLayoutPanel2.TabIndex = 1;
        // 
        // labelControl1
        // 
        labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        labelControl1.Location = new System.Drawing.Point(3, 5);
        labelControl1.Name = "labelControl1";
        labelControl1.Size = new System.Drawing.Size(91, 13);
        labelControl1.TabIndex = 1;
        labelControl1.Text = "Processing Block X";
        // 
        // m_lantariaTextBoxXProcessingBlock
        // 
        m_lantariaTextBoxXProcessingBlock.BindingPropertyName = null;
        m_lantariaTextBoxXProcessingBlock.Dock = System.Windows.Forms.DockStyle.Top;
        m_lantariaTextBoxXProcessingBlock.EditValue = "";
        m_lantariaTextBoxXProcessingBlock.Enabled = false;
        m_lantariaTextBoxXProcessingBlock.Location = new System.Drawing.Point(99, 3);
        m_lantariaTextBoxXProcessingBlock.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_lantariaTextBoxXProcessingBlock.Name = "m_lantariaTextBoxXProcessingBlock";
        m_lantariaTextBoxXProcessingBlock.Properties.AutoHeight = false;
        m_lantariaTextBoxXProcessingBlock.Size = new System.Drawing.Size(195, 20);
        m_lantariaTextBoxXProcessingBlock.TabIndex = 4;
        // 
        // tableLayoutPanel3
        // 
        tableLayoutPanel3.AutoSize = true;
        tableLayoutPanel3.ColumnCount = 2;
        tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel3.Controls.Add(m_lantariaTextBoxYProcessingBlock, 0, 1);
        tableLayoutPanel3.Controls.Add(labelControl3, 0, 1);
        tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanel3.Location = new System.Drawing.Point(317, 0);
        tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel3.Name = "tableLayoutPanel3";
        tableLayoutPanel3.RowCount = 2;
        tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
        tableLayoutPanel3.Size = new System.Drawing.Size(297, 24);
        tableLayoutPanel3.TabIndex = 0;
        // 
        // m_lantariaTextBoxYProcessingBlock
        // 
        m_lantariaTextBoxYProcessingBlock.BindingPropertyName = null;
        m_lantariaTextBoxYProcessingBlock.Dock = System.Windows.Forms.DockStyle.Top;
        m_lantariaTextBoxYProcessingBlock.EditValue = "";
        m_lantariaTextBoxYProcessingBlock.Enabled = false;
        m_lantariaTextBoxYProcessingBlock.Location = new System.Drawing.Point(99, 3);
        m_lantariaTextBoxYProcessingBlock.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        m_lantariaTextBoxYProcessingBlock.Name = "m_lantariaTextBoxYProcessingBlock";
        m_lantariaTextBoxYProcessingBlock.Properties.AutoHeight = false;
        m_lantariaTextBoxYProcessingBlock.Size = new System.Drawing.Size(195, 20);
        m_lantariaTextBoxYProcessingBlock.TabIndex = 5;
        // 
        // labelControl3
        // 
        labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Left;
        labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        labelControl3.Location = new System.Drawing.Point(3, 5);
        labelControl3.Name = "labelControl3";
        labelControl3.Size = new System.Drawing.Size(91, 13);
        labelControl3.TabIndex = 1;
        labelControl3.Text = "Processing Block Y";
        // 
        // DmsXtranSelteToEntityPane
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSize = true;
        Controls.Add(m_tlpMain);
        Name = "DmsXtranSelteToEntityPane";
        Padding = new System.Windows.Forms.Padding(10);
        Size = new System.Drawing.Size(644, 867);
        m_tlpMain.ResumeLayout(false);
        m_tlpMain.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_tabctrlPaths).EndInit();
        m_tabctrlPaths.ResumeLayout(false);
        m_tabpageMainPath.ResumeLayout(false);
        m_tabpageMainPath.PerformLayout();
        m_tlpMainPathMainLayout.ResumeLayout(false);
        m_tlpMainPathMainLayout.PerformLayout();
        tableLayoutPanel4.ResumeLayout(false);
        tableLayoutPanel4.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_grpAlarms).EndInit();
        m_grpAlarms.ResumeLayout(false);
        m_grpAlarms.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_grpFullDisplayMode).EndInit();
        m_grpFullDisplayMode.ResumeLayout(false);
        m_tableFullDisplay.ResumeLayout(false);
        m_tableFullDisplayRight.ResumeLayout(false);
        m_tableFullDisplayRight.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_ckbUseCustomFullDisplayRange.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_pvxFullDisplayMin.Properties).EndInit();
        m_tableFullDisplayLeft.ResumeLayout(false);
        m_tableFullDisplayLeft.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_pvxFullDisplayMax.Properties).EndInit();
        m_tlpRight.ResumeLayout(false);
        m_tlpRight.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_dBResponseTime.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_txtPhysicalQuantity.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_cbPreferedQualifier.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxState.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_spinBoxExponentialAverage.Properties).EndInit();
        m_tlpLeft.ResumeLayout(false);
        m_tlpLeft.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_cbxDataType.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_cbExtractionType.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxMethod.Properties).EndInit();
        m_tlpDescription.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
        groupControl1.ResumeLayout(false);
        groupControl1.PerformLayout();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        tableLayoutPanel2.ResumeLayout(false);
        tableLayoutPanel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxXProcessingBlock.Properties).EndInit();
        tableLayoutPanel3.ResumeLayout(false);
        tableLayoutPanel3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_lantariaTextBoxYProcessingBlock.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();

    }
}
