using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public class CmPeakHoldSpectrumPane : ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private DevExpress.XtraEditors.GroupControl m_grpSpectrum;
        private System.Windows.Forms.TableLayoutPanel m_tlpSpectrum;
        private DevExpress.XtraEditors.LabelControl m_lblSpectrumSize;
        private DevExpress.XtraEditors.LabelControl m_lblSpectrumAggregation;
        private DevExpress.XtraEditors.LabelControl m_lblSpectrumPhysicalQty;
        private DevExpress.XtraEditors.LabelControl m_lblSpectrumDuration;
        private DevExpress.XtraEditors.TextEdit m_tbSpectrumSize;
        private DevExpress.XtraEditors.TextEdit m_tbSpectrumPhysicalQty;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxSpectrumAggregation;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox m_dbxSpectrumDelay;
        private DevExpress.XtraEditors.GroupControl m_grpFullDisplayRange;
        private System.Windows.Forms.TableLayoutPanel m_tlpFullDisplayRange;
        private DevExpress.XtraEditors.LabelControl m_lblMinimumValue;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbMinimumValue;
        private System.Windows.Forms.TableLayoutPanel m_tlpFullDisplayRangeLeft;
        private DevExpress.XtraEditors.LabelControl m_lblUseCustomValues;
        private System.Windows.Forms.TableLayoutPanel m_tlpFullDisplayRangeRight;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbMaximumValue;
        private DevExpress.XtraEditors.LabelControl m_lblMaximumValue;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_ckbUseCustomFullDisplayRange;
        private System.Windows.Forms.TableLayoutPanel m_tlpSpectrumLeft;
        private System.Windows.Forms.TableLayoutPanel m_tlpSpectrumRight;
        private DevExpress.XtraEditors.LabelControl m_labelControlName;
        private DevExpress.XtraEditors.LabelControl m_labelControlState;

        public CmPeakHoldSpectrumPane()
        {
            InitializeComponent();
            m_cbxSpectrumAggregation.Initialize<ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumFunction>(x => x.ToLocalizedString());
            m_cbxSpectrumAggregation.SetItems(Enum.GetValues(typeof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumFunction)).Cast<ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumFunction>());
            m_dbxSpectrumDelay.Properties.AvailableUnits = ch.AlraBex.Lantaria.Configuration.Cm.CmPeakHoldSpectrumDataEntity.AvailableDurationUnits;
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmPeakHoldSpectrumDataEntity.Name));
            ControlsManager.RegisterControl(m_txtDescription, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmPeakHoldSpectrumDataEntity.Description));
            ControlsManager.RegisterControl(m_edbState, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumDataEntity.IsDisabled), new ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator, ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Admin });
            ControlsManager.RegisterBindingConsumer(new ch.AlraBex.Lantaria.Client.Configurator.Common.Binding.BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged), nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumDataEntity.PhysicalQuantity));

            ControlsManager.RegisterControl(m_ckbUseCustomFullDisplayRange, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumDataEntity.UseCustomFullDisplayValues));
            ControlsManager.RegisterBindingConsumer(new ch.AlraBex.Lantaria.Client.Configurator.Common.Binding.BindingListener<Boolean>(OnUseCustomFullDisplayRangeCheckedChanged), nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumDataEntity.UseCustomFullDisplayValues));
            ControlsManager.RegisterControl(m_cbxSpectrumAggregation, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumDataEntity.Function));
            ControlsManager.RegisterControl(m_pvbMinimumValue, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumDataEntity.CustomMinFullDisplayValue));
            ControlsManager.RegisterControl(m_pvbMaximumValue, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmSpectrumDataEntity.CustomMaxFullDisplayValue));
            ControlsManager.RegisterControl(m_dbxSpectrumDelay, nameof(ch.AlraBex.Lantaria.Configuration.Cm.CmPeakHoldSpectrumDataEntity.Duration));

        }

        protected override void BindParameters()
        {
            base.BindParameters();
            var entity = GetObject<ch.AlraBex.Lantaria.Configuration.Cm.CmPeakHoldSpectrumDataEntity>();
            m_tbSpectrumPhysicalQty.Text = entity.PhysicalQuantity != null ? entity.PhysicalQuantity.Name : string.Empty;
            m_tbSpectrumSize.Text = entity.LineCount.ToString();

        }

        private void OnUseCustomFullDisplayRangeCheckedChanged(Boolean enabled)
        {
            m_pvbMaximumValue.Enabled = enabled;
            m_pvbMinimumValue.Enabled = enabled;
        }

        private void OnPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
        {
            m_pvbMaximumValue.Properties.PhysicalQuantity = physicalQuantity;
            m_pvbMinimumValue.Properties.PhysicalQuantity = physicalQuantity;
        }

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
            this.components = new System.ComponentModel.Container();
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_grpSpectrum = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpSpectrum = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpSpectrumLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxSpectrumAggregation = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblSpectrumSize = new DevExpress.XtraEditors.LabelControl();
            this.m_lblSpectrumAggregation = new DevExpress.XtraEditors.LabelControl();
            this.m_tbSpectrumSize = new DevExpress.XtraEditors.TextEdit();
            this.m_tlpSpectrumRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_dbxSpectrumDelay = new ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox();
            this.m_tbSpectrumPhysicalQty = new DevExpress.XtraEditors.TextEdit();
            this.m_lblSpectrumDuration = new DevExpress.XtraEditors.LabelControl();
            this.m_lblSpectrumPhysicalQty = new DevExpress.XtraEditors.LabelControl();
            this.m_grpFullDisplayRange = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpFullDisplayRange = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpFullDisplayRangeLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_ckbUseCustomFullDisplayRange = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_pvbMinimumValue = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_lblMinimumValue = new DevExpress.XtraEditors.LabelControl();
            this.m_lblUseCustomValues = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpFullDisplayRangeRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblMaximumValue = new DevExpress.XtraEditors.LabelControl();
            this.m_pvbMaximumValue = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSpectrum)).BeginInit();
            this.m_grpSpectrum.SuspendLayout();
            this.m_tlpSpectrum.SuspendLayout();
            this.m_tlpSpectrumLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxSpectrumAggregation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSpectrumSize.Properties)).BeginInit();
            this.m_tlpSpectrumRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dbxSpectrumDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSpectrumPhysicalQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpFullDisplayRange)).BeginInit();
            this.m_grpFullDisplayRange.SuspendLayout();
            this.m_tlpFullDisplayRange.SuspendLayout();
            this.m_tlpFullDisplayRangeLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ckbUseCustomFullDisplayRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbMinimumValue.Properties)).BeginInit();
            this.m_tlpFullDisplayRangeRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbMaximumValue.Properties)).BeginInit();
            this.SuspendLayout();
            // m_tlpDescription
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 340);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(420, 100);
            this.m_tlpDescription.TabIndex = 13;
            // m_lblDescription
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(414, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description";
            // m_txtDescription
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(415, 72);
            this.m_txtDescription.TabIndex = 1;
            // m_splitterDescription
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 335);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(420, 5);
            this.m_splitterDescription.TabIndex = 14;
            this.m_splitterDescription.TabStop = false;
            // m_tlpMain
            this.m_tlpMain.AutoSize = true;
            this.m_tlpMain.ColumnCount = 1;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_grpSpectrum, 0, 2);
            this.m_tlpMain.Controls.Add(this.m_grpFullDisplayRange, 0, 4);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 6;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(420, 325);
            this.m_tlpMain.TabIndex = 15;
            // m_tlpRight
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 5;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.Controls.Add(this.m_labelControlState, 3, 0);
            this.m_tlpRight.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 4, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(0, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 1;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpRight.Size = new System.Drawing.Size(420, 26);
            this.m_tlpRight.TabIndex = 26;
            // m_txtName
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(40, 3);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(157, 20);
            this.m_txtName.TabIndex = 24;
            // m_edbState
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(259, 3);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.Properties.DropDownRows = 2;
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(158, 20);
            this.m_edbState.TabIndex = 22;
            // m_grpSpectrum
            this.m_grpSpectrum.AutoSize = true;
            this.m_grpSpectrum.Controls.Add(this.m_tlpSpectrum);
            this.m_grpSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpSpectrum.Location = new System.Drawing.Point(3, 49);
            this.m_grpSpectrum.Name = "m_grpSpectrum";
            this.m_grpSpectrum.Size = new System.Drawing.Size(414, 75);
            this.m_grpSpectrum.TabIndex = 27;
            this.m_grpSpectrum.Text = "Spectrum";
            // m_tlpSpectrum
            this.m_tlpSpectrum.AutoSize = true;
            this.m_tlpSpectrum.ColumnCount = 3;
            this.m_tlpSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpSpectrum.Controls.Add(this.m_tlpSpectrumLeft, 0, 0);
            this.m_tlpSpectrum.Controls.Add(this.m_tlpSpectrumRight, 2, 0);
            this.m_tlpSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpSpectrum.Location = new System.Drawing.Point(2, 21);
            this.m_tlpSpectrum.Name = "m_tlpSpectrum";
            this.m_tlpSpectrum.RowCount = 1;
            this.m_tlpSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSpectrum.Size = new System.Drawing.Size(410, 52);
            this.m_tlpSpectrum.TabIndex = 0;
            // m_tlpSpectrumLeft
            this.m_tlpSpectrumLeft.AutoSize = true;
            this.m_tlpSpectrumLeft.ColumnCount = 2;
            this.m_tlpSpectrumLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpSpectrumLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpSpectrumLeft.Controls.Add(this.m_cbxSpectrumAggregation, 1, 1);
            this.m_tlpSpectrumLeft.Controls.Add(this.m_lblSpectrumSize, 0, 0);
            this.m_tlpSpectrumLeft.Controls.Add(this.m_lblSpectrumAggregation, 0, 1);
            this.m_tlpSpectrumLeft.Controls.Add(this.m_tbSpectrumSize, 1, 0);
            this.m_tlpSpectrumLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpSpectrumLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpSpectrumLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpSpectrumLeft.Name = "m_tlpSpectrumLeft";
            this.m_tlpSpectrumLeft.RowCount = 2;
            this.m_tlpSpectrumLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSpectrumLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSpectrumLeft.Size = new System.Drawing.Size(195, 52);
            this.m_tlpSpectrumLeft.TabIndex = 29;
            // m_cbxSpectrumAggregation
            this.m_cbxSpectrumAggregation.BindingPropertyName = null;
            this.m_cbxSpectrumAggregation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxSpectrumAggregation.Location = new System.Drawing.Point(72, 29);
            this.m_cbxSpectrumAggregation.Name = "m_cbxSpectrumAggregation";
            this.m_cbxSpectrumAggregation.Properties.AutoComplete = false;
            this.m_cbxSpectrumAggregation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxSpectrumAggregation.SelectedValue = null;
            this.m_cbxSpectrumAggregation.Size = new System.Drawing.Size(120, 20);
            this.m_cbxSpectrumAggregation.TabIndex = 41;
            // m_lblSpectrumSize
            this.m_lblSpectrumSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSpectrumSize.Location = new System.Drawing.Point(3, 6);
            this.m_lblSpectrumSize.Name = "m_lblSpectrumSize";
            this.m_lblSpectrumSize.Size = new System.Drawing.Size(23, 13);
            this.m_lblSpectrumSize.TabIndex = 0;
            this.m_lblSpectrumSize.Text = "Size:";
            // m_lblSpectrumAggregation
            this.m_lblSpectrumAggregation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSpectrumAggregation.Location = new System.Drawing.Point(3, 32);
            this.m_lblSpectrumAggregation.Name = "m_lblSpectrumAggregation";
            this.m_lblSpectrumAggregation.Size = new System.Drawing.Size(63, 13);
            this.m_lblSpectrumAggregation.TabIndex = 1;
            this.m_lblSpectrumAggregation.Text = "Aggregation:";
            // m_tbSpectrumSize
            this.m_tbSpectrumSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbSpectrumSize.EditValue = "";
            this.m_tbSpectrumSize.Enabled = false;
            this.m_tbSpectrumSize.Location = new System.Drawing.Point(72, 3);
            this.m_tbSpectrumSize.Name = "m_tbSpectrumSize";
            this.m_tbSpectrumSize.Properties.DisplayFormat.FormatString = "0,0";
            this.m_tbSpectrumSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_tbSpectrumSize.Properties.ReadOnly = true;
            this.m_tbSpectrumSize.Size = new System.Drawing.Size(120, 20);
            this.m_tbSpectrumSize.TabIndex = 4;
            // m_tlpSpectrumRight
            this.m_tlpSpectrumRight.AutoSize = true;
            this.m_tlpSpectrumRight.ColumnCount = 2;
            this.m_tlpSpectrumRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpSpectrumRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpSpectrumRight.Controls.Add(this.m_dbxSpectrumDelay, 1, 1);
            this.m_tlpSpectrumRight.Controls.Add(this.m_tbSpectrumPhysicalQty, 1, 0);
            this.m_tlpSpectrumRight.Controls.Add(this.m_lblSpectrumDuration, 0, 1);
            this.m_tlpSpectrumRight.Controls.Add(this.m_lblSpectrumPhysicalQty, 0, 0);
            this.m_tlpSpectrumRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpSpectrumRight.Location = new System.Drawing.Point(215, 0);
            this.m_tlpSpectrumRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpSpectrumRight.Name = "m_tlpSpectrumRight";
            this.m_tlpSpectrumRight.RowCount = 2;
            this.m_tlpSpectrumRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSpectrumRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSpectrumRight.Size = new System.Drawing.Size(195, 52);
            this.m_tlpSpectrumRight.TabIndex = 29;
            // m_dbxSpectrumDelay
            this.m_dbxSpectrumDelay.BindingPropertyName = null;
            this.m_dbxSpectrumDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dbxSpectrumDelay.Location = new System.Drawing.Point(96, 29);
            this.m_dbxSpectrumDelay.Name = "m_dbxSpectrumDelay";
            this.m_dbxSpectrumDelay.ReadOnly = false;
            this.m_dbxSpectrumDelay.Size = new System.Drawing.Size(96, 20);
            this.m_dbxSpectrumDelay.TabIndex = 42;
            this.m_dbxSpectrumDelay.TabStop = false;
            // m_tbSpectrumPhysicalQty
            this.m_tbSpectrumPhysicalQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbSpectrumPhysicalQty.Enabled = false;
            this.m_tbSpectrumPhysicalQty.Location = new System.Drawing.Point(96, 3);
            this.m_tbSpectrumPhysicalQty.Name = "m_tbSpectrumPhysicalQty";
            this.m_tbSpectrumPhysicalQty.Properties.ReadOnly = true;
            this.m_tbSpectrumPhysicalQty.Size = new System.Drawing.Size(96, 20);
            this.m_tbSpectrumPhysicalQty.TabIndex = 5;
            // m_lblSpectrumDuration
            this.m_lblSpectrumDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSpectrumDuration.Location = new System.Drawing.Point(3, 32);
            this.m_lblSpectrumDuration.Name = "m_lblSpectrumDuration";
            this.m_lblSpectrumDuration.Size = new System.Drawing.Size(45, 13);
            this.m_lblSpectrumDuration.TabIndex = 3;
            this.m_lblSpectrumDuration.Text = "Duration:";
            // m_lblSpectrumPhysicalQty
            this.m_lblSpectrumPhysicalQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSpectrumPhysicalQty.Location = new System.Drawing.Point(3, 6);
            this.m_lblSpectrumPhysicalQty.Name = "m_lblSpectrumPhysicalQty";
            this.m_lblSpectrumPhysicalQty.Size = new System.Drawing.Size(87, 13);
            this.m_lblSpectrumPhysicalQty.TabIndex = 2;
            this.m_lblSpectrumPhysicalQty.Text = "Physical Quantity:";
            // m_grpFullDisplayRange
            this.m_grpFullDisplayRange.AutoSize = true;
            this.m_tlpMain.SetColumnSpan(this.m_grpFullDisplayRange, 3);
            this.m_grpFullDisplayRange.Controls.Add(this.m_tlpFullDisplayRange);
            this.m_grpFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpFullDisplayRange.Location = new System.Drawing.Point(3, 150);
            this.m_grpFullDisplayRange.Name = "m_grpFullDisplayRange";
            this.m_grpFullDisplayRange.Size = new System.Drawing.Size(414, 73);
            this.m_grpFullDisplayRange.TabIndex = 28;
            this.m_grpFullDisplayRange.Text = "Full Display Range";
            // m_tlpFullDisplayRange
            this.m_tlpFullDisplayRange.AutoSize = true;
            this.m_tlpFullDisplayRange.ColumnCount = 3;
            this.m_tlpFullDisplayRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpFullDisplayRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpFullDisplayRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpFullDisplayRange.Controls.Add(this.m_tlpFullDisplayRangeLeft, 0, 0);
            this.m_tlpFullDisplayRange.Controls.Add(this.m_tlpFullDisplayRangeRight, 2, 0);
            this.m_tlpFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpFullDisplayRange.Location = new System.Drawing.Point(2, 21);
            this.m_tlpFullDisplayRange.Name = "m_tlpFullDisplayRange";
            this.m_tlpFullDisplayRange.RowCount = 1;
            this.m_tlpFullDisplayRange.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpFullDisplayRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tlpFullDisplayRange.Size = new System.Drawing.Size(410, 50);
            this.m_tlpFullDisplayRange.TabIndex = 0;
            // m_tlpFullDisplayRangeLeft
            this.m_tlpFullDisplayRangeLeft.AutoSize = true;
            this.m_tlpFullDisplayRangeLeft.ColumnCount = 2;
            this.m_tlpFullDisplayRangeLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFullDisplayRangeLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpFullDisplayRangeLeft.Controls.Add(this.m_ckbUseCustomFullDisplayRange, 1, 0);
            this.m_tlpFullDisplayRangeLeft.Controls.Add(this.m_pvbMinimumValue, 1, 1);
            this.m_tlpFullDisplayRangeLeft.Controls.Add(this.m_lblMinimumValue, 0, 1);
            this.m_tlpFullDisplayRangeLeft.Controls.Add(this.m_lblUseCustomValues, 0, 0);
            this.m_tlpFullDisplayRangeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpFullDisplayRangeLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpFullDisplayRangeLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpFullDisplayRangeLeft.Name = "m_tlpFullDisplayRangeLeft";
            this.m_tlpFullDisplayRangeLeft.RowCount = 2;
            this.m_tlpFullDisplayRangeLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpFullDisplayRangeLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpFullDisplayRangeLeft.Size = new System.Drawing.Size(195, 50);
            this.m_tlpFullDisplayRangeLeft.TabIndex = 1;
            // m_ckbUseCustomFullDisplayRange
            this.m_ckbUseCustomFullDisplayRange.BindingPropertyName = null;
            this.m_ckbUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ckbUseCustomFullDisplayRange.Location = new System.Drawing.Point(101, 3);
            this.m_ckbUseCustomFullDisplayRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_ckbUseCustomFullDisplayRange.Name = "m_ckbUseCustomFullDisplayRange";
            this.m_ckbUseCustomFullDisplayRange.Properties.Caption = "";
            this.m_ckbUseCustomFullDisplayRange.Size = new System.Drawing.Size(91, 19);
            this.m_ckbUseCustomFullDisplayRange.TabIndex = 5;
            // m_pvbMinimumValue
            this.m_pvbMinimumValue.BindingPropertyName = null;
            this.m_pvbMinimumValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbMinimumValue.Location = new System.Drawing.Point(104, 27);
            this.m_pvbMinimumValue.Name = "m_pvbMinimumValue";
            this.m_pvbMinimumValue.ReadOnly = false;
            this.m_pvbMinimumValue.Size = new System.Drawing.Size(88, 20);
            this.m_pvbMinimumValue.TabIndex = 4;
            this.m_pvbMinimumValue.TabStop = false;
            // m_lblMinimumValue
            this.m_lblMinimumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblMinimumValue.Location = new System.Drawing.Point(3, 30);
            this.m_lblMinimumValue.Name = "m_lblMinimumValue";
            this.m_lblMinimumValue.Size = new System.Drawing.Size(73, 13);
            this.m_lblMinimumValue.TabIndex = 3;
            this.m_lblMinimumValue.Text = "Minimum Value:";
            // m_lblUseCustomValues
            this.m_lblUseCustomValues.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblUseCustomValues.Location = new System.Drawing.Point(3, 5);
            this.m_lblUseCustomValues.Name = "m_lblUseCustomValues";
            this.m_lblUseCustomValues.Size = new System.Drawing.Size(95, 13);
            this.m_lblUseCustomValues.TabIndex = 3;
            this.m_lblUseCustomValues.Text = "Use Custom Values:";
            // m_tlpFullDisplayRangeRight
            this.m_tlpFullDisplayRangeRight.AutoSize = true;
            this.m_tlpFullDisplayRangeRight.ColumnCount = 2;
            this.m_tlpFullDisplayRangeRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFullDisplayRangeRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpFullDisplayRangeRight.Controls.Add(this.m_lblMaximumValue, 0, 1);
            this.m_tlpFullDisplayRangeRight.Controls.Add(this.m_pvbMaximumValue, 1, 1);
            this.m_tlpFullDisplayRangeRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpFullDisplayRangeRight.Location = new System.Drawing.Point(215, 0);
            this.m_tlpFullDisplayRangeRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpFullDisplayRangeRight.Name = "m_tlpFullDisplayRangeRight";
            this.m_tlpFullDisplayRangeRight.RowCount = 2;
            this.m_tlpFullDisplayRangeRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpFullDisplayRangeRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpFullDisplayRangeRight.Size = new System.Drawing.Size(195, 50);
            this.m_tlpFullDisplayRangeRight.TabIndex = 4;
            // m_lblMaximumValue
            this.m_lblMaximumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblMaximumValue.Location = new System.Drawing.Point(3, 30);
            this.m_lblMaximumValue.Name = "m_lblMaximumValue";
            this.m_lblMaximumValue.Size = new System.Drawing.Size(77, 13);
            this.m_lblMaximumValue.TabIndex = 4;
            this.m_lblMaximumValue.Text = "Maximum Value:";
            // m_pvbMaximumValue
            this.m_pvbMaximumValue.BindingPropertyName = null;
            this.m_pvbMaximumValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbMaximumValue.Location = new System.Drawing.Point(86, 27);
            this.m_pvbMaximumValue.Name = "m_pvbMaximumValue";
            this.m_pvbMaximumValue.ReadOnly = false;
            this.m_pvbMaximumValue.Size = new System.Drawing.Size(106, 20);
            this.m_pvbMaximumValue.TabIndex = 5;
            this.m_pvbMaximumValue.TabStop = false;
            // m_labelControlName
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 27;
            this.m_labelControlName.Text = "Name:";
            // m_labelControlState
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(223, 6);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 28;
            this.m_labelControlState.Text = "State:";
            // CmPeakHoldSpectrumPane
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "CmPeakHoldSpectrumPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(440, 450);
            this.m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSpectrum)).EndInit();
            this.m_grpSpectrum.ResumeLayout(false);
            this.m_grpSpectrum.PerformLayout();
            this.m_tlpSpectrum.ResumeLayout(false);
            this.m_tlpSpectrum.PerformLayout();
            this.m_tlpSpectrumLeft.ResumeLayout(false);
            this.m_tlpSpectrumLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxSpectrumAggregation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSpectrumSize.Properties)).EndInit();
            this.m_tlpSpectrumRight.ResumeLayout(false);
            this.m_tlpSpectrumRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dbxSpectrumDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSpectrumPhysicalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpFullDisplayRange)).EndInit();
            this.m_grpFullDisplayRange.ResumeLayout(false);
            this.m_grpFullDisplayRange.PerformLayout();
            this.m_tlpFullDisplayRange.ResumeLayout(false);
            this.m_tlpFullDisplayRange.PerformLayout();
            this.m_tlpFullDisplayRangeLeft.ResumeLayout(false);
            this.m_tlpFullDisplayRangeLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ckbUseCustomFullDisplayRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbMinimumValue.Properties)).EndInit();
            this.m_tlpFullDisplayRangeRight.ResumeLayout(false);
            this.m_tlpFullDisplayRangeRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbMaximumValue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
