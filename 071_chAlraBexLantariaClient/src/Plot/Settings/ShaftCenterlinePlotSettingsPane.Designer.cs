namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    partial class ShaftCenterlinePlotSettingsPane
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBase;
        private DevExpress.XtraEditors.GroupControl m_groupControlGeneral;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneral;
        private DevExpress.XtraEditors.CheckEdit m_checkEditLebels;
        private DevExpress.XtraEditors.CheckEdit m_checkEditTrends;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBearing;
        private DevExpress.XtraEditors.CheckEdit m_checkEditBearing;
        private DevExpress.XtraEditors.LabelControl m_labelControlBearingIcon;
        private DevExpress.XtraEditors.GroupControl m_groupControlTrendXAxis;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTrends;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantity;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantity;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelOrigin;
        private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;
        private DevExpress.XtraEditors.LabelControl m_labelControlOrigin;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditOrigin;
        private DevExpress.XtraEditors.LabelControl m_labelControlGapAxisIcon;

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
            this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlTrendXAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelTrends = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantity = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantity = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelOrigin = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlOrigin = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditOrigin = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlGapAxisIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditLebels = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditTrends = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelBearing = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlBearingIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditBearing = new DevExpress.XtraEditors.CheckEdit();
            this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            this.m_tableLayoutPanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlTrendXAxis)).BeginInit();
            this.m_groupControlTrendXAxis.SuspendLayout();
            this.m_tableLayoutPanelTrends.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).BeginInit();
            this.m_groupControlGeneral.SuspendLayout();
            this.m_tableLayoutPanelGeneral.SuspendLayout();
            this.m_tableLayoutPanelOrigin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditLebels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditTrends.Properties)).BeginInit();
            this.m_tableLayoutPanelBearing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditBearing.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelBase
            // 
            this.m_tableLayoutPanelBase.ColumnCount = 1;
            this.m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlTrendXAxis, 0, 1);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlGeneral, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 2);
            this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            this.m_tableLayoutPanelBase.RowCount = 4;
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(390, 310);
            this.m_tableLayoutPanelBase.TabIndex = 0;
            // 
            // m_groupControlTrendXAxis
            // 
            this.m_groupControlTrendXAxis.AutoSize = true;
            this.m_groupControlTrendXAxis.Controls.Add(this.m_tableLayoutPanelTrends);
            this.m_groupControlTrendXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlTrendXAxis.Location = new System.Drawing.Point(3, 82);
            this.m_groupControlTrendXAxis.Name = "m_groupControlTrendXAxis";
            this.m_groupControlTrendXAxis.Size = new System.Drawing.Size(384, 48);
            this.m_groupControlTrendXAxis.TabIndex = 3;
            this.m_groupControlTrendXAxis.Text = "Trends X axis";
            // 
            // m_tableLayoutPanelTrends
            // 
            this.m_tableLayoutPanelTrends.AutoSize = true;
            this.m_tableLayoutPanelTrends.ColumnCount = 3;
            this.m_tableLayoutPanelTrends.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTrends.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTrends.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelTrends.Controls.Add(this.m_labelControlQuantity, 0, 0);
            this.m_tableLayoutPanelTrends.Controls.Add(this.m_imageComboBoxEditQuantity, 1, 0);
            this.m_tableLayoutPanelTrends.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelTrends.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelTrends.Name = "m_tableLayoutPanelTrends";
            this.m_tableLayoutPanelTrends.RowCount = 1;
            this.m_tableLayoutPanelTrends.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelTrends.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelTrends.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelTrends.Size = new System.Drawing.Size(380, 26);
            this.m_tableLayoutPanelTrends.TabIndex = 2;
            // 
            // m_labelControlQuantity
            // 
            this.m_labelControlQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantity.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantity.Name = "m_labelControlQuantity";
            this.m_labelControlQuantity.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantity.TabIndex = 3;
            this.m_labelControlQuantity.Text = "Quantity:";
            // 
            // m_imageComboBoxEditQuantity
            // 
            this.m_imageComboBoxEditQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditQuantity.Location = new System.Drawing.Point(58, 3);
            this.m_imageComboBoxEditQuantity.Name = "m_imageComboBoxEditQuantity";
            this.m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditQuantity.Size = new System.Drawing.Size(96, 20);
            this.m_imageComboBoxEditQuantity.TabIndex = 4;
            // 
            // m_groupControlGeneral
            // 
            this.m_groupControlGeneral.AutoSize = true;
            this.m_groupControlGeneral.Controls.Add(this.m_tableLayoutPanelGeneral);
            this.m_groupControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlGeneral.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlGeneral.Name = "m_groupControlGeneral";
            this.m_groupControlGeneral.Size = new System.Drawing.Size(384, 73);
            this.m_groupControlGeneral.TabIndex = 1;
            this.m_groupControlGeneral.Text = "General";
            // 
            // m_tableLayoutPanelGeneral
            // 
            this.m_tableLayoutPanelGeneral.AutoSize = true;
            this.m_tableLayoutPanelGeneral.ColumnCount = 4;
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelOrigin, 0, 1);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_checkEditLebels, 1, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_checkEditTrends, 0, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelBearing, 2, 0);
            this.m_tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelGeneral.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelGeneral.Name = "m_tableLayoutPanelGeneral";
            this.m_tableLayoutPanelGeneral.RowCount = 2;
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneral.Size = new System.Drawing.Size(380, 51);
            this.m_tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // m_tableLayoutPanelOrigin
            // 
            this.m_tableLayoutPanelOrigin.AutoSize = true;
            this.m_tableLayoutPanelOrigin.ColumnCount = 3;
            this.m_tableLayoutPanelGeneral.SetColumnSpan(this.m_tableLayoutPanelOrigin, 4);
            this.m_tableLayoutPanelOrigin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelOrigin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelOrigin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelOrigin.Controls.Add(this.m_labelControlOrigin, 0, 0);
            this.m_tableLayoutPanelOrigin.Controls.Add(this.m_imageComboBoxEditOrigin, 1, 0);
            this.m_tableLayoutPanelOrigin.Controls.Add(this.m_labelControlGapAxisIcon, 2, 0);
            this.m_tableLayoutPanelOrigin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelOrigin.Location = new System.Drawing.Point(0, 25);
            this.m_tableLayoutPanelOrigin.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelOrigin.Name = "m_tableLayoutPanelOrigin";
            this.m_tableLayoutPanelOrigin.RowCount = 1;
            this.m_tableLayoutPanelOrigin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelOrigin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelOrigin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelOrigin.Size = new System.Drawing.Size(380, 26);
            this.m_tableLayoutPanelOrigin.TabIndex = 2;
            // 
            // m_labelControlOrigin
            // 
            this.m_labelControlOrigin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlOrigin.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlOrigin.Name = "m_labelControlOrigin";
            this.m_labelControlOrigin.Size = new System.Drawing.Size(35, 13);
            this.m_labelControlOrigin.TabIndex = 3;
            this.m_labelControlOrigin.Text = "Origin:";
            // 
            // m_imageComboBoxEditOrigin
            // 
            this.m_imageComboBoxEditOrigin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditOrigin.Location = new System.Drawing.Point(44, 3);
            this.m_imageComboBoxEditOrigin.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_imageComboBoxEditOrigin.Name = "m_imageComboBoxEditOrigin";
            this.m_imageComboBoxEditOrigin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditOrigin.Size = new System.Drawing.Size(99, 20);
            this.m_imageComboBoxEditOrigin.TabIndex = 4;
            // 
            // m_labelControlGapAxisIcon
            // 
            this.m_labelControlGapAxisIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlGapAxisIcon.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlGapAxisIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlGapAxisIcon.Location = new System.Drawing.Point(143, 3);
            this.m_labelControlGapAxisIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlGapAxisIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlGapAxisIcon.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlGapAxisIcon.Name = "m_labelControlGapAxisIcon";
            this.m_labelControlGapAxisIcon.Size = new System.Drawing.Size(18, 18);
            this.m_labelControlGapAxisIcon.TabIndex = 49;
            this.m_labelControlGapAxisIcon.ToolTip = "Curve ( DI + avgGap ) / K (mil)*2";
            // 
            // m_checkEditLebels
            // 
            this.m_checkEditLebels.AutoSizeInLayoutControl = true;
            this.m_checkEditLebels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditLebels.Location = new System.Drawing.Point(64, 3);
            this.m_checkEditLebels.Name = "m_checkEditLebels";
            this.m_checkEditLebels.Properties.AutoWidth = true;
            this.m_checkEditLebels.Properties.Caption = "Labels";
            this.m_checkEditLebels.Size = new System.Drawing.Size(52, 19);
            this.m_checkEditLebels.TabIndex = 1;
            // 
            // m_checkEditTrends
            // 
            this.m_checkEditTrends.AutoSizeInLayoutControl = true;
            this.m_checkEditTrends.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditTrends.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditTrends.Name = "m_checkEditTrends";
            this.m_checkEditTrends.Properties.AutoWidth = true;
            this.m_checkEditTrends.Properties.Caption = "Trends";
            this.m_checkEditTrends.Size = new System.Drawing.Size(55, 19);
            this.m_checkEditTrends.TabIndex = 0;
            // 
            // m_tableLayoutPanelBearing
            // 
            this.m_tableLayoutPanelBearing.AutoSize = true;
            this.m_tableLayoutPanelBearing.ColumnCount = 2;
            this.m_tableLayoutPanelBearing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelBearing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelBearing.Controls.Add(this.m_labelControlBearingIcon, 1, 0);
            this.m_tableLayoutPanelBearing.Controls.Add(this.m_checkEditBearing, 0, 0);
            this.m_tableLayoutPanelBearing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBearing.Location = new System.Drawing.Point(119, 0);
            this.m_tableLayoutPanelBearing.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelBearing.Name = "m_tableLayoutPanelBearing";
            this.m_tableLayoutPanelBearing.RowCount = 1;
            this.m_tableLayoutPanelBearing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBearing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBearing.Size = new System.Drawing.Size(131, 25);
            this.m_tableLayoutPanelBearing.TabIndex = 2;
            // 
            // m_labelControlBearingIcon
            // 
            this.m_labelControlBearingIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlBearingIcon.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlBearingIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlBearingIcon.Location = new System.Drawing.Point(110, 3);
            this.m_labelControlBearingIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlBearingIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlBearingIcon.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlBearingIcon.Name = "m_labelControlBearingIcon";
            this.m_labelControlBearingIcon.Size = new System.Drawing.Size(18, 18);
            this.m_labelControlBearingIcon.TabIndex = 48;
            this.m_labelControlBearingIcon.ToolTip = "Blue horizontal gray lines\r\nRadial gap (µm) Gs = (Bh – Sh)/2";
            // 
            // m_checkEditBearing
            // 
            this.m_checkEditBearing.AutoSizeInLayoutControl = true;
            this.m_checkEditBearing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditBearing.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditBearing.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditBearing.Name = "m_checkEditBearing";
            this.m_checkEditBearing.Properties.AutoWidth = true;
            this.m_checkEditBearing.Properties.Caption = "Bearing clearance";
            this.m_checkEditBearing.Size = new System.Drawing.Size(107, 19);
            this.m_checkEditBearing.TabIndex = 2;
            // 
            // m_linkLabelCommonPlotSettings
            // 
            this.m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_linkLabelCommonPlotSettings.AutoSize = true;
            this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 136);
            this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 4;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "Common plot settings";
            this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // ShaftCenterlinePlotSettingsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "Plot";
            this.Name = "ShaftCenterlinePlotSettingsPane";
            this.SettingsItemName = "Shaft center line plot";
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlTrendXAxis)).EndInit();
            this.m_groupControlTrendXAxis.ResumeLayout(false);
            this.m_groupControlTrendXAxis.PerformLayout();
            this.m_tableLayoutPanelTrends.ResumeLayout(false);
            this.m_tableLayoutPanelTrends.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).EndInit();
            this.m_groupControlGeneral.ResumeLayout(false);
            this.m_groupControlGeneral.PerformLayout();
            this.m_tableLayoutPanelGeneral.ResumeLayout(false);
            this.m_tableLayoutPanelGeneral.PerformLayout();
            this.m_tableLayoutPanelOrigin.ResumeLayout(false);
            this.m_tableLayoutPanelOrigin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditLebels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditTrends.Properties)).EndInit();
            this.m_tableLayoutPanelBearing.ResumeLayout(false);
            this.m_tableLayoutPanelBearing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditBearing.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
