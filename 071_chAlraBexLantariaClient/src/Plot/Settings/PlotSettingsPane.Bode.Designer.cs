using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    partial class BodePlotSettingsPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.GroupControl m_groupControlXAxis;
        private TableLayoutPanel m_tableLayoutPanelXAxis;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantity;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantity;
        private TableLayoutPanel m_tableLayoutPanelBase;
        private LinkLabel m_linkLabelCommonPlotSettings;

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
            this.m_groupControlXAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelXAxis = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantity = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantity = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).BeginInit();
            this.m_groupControlXAxis.SuspendLayout();
            this.m_tableLayoutPanelXAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).BeginInit();
            this.m_tableLayoutPanelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_groupControlXAxis
            // 
            this.m_groupControlXAxis.AutoSize = true;
            this.m_groupControlXAxis.Controls.Add(this.m_tableLayoutPanelXAxis);
            this.m_groupControlXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlXAxis.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlXAxis.Name = "m_groupControlXAxis";
            this.m_groupControlXAxis.Size = new System.Drawing.Size(413, 48);
            this.m_groupControlXAxis.TabIndex = 2;
            this.m_groupControlXAxis.Text = "{X-Axis}";
            // 
            // m_tableLayoutPanelXAxis
            // 
            this.m_tableLayoutPanelXAxis.AutoSize = true;
            this.m_tableLayoutPanelXAxis.ColumnCount = 3;
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_labelControlQuantity, 0, 0);
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_imageComboBoxEditQuantity, 1, 0);
            this.m_tableLayoutPanelXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelXAxis.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelXAxis.Name = "m_tableLayoutPanelXAxis";
            this.m_tableLayoutPanelXAxis.RowCount = 1;
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelXAxis.Size = new System.Drawing.Size(409, 26);
            this.m_tableLayoutPanelXAxis.TabIndex = 0;
            // 
            // m_labelControlQuantity
            // 
            this.m_labelControlQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantity.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantity.Name = "m_labelControlQuantity";
            this.m_labelControlQuantity.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantity.TabIndex = 1;
            this.m_labelControlQuantity.Text = "{Quantity}";
            // 
            // m_imageComboBoxEditQuantity
            // 
            this.m_imageComboBoxEditQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditQuantity.Location = new System.Drawing.Point(58, 3);
            this.m_imageComboBoxEditQuantity.Name = "m_imageComboBoxEditQuantity";
            this.m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditQuantity.Size = new System.Drawing.Size(109, 20);
            this.m_imageComboBoxEditQuantity.TabIndex = 2;
            // 
            // m_tableLayoutPanelBase
            // 
            this.m_tableLayoutPanelBase.AutoSize = true;
            this.m_tableLayoutPanelBase.ColumnCount = 1;
            this.m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlXAxis, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 1);
            this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            this.m_tableLayoutPanelBase.RowCount = 3;
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(419, 157);
            this.m_tableLayoutPanelBase.TabIndex = 3;
            // 
            // m_linkLabelCommonPlotSettings
            // 
            this.m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_linkLabelCommonPlotSettings.AutoSize = true;
            this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 57);
            this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 3;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "{General Settings}";
            this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // PlotSettingsPane.SingleSeriesPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "{Property pages group}";
            this.Name = "PlotSettingsPane.SingleSeriesPlot";
            this.SettingsItemName = "{Item Name}";
            this.Size = new System.Drawing.Size(429, 167);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).EndInit();
            this.m_groupControlXAxis.ResumeLayout(false);
            this.m_groupControlXAxis.PerformLayout();
            this.m_tableLayoutPanelXAxis.ResumeLayout(false);
            this.m_tableLayoutPanelXAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).EndInit();
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
