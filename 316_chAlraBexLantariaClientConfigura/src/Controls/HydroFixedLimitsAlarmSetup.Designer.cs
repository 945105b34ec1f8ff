namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Controls
{
    partial class HydroFixedLimitsAlarmSetup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel m_tableAlarm;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxAlarmUnit;
        private System.Windows.Forms.Label m_lblAlarmState;
        private System.Windows.Forms.Label m_lblUnit;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.Label m_lblTimeDelay;
        private System.Windows.Forms.Label m_lblHysteresis;
        private Lantaria.Controls.LantariaTimeSpanBox m_tsbAlarmTimeDelay;
        private Lantaria.Controls.LantariaNumericTextBox m_txtAlarmHysteresis;
        private System.Windows.Forms.Label m_lblLimits;
        private Client.Configurator.Common.Controls.Alarms.FixedLimitsAlarmGrid m_dgvAlarmLimits;
        private System.Windows.Forms.Label m_lblEventGeneration;
        private Lantaria.Controls.LantariaEnabledDisabledBox m_edbEventGenerationState;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableAlarm = new System.Windows.Forms.TableLayoutPanel();
            m_edbEventGenerationState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            m_lblEventGeneration = new System.Windows.Forms.Label();
            m_txtAlarmHysteresis = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            m_tsbAlarmTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            m_lblHysteresis = new System.Windows.Forms.Label();
            m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            m_cbxAlarmUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            m_lblUnit = new System.Windows.Forms.Label();
            m_lblAlarmState = new System.Windows.Forms.Label();
            m_lblLimits = new System.Windows.Forms.Label();
            m_dgvAlarmLimits = new Configurator.Common.Controls.Alarms.FixedLimitsAlarmGrid();
            m_lblTimeDelay = new System.Windows.Forms.Label();
            m_tableAlarm.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableAlarm
            // 
            m_tableAlarm.ColumnCount = 5;
            m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableAlarm.Controls.Add(m_edbEventGenerationState, 4, 0);
            m_tableAlarm.Controls.Add(m_lblEventGeneration, 3, 0);
            m_tableAlarm.Controls.Add(m_txtAlarmHysteresis, 4, 2);
            m_tableAlarm.Controls.Add(m_tsbAlarmTimeDelay, 4, 1);
            m_tableAlarm.Controls.Add(m_lblHysteresis, 3, 2);
            m_tableAlarm.Controls.Add(m_edbState, 1, 0);
            m_tableAlarm.Controls.Add(m_cbxAlarmUnit, 1, 1);
            m_tableAlarm.Controls.Add(m_lblUnit, 0, 1);
            m_tableAlarm.Controls.Add(m_lblAlarmState, 0, 0);
            m_tableAlarm.Controls.Add(m_lblLimits, 0, 3);
            m_tableAlarm.Controls.Add(m_dgvAlarmLimits, 0, 4);
            m_tableAlarm.Controls.Add(m_lblTimeDelay, 3, 1);
            m_tableAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableAlarm.Location = new System.Drawing.Point(0, 0);
            m_tableAlarm.Margin = new System.Windows.Forms.Padding(0);
            m_tableAlarm.Name = "m_tableAlarm";
            m_tableAlarm.RowCount = 5;
            m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableAlarm.Size = new System.Drawing.Size(599, 391);
            m_tableAlarm.TabIndex = 2;
            // 
            // m_edbEventGenerationState
            // 
            m_edbEventGenerationState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_edbEventGenerationState.Location = new System.Drawing.Point(446, 3);
            m_edbEventGenerationState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_edbEventGenerationState.Name = "m_edbEventGenerationState";
            m_edbEventGenerationState.Size = new System.Drawing.Size(150, 20);
            m_edbEventGenerationState.TabIndex = 9;
            m_edbEventGenerationState.Value = false;
            // 
            // m_lblEventGeneration
            // 
            m_lblEventGeneration.AutoSize = true;
            m_lblEventGeneration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblEventGeneration.Location = new System.Drawing.Point(312, 0);
            m_lblEventGeneration.Name = "m_lblEventGeneration";
            m_lblEventGeneration.Size = new System.Drawing.Size(129, 24);
            m_lblEventGeneration.TabIndex = 8;
            m_lblEventGeneration.Text = "mc_EventGenerationLabel";
            m_lblEventGeneration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtAlarmHysteresis
            // 
            m_txtAlarmHysteresis.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtAlarmHysteresis.Enabled = true;
            m_txtAlarmHysteresis.FieldReadOnly = false;
            m_txtAlarmHysteresis.InformationMessage = "";
            m_txtAlarmHysteresis.IsForwardNavigation = false;
            m_txtAlarmHysteresis.Location = new System.Drawing.Point(446, 51);
            m_txtAlarmHysteresis.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtAlarmHysteresis.Max = 3.4028234663852886E+38D;
            m_txtAlarmHysteresis.Min = -3.4028234663852886E+38D;
            m_txtAlarmHysteresis.Name = "m_txtAlarmHysteresis";
            m_txtAlarmHysteresis.NavigationName = null;
            m_txtAlarmHysteresis.NumericType = Lantaria.Controls.NumericType.Single;
            m_txtAlarmHysteresis.ReadOnly = false;
            m_txtAlarmHysteresis.ShowNavigation = false;
            m_txtAlarmHysteresis.Size = new System.Drawing.Size(150, 20);
            m_txtAlarmHysteresis.TabIndex = 3;
            m_txtAlarmHysteresis.UseSystemPasswordChar = false;
            // 
            // m_tsbAlarmTimeDelay
            // 
            m_tsbAlarmTimeDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tsbAlarmTimeDelay.Location = new System.Drawing.Point(446, 27);
            m_tsbAlarmTimeDelay.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_tsbAlarmTimeDelay.Name = "m_tsbAlarmTimeDelay";
            m_tsbAlarmTimeDelay.Size = new System.Drawing.Size(150, 20);
            m_tsbAlarmTimeDelay.TabIndex = 2;
            m_tsbAlarmTimeDelay.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_lblHysteresis
            // 
            m_lblHysteresis.AutoSize = true;
            m_lblHysteresis.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblHysteresis.Location = new System.Drawing.Point(312, 48);
            m_lblHysteresis.Name = "m_lblHysteresis";
            m_lblHysteresis.Size = new System.Drawing.Size(129, 24);
            m_lblHysteresis.TabIndex = 1;
            m_lblHysteresis.Text = "mc_HysteresisLabel";
            m_lblHysteresis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_edbState
            // 
            m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_edbState.Location = new System.Drawing.Point(137, 3);
            m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_edbState.Name = "m_edbState";
            m_edbState.Size = new System.Drawing.Size(149, 20);
            m_edbState.TabIndex = 7;
            m_edbState.Value = false;
            // 
            // m_cbxAlarmUnit
            // 
            m_cbxAlarmUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            m_cbxAlarmUnit.DropDownWidth = 0;
            m_cbxAlarmUnit.Editable = false;
            m_cbxAlarmUnit.FieldReadOnly = false;
            m_cbxAlarmUnit.ImageList = null;
            m_cbxAlarmUnit.Location = new System.Drawing.Point(137, 27);
            m_cbxAlarmUnit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_cbxAlarmUnit.Name = "m_cbxAlarmUnit";
            m_cbxAlarmUnit.SelectedIndex = -1;
            m_cbxAlarmUnit.SelectedItem = null;
            m_cbxAlarmUnit.SelectedValue = null;
            m_cbxAlarmUnit.Size = new System.Drawing.Size(149, 20);
            m_cbxAlarmUnit.Sorted = false;
            m_cbxAlarmUnit.TabIndex = 6;
            m_cbxAlarmUnit.UseAutoDropDownWidth = true;
            m_cbxAlarmUnit.UseAutoFill = true;
            // 
            // m_lblUnit
            // 
            m_lblUnit.AutoSize = true;
            m_lblUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblUnit.Location = new System.Drawing.Point(3, 24);
            m_lblUnit.Name = "m_lblUnit";
            m_lblUnit.Size = new System.Drawing.Size(129, 24);
            m_lblUnit.TabIndex = 1;
            m_lblUnit.Text = "mc_UnitLabel";
            m_lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblAlarmState
            // 
            m_lblAlarmState.AutoSize = true;
            m_lblAlarmState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblAlarmState.Location = new System.Drawing.Point(3, 0);
            m_lblAlarmState.Name = "m_lblAlarmState";
            m_lblAlarmState.Size = new System.Drawing.Size(129, 24);
            m_lblAlarmState.TabIndex = 0;
            m_lblAlarmState.Text = "mc_AlarmStateLabel";
            m_lblAlarmState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLimits
            // 
            m_lblLimits.AutoSize = true;
            m_tableAlarm.SetColumnSpan(m_lblLimits, 2);
            m_lblLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblLimits.Location = new System.Drawing.Point(3, 72);
            m_lblLimits.Name = "m_lblLimits";
            m_lblLimits.Size = new System.Drawing.Size(283, 24);
            m_lblLimits.TabIndex = 3;
            m_lblLimits.Text = "mc_EnableLimitsLabel";
            m_lblLimits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_dgvAlarmLimits
            // 
            m_dgvAlarmLimits.Alarm = null;
            m_tableAlarm.SetColumnSpan(m_dgvAlarmLimits, 5);
            m_dgvAlarmLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            m_dgvAlarmLimits.Location = new System.Drawing.Point(3, 99);
            m_dgvAlarmLimits.Name = "m_dgvAlarmLimits";
            m_dgvAlarmLimits.Size = new System.Drawing.Size(593, 289);
            m_dgvAlarmLimits.TabIndex = 4;
            // 
            // m_lblTimeDelay
            // 
            m_lblTimeDelay.AutoSize = true;
            m_lblTimeDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblTimeDelay.Location = new System.Drawing.Point(312, 24);
            m_lblTimeDelay.Name = "m_lblTimeDelay";
            m_lblTimeDelay.Size = new System.Drawing.Size(129, 24);
            m_lblTimeDelay.TabIndex = 0;
            m_lblTimeDelay.Text = "mc_TimeDelayLabel";
            m_lblTimeDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HydroFixedLimitsAlarmSetup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tableAlarm);
            Name = "HydroFixedLimitsAlarmSetup";
            Size = new System.Drawing.Size(599, 391);
            m_tableAlarm.ResumeLayout(false);
            m_tableAlarm.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
