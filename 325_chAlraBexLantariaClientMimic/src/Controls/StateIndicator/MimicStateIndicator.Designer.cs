using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    partial class MimicStateIndicator
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel _captionTableLayoutPanel;
        private System.Windows.Forms.Label _captionLabel;
        private System.Windows.Forms.FlowLayoutPanel _machineStatesFlowLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private System.Windows.Forms.Label _stateNameLabel;
        private System.Windows.Forms.Panel _stateColorPanel;

        private void InitializeComponent()
        {
            _machineStatesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            _mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _stateNameLabel = new System.Windows.Forms.Label();
            _stateColorPanel = new System.Windows.Forms.Panel();
            _captionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _captionLabel = new System.Windows.Forms.Label();
            _machineStatesFlowLayoutPanel.SuspendLayout();
            _mainTableLayoutPanel.SuspendLayout();
            _captionTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _machineStatesFlowLayoutPanel
            // 
            _machineStatesFlowLayoutPanel.Controls.Add(_mainTableLayoutPanel);
            _machineStatesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _machineStatesFlowLayoutPanel.Location = new System.Drawing.Point(0, 32);
            _machineStatesFlowLayoutPanel.Name = "_machineStatesFlowLayoutPanel";
            _machineStatesFlowLayoutPanel.Size = new System.Drawing.Size(265, 40);
            _machineStatesFlowLayoutPanel.TabIndex = 1;
            // 
            // _mainTableLayoutPanel
            // 
            _mainTableLayoutPanel.AutoSize = true;
            _mainTableLayoutPanel.ColumnCount = 2;
            _mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _mainTableLayoutPanel.Controls.Add(_stateNameLabel, 1, 0);
            _mainTableLayoutPanel.Controls.Add(_stateColorPanel, 0, 0);
            _mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            _mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            _mainTableLayoutPanel.RowCount = 1;
            _mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _mainTableLayoutPanel.Size = new System.Drawing.Size(124, 26);
            _mainTableLayoutPanel.TabIndex = 1;
            // 
            // _stateNameLabel
            // 
            _stateNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _stateNameLabel.AutoSize = true;
            _stateNameLabel.Location = new System.Drawing.Point(29, 3);
            _stateNameLabel.Name = "_stateNameLabel";
            _stateNameLabel.Size = new System.Drawing.Size(92, 20);
            _stateNameLabel.TabIndex = 2;
            _stateNameLabel.Text = "LowPressureLB";
            // 
            // _stateColorPanel
            // 
            _stateColorPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _stateColorPanel.BackColor = System.Drawing.SystemColors.HotTrack;
            _stateColorPanel.Location = new System.Drawing.Point(3, 3);
            _stateColorPanel.Name = "_stateColorPanel";
            _stateColorPanel.Size = new System.Drawing.Size(20, 20);
            _stateColorPanel.TabIndex = 3;
            // 
            // _captionTableLayoutPanel
            // 
            _captionTableLayoutPanel.AutoSize = true;
            _captionTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _captionTableLayoutPanel.ColumnCount = 3;
            _captionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _captionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _captionTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _captionTableLayoutPanel.Controls.Add(_captionLabel, 1, 0);
            _captionTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _captionTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _captionTableLayoutPanel.Name = "_captionTableLayoutPanel";
            _captionTableLayoutPanel.RowCount = 1;
            _captionTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _captionTableLayoutPanel.Size = new System.Drawing.Size(265, 32);
            _captionTableLayoutPanel.TabIndex = 0;
            // 
            // _captionLabel
            // 
            _captionLabel.AutoSize = true;
            _captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _captionLabel.Location = new System.Drawing.Point(3, 0);
            _captionLabel.Name = "_captionLabel";
            _captionLabel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            _captionLabel.Size = new System.Drawing.Size(259, 32);
            _captionLabel.TabIndex = 0;
            _captionLabel.Text = "State";
            _captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MimicStateIndicator
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(_machineStatesFlowLayoutPanel);
            Controls.Add(_captionTableLayoutPanel);
            Name = "MimicStateIndicator";
            Size = new System.Drawing.Size(265, 72);
            _machineStatesFlowLayoutPanel.ResumeLayout(false);
            _machineStatesFlowLayoutPanel.PerformLayout();
            _mainTableLayoutPanel.ResumeLayout(false);
            _mainTableLayoutPanel.PerformLayout();
            _captionTableLayoutPanel.ResumeLayout(false);
            _captionTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
