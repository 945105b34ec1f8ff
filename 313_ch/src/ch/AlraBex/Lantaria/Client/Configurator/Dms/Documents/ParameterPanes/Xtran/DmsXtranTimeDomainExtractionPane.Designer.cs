namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    partial class DmsXtranTimeDomainExtractionPane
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

        #region Components Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableExtraction = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxExtractionType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblExtractionType = new System.Windows.Forms.Label();
            this.m_lblTriggerPhaseAngle = new System.Windows.Forms.Label();
            this.m_lblTimeParam = new System.Windows.Forms.Label();
            this.m_lblPhysicalQuantity = new System.Windows.Forms.Label();
            this.m_cmbPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_cbxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblRectifier = new System.Windows.Forms.Label();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_pnlTimeParam = new System.Windows.Forms.Panel();
            this.m_tsbResponseTime = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_tsbDecayTime = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_txtRotationCount = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_pvbTriggerPhaseAngle = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpDataEntity = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tlpOutputLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_outlistOutputs = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsOutputsList();
            this.m_grpExtraction = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_bwExtrationType = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_tableExtraction.SuspendLayout();
            this.m_pnlTimeParam.SuspendLayout();
            this.m_tableMain.SuspendLayout();
            this.m_grpDataEntity.SuspendLayout();
            this.m_tlpOutputLayout.SuspendLayout();
            this.m_grpExtraction.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableExtraction
            // 
            this.m_tableExtraction.ColumnCount = 5;
            this.m_tableExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableExtraction.Controls.Add(this.m_cbxExtractionType, 1, 1);
            this.m_tableExtraction.Controls.Add(this.m_lblExtractionType, 0, 1);
            this.m_tableExtraction.Controls.Add(this.m_lblTriggerPhaseAngle, 3, 3);
            this.m_tableExtraction.Controls.Add(this.m_lblTimeParam, 0, 3);
            this.m_tableExtraction.Controls.Add(this.m_lblPhysicalQuantity, 0, 2);
            this.m_tableExtraction.Controls.Add(this.m_cmbPhysicalQuantity, 1, 2);
            this.m_tableExtraction.Controls.Add(this.m_cbxRectifier, 4, 1);
            this.m_tableExtraction.Controls.Add(this.m_lblRectifier, 3, 1);
            this.m_tableExtraction.Controls.Add(this.m_edbState, 4, 0);
            this.m_tableExtraction.Controls.Add(this.m_lblState, 3, 0);
            this.m_tableExtraction.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableExtraction.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableExtraction.Controls.Add(this.m_pnlTimeParam, 1, 3);
            this.m_tableExtraction.Controls.Add(this.m_pvbTriggerPhaseAngle, 4, 3);
            this.m_tableExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableExtraction.Location = new System.Drawing.Point(3, 16);
            this.m_tableExtraction.Name = "m_tableExtraction";
            this.m_tableExtraction.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_tableExtraction.RowCount = 5;
            this.m_tableExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableExtraction.Size = new System.Drawing.Size(517, 114);
            this.m_tableExtraction.TabIndex = 0;
            // 
            // m_cbxExtractionType
            // 
            this.m_cbxExtractionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxExtractionType.DropDownWidth = 0;
            this.m_cbxExtractionType.Editable = false;
            this.m_cbxExtractionType.FieldReadOnly = false;
            this.m_cbxExtractionType.ImageList = null;
            this.m_cbxExtractionType.Location = new System.Drawing.Point(127, 37);
            this.m_cbxExtractionType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxExtractionType.Name = "m_cbxExtractionType";
            this.m_cbxExtractionType.SelectedIndex = -1;
            this.m_cbxExtractionType.SelectedItem = null;
            this.m_cbxExtractionType.SelectedValue = null;
            this.m_cbxExtractionType.Size = new System.Drawing.Size(121, 20);
            this.m_cbxExtractionType.Sorted = false;
            this.m_cbxExtractionType.TabIndex = 36;
            this.m_cbxExtractionType.UseAutoDropDownWidth = true;
            this.m_cbxExtractionType.UseAutoFill = true;
            // 
            // m_lblExtractionType
            // 
            this.m_lblExtractionType.AutoSize = true;
            this.m_lblExtractionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblExtractionType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblExtractionType.Location = new System.Drawing.Point(13, 34);
            this.m_lblExtractionType.Name = "m_lblExtractionType";
            this.m_lblExtractionType.Size = new System.Drawing.Size(109, 24);
            this.m_lblExtractionType.TabIndex = 35;
            this.m_lblExtractionType.Text = "Extraction Type:";
            this.m_lblExtractionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblTriggerPhaseAngle
            // 
            this.m_lblTriggerPhaseAngle.AutoSize = true;
            this.m_lblTriggerPhaseAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblTriggerPhaseAngle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblTriggerPhaseAngle.Location = new System.Drawing.Point(273, 82);
            this.m_lblTriggerPhaseAngle.Name = "m_lblTriggerPhaseAngle";
            this.m_lblTriggerPhaseAngle.Size = new System.Drawing.Size(106, 24);
            this.m_lblTriggerPhaseAngle.TabIndex = 33;
            this.m_lblTriggerPhaseAngle.Text = "Trigger Phase Angle:";
            this.m_lblTriggerPhaseAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblTimeParam
            // 
            this.m_lblTimeParam.AutoSize = true;
            this.m_lblTimeParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblTimeParam.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblTimeParam.Location = new System.Drawing.Point(13, 82);
            this.m_lblTimeParam.Name = "m_lblTimeParam";
            this.m_lblTimeParam.Size = new System.Drawing.Size(109, 24);
            this.m_lblTimeParam.TabIndex = 31;
            this.m_lblTimeParam.Text = "Response Time:";
            this.m_lblTimeParam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblPhysicalQuantity
            // 
            this.m_lblPhysicalQuantity.AutoSize = true;
            this.m_lblPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblPhysicalQuantity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblPhysicalQuantity.Location = new System.Drawing.Point(13, 58);
            this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
            this.m_lblPhysicalQuantity.Size = new System.Drawing.Size(109, 24);
            this.m_lblPhysicalQuantity.TabIndex = 30;
            this.m_lblPhysicalQuantity.Text = "Physical Quantity:";
            this.m_lblPhysicalQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cmbPhysicalQuantity
            // 
            this.m_cmbPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmbPhysicalQuantity.DropDownWidth = 0;
            this.m_cmbPhysicalQuantity.Editable = false;
            this.m_cmbPhysicalQuantity.FieldReadOnly = false;
            this.m_cmbPhysicalQuantity.ImageList = null;
            this.m_cmbPhysicalQuantity.Location = new System.Drawing.Point(127, 61);
            this.m_cmbPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cmbPhysicalQuantity.Name = "m_cmbPhysicalQuantity";
            this.m_cmbPhysicalQuantity.SelectedIndex = -1;
            this.m_cmbPhysicalQuantity.SelectedItem = null;
            this.m_cmbPhysicalQuantity.SelectedValue = null;
            this.m_cmbPhysicalQuantity.Size = new System.Drawing.Size(121, 20);
            this.m_cmbPhysicalQuantity.Sorted = true;
            this.m_cmbPhysicalQuantity.TabIndex = 29;
            this.m_cmbPhysicalQuantity.UseAutoDropDownWidth = true;
            this.m_cmbPhysicalQuantity.UseAutoFill = true;
            this.m_cmbPhysicalQuantity.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnPhysicalQuantityValueChanged);
            // 
            // m_cbxRectifier
            // 
            this.m_cbxRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxRectifier.DropDownWidth = 0;
            this.m_cbxRectifier.Editable = false;
            this.m_cbxRectifier.FieldReadOnly = false;
            this.m_cbxRectifier.ImageList = null;
            this.m_cbxRectifier.Location = new System.Drawing.Point(384, 37);
            this.m_cbxRectifier.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxRectifier.Name = "m_cbxRectifier";
            this.m_cbxRectifier.SelectedIndex = -1;
            this.m_cbxRectifier.SelectedItem = null;
            this.m_cbxRectifier.SelectedValue = null;
            this.m_cbxRectifier.Size = new System.Drawing.Size(121, 20);
            this.m_cbxRectifier.Sorted = true;
            this.m_cbxRectifier.TabIndex = 28;
            this.m_cbxRectifier.UseAutoDropDownWidth = true;
            this.m_cbxRectifier.UseAutoFill = true;
            this.m_cbxRectifier.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnRectifierChanged);
            // 
            // m_lblRectifier
            // 
            this.m_lblRectifier.AutoSize = true;
            this.m_lblRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblRectifier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblRectifier.Location = new System.Drawing.Point(273, 34);
            this.m_lblRectifier.Name = "m_lblRectifier";
            this.m_lblRectifier.Size = new System.Drawing.Size(106, 24);
            this.m_lblRectifier.TabIndex = 27;
            this.m_lblRectifier.Text = "Rectifier:";
            this.m_lblRectifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_edbState
            // 
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.Location = new System.Drawing.Point(384, 13);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Size = new System.Drawing.Size(120, 20);
            this.m_edbState.TabIndex = 16;
            this.m_edbState.Value = false;
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSize = true;
            this.m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblState.Location = new System.Drawing.Point(273, 10);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(106, 24);
            this.m_lblState.TabIndex = 15;
            this.m_lblState.Text = "State:";
            this.m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblName.Location = new System.Drawing.Point(13, 10);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(109, 24);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name:";
            this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtName
            // 
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Enabled = true;
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Location = new System.Drawing.Point(127, 13);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.Size = new System.Drawing.Size(120, 20);
            this.m_txtName.TabIndex = 1;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_pnlTimeParam
            // 
            this.m_pnlTimeParam.Controls.Add(this.m_tsbResponseTime);
            this.m_pnlTimeParam.Controls.Add(this.m_tsbDecayTime);
            this.m_pnlTimeParam.Controls.Add(this.m_txtRotationCount);
            this.m_pnlTimeParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlTimeParam.Location = new System.Drawing.Point(127, 85);
            this.m_pnlTimeParam.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_pnlTimeParam.Name = "m_pnlTimeParam";
            this.m_pnlTimeParam.Size = new System.Drawing.Size(121, 20);
            this.m_pnlTimeParam.TabIndex = 32;
            // 
            // m_tsbResponseTime
            // 
            this.m_tsbResponseTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tsbResponseTime.Location = new System.Drawing.Point(0, 0);
            this.m_tsbResponseTime.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsbResponseTime.Name = "m_tsbResponseTime";
            this.m_tsbResponseTime.Size = new System.Drawing.Size(121, 20);
            this.m_tsbResponseTime.TabIndex = 7;
            this.m_tsbResponseTime.UseDays = false;
            this.m_tsbResponseTime.UseHours = false;
            this.m_tsbResponseTime.UseMinutes = false;
            this.m_tsbResponseTime.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_tsbDecayTime
            // 
            this.m_tsbDecayTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tsbDecayTime.Location = new System.Drawing.Point(0, 0);
            this.m_tsbDecayTime.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsbDecayTime.Name = "m_tsbDecayTime";
            this.m_tsbDecayTime.Size = new System.Drawing.Size(121, 20);
            this.m_tsbDecayTime.TabIndex = 6;
            this.m_tsbDecayTime.UseDays = false;
            this.m_tsbDecayTime.UseHours = false;
            this.m_tsbDecayTime.UseMinutes = false;
            this.m_tsbDecayTime.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_txtRotationCount
            // 
            this.m_txtRotationCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtRotationCount.DropDownWidth = 0;
            this.m_txtRotationCount.Editable = false;
            this.m_txtRotationCount.FieldReadOnly = false;
            this.m_txtRotationCount.ImageList = null;
            this.m_txtRotationCount.Location = new System.Drawing.Point(0, 0);
            this.m_txtRotationCount.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtRotationCount.Name = "m_txtRotationCount";
            this.m_txtRotationCount.SelectedIndex = -1;
            this.m_txtRotationCount.SelectedItem = null;
            this.m_txtRotationCount.SelectedValue = null;
            this.m_txtRotationCount.Size = new System.Drawing.Size(121, 20);
            this.m_txtRotationCount.Sorted = false;
            this.m_txtRotationCount.TabIndex = 8;
            this.m_txtRotationCount.UseAutoDropDownWidth = true;
            this.m_txtRotationCount.UseAutoFill = true;
            // 
            // m_pvbTriggerPhaseAngle
            // 
            this.m_pvbTriggerPhaseAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbTriggerPhaseAngle.Location = new System.Drawing.Point(384, 85);
            this.m_pvbTriggerPhaseAngle.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbTriggerPhaseAngle.Name = "m_pvbTriggerPhaseAngle";
            this.m_pvbTriggerPhaseAngle.PhysicalQuantity = null;
            this.m_pvbTriggerPhaseAngle.ReadOnly = false;
            this.m_pvbTriggerPhaseAngle.Size = new System.Drawing.Size(120, 20);
            this.m_pvbTriggerPhaseAngle.TabIndex = 34;
            // 
            // m_tableMain
            // 
            this.m_tableMain.ColumnCount = 1;
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableMain.Controls.Add(this.m_grpDataEntity, 0, 1);
            this.m_tableMain.Controls.Add(this.m_grpExtraction, 0, 0);
            this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableMain.Name = "m_tableMain";
            this.m_tableMain.Padding = new System.Windows.Forms.Padding(10);
            this.m_tableMain.RowCount = 2;
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableMain.Size = new System.Drawing.Size(549, 252);
            this.m_tableMain.TabIndex = 1;
            // 
            // m_grpDataEntity
            // 
            this.m_grpDataEntity.Controls.Add(this.m_tlpOutputLayout);
            this.m_grpDataEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpDataEntity.Location = new System.Drawing.Point(13, 152);
            this.m_grpDataEntity.Name = "m_grpDataEntity";
            this.m_grpDataEntity.Size = new System.Drawing.Size(523, 87);
            this.m_grpDataEntity.TabIndex = 3;
            this.m_grpDataEntity.TabStop = false;
            this.m_grpDataEntity.Text = "Output";
            // 
            // m_tlpOutputLayout
            // 
            this.m_tlpOutputLayout.ColumnCount = 1;
            this.m_tlpOutputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpOutputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpOutputLayout.Controls.Add(this.m_outlistOutputs, 0, 0);
            this.m_tlpOutputLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpOutputLayout.Location = new System.Drawing.Point(3, 16);
            this.m_tlpOutputLayout.Name = "m_tlpOutputLayout";
            this.m_tlpOutputLayout.RowCount = 1;
            this.m_tlpOutputLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpOutputLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.m_tlpOutputLayout.Size = new System.Drawing.Size(517, 68);
            this.m_tlpOutputLayout.TabIndex = 0;
            // 
            // m_outlistOutputs
            // 
            this.m_outlistOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_outlistOutputs.Location = new System.Drawing.Point(2, 3);
            this.m_outlistOutputs.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_outlistOutputs.Name = "m_outlistOutputs";
            this.m_outlistOutputs.Size = new System.Drawing.Size(512, 64);
            this.m_outlistOutputs.TabIndex = 29;
            this.m_outlistOutputs.TabStop = false;
            // 
            // m_grpExtraction
            // 
            this.m_grpExtraction.Controls.Add(this.m_tableExtraction);
            this.m_grpExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpExtraction.Location = new System.Drawing.Point(13, 13);
            this.m_grpExtraction.Name = "m_grpExtraction";
            this.m_grpExtraction.Size = new System.Drawing.Size(523, 133);
            this.m_grpExtraction.TabIndex = 0;
            this.m_grpExtraction.TabStop = false;
            this.m_grpExtraction.Text = "{0}:";
            // 
            // m_bwExtrationType
            // 
            this.m_bwExtrationType.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnExtractionTypeChanged);
            // 
            // DmsXtranTimeDomainExtractionPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableMain);
            this.Name = "DmsExtractionBandPane";
            this.Size = new System.Drawing.Size(549, 252);
            this.m_tableExtraction.ResumeLayout(false);
            this.m_tableExtraction.PerformLayout();
            this.m_pnlTimeParam.ResumeLayout(false);
            this.m_tableMain.ResumeLayout(false);
            this.m_grpDataEntity.ResumeLayout(false);
            this.m_tlpOutputLayout.ResumeLayout(false);
            this.m_grpExtraction.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableExtraction;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxRectifier;
        private System.Windows.Forms.Label m_lblRectifier;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.Label m_lblState;
        private System.Windows.Forms.Label m_lblName;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpExtraction;
        private System.Windows.Forms.Label m_lblPhysicalQuantity;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cmbPhysicalQuantity;
        private System.Windows.Forms.Label m_lblTimeParam;
        private System.Windows.Forms.Panel m_pnlTimeParam;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbResponseTime;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbDecayTime;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_txtRotationCount;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwExtrationType;
        private System.Windows.Forms.Label m_lblTriggerPhaseAngle;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbTriggerPhaseAngle;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpDataEntity;
        private System.Windows.Forms.TableLayoutPanel m_tlpOutputLayout;
        private Configurator.Dms.Controls.DmsOutputsList m_outlistOutputs;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxExtractionType;
        private System.Windows.Forms.Label m_lblExtractionType;
    }
}
