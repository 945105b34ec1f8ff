namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.MachineStateIndicator
{
    partial class MimicMachineStateIndicator
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._captionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._captionLabel = new System.Windows.Forms.Label();
            this._machineStatesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._captionTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _captionTableLayoutPanel
            // 
            this._captionTableLayoutPanel.AutoSize = true;
            this._captionTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._captionTableLayoutPanel.ColumnCount = 3;
            this._captionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._captionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._captionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._captionTableLayoutPanel.Controls.Add(this._captionLabel, 1, 0);
            this._captionTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._captionTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._captionTableLayoutPanel.Name = "_captionTableLayoutPanel";
            this._captionTableLayoutPanel.RowCount = 1;
            this._captionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._captionTableLayoutPanel.Size = new System.Drawing.Size(265, 32);
            this._captionTableLayoutPanel.TabIndex = 0;
            // 
            // _captionLabel
            // 
            this._captionLabel.AutoSize = true;
            this._captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._captionLabel.Location = new System.Drawing.Point(3, 0);
            this._captionLabel.Name = "_captionLabel";
            this._captionLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this._captionLabel.Size = new System.Drawing.Size(259, 32);
            this._captionLabel.TabIndex = 0;
            this._captionLabel.Text = "Machine State Indicator Caption";
            this._captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _machineStatesFlowLayoutPanel
            // 
            this._machineStatesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._machineStatesFlowLayoutPanel.Location = new System.Drawing.Point(0, 32);
            this._machineStatesFlowLayoutPanel.Name = "_machineStatesFlowLayoutPanel";
            this._machineStatesFlowLayoutPanel.Size = new System.Drawing.Size(265, 61);
            this._machineStatesFlowLayoutPanel.TabIndex = 1;
            // 
            // MimicMachineStateIndicator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this._machineStatesFlowLayoutPanel);
            this.Controls.Add(this._captionTableLayoutPanel);
            this.Name = "MimicMachineStateIndicator";
            this.Size = new System.Drawing.Size(265, 93);
            this._captionTableLayoutPanel.ResumeLayout(false);
            this._captionTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel _captionTableLayoutPanel;
        private System.Windows.Forms.Label _captionLabel;
        private System.Windows.Forms.FlowLayoutPanel _machineStatesFlowLayoutPanel;
    }
}
