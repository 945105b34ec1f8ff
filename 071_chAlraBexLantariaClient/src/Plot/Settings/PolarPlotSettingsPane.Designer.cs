using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
  partial class PolarPlotSettingsPane
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.m_tableLayoutPanelBase = new TableLayoutPanel();
      this.m_groupControlTrends = new GroupControl();
      this.m_tableLayoutPanelTrends = new TableLayoutPanel();
      this.m_labelControlQuantity = new LabelControl();
      this.m_imageComboBoxEditQuantity = new ImageComboBoxEdit();
      this.m_groupControlGeneral = new GroupControl();
      this.m_tableLayoutPanelGeneral = new TableLayoutPanel();
      this.m_checkEditLabels = new CheckEdit();
      this.m_checkEditTrends = new CheckEdit();
      this.m_groupControlAngular = new GroupControl();
      this.m_tableLayoutPanelAngular = new TableLayoutPanel();
      this.m_checkEditOrigin = new CheckEdit();
      this.m_linkLabelCommonPlotSettings = new LinkLabel();
      this.m_tableLayoutPanelBase.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_groupControlTrends)).BeginInit();
      this.m_groupControlTrends.SuspendLayout();
      this.m_tableLayoutPanelTrends.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).BeginInit();
      this.m_groupControlGeneral.SuspendLayout();
      this.m_tableLayoutPanelGeneral.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_checkEditLabels.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_checkEditTrends.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_groupControlAngular)).BeginInit();
      this.m_groupControlAngular.SuspendLayout();
      this.m_tableLayoutPanelAngular.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_checkEditOrigin.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // m_tableLayoutPanelBase
      // 
      this.m_tableLayoutPanelBase.AutoSize = true;
      this.m_tableLayoutPanelBase.ColumnCount = 1;
      this.m_tableLayoutPanelBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlTrends, 0, 2);
      this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlGeneral, 0, 0);
      this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlAngular, 0, 1);
      this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 3);
      this.m_tableLayoutPanelBase.Dock = DockStyle.Fill;
      this.m_tableLayoutPanelBase.Location = new Point(5, 5);
      this.m_tableLayoutPanelBase.Name = "";
      this.m_tableLayoutPanelBase.RowCount = 5;
      this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelBase.Size = new Size(390, 310);
      this.m_tableLayoutPanelBase.TabIndex = 0;
      // 
      // m_groupControlTrends
      // 
      this.m_groupControlTrends.AutoSize = true;
      this.m_groupControlTrends.Controls.Add(this.m_tableLayoutPanelTrends);
      this.m_groupControlTrends.Dock = DockStyle.Fill;
      this.m_groupControlTrends.Location = new Point(3, 109);
      this.m_groupControlTrends.Name = "";
      this.m_groupControlTrends.Size = new Size(384, 48);
      this.m_groupControlTrends.TabIndex = 1;
      this.m_groupControlTrends.Text = "";
      // 
      // m_tableLayoutPanelTrends
      // 
      this.m_tableLayoutPanelTrends.AutoSize = true;
      this.m_tableLayoutPanelTrends.ColumnCount = 3;
      this.m_tableLayoutPanelTrends.ColumnStyles.Add(new ColumnStyle());
      this.m_tableLayoutPanelTrends.ColumnStyles.Add(new ColumnStyle());
      this.m_tableLayoutPanelTrends.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelTrends.Controls.Add(this.m_labelControlQuantity, 0, 0);
      this.m_tableLayoutPanelTrends.Controls.Add(this.m_imageComboBoxEditQuantity, 1, 0);
      this.m_tableLayoutPanelTrends.Dock = DockStyle.Fill;
      this.m_tableLayoutPanelTrends.Location = new Point(2, 20);
      this.m_tableLayoutPanelTrends.Name = "";
      this.m_tableLayoutPanelTrends.RowCount = 1;
      this.m_tableLayoutPanelTrends.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelTrends.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
      this.m_tableLayoutPanelTrends.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
      this.m_tableLayoutPanelTrends.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
      this.m_tableLayoutPanelTrends.Size = new Size(380, 26);
      this.m_tableLayoutPanelTrends.TabIndex = 2;
      // 
      // m_labelControlQuantity
      // 
      this.m_labelControlQuantity.Anchor = AnchorStyles.Left;
      this.m_labelControlQuantity.Location = new Point(3, 6);
      this.m_labelControlQuantity.Name = "";
      this.m_labelControlQuantity.Size = new Size(49, 13);
      this.m_labelControlQuantity.TabIndex = 3;
      this.m_labelControlQuantity.Text = "";
      // 
      // m_imageComboBoxEditQuantity
      // 
      this.m_imageComboBoxEditQuantity.Dock = DockStyle.Fill;
      this.m_imageComboBoxEditQuantity.Location = new Point(58, 3);
      this.m_imageComboBoxEditQuantity.Name = "";
      this.m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
      this.m_imageComboBoxEditQuantity.Size = new Size(97, 20);
      this.m_imageComboBoxEditQuantity.TabIndex = 4;
      // 
      // m_groupControlGeneral
      // 
      this.m_groupControlGeneral.AutoSize = true;
      this.m_groupControlGeneral.Controls.Add(this.m_tableLayoutPanelGeneral);
      this.m_groupControlGeneral.Dock = DockStyle.Fill;
      this.m_groupControlGeneral.Location = new Point(3, 3);
      this.m_groupControlGeneral.Name = "";
      this.m_groupControlGeneral.Size = new Size(384, 47);
      this.m_groupControlGeneral.TabIndex = 0;
      this.m_groupControlGeneral.Text = "";
      // 
      // m_tableLayoutPanelGeneral
      // 
      this.m_tableLayoutPanelGeneral.AutoSize = true;
      this.m_tableLayoutPanelGeneral.ColumnCount = 3;
      this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
      this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
      this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelGeneral.Controls.Add(this.m_checkEditLabels, 1, 0);
      this.m_tableLayoutPanelGeneral.Controls.Add(this.m_checkEditTrends, 0, 0);
      this.m_tableLayoutPanelGeneral.Dock = DockStyle.Fill;
      this.m_tableLayoutPanelGeneral.Location = new Point(2, 20);
      this.m_tableLayoutPanelGeneral.Name = "";
      this.m_tableLayoutPanelGeneral.RowCount = 1;
      this.m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.m_tableLayoutPanelGeneral.Size = new Size(380, 25);
      this.m_tableLayoutPanelGeneral.TabIndex = 0;
      // 
      // m_checkEditLabels
      // 
      this.m_checkEditLabels.AutoSizeInLayoutControl = true;
      this.m_checkEditLabels.Location = new Point(64, 3);
      this.m_checkEditLabels.Name = "";
      this.m_checkEditLabels.Properties.AutoWidth = true;
      this.m_checkEditLabels.Properties.Caption = "";
      this.m_checkEditLabels.Size = new Size(52, 19);
      this.m_checkEditLabels.TabIndex = 1;
      // 
      // m_checkEditTrends
      // 
      this.m_checkEditTrends.AutoSizeInLayoutControl = true;
      this.m_checkEditTrends.Location = new Point(3, 3);
      this.m_checkEditTrends.Name = "";
      this.m_checkEditTrends.Properties.AutoWidth = true;
      this.m_checkEditTrends.Properties.Caption = "";
      this.m_checkEditTrends.Size = new Size(55, 19);
      this.m_checkEditTrends.TabIndex = 0;
      // 
      // m_groupControlAngular
      // 
      this.m_groupControlAngular.AutoSize = true;
      this.m_groupControlAngular.Controls.Add(this.m_tableLayoutPanelAngular);
      this.m_groupControlAngular.Dock = DockStyle.Fill;
      this.m_groupControlAngular.Location = new Point(3, 56);
      this.m_groupControlAngular.Name = "";
      this.m_groupControlAngular.Size = new Size(384, 47);
      this.m_groupControlAngular.TabIndex = 1;
      this.m_groupControlAngular.Text = "";
      // 
      // m_tableLayoutPanelAngular
      // 
      this.m_tableLayoutPanelAngular.AutoSize = true;
      this.m_tableLayoutPanelAngular.ColumnCount = 1;
      this.m_tableLayoutPanelAngular.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelAngular.Controls.Add(this.m_checkEditOrigin, 0, 0);
      this.m_tableLayoutPanelAngular.Dock = DockStyle.Fill;
      this.m_tableLayoutPanelAngular.Location = new Point(2, 20);
      this.m_tableLayoutPanelAngular.Name = "";
      this.m_tableLayoutPanelAngular.RowCount = 1;
      this.m_tableLayoutPanelAngular.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelAngular.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.m_tableLayoutPanelAngular.Size = new Size(380, 25);
      this.m_tableLayoutPanelAngular.TabIndex = 3;
      // 
      // m_checkEditOrigin
      // 
      this.m_checkEditOrigin.AutoSizeInLayoutControl = true;
      this.m_checkEditOrigin.Dock = DockStyle.Fill;
      this.m_checkEditOrigin.Location = new Point(3, 3);
      this.m_checkEditOrigin.Name = "";
      this.m_checkEditOrigin.Properties.AutoWidth = true;
      this.m_checkEditOrigin.Properties.Caption = "";
      this.m_checkEditOrigin.Size = new Size(134, 19);
      this.m_checkEditOrigin.TabIndex = 2;
      // 
      // m_linkLabelCommonPlotSettings
      // 
      this.m_linkLabelCommonPlotSettings.Anchor = AnchorStyles.Left;
      this.m_linkLabelCommonPlotSettings.AutoSize = true;
      this.m_linkLabelCommonPlotSettings.Location = new Point(3, 163);
      this.m_linkLabelCommonPlotSettings.Name = "";
      this.m_linkLabelCommonPlotSettings.Size = new Size(111, 13);
      this.m_linkLabelCommonPlotSettings.TabIndex = 2;
      this.m_linkLabelCommonPlotSettings.TabStop = true;
      this.m_linkLabelCommonPlotSettings.Text = "";
      this.m_linkLabelCommonPlotSettings.TextAlign = ContentAlignment.MiddleLeft;
      this.m_linkLabelCommonPlotSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
      // 
      // PolarPlotSettingsPane
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_tableLayoutPanelBase);
      this.GroupName = "";
      this.Name = "";
      this.SettingsItemName = "";
      this.m_tableLayoutPanelBase.ResumeLayout(false);
      this.m_tableLayoutPanelBase.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_groupControlTrends)).EndInit();
      this.m_groupControlTrends.ResumeLayout(false);
      this.m_groupControlTrends.PerformLayout();
      this.m_tableLayoutPanelTrends.ResumeLayout(false);
      this.m_tableLayoutPanelTrends.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).EndInit();
      this.m_groupControlGeneral.ResumeLayout(false);
      this.m_groupControlGeneral.PerformLayout();
      this.m_tableLayoutPanelGeneral.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_checkEditLabels.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_checkEditTrends.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_groupControlAngular)).EndInit();
      this.m_groupControlAngular.ResumeLayout(false);
      this.m_groupControlAngular.PerformLayout();
      this.m_tableLayoutPanelAngular.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_checkEditOrigin.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private TableLayoutPanel m_tableLayoutPanelBase;
    private GroupControl m_groupControlGeneral;
    private GroupControl m_groupControlTrends;
    private GroupControl m_groupControlAngular;
    private TableLayoutPanel m_tableLayoutPanelGeneral;
    private CheckEdit m_checkEditLabels;
    private CheckEdit m_checkEditTrends;
    private CheckEdit m_checkEditOrigin;
    private TableLayoutPanel m_tableLayoutPanelTrends;
    private TableLayoutPanel m_tableLayoutPanelAngular;
    private LabelControl m_labelControlQuantity;
    private ImageComboBoxEdit m_imageComboBoxEditQuantity;
    private LinkLabel m_linkLabelCommonPlotSettings;
  }
}
