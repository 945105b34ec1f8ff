/*
 * Builds the pane's layout. A docked main table holds a Name/State row, a "Spectrum" group and a
 * "Full display range" group. The Spectrum group has a read-only size box, a read-only physical
 * quantity box and an aggregation combo. The range group has a custom-values checkbox and minimum
 * and maximum value boxes. A description memo is docked at the bottom, with a splitter above it.
 * Dispose releases the components container, which the checkbox is constructed with.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;

partial class CmCompositeSpectrumPane<TEntity>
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
		// The components container is null until InitializeComponent runs. When set, disposing it
		// also disposes the checkbox that was created with it.
		if (disposing && (components != null))
			components.Dispose();
		// Runs on both paths, so the base control is always disposed, whether or not the container
		// existed.
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
		m_lblDescription = new DevExpress.XtraEditors.LabelControl();
		m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
		m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
		m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
		m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
		m_labelControlState = new DevExpress.XtraEditors.LabelControl();
		m_labelControlName = new DevExpress.XtraEditors.LabelControl();
		m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
		m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
		m_grpSpectrum = new DevExpress.XtraEditors.GroupControl();
		m_tlpSpectrum = new System.Windows.Forms.TableLayoutPanel();
		m_tlpSpectrumLeft = new System.Windows.Forms.TableLayoutPanel();
		m_cbxSpectrumAggregation = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
		m_lblSpectrumSize = new DevExpress.XtraEditors.LabelControl();
		m_lblSpectrumAggregation = new DevExpress.XtraEditors.LabelControl();
		m_tbSpectrumSize = new DevExpress.XtraEditors.TextEdit();
		m_tlpSpectrumRight = new System.Windows.Forms.TableLayoutPanel();
		m_tbSpectrumPhysicalQty = new DevExpress.XtraEditors.TextEdit();
		m_lblSpectrumPhysicalQty = new DevExpress.XtraEditors.LabelControl();
		m_grpFullDisplayRange = new DevExpress.XtraEditors.GroupControl();
		m_tlpFullDisplayRange = new System.Windows.Forms.TableLayoutPanel();
		m_tlpFullDisplayRangeLeft = new System.Windows.Forms.TableLayoutPanel();
		m_ckbUseCustomFullDisplayRange = new Client.Configurator.Controls.CheckBox.LantariaCheckBox(components);
		m_pvbMinimumValue = new Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
		m_lblMinimumValue = new DevExpress.XtraEditors.LabelControl();
		m_lblUseCustomValues = new DevExpress.XtraEditors.LabelControl();
		m_tlpFullDisplayRangeRight = new System.Windows.Forms.TableLayoutPanel();
		m_lblMaximumValue = new DevExpress.XtraEditors.LabelControl();
		m_pvbMaximumValue = new Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
		m_tlpDescription.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).BeginInit();
		m_tlpMain.SuspendLayout();
		m_tlpRight.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_txtName.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_edbState.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_grpSpectrum).BeginInit();
		m_grpSpectrum.SuspendLayout();
		m_tlpSpectrum.SuspendLayout();
		m_tlpSpectrumLeft.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_cbxSpectrumAggregation.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_tbSpectrumSize.Properties).BeginInit();
		m_tlpSpectrumRight.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_tbSpectrumPhysicalQty.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_grpFullDisplayRange).BeginInit();
		m_grpFullDisplayRange.SuspendLayout();
		m_tlpFullDisplayRange.SuspendLayout();
		m_tlpFullDisplayRangeLeft.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_ckbUseCustomFullDisplayRange.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_pvbMinimumValue.Properties).BeginInit();
		m_tlpFullDisplayRangeRight.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_pvbMaximumValue.Properties).BeginInit();
		SuspendLayout();
		// 
		// m_tlpDescription
		// 
		m_tlpDescription.ColumnCount = 1;
		m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
		m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
		m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
		m_tlpDescription.Location = new System.Drawing.Point(10, 340);
		m_tlpDescription.Name = "m_tlpDescription";
		m_tlpDescription.RowCount = 2;
		m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
		m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpDescription.Size = new System.Drawing.Size(420, 100);
		m_tlpDescription.TabIndex = 13;
		// 
		// m_lblDescription
		// 
		m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblDescription.Location = new System.Drawing.Point(3, 3);
		m_lblDescription.Name = "m_lblDescription";
		m_lblDescription.Size = new System.Drawing.Size(414, 18);
		m_lblDescription.TabIndex = 0;
		m_lblDescription.Text = "Description:";
		// 
		// m_txtDescription
		// 
		m_txtDescription.BindingPropertyName = null;
		m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
		m_txtDescription.EditValue = "";
		m_txtDescription.Location = new System.Drawing.Point(2, 27);
		m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_txtDescription.Name = "m_txtDescription";
		m_txtDescription.Size = new System.Drawing.Size(415, 72);
		m_txtDescription.TabIndex = 1;
		// 
		// m_splitterDescription
		// 
		m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
		m_splitterDescription.Location = new System.Drawing.Point(10, 335);
		m_splitterDescription.MinExtra = 305;
		m_splitterDescription.MinSize = 40;
		m_splitterDescription.Name = "m_splitterDescription";
		m_splitterDescription.Size = new System.Drawing.Size(420, 5);
		m_splitterDescription.TabIndex = 14;
		m_splitterDescription.TabStop = false;
		// 
		// m_tlpMain
		// 
		m_tlpMain.ColumnCount = 1;
		m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpMain.Controls.Add(m_tlpRight, 0, 0);
		m_tlpMain.Controls.Add(m_grpSpectrum, 0, 2);
		m_tlpMain.Controls.Add(m_grpFullDisplayRange, 0, 4);
		m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpMain.Location = new System.Drawing.Point(10, 10);
		m_tlpMain.Name = "m_tlpMain";
		m_tlpMain.RowCount = 6;
		m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpMain.Size = new System.Drawing.Size(420, 325);
		m_tlpMain.TabIndex = 15;
		// 
		// m_tlpRight
		// 
		m_tlpRight.AutoSize = true;
		m_tlpRight.ColumnCount = 5;
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tlpRight.Controls.Add(m_labelControlState, 3, 0);
		m_tlpRight.Controls.Add(m_labelControlName, 0, 0);
		m_tlpRight.Controls.Add(m_txtName, 1, 0);
		m_tlpRight.Controls.Add(m_edbState, 4, 0);
		m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpRight.Location = new System.Drawing.Point(0, 0);
		m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
		m_tlpRight.Name = "m_tlpRight";
		m_tlpRight.RowCount = 1;
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpRight.Size = new System.Drawing.Size(420, 26);
		m_tlpRight.TabIndex = 26;
		// 
		// m_labelControlState
		// 
		m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_labelControlState.Location = new System.Drawing.Point(223, 6);
		m_labelControlState.Name = "m_labelControlState";
		m_labelControlState.Size = new System.Drawing.Size(30, 13);
		m_labelControlState.TabIndex = 26;
		m_labelControlState.Text = "State:";
		// 
		// m_labelControlName
		// 
		m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_labelControlName.Location = new System.Drawing.Point(3, 6);
		m_labelControlName.Name = "m_labelControlName";
		m_labelControlName.Size = new System.Drawing.Size(31, 13);
		m_labelControlName.TabIndex = 25;
		m_labelControlName.Text = "Name:";
		// 
		// m_txtName
		// 
		m_txtName.BindingPropertyName = null;
		m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
		m_txtName.Location = new System.Drawing.Point(40, 3);
		m_txtName.Name = "m_txtName";
		m_txtName.Size = new System.Drawing.Size(157, 20);
		m_txtName.TabIndex = 24;
		// 
		// m_edbState
		// 
		m_edbState.BindingPropertyName = null;
		m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
		m_edbState.EditValue = false;
		m_edbState.Location = new System.Drawing.Point(259, 3);
		m_edbState.Name = "m_edbState";
		m_edbState.Properties.AutoComplete = false;
		m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		m_edbState.Properties.DropDownRows = 2;
		m_edbState.SelectedValue = false;
		m_edbState.Size = new System.Drawing.Size(158, 20);
		m_edbState.TabIndex = 22;
		// 
		// m_grpSpectrum
		// 
		m_grpSpectrum.AutoSize = true;
		m_grpSpectrum.Controls.Add(m_tlpSpectrum);
		m_grpSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
		m_grpSpectrum.Location = new System.Drawing.Point(3, 49);
		m_grpSpectrum.Name = "m_grpSpectrum";
		m_grpSpectrum.Size = new System.Drawing.Size(414, 75);
		m_grpSpectrum.TabIndex = 27;
		m_grpSpectrum.Text = "Spectrum";
		// 
		// m_tlpSpectrum
		// 
		m_tlpSpectrum.AutoSize = true;
		m_tlpSpectrum.ColumnCount = 3;
		m_tlpSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tlpSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tlpSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tlpSpectrum.Controls.Add(m_tlpSpectrumLeft, 0, 0);
		m_tlpSpectrum.Controls.Add(m_tlpSpectrumRight, 2, 0);
		m_tlpSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpSpectrum.Location = new System.Drawing.Point(2, 21);
		m_tlpSpectrum.Name = "m_tlpSpectrum";
		m_tlpSpectrum.RowCount = 1;
		m_tlpSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpSpectrum.Size = new System.Drawing.Size(410, 52);
		m_tlpSpectrum.TabIndex = 0;
		// 
		// m_tlpSpectrumLeft
		// 
		m_tlpSpectrumLeft.AutoSize = true;
		m_tlpSpectrumLeft.ColumnCount = 2;
		m_tlpSpectrumLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpSpectrumLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpSpectrumLeft.Controls.Add(m_cbxSpectrumAggregation, 1, 1);
		m_tlpSpectrumLeft.Controls.Add(m_lblSpectrumSize, 0, 0);
		m_tlpSpectrumLeft.Controls.Add(m_lblSpectrumAggregation, 0, 1);
		m_tlpSpectrumLeft.Controls.Add(m_tbSpectrumSize, 1, 0);
		m_tlpSpectrumLeft.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpSpectrumLeft.Location = new System.Drawing.Point(0, 0);
		m_tlpSpectrumLeft.Margin = new System.Windows.Forms.Padding(0);
		m_tlpSpectrumLeft.Name = "m_tlpSpectrumLeft";
		m_tlpSpectrumLeft.RowCount = 2;
		m_tlpSpectrumLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpSpectrumLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpSpectrumLeft.Size = new System.Drawing.Size(195, 52);
		m_tlpSpectrumLeft.TabIndex = 29;
		// 
		// m_cbxSpectrumAggregation
		// 
		m_cbxSpectrumAggregation.BindingPropertyName = null;
		m_cbxSpectrumAggregation.Dock = System.Windows.Forms.DockStyle.Fill;
		m_cbxSpectrumAggregation.Location = new System.Drawing.Point(72, 29);
		m_cbxSpectrumAggregation.Name = "m_cbxSpectrumAggregation";
		m_cbxSpectrumAggregation.Properties.AutoComplete = false;
		m_cbxSpectrumAggregation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		m_cbxSpectrumAggregation.SelectedValue = null;
		m_cbxSpectrumAggregation.Size = new System.Drawing.Size(120, 20);
		m_cbxSpectrumAggregation.TabIndex = 41;
		// 
		// m_lblSpectrumSize
		// 
		m_lblSpectrumSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblSpectrumSize.Location = new System.Drawing.Point(3, 6);
		m_lblSpectrumSize.Name = "m_lblSpectrumSize";
		m_lblSpectrumSize.Size = new System.Drawing.Size(23, 13);
		m_lblSpectrumSize.TabIndex = 0;
		m_lblSpectrumSize.Text = "Size:";
		// 
		// m_lblSpectrumAggregation
		// 
		m_lblSpectrumAggregation.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblSpectrumAggregation.Location = new System.Drawing.Point(3, 32);
		m_lblSpectrumAggregation.Name = "m_lblSpectrumAggregation";
		m_lblSpectrumAggregation.Size = new System.Drawing.Size(63, 13);
		m_lblSpectrumAggregation.TabIndex = 1;
		m_lblSpectrumAggregation.Text = "Aggregation:";
		// 
		// m_tbSpectrumSize
		// 
		m_tbSpectrumSize.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tbSpectrumSize.EditValue = "";
		m_tbSpectrumSize.Enabled = false;
		m_tbSpectrumSize.Location = new System.Drawing.Point(72, 3);
		m_tbSpectrumSize.Name = "m_tbSpectrumSize";
		m_tbSpectrumSize.Properties.Appearance.BackColor = System.Drawing.Color.White;
		m_tbSpectrumSize.Properties.Appearance.Options.UseBackColor = true;
		m_tbSpectrumSize.Properties.DisplayFormat.FormatString = "G6";
		m_tbSpectrumSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		m_tbSpectrumSize.Properties.ReadOnly = true;
		m_tbSpectrumSize.Size = new System.Drawing.Size(120, 20);
		m_tbSpectrumSize.TabIndex = 4;
		// 
		// m_tlpSpectrumRight
		// 
		m_tlpSpectrumRight.AutoSize = true;
		m_tlpSpectrumRight.ColumnCount = 2;
		m_tlpSpectrumRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpSpectrumRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpSpectrumRight.Controls.Add(m_tbSpectrumPhysicalQty, 1, 0);
		m_tlpSpectrumRight.Controls.Add(m_lblSpectrumPhysicalQty, 0, 0);
		m_tlpSpectrumRight.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpSpectrumRight.Location = new System.Drawing.Point(215, 0);
		m_tlpSpectrumRight.Margin = new System.Windows.Forms.Padding(0);
		m_tlpSpectrumRight.Name = "m_tlpSpectrumRight";
		m_tlpSpectrumRight.RowCount = 2;
		m_tlpSpectrumRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpSpectrumRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpSpectrumRight.Size = new System.Drawing.Size(195, 52);
		m_tlpSpectrumRight.TabIndex = 29;
		// 
		// m_tbSpectrumPhysicalQty
		// 
		m_tbSpectrumPhysicalQty.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tbSpectrumPhysicalQty.Enabled = false;
		m_tbSpectrumPhysicalQty.Location = new System.Drawing.Point(96, 3);
		m_tbSpectrumPhysicalQty.Name = "m_tbSpectrumPhysicalQty";
		m_tbSpectrumPhysicalQty.Properties.Appearance.BackColor = System.Drawing.Color.White;
		m_tbSpectrumPhysicalQty.Properties.Appearance.Options.UseBackColor = true;
		m_tbSpectrumPhysicalQty.Properties.ReadOnly = true;
		m_tbSpectrumPhysicalQty.Size = new System.Drawing.Size(96, 20);
		m_tbSpectrumPhysicalQty.TabIndex = 5;
		// 
		// m_lblSpectrumPhysicalQty
		// 
		m_lblSpectrumPhysicalQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblSpectrumPhysicalQty.Location = new System.Drawing.Point(3, 6);
		m_lblSpectrumPhysicalQty.Name = "m_lblSpectrumPhysicalQty";
		m_lblSpectrumPhysicalQty.Size = new System.Drawing.Size(87, 13);
		m_lblSpectrumPhysicalQty.TabIndex = 2;
		m_lblSpectrumPhysicalQty.Text = "Physical quantity:";
		// 
		// m_grpFullDisplayRange
		// 
		m_grpFullDisplayRange.AutoSize = true;
		m_tlpMain.SetColumnSpan(m_grpFullDisplayRange, 3);
		m_grpFullDisplayRange.Controls.Add(m_tlpFullDisplayRange);
		m_grpFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
		m_grpFullDisplayRange.Location = new System.Drawing.Point(3, 150);
		m_grpFullDisplayRange.Name = "m_grpFullDisplayRange";
		m_grpFullDisplayRange.Size = new System.Drawing.Size(414, 73);
		m_grpFullDisplayRange.TabIndex = 28;
		m_grpFullDisplayRange.Text = "Full display range";
		// 
		// m_tlpFullDisplayRange
		// 
		m_tlpFullDisplayRange.AutoSize = true;
		m_tlpFullDisplayRange.ColumnCount = 3;
		m_tlpFullDisplayRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tlpFullDisplayRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		m_tlpFullDisplayRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		m_tlpFullDisplayRange.Controls.Add(m_tlpFullDisplayRangeLeft, 0, 0);
		m_tlpFullDisplayRange.Controls.Add(m_tlpFullDisplayRangeRight, 2, 0);
		m_tlpFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpFullDisplayRange.Location = new System.Drawing.Point(2, 21);
		m_tlpFullDisplayRange.Name = "m_tlpFullDisplayRange";
		m_tlpFullDisplayRange.RowCount = 1;
		m_tlpFullDisplayRange.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpFullDisplayRange.Size = new System.Drawing.Size(410, 50);
		m_tlpFullDisplayRange.TabIndex = 0;
		// 
		// m_tlpFullDisplayRangeLeft
		// 
		m_tlpFullDisplayRangeLeft.AutoSize = true;
		m_tlpFullDisplayRangeLeft.ColumnCount = 2;
		m_tlpFullDisplayRangeLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpFullDisplayRangeLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpFullDisplayRangeLeft.Controls.Add(m_ckbUseCustomFullDisplayRange, 1, 0);
		m_tlpFullDisplayRangeLeft.Controls.Add(m_pvbMinimumValue, 1, 1);
		m_tlpFullDisplayRangeLeft.Controls.Add(m_lblMinimumValue, 0, 1);
		m_tlpFullDisplayRangeLeft.Controls.Add(m_lblUseCustomValues, 0, 0);
		m_tlpFullDisplayRangeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpFullDisplayRangeLeft.Location = new System.Drawing.Point(0, 0);
		m_tlpFullDisplayRangeLeft.Margin = new System.Windows.Forms.Padding(0);
		m_tlpFullDisplayRangeLeft.Name = "m_tlpFullDisplayRangeLeft";
		m_tlpFullDisplayRangeLeft.RowCount = 2;
		m_tlpFullDisplayRangeLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
		m_tlpFullDisplayRangeLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpFullDisplayRangeLeft.Size = new System.Drawing.Size(195, 50);
		m_tlpFullDisplayRangeLeft.TabIndex = 1;
		// 
		// m_ckbUseCustomFullDisplayRange
		// 
		m_ckbUseCustomFullDisplayRange.BindingPropertyName = null;
		m_ckbUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
		m_ckbUseCustomFullDisplayRange.Location = new System.Drawing.Point(101, 3);
		m_ckbUseCustomFullDisplayRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
		m_ckbUseCustomFullDisplayRange.Name = "m_ckbUseCustomFullDisplayRange";
		m_ckbUseCustomFullDisplayRange.Properties.Caption = "";
		m_ckbUseCustomFullDisplayRange.Size = new System.Drawing.Size(91, 19);
		m_ckbUseCustomFullDisplayRange.TabIndex = 5;
		// 
		// m_pvbMinimumValue
		// 
		m_pvbMinimumValue.BindingPropertyName = null;
		m_pvbMinimumValue.Dock = System.Windows.Forms.DockStyle.Fill;
		m_pvbMinimumValue.Location = new System.Drawing.Point(104, 27);
		m_pvbMinimumValue.Name = "m_pvbMinimumValue";
		m_pvbMinimumValue.ReadOnly = false;
		m_pvbMinimumValue.Size = new System.Drawing.Size(88, 20);
		m_pvbMinimumValue.TabIndex = 4;
		m_pvbMinimumValue.TabStop = false;
		// 
		// m_lblMinimumValue
		// 
		m_lblMinimumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblMinimumValue.Location = new System.Drawing.Point(3, 30);
		m_lblMinimumValue.Name = "m_lblMinimumValue";
		m_lblMinimumValue.Size = new System.Drawing.Size(73, 13);
		m_lblMinimumValue.TabIndex = 3;
		m_lblMinimumValue.Text = "Minimum value:";
		// 
		// m_lblUseCustomValues
		// 
		m_lblUseCustomValues.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblUseCustomValues.Location = new System.Drawing.Point(3, 5);
		m_lblUseCustomValues.Name = "m_lblUseCustomValues";
		m_lblUseCustomValues.Size = new System.Drawing.Size(95, 13);
		m_lblUseCustomValues.TabIndex = 3;
		m_lblUseCustomValues.Text = "Use custom values:";
		// 
		// m_tlpFullDisplayRangeRight
		// 
		m_tlpFullDisplayRangeRight.AutoSize = true;
		m_tlpFullDisplayRangeRight.ColumnCount = 2;
		m_tlpFullDisplayRangeRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpFullDisplayRangeRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_tlpFullDisplayRangeRight.Controls.Add(m_lblMaximumValue, 0, 1);
		m_tlpFullDisplayRangeRight.Controls.Add(m_pvbMaximumValue, 1, 1);
		m_tlpFullDisplayRangeRight.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpFullDisplayRangeRight.Location = new System.Drawing.Point(215, 0);
		m_tlpFullDisplayRangeRight.Margin = new System.Windows.Forms.Padding(0);
		m_tlpFullDisplayRangeRight.Name = "m_tlpFullDisplayRangeRight";
		m_tlpFullDisplayRangeRight.RowCount = 2;
		m_tlpFullDisplayRangeRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
		m_tlpFullDisplayRangeRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpFullDisplayRangeRight.Size = new System.Drawing.Size(195, 50);
		m_tlpFullDisplayRangeRight.TabIndex = 4;
		// 
		// m_lblMaximumValue
		// 
		m_lblMaximumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblMaximumValue.Location = new System.Drawing.Point(3, 30);
		m_lblMaximumValue.Name = "m_lblMaximumValue";
		m_lblMaximumValue.Size = new System.Drawing.Size(77, 13);
		m_lblMaximumValue.TabIndex = 4;
		m_lblMaximumValue.Text = "Maximum value:";
		// 
		// m_pvbMaximumValue
		// 
		m_pvbMaximumValue.BindingPropertyName = null;
		m_pvbMaximumValue.Dock = System.Windows.Forms.DockStyle.Fill;
		m_pvbMaximumValue.Location = new System.Drawing.Point(86, 27);
		m_pvbMaximumValue.Name = "m_pvbMaximumValue";
		m_pvbMaximumValue.ReadOnly = false;
		m_pvbMaximumValue.Size = new System.Drawing.Size(106, 20);
		m_pvbMaximumValue.TabIndex = 5;
		m_pvbMaximumValue.TabStop = false;
		// 
		// CmCompositeSpectrumPane
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(m_tlpMain);
		Controls.Add(m_splitterDescription);
		Controls.Add(m_tlpDescription);
		MinimumSize = new System.Drawing.Size(440, 450);
		Name = "CmCompositeSpectrumPane";
		Padding = new System.Windows.Forms.Padding(10);
		Size = new System.Drawing.Size(440, 450);
		m_tlpDescription.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).EndInit();
		m_tlpMain.ResumeLayout(false);
		m_tlpMain.PerformLayout();
		m_tlpRight.ResumeLayout(false);
		m_tlpRight.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_txtName.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_edbState.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_grpSpectrum).EndInit();
		m_grpSpectrum.ResumeLayout(false);
		m_grpSpectrum.PerformLayout();
		m_tlpSpectrum.ResumeLayout(false);
		m_tlpSpectrum.PerformLayout();
		m_tlpSpectrumLeft.ResumeLayout(false);
		m_tlpSpectrumLeft.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_cbxSpectrumAggregation.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_tbSpectrumSize.Properties).EndInit();
		m_tlpSpectrumRight.ResumeLayout(false);
		m_tlpSpectrumRight.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_tbSpectrumPhysicalQty.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_grpFullDisplayRange).EndInit();
		m_grpFullDisplayRange.ResumeLayout(false);
		m_grpFullDisplayRange.PerformLayout();
		m_tlpFullDisplayRange.ResumeLayout(false);
		m_tlpFullDisplayRange.PerformLayout();
		m_tlpFullDisplayRangeLeft.ResumeLayout(false);
		m_tlpFullDisplayRangeLeft.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_ckbUseCustomFullDisplayRange.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_pvbMinimumValue.Properties).EndInit();
		m_tlpFullDisplayRangeRight.ResumeLayout(false);
		m_tlpFullDisplayRangeRight.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_pvbMaximumValue.Properties).EndInit();
		ResumeLayout(false);
	}

	#endregion

	/// <summary>
	/// Controls created by InitializeComponent. The pane's code writes directly to the size and
	/// physical quantity boxes, the aggregation combo and both value boxes.
	/// </summary>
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
	/// <summary>
	/// Disabled and read-only with numeric format G6. The pane fills it from the entity's line
	/// count.
	/// </summary>
	private DevExpress.XtraEditors.TextEdit m_tbSpectrumSize;
	private DevExpress.XtraEditors.TextEdit m_tbSpectrumPhysicalQty;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxSpectrumAggregation;
	private DevExpress.XtraEditors.GroupControl m_grpFullDisplayRange;
	private System.Windows.Forms.TableLayoutPanel m_tlpFullDisplayRange;
	private DevExpress.XtraEditors.LabelControl m_lblMinimumValue;
	/// <summary>
	/// Its Enabled state and PhysicalQuantity are set at runtime by the pane's binding listeners,
	/// as are those of the maximum box.
	/// </summary>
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
}
