namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    partial class PhasorEditor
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
            this.m_table = new System.Windows.Forms.TableLayoutPanel();
            this.m_vbFrequency = new ch.AlraBex.Lantaria.Client.DalneTorsCommon.ValueBox();
            this.m_vbAmplitude = new ch.AlraBex.Lantaria.Client.DalneTorsCommon.ValueBox();
            this.m_vbPhase = new ch.AlraBex.Lantaria.Client.DalneTorsCommon.ValueBox();
            this.m_table.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_table
            // 
            this.m_table.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_table.ColumnCount = 1;
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_table.Controls.Add(this.m_vbFrequency, 0, 1);
            this.m_table.Controls.Add(this.m_vbAmplitude, 0, 0);
            this.m_table.Controls.Add(this.m_vbPhase, 0, 2);
            this.m_table.Location = new System.Drawing.Point(0, 0);
            this.m_table.Name = "m_table";
            this.m_table.RowCount = 4;
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_table.Size = new System.Drawing.Size(347, 240);
            this.m_table.TabIndex = 4;
            // 
            // m_vbFrequency
            // 
            this.m_vbFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_vbFrequency.Location = new System.Drawing.Point(3, 83);
            this.m_vbFrequency.Name = "m_vbFrequency";
            this.m_vbFrequency.PhysicalValue = null;
            this.m_vbFrequency.Rectifier = null;
            this.m_vbFrequency.RectifierEditable = true;
            this.m_vbFrequency.RectifierReadOnly = false;
            this.m_vbFrequency.Size = new System.Drawing.Size(341, 74);
            this.m_vbFrequency.TabIndex = 8;
            this.m_vbFrequency.Text = "Frequency";
            this.m_vbFrequency.UseCheckBoxes = true;
            this.m_vbFrequency.ValueEditable = false;
            // 
            // m_vbAmplitude
            // 
            this.m_vbAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_vbAmplitude.Location = new System.Drawing.Point(3, 3);
            this.m_vbAmplitude.Name = "m_vbAmplitude";
            this.m_vbAmplitude.PhysicalValue = null;
            this.m_vbAmplitude.Rectifier = null;
            this.m_vbAmplitude.RectifierEditable = true;
            this.m_vbAmplitude.RectifierReadOnly = false;
            this.m_vbAmplitude.Size = new System.Drawing.Size(341, 74);
            this.m_vbAmplitude.TabIndex = 6;
            this.m_vbAmplitude.Text = "Amplitude";
            this.m_vbAmplitude.UseCheckBoxes = true;
            this.m_vbAmplitude.ValueEditable = false;
            // 
            // m_vbPhase
            // 
            this.m_vbPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_vbPhase.Location = new System.Drawing.Point(3, 163);
            this.m_vbPhase.Name = "m_vbPhase";
            this.m_vbPhase.PhysicalValue = null;
            this.m_vbPhase.Rectifier = null;
            this.m_vbPhase.RectifierEditable = true;
            this.m_vbPhase.RectifierReadOnly = false;
            this.m_vbPhase.Size = new System.Drawing.Size(341, 74);
            this.m_vbPhase.TabIndex = 7;
            this.m_vbPhase.Text = "Phase";
            this.m_vbPhase.UseCheckBoxes = true;
            this.m_vbPhase.ValueEditable = false;
            // 
            // PhasorEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_table);
            this.MinimumSize = new System.Drawing.Size(0, 243);
            this.Name = "PhasorEditor";
            this.Size = new System.Drawing.Size(347, 243);
            this.m_table.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_table;
        private ValueBox m_vbFrequency;
        private ValueBox m_vbAmplitude;
        private ValueBox m_vbPhase;

    }
}
