namespace ch.AlraBex.Lantaria.Client.Vision.Controls.SettingsPanes
{
    public partial class VisionGeneralSettingsPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlTimestamps = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.m_comboBoxEditTimeZone = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.groupControlGraphicalSettings = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelGraphicalSettings = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditUseHardwareAcceleration = new DevExpress.XtraEditors.CheckEdit();
            this.m_groupControlChannelIdentification = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditChannelIdentification = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlTimestamps)).BeginInit();
            this.m_groupControlTimestamps.SuspendLayout();
            this.m_tlpMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTimeZone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGraphicalSettings)).BeginInit();
            this.groupControlGraphicalSettings.SuspendLayout();
            this.m_tableLayoutPanelGraphicalSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditUseHardwareAcceleration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlChannelIdentification)).BeginInit();
            this.m_groupControlChannelIdentification.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditChannelIdentification.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 1;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_groupControlChannelIdentification, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_groupControlTimestamps, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.groupControlGraphicalSettings, 0, 2);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 4;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(368, 315);
            this.m_tableLayoutPanel.TabIndex = 2;
            // 
            // m_groupControlTimestamps
            // 
            this.m_groupControlTimestamps.AutoSize = true;
            this.m_groupControlTimestamps.Controls.Add(this.m_tlpMainLayout);
            this.m_groupControlTimestamps.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_groupControlTimestamps.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlTimestamps.Name = "m_groupControlTimestamps";
            this.m_groupControlTimestamps.Size = new System.Drawing.Size(362, 48);
            this.m_groupControlTimestamps.TabIndex = 1;
            this.m_groupControlTimestamps.Text = "Timestamps Settings";
            // 
            // m_tlpMainLayout
            // 
            this.m_tlpMainLayout.AutoSize = true;
            this.m_tlpMainLayout.ColumnCount = 2;
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.Controls.Add(this.m_labelControlTimeZone, 0, 0);
            this.m_tlpMainLayout.Controls.Add(this.m_comboBoxEditTimeZone, 1, 0);
            this.m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tlpMainLayout.Location = new System.Drawing.Point(2, 20);
            this.m_tlpMainLayout.Name = "m_tlpMainLayout";
            this.m_tlpMainLayout.RowCount = 1;
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainLayout.Size = new System.Drawing.Size(358, 26);
            this.m_tlpMainLayout.TabIndex = 0;
            // 
            // m_labelControlTimeZone
            // 
            this.m_labelControlTimeZone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlTimeZone.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlTimeZone.Name = "m_labelControlTimeZone";
            this.m_labelControlTimeZone.Size = new System.Drawing.Size(88, 13);
            this.m_labelControlTimeZone.TabIndex = 0;
            this.m_labelControlTimeZone.Text = "Time Zone Setting";
            // 
            // m_comboBoxEditTimeZone
            // 
            this.m_comboBoxEditTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxEditTimeZone.Location = new System.Drawing.Point(123, 3);
            this.m_comboBoxEditTimeZone.Name = "m_comboBoxEditTimeZone";
            this.m_comboBoxEditTimeZone.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboBoxEditTimeZone.Size = new System.Drawing.Size(232, 20);
            this.m_comboBoxEditTimeZone.TabIndex = 1;
            // 
            // groupControlGraphicalSettings
            // 
            this.groupControlGraphicalSettings.AutoSize = true;
            this.groupControlGraphicalSettings.Controls.Add(this.m_tableLayoutPanelGraphicalSettings);
            this.groupControlGraphicalSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlGraphicalSettings.Location = new System.Drawing.Point(3, 111);
            this.groupControlGraphicalSettings.Name = "groupControlGraphicalSettings";
            this.groupControlGraphicalSettings.Size = new System.Drawing.Size(362, 47);
            this.groupControlGraphicalSettings.TabIndex = 2;
            this.groupControlGraphicalSettings.Text = "Graphical Settings";
            this.groupControlGraphicalSettings.Visible = false;
            // 
            // m_tableLayoutPanelGraphicalSettings
            // 
            this.m_tableLayoutPanelGraphicalSettings.AutoSize = true;
            this.m_tableLayoutPanelGraphicalSettings.ColumnCount = 1;
            this.m_tableLayoutPanelGraphicalSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGraphicalSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGraphicalSettings.Controls.Add(this.m_checkEditUseHardwareAcceleration, 0, 0);
            this.m_tableLayoutPanelGraphicalSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelGraphicalSettings.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelGraphicalSettings.Name = "m_tableLayoutPanelGraphicalSettings";
            this.m_tableLayoutPanelGraphicalSettings.RowCount = 1;
            this.m_tableLayoutPanelGraphicalSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGraphicalSettings.Size = new System.Drawing.Size(358, 25);
            this.m_tableLayoutPanelGraphicalSettings.TabIndex = 0;
            this.m_tableLayoutPanelGraphicalSettings.Visible = false;
            // 
            // m_checkEditUseHardwareAcceleration
            // 
            this.m_checkEditUseHardwareAcceleration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditUseHardwareAcceleration.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditUseHardwareAcceleration.Name = "m_checkEditUseHardwareAcceleration";
            this.m_checkEditUseHardwareAcceleration.Properties.Caption = "Use Hardware Acceleration";
            this.m_checkEditUseHardwareAcceleration.Size = new System.Drawing.Size(306, 19);
            this.m_checkEditUseHardwareAcceleration.TabIndex = 2;
            this.m_checkEditUseHardwareAcceleration.Visible = false;
            // 
            // m_groupControlChannelIdentification
            // 
            this.m_groupControlChannelIdentification.AutoSize = true;
            this.m_groupControlChannelIdentification.Controls.Add(this.tableLayoutPanel1);
            this.m_groupControlChannelIdentification.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_groupControlChannelIdentification.Location = new System.Drawing.Point(3, 57);
            this.m_groupControlChannelIdentification.Name = "m_groupControlChannelIdentification";
            this.m_groupControlChannelIdentification.Size = new System.Drawing.Size(362, 48);
            this.m_groupControlChannelIdentification.TabIndex = 3;
            this.m_groupControlChannelIdentification.Text = "Channel identification";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_imageComboBoxEditChannelIdentification, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 20);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(358, 26);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl1.Location = new System.Drawing.Point(3, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(109, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Channel identification";
            // 
            // m_imageComboBoxEditChannelIdentification
            // 
            this.m_imageComboBoxEditChannelIdentification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_imageComboBoxEditChannelIdentification.Location = new System.Drawing.Point(123, 3);
            this.m_imageComboBoxEditChannelIdentification.Name = "m_imageComboBoxEditChannelIdentification";
            this.m_imageComboBoxEditChannelIdentification.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditChannelIdentification.Size = new System.Drawing.Size(232, 20);
            this.m_imageComboBoxEditChannelIdentification.TabIndex = 1;
            // 
            // VisionGeneralSettingsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.GroupName = "Application";
            this.Name = "VisionGeneralSettingsPane";
            this.SettingsItemName = "General";
            this.Size = new System.Drawing.Size(378, 325);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlTimestamps)).EndInit();
            this.m_groupControlTimestamps.ResumeLayout(false);
            this.m_groupControlTimestamps.PerformLayout();
            this.m_tlpMainLayout.ResumeLayout(false);
            this.m_tlpMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTimeZone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGraphicalSettings)).EndInit();
            this.groupControlGraphicalSettings.ResumeLayout(false);
            this.groupControlGraphicalSettings.PerformLayout();
            this.m_tableLayoutPanelGraphicalSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditUseHardwareAcceleration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlChannelIdentification)).EndInit();
            this.m_groupControlChannelIdentification.ResumeLayout(false);
            this.m_groupControlChannelIdentification.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditChannelIdentification.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.GroupControl m_groupControlTimestamps;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        private DevExpress.XtraEditors.LabelControl m_labelControlTimeZone;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditTimeZone;
        private DevExpress.XtraEditors.GroupControl groupControlGraphicalSettings;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGraphicalSettings;
        private DevExpress.XtraEditors.CheckEdit m_checkEditUseHardwareAcceleration;
        private DevExpress.XtraEditors.GroupControl m_groupControlChannelIdentification;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditChannelIdentification;
    }
}
