using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    partial class CorbitPlotSettingsPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel m_tableLayoutPanelBase;
        private DevExpress.XtraEditors.GroupControl m_groupControlZAxis;
        private TableLayoutPanel m_tableLayoutPanelZAxis;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantityZAxis;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantityZAxis;
        private LinkLabel m_linkLabelCommonPlotSettings;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
			this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
			this.m_groupControlZAxis = new DevExpress.XtraEditors.GroupControl();
			this.m_tableLayoutPanelZAxis = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlQuantityZAxis = new DevExpress.XtraEditors.LabelControl();
			this.m_imageComboBoxEditQuantityZAxis = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
			this.m_tableLayoutPanelBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_groupControlZAxis)).BeginInit();
			this.m_groupControlZAxis.SuspendLayout();
			this.m_tableLayoutPanelZAxis.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityZAxis.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelBase
			// 
			this.m_tableLayoutPanelBase.AutoSize = true;
			this.m_tableLayoutPanelBase.ColumnCount = 1;
			this.m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlZAxis, 0, 0);
			this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 1);
			this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
			this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
			this.m_tableLayoutPanelBase.RowCount = 3;
			this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(390, 310);
			this.m_tableLayoutPanelBase.TabIndex = 5;
			// 
			// m_groupControlZAxis
			// 
			this.m_groupControlZAxis.AutoSize = true;
			this.m_groupControlZAxis.Controls.Add(this.m_tableLayoutPanelZAxis);
			this.m_groupControlZAxis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_groupControlZAxis.Location = new System.Drawing.Point(3, 3);
			this.m_groupControlZAxis.Name = "m_groupControlZAxis";
			this.m_groupControlZAxis.Size = new System.Drawing.Size(384, 48);
			this.m_groupControlZAxis.TabIndex = 3;
			this.m_groupControlZAxis.Text = "{Z-Axis}";
			// 
			// m_tableLayoutPanelZAxis
			// 
			this.m_tableLayoutPanelZAxis.AutoSize = true;
			this.m_tableLayoutPanelZAxis.ColumnCount = 3;
			this.m_tableLayoutPanelZAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelZAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelZAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelZAxis.Controls.Add(this.m_labelControlQuantityZAxis, 0, 0);
			this.m_tableLayoutPanelZAxis.Controls.Add(this.m_imageComboBoxEditQuantityZAxis, 1, 0);
			this.m_tableLayoutPanelZAxis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelZAxis.Location = new System.Drawing.Point(2, 20);
			this.m_tableLayoutPanelZAxis.Name = "m_tableLayoutPanelZAxis";
			this.m_tableLayoutPanelZAxis.RowCount = 1;
			this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.m_tableLayoutPanelZAxis.Size = new System.Drawing.Size(380, 26);
			this.m_tableLayoutPanelZAxis.TabIndex = 0;
			// 
			// m_labelControlQuantityZAxis
			// 
			this.m_labelControlQuantityZAxis.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlQuantityZAxis.Location = new System.Drawing.Point(3, 6);
			this.m_labelControlQuantityZAxis.Name = "m_labelControlQuantityZAxis";
			this.m_labelControlQuantityZAxis.Size = new System.Drawing.Size(49, 13);
			this.m_labelControlQuantityZAxis.TabIndex = 1;
			this.m_labelControlQuantityZAxis.Text = "{Quantity}";
			// 
			// m_imageComboBoxEditQuantityZAxis
			// 
			this.m_imageComboBoxEditQuantityZAxis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_imageComboBoxEditQuantityZAxis.Location = new System.Drawing.Point(58, 3);
			this.m_imageComboBoxEditQuantityZAxis.Name = "m_imageComboBoxEditQuantityZAxis";
			this.m_imageComboBoxEditQuantityZAxis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_imageComboBoxEditQuantityZAxis.Size = new System.Drawing.Size(113, 20);
			this.m_imageComboBoxEditQuantityZAxis.TabIndex = 2;
			// 
			// m_linkLabelCommonPlotSettings
			// 
			this.m_linkLabelCommonPlotSettings.AutoSize = true;
			this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 54);
			this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
			this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
			this.m_linkLabelCommonPlotSettings.TabIndex = 8;
			this.m_linkLabelCommonPlotSettings.TabStop = true;
			this.m_linkLabelCommonPlotSettings.Text = "{General Settings}";
			this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
			// 
			// PlotSettingsPane.XYPlot
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanelBase);
			this.GroupName = "{Property pages group}";
			this.Name = "PlotSettingsPane.XYPlot";
			this.SettingsItemName = "{Item Name}";
			this.m_tableLayoutPanelBase.ResumeLayout(false);
			this.m_tableLayoutPanelBase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_groupControlZAxis)).EndInit();
			this.m_groupControlZAxis.ResumeLayout(false);
			this.m_groupControlZAxis.PerformLayout();
			this.m_tableLayoutPanelZAxis.ResumeLayout(false);
			this.m_tableLayoutPanelZAxis.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityZAxis.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
        #endregion
    }
}
