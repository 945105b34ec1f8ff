namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsSensorOkCheckSetup
    {
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpSensorOkCheck;
        private System.Windows.Forms.TableLayoutPanel m_table;
        private System.Windows.Forms.Label m_lblLowerLimit;
        private System.Windows.Forms.Label m_lblUpperLimit;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbLowerLimit;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbUpperLimit;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_signalTransmissionModeWatcher;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox m_dbxDelay;
        private System.Windows.Forms.Label m_lblDelay;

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
            this.m_grpSensorOkCheck = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_table = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDelay = new System.Windows.Forms.Label();
            this.m_dbxDelay = new ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox();
            this.m_lblLowerLimit = new System.Windows.Forms.Label();
            this.m_lblUpperLimit = new System.Windows.Forms.Label();
            this.m_pvbLowerLimit = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_pvbUpperLimit = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_signalTransmissionModeWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_grpSensorOkCheck.SuspendLayout();
            this.m_table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dbxDelay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grpChannelSetup
            // 
            this.m_grpSensorOkCheck.Controls.Add(this.m_table);
            this.m_grpSensorOkCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpSensorOkCheck.Location = new System.Drawing.Point(0, 0);
            this.m_grpSensorOkCheck.Name = "m_grpChannelSetup";
            this.m_grpSensorOkCheck.Size = new System.Drawing.Size(456, 143);
            this.m_grpSensorOkCheck.TabIndex = 31;
            this.m_grpSensorOkCheck.TabStop = false;
            this.m_grpSensorOkCheck.Text = "Sensor OK check";
            // 
            // m_table
            // 
            this.m_table.ColumnCount = 5;
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_table.Controls.Add(this.m_lblDelay, 0, 1);
            this.m_table.Controls.Add(this.m_dbxDelay, 1, 1);
            this.m_table.Controls.Add(this.m_lblLowerLimit, 0, 0);
            this.m_table.Controls.Add(this.m_lblUpperLimit, 3, 0);
            this.m_table.Controls.Add(this.m_pvbLowerLimit, 1, 0);
            this.m_table.Controls.Add(this.m_pvbUpperLimit, 4, 0);
            this.m_table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_table.Location = new System.Drawing.Point(3, 16);
            this.m_table.Name = "m_table";
            this.m_table.RowCount = 3;
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_table.Size = new System.Drawing.Size(450, 124);
            this.m_table.TabIndex = 0;
            // 
            // m_lblDelay
            // 
            this.m_lblDelay.AutoSize = true;
            this.m_lblDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDelay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblDelay.Location = new System.Drawing.Point(3, 24);
            this.m_lblDelay.Name = "m_lblDelay";
            this.m_lblDelay.Size = new System.Drawing.Size(125, 24);
            this.m_lblDelay.TabIndex = 9;
            this.m_lblDelay.Text = "Delay";
            this.m_lblDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_dbxDelay
            // 
            this.m_dbxDelay.BindingPropertyName = null;
            this.m_dbxDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dbxDelay.Location = new System.Drawing.Point(133, 27);
            this.m_dbxDelay.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_dbxDelay.Name = "m_dbxDelay";
            this.m_dbxDelay.ReadOnly = false;
            this.m_dbxDelay.Size = new System.Drawing.Size(107, 20);
            this.m_dbxDelay.TabIndex = 8;
            // 
            // m_lblLowerLimit
            // 
            this.m_lblLowerLimit.AutoSize = true;
            this.m_lblLowerLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLowerLimit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblLowerLimit.Location = new System.Drawing.Point(3, 0);
            this.m_lblLowerLimit.Name = "m_lblLowerLimit";
            this.m_lblLowerLimit.Size = new System.Drawing.Size(125, 24);
            this.m_lblLowerLimit.TabIndex = 1;
            this.m_lblLowerLimit.Text = "Lower limit";
            this.m_lblLowerLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblUpperLimit
            // 
            this.m_lblUpperLimit.AutoSize = true;
            this.m_lblUpperLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblUpperLimit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblUpperLimit.Location = new System.Drawing.Point(266, 0);
            this.m_lblUpperLimit.Name = "m_lblUpperLimit";
            this.m_lblUpperLimit.Size = new System.Drawing.Size(68, 24);
            this.m_lblUpperLimit.TabIndex = 3;
            this.m_lblUpperLimit.Text = "Upper limit";
            this.m_lblUpperLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pvbLowerLimit
            // 
            this.m_pvbLowerLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLowerLimit.Location = new System.Drawing.Point(133, 3);
            this.m_pvbLowerLimit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLowerLimit.Name = "m_pvbLowerLimit";
            this.m_pvbLowerLimit.PhysicalQuantity = null;
            this.m_pvbLowerLimit.ReadOnly = false;
            this.m_pvbLowerLimit.Size = new System.Drawing.Size(107, 20);
            this.m_pvbLowerLimit.TabIndex = 5;
            // 
            // m_pvbUpperLimit
            // 
            this.m_pvbUpperLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbUpperLimit.Location = new System.Drawing.Point(339, 3);
            this.m_pvbUpperLimit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbUpperLimit.Name = "m_pvbUpperLimit";
            this.m_pvbUpperLimit.PhysicalQuantity = null;
            this.m_pvbUpperLimit.ReadOnly = false;
            this.m_pvbUpperLimit.Size = new System.Drawing.Size(108, 20);
            this.m_pvbUpperLimit.TabIndex = 7;
            // 
            // m_signalTransmissionModeWatcher
            // 
            this.m_signalTransmissionModeWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnInputChannelChanged);
            // 
            // DmsSensorOkCheckSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grpSensorOkCheck);
            this.Name = "DmsSensorOkCheckSetup";
            this.Size = new System.Drawing.Size(456, 143);
            this.m_grpSensorOkCheck.ResumeLayout(false);
            this.m_table.ResumeLayout(false);
            this.m_table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dbxDelay.Properties)).EndInit();
            this.ResumeLayout(false);

        } 

        #endregion
    }
}
