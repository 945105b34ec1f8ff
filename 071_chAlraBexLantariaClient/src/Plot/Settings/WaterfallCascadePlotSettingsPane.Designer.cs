namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

partial class WaterfallCascadePlotSettingsPane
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
            this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditProjections = new DevExpress.XtraEditors.CheckEdit();
            this.m_groupControlXAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelXAxis = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantityXAxis = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantityXAxis = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_groupControlZAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelZAxis = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantityZAxis = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantityZAxis = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            this.m_tableLayoutPanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).BeginInit();
            this.m_groupControlGeneral.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditProjections.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).BeginInit();
            this.m_groupControlXAxis.SuspendLayout();
            this.m_tableLayoutPanelXAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityXAxis.Properties)).BeginInit();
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
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlGeneral, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlXAxis, 0, 1);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlZAxis, 0, 2);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 3);
            this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            this.m_tableLayoutPanelBase.RowCount = 5;
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(432, 192);
            this.m_tableLayoutPanelBase.TabIndex = 4;
            // 
            // m_groupControlGeneral
            // 
            this.m_groupControlGeneral.AutoSize = true;
            this.m_groupControlGeneral.Controls.Add(this.tableLayoutPanel1);
            this.m_groupControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlGeneral.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlGeneral.Name = "m_groupControlGeneral";
            this.m_groupControlGeneral.Size = new System.Drawing.Size(426, 48);
            this.m_groupControlGeneral.TabIndex = 7;
            this.m_groupControlGeneral.Text = "General";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_labelControlHelpIcon, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_checkEditProjections, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 20);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(422, 26);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // m_labelControlHelpIcon
            // 
            this.m_labelControlHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlHelpIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlHelpIcon.Location = new System.Drawing.Point(78, 3);
            this.m_labelControlHelpIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlHelpIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlHelpIcon.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlHelpIcon.Name = "m_labelControlHelpIcon";
            this.m_labelControlHelpIcon.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlHelpIcon.TabIndex = 15;
            this.m_labelControlHelpIcon.ToolTip = "Option disabled as the Main Cursor is disabled";
            // 
            // m_checkEditProjections
            // 
            this.m_checkEditProjections.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditProjections.AutoSizeInLayoutControl = true;
            this.m_checkEditProjections.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditProjections.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditProjections.Name = "m_checkEditProjections";
            this.m_checkEditProjections.Properties.AutoWidth = true;
            this.m_checkEditProjections.Properties.Caption = "Display projections";
            this.m_checkEditProjections.Size = new System.Drawing.Size(75, 19);
            this.m_checkEditProjections.TabIndex = 0;
            // 
            // m_groupControlXAxis
            // 
            this.m_groupControlXAxis.AutoSize = true;
            this.m_groupControlXAxis.Controls.Add(this.m_tableLayoutPanelXAxis);
            this.m_groupControlXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlXAxis.Location = new System.Drawing.Point(3, 57);
            this.m_groupControlXAxis.Name = "m_groupControlXAxis";
            this.m_groupControlXAxis.Size = new System.Drawing.Size(426, 48);
            this.m_groupControlXAxis.TabIndex = 2;
            this.m_groupControlXAxis.Text = "X-Axis";
            // 
            // m_tableLayoutPanelXAxis
            // 
            this.m_tableLayoutPanelXAxis.AutoSize = true;
            this.m_tableLayoutPanelXAxis.ColumnCount = 3;
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_labelControlQuantityXAxis, 0, 0);
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_imageComboBoxEditQuantityXAxis, 1, 0);
            this.m_tableLayoutPanelXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelXAxis.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelXAxis.Name = "m_tableLayoutPanelXAxis";
            this.m_tableLayoutPanelXAxis.RowCount = 1;
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelXAxis.Size = new System.Drawing.Size(422, 26);
            this.m_tableLayoutPanelXAxis.TabIndex = 0;
            // 
            // m_labelControlQuantityXAxis
            // 
            this.m_labelControlQuantityXAxis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantityXAxis.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantityXAxis.Name = "m_labelControlQuantityXAxis";
            this.m_labelControlQuantityXAxis.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantityXAxis.TabIndex = 1;
            this.m_labelControlQuantityXAxis.Text = "Quantity:";
            // 
            // m_imageComboBoxEditQuantityXAxis
            // 
            this.m_imageComboBoxEditQuantityXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditQuantityXAxis.Location = new System.Drawing.Point(58, 3);
            this.m_imageComboBoxEditQuantityXAxis.Name = "m_imageComboBoxEditQuantityXAxis";
            this.m_imageComboBoxEditQuantityXAxis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditQuantityXAxis.Size = new System.Drawing.Size(113, 20);
            this.m_imageComboBoxEditQuantityXAxis.TabIndex = 2;
            // 
            // m_groupControlZAxis
            // 
            this.m_groupControlZAxis.AutoSize = true;
            this.m_groupControlZAxis.Controls.Add(this.m_tableLayoutPanelZAxis);
            this.m_groupControlZAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlZAxis.Location = new System.Drawing.Point(3, 111);
            this.m_groupControlZAxis.Name = "m_groupControlZAxis";
            this.m_groupControlZAxis.Size = new System.Drawing.Size(426, 48);
            this.m_groupControlZAxis.TabIndex = 3;
            this.m_groupControlZAxis.Text = "Z-Axis";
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
            this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelZAxis.Size = new System.Drawing.Size(422, 26);
            this.m_tableLayoutPanelZAxis.TabIndex = 0;
            // 
            // m_labelControlQuantityZAxis
            // 
            this.m_labelControlQuantityZAxis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantityZAxis.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantityZAxis.Name = "m_labelControlQuantityZAxis";
            this.m_labelControlQuantityZAxis.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantityZAxis.TabIndex = 1;
            this.m_labelControlQuantityZAxis.Text = "Quantity:";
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
            this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 162);
            this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 8;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "Common plot settings";
            this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // WaterfallCascadePlotSettingsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "X-cursor";
            this.Name = "WaterfallCascadePlotSettingsPane";
            this.SettingsItemName = "Waterfall";
            this.Size = new System.Drawing.Size(442, 202);
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).EndInit();
            this.m_groupControlGeneral.ResumeLayout(false);
            this.m_groupControlGeneral.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditProjections.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).EndInit();
            this.m_groupControlXAxis.ResumeLayout(false);
            this.m_groupControlXAxis.PerformLayout();
            this.m_tableLayoutPanelXAxis.ResumeLayout(false);
            this.m_tableLayoutPanelXAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityXAxis.Properties)).EndInit();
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

    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBase;
    private DevExpress.XtraEditors.GroupControl m_groupControlXAxis;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelXAxis;
    private DevExpress.XtraEditors.LabelControl m_labelControlQuantityXAxis;
    private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantityXAxis;
    private DevExpress.XtraEditors.GroupControl m_groupControlZAxis;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelZAxis;
    private DevExpress.XtraEditors.LabelControl m_labelControlQuantityZAxis;
    private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantityZAxis;
    private DevExpress.XtraEditors.GroupControl m_groupControlGeneral;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.CheckEdit m_checkEditProjections;
    private DevExpress.XtraEditors.LabelControl m_labelControlHelpIcon;
    private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;
}
