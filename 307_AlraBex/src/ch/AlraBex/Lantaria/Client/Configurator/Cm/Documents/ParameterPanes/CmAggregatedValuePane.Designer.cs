using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    partial class CmAggregatedValuePane<TEntity>
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpAlarms = new DevExpress.XtraEditors.GroupControl();
            this.m_alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_grpOutput = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpOutput = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpOutputLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDataType = new DevExpress.XtraEditors.LabelControl();
            this.m_tbDataType = new DevExpress.XtraEditors.TextEdit();
            this.m_tlpOutputRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbSpectrumPhysicalQty = new DevExpress.XtraEditors.TextEdit();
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
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAlarms)).BeginInit();
            this.m_grpAlarms.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpOutput)).BeginInit();
            this.m_grpOutput.SuspendLayout();
            this.m_tlpOutput.SuspendLayout();
            this.m_tlpOutputLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDataType.Properties)).BeginInit();
            this.m_tlpOutputRight.SuspendLayout();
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
            //
            // m_tlpDescription
            //
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 485);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(623, 100);
            this.m_tlpDescription.TabIndex = 13;
            //
            // m_lblDescription
            //
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(617, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description";
            //
            // m_txtDescription
            //
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(618, 72);
            this.m_txtDescription.TabIndex = 1;
            //
            // m_splitterDescription
            //
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 480);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(623, 5);
            this.m_splitterDescription.TabIndex = 14;
            this.m_splitterDescription.TabStop = false;
            //
            // m_tlpMain
            //
            this.m_tlpMain.ColumnCount = 1;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Controls.Add(this.m_grpAlarms, 0, 6);
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_grpOutput, 0, 2);
            this.m_tlpMain.Controls.Add(this.m_grpFullDisplayRange, 0, 4);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 7;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(623, 470);
            this.m_tlpMain.TabIndex = 15;
            //
            // m_grpAlarms
            //
            this.m_tlpMain.SetColumnSpan(this.m_grpAlarms, 3);
            this.m_grpAlarms.Controls.Add(this.m_alarmControl);
            this.m_grpAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpAlarms.Location = new System.Drawing.Point(3, 223);
            this.m_grpAlarms.Name = "m_grpAlarms";
            this.m_grpAlarms.Size = new System.Drawing.Size(617, 244);
            this.m_grpAlarms.TabIndex = 34;
            this.m_grpAlarms.Text = "Limits and Alarms";
            //
            // m_alarmControl
            //
            this.m_alarmControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_alarmControl.Location = new System.Drawing.Point(2, 21);
            this.m_alarmControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_alarmControl.Name = "m_alarmControl";
            this.m_alarmControl.Size = new System.Drawing.Size(613, 221);
            this.m_alarmControl.TabIndex = 2;
            //
            // m_tlpRight
            //
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 5;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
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
            this.m_tlpRight.Size = new System.Drawing.Size(623, 26);
            this.m_tlpRight.TabIndex = 26;
            //
            // m_labelControlState
            //
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(325, 6);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 32;
            this.m_labelControlState.Text = "State:";
            //
            // m_labelControlName
            //
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 31;
            this.m_labelControlName.Text = "Name:";
            //
            // m_txtName
            //
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(39, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(260, 20);
            this.m_txtName.TabIndex = 24;
            //
            // m_edbState
            //
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(361, 3);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.Properties.DropDownRows = 2;
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(259, 20);
            this.m_edbState.TabIndex = 22;
            //
            // m_grpOutput
            //
            this.m_grpOutput.AutoSize = true;
            this.m_grpOutput.Controls.Add(this.m_tlpOutput);
            this.m_grpOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpOutput.Location = new System.Drawing.Point(3, 49);
            this.m_grpOutput.Name = "m_grpOutput";
            this.m_grpOutput.Size = new System.Drawing.Size(617, 49);
            this.m_grpOutput.TabIndex = 27;
            this.m_grpOutput.Text = "Output";
            //
            // m_tlpOutput
            //
            this.m_tlpOutput.AutoSize = true;
            this.m_tlpOutput.ColumnCount = 3;
            this.m_tlpOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpOutput.Controls.Add(this.m_tlpOutputLeft, 0, 0);
            this.m_tlpOutput.Controls.Add(this.m_tlpOutputRight, 2, 0);
            this.m_tlpOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpOutput.Location = new System.Drawing.Point(2, 21);
            this.m_tlpOutput.Name = "m_tlpOutput";
            this.m_tlpOutput.RowCount = 1;
            this.m_tlpOutput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpOutput.Size = new System.Drawing.Size(613, 26);
            this.m_tlpOutput.TabIndex = 0;
            //
            // m_tlpOutputLeft
            //
            this.m_tlpOutputLeft.AutoSize = true;
            this.m_tlpOutputLeft.ColumnCount = 2;
            this.m_tlpOutputLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tlpOutputLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpOutputLeft.Controls.Add(this.m_lblDataType, 0, 0);
            this.m_tlpOutputLeft.Controls.Add(this.m_tbDataType, 1, 0);
            this.m_tlpOutputLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpOutputLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpOutputLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpOutputLeft.Name = "m_tlpOutputLeft";
            this.m_tlpOutputLeft.RowCount = 1;
            this.m_tlpOutputLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpOutputLeft.Size = new System.Drawing.Size(296, 26);
            this.m_tlpOutputLeft.TabIndex = 29;
            //
            // m_lblDataType
            //
            this.m_lblDataType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblDataType.Location = new System.Drawing.Point(3, 6);
            this.m_lblDataType.Name = "m_lblDataType";
            this.m_lblDataType.Size = new System.Drawing.Size(54, 13);
            this.m_lblDataType.TabIndex = 0;
            this.m_lblDataType.Text = "Data type:";
            //
            // m_tbDataType
            //
            this.m_tbDataType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbDataType.EditValue = "";
            this.m_tbDataType.Enabled = false;
            this.m_tbDataType.Location = new System.Drawing.Point(63, 3);
            this.m_tbDataType.Name = "m_tbDataType";
            this.m_tbDataType.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_tbDataType.Properties.Appearance.Options.UseBackColor = true;
            this.m_tbDataType.Properties.ReadOnly = true;
            this.m_tbDataType.Size = new System.Drawing.Size(230, 20);
            this.m_tbDataType.TabIndex = 4;
            //
            // m_tlpOutputRight
            //
            this.m_tlpOutputRight.AutoSize = true;
            this.m_tlpOutputRight.ColumnCount = 2;
            this.m_tlpOutputRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tlpOutputRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpOutputRight.Controls.Add(this.m_tbSpectrumPhysicalQty, 1, 0);
            this.m_tlpOutputRight.Controls.Add(this.m_lblSpectrumPhysicalQty, 0, 0);
            this.m_tlpOutputRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpOutputRight.Location = new System.Drawing.Point(316, 0);
            this.m_tlpOutputRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpOutputRight.Name = "m_tlpOutputRight";
            this.m_tlpOutputRight.RowCount = 1;
            this.m_tlpOutputRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpOutputRight.Size = new System.Drawing.Size(297, 26);
            this.m_tlpOutputRight.TabIndex = 29;
            //
            // m_tbSpectrumPhysicalQty
            //
            this.m_tbSpectrumPhysicalQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbSpectrumPhysicalQty.Enabled = false;
            this.m_tbSpectrumPhysicalQty.Location = new System.Drawing.Point(96, 3);
            this.m_tbSpectrumPhysicalQty.Name = "m_tbSpectrumPhysicalQty";
            this.m_tbSpectrumPhysicalQty.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_tbSpectrumPhysicalQty.Properties.Appearance.Options.UseBackColor = true;
            this.m_tbSpectrumPhysicalQty.Properties.ReadOnly = true;
            this.m_tbSpectrumPhysicalQty.Size = new System.Drawing.Size(198, 20);
            this.m_tbSpectrumPhysicalQty.TabIndex = 5;
            //
            // m_lblSpectrumPhysicalQty
            //
            this.m_lblSpectrumPhysicalQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSpectrumPhysicalQty.Location = new System.Drawing.Point(3, 6);
            this.m_lblSpectrumPhysicalQty.Name = "m_lblSpectrumPhysicalQty";
            this.m_lblSpectrumPhysicalQty.Size = new System.Drawing.Size(87, 13);
            this.m_lblSpectrumPhysicalQty.TabIndex = 2;
            this.m_lblSpectrumPhysicalQty.Text = "Physical quantity:";
            //
            // m_grpFullDisplayRange
            //
            this.m_grpFullDisplayRange.AutoSize = true;
            this.m_tlpMain.SetColumnSpan(this.m_grpFullDisplayRange, 3);
            this.m_grpFullDisplayRange.Controls.Add(this.m_tlpFullDisplayRange);
            this.m_grpFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpFullDisplayRange.Location = new System.Drawing.Point(3, 124);
            this.m_grpFullDisplayRange.Name = "m_grpFullDisplayRange";
            this.m_grpFullDisplayRange.Size = new System.Drawing.Size(617, 73);
            this.m_grpFullDisplayRange.TabIndex = 28;
            this.m_grpFullDisplayRange.Text = "Full display range";
            //
            // m_tlpFullDisplayRange
            //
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
            this.m_tlpFullDisplayRange.Size = new System.Drawing.Size(613, 50);
            this.m_tlpFullDisplayRange.TabIndex = 0;
            //
            // m_tlpFullDisplayRangeLeft
            //
            this.m_tlpFullDisplayRangeLeft.AutoSize = true;
            this.m_tlpFullDisplayRangeLeft.ColumnCount = 2;
            this.m_tlpFullDisplayRangeLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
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
            this.m_tlpFullDisplayRangeLeft.Size = new System.Drawing.Size(296, 50);
            this.m_tlpFullDisplayRangeLeft.TabIndex = 1;
            //
            // m_ckbUseCustomFullDisplayRange
            //
            this.m_ckbUseCustomFullDisplayRange.BindingPropertyName = null;
            this.m_ckbUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ckbUseCustomFullDisplayRange.Location = new System.Drawing.Point(101, 3);
            this.m_ckbUseCustomFullDisplayRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_ckbUseCustomFullDisplayRange.Name = "m_ckbUseCustomFullDisplayRange";
            this.m_ckbUseCustomFullDisplayRange.Properties.Caption = "";
            this.m_ckbUseCustomFullDisplayRange.Size = new System.Drawing.Size(192, 19);
            this.m_ckbUseCustomFullDisplayRange.TabIndex = 5;
            //
            // m_pvbMinimumValue
            //
            this.m_pvbMinimumValue.BindingPropertyName = null;
            this.m_pvbMinimumValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbMinimumValue.Location = new System.Drawing.Point(104, 27);
            this.m_pvbMinimumValue.Name = "m_pvbMinimumValue";
            this.m_pvbMinimumValue.ReadOnly = false;
            this.m_pvbMinimumValue.Size = new System.Drawing.Size(189, 20);
            this.m_pvbMinimumValue.TabIndex = 4;
            this.m_pvbMinimumValue.TabStop = false;
            //
            // m_lblMinimumValue
            //
            this.m_lblMinimumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblMinimumValue.Location = new System.Drawing.Point(3, 30);
            this.m_lblMinimumValue.Name = "m_lblMinimumValue";
            this.m_lblMinimumValue.Size = new System.Drawing.Size(73, 13);
            this.m_lblMinimumValue.TabIndex = 3;
            this.m_lblMinimumValue.Text = "Minimum value:";
            //
            // m_lblUseCustomValues
            //
            this.m_lblUseCustomValues.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblUseCustomValues.Location = new System.Drawing.Point(3, 5);
            this.m_lblUseCustomValues.Name = "m_lblUseCustomValues";
            this.m_lblUseCustomValues.Size = new System.Drawing.Size(95, 13);
            this.m_lblUseCustomValues.TabIndex = 3;
            this.m_lblUseCustomValues.Text = "Use custom values:";
            //
            // m_tlpFullDisplayRangeRight
            //
            this.m_tlpFullDisplayRangeRight.AutoSize = true;
            this.m_tlpFullDisplayRangeRight.ColumnCount = 2;
            this.m_tlpFullDisplayRangeRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tlpFullDisplayRangeRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpFullDisplayRangeRight.Controls.Add(this.m_lblMaximumValue, 0, 1);
            this.m_tlpFullDisplayRangeRight.Controls.Add(this.m_pvbMaximumValue, 1, 1);
            this.m_tlpFullDisplayRangeRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpFullDisplayRangeRight.Location = new System.Drawing.Point(316, 0);
            this.m_tlpFullDisplayRangeRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpFullDisplayRangeRight.Name = "m_tlpFullDisplayRangeRight";
            this.m_tlpFullDisplayRangeRight.RowCount = 2;
            this.m_tlpFullDisplayRangeRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpFullDisplayRangeRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpFullDisplayRangeRight.Size = new System.Drawing.Size(297, 50);
            this.m_tlpFullDisplayRangeRight.TabIndex = 4;
            //
            // m_lblMaximumValue
            //
            this.m_lblMaximumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblMaximumValue.Location = new System.Drawing.Point(3, 30);
            this.m_lblMaximumValue.Name = "m_lblMaximumValue";
            this.m_lblMaximumValue.Size = new System.Drawing.Size(77, 13);
            this.m_lblMaximumValue.TabIndex = 4;
            this.m_lblMaximumValue.Text = "Maximum value:";
            //
            // m_pvbMaximumValue
            //
            this.m_pvbMaximumValue.BindingPropertyName = null;
            this.m_pvbMaximumValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbMaximumValue.Location = new System.Drawing.Point(86, 27);
            this.m_pvbMaximumValue.Name = "m_pvbMaximumValue";
            this.m_pvbMaximumValue.ReadOnly = false;
            this.m_pvbMaximumValue.Size = new System.Drawing.Size(208, 20);
            this.m_pvbMaximumValue.TabIndex = 5;
            this.m_pvbMaximumValue.TabStop = false;
            //
            // CmAggregatedValuePane
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "CmAggregatedValuePane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(643, 595);
            this.m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAlarms)).EndInit();
            this.m_grpAlarms.ResumeLayout(false);
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpOutput)).EndInit();
            this.m_grpOutput.ResumeLayout(false);
            this.m_grpOutput.PerformLayout();
            this.m_tlpOutput.ResumeLayout(false);
            this.m_tlpOutput.PerformLayout();
            this.m_tlpOutputLeft.ResumeLayout(false);
            this.m_tlpOutputLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDataType.Properties)).EndInit();
            this.m_tlpOutputRight.ResumeLayout(false);
            this.m_tlpOutputRight.PerformLayout();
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
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private LabelControl m_lblDescription;
        private LantariaMemoBox m_txtDescription;
        private SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private LantariaEnabledDisabledBox m_edbState;
        private LantariaTextBox m_txtName;
        private GroupControl m_grpOutput;
        private System.Windows.Forms.TableLayoutPanel m_tlpOutput;
        private LabelControl m_lblDataType;
        private LabelControl m_lblSpectrumPhysicalQty;
        private TextEdit m_tbDataType;
        private TextEdit m_tbSpectrumPhysicalQty;
        private GroupControl m_grpFullDisplayRange;
        private System.Windows.Forms.TableLayoutPanel m_tlpFullDisplayRange;
        private LabelControl m_lblMinimumValue;
        private LantariaPhysicalValueBox m_pvbMinimumValue;
        private System.Windows.Forms.TableLayoutPanel m_tlpFullDisplayRangeLeft;
        private LabelControl m_lblUseCustomValues;
        private System.Windows.Forms.TableLayoutPanel m_tlpFullDisplayRangeRight;
        private LantariaPhysicalValueBox m_pvbMaximumValue;
        private LabelControl m_lblMaximumValue;
        private LantariaCheckBox m_ckbUseCustomFullDisplayRange;
        private System.Windows.Forms.TableLayoutPanel m_tlpOutputLeft;
        private System.Windows.Forms.TableLayoutPanel m_tlpOutputRight;
        private GroupControl m_grpAlarms;
        private AlarmsSetupControl m_alarmControl;
        private LabelControl m_labelControlName;
        private LabelControl m_labelControlState;
    }
}
