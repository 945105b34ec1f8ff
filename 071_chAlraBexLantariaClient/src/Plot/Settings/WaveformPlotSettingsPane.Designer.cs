using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    partial class WaveformPlotSettingsPane
    {
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel m_tableLayoutPanelBase;
        private GroupControl m_groupControlAxis;
        private TableLayoutPanel m_tableLayoutPanelAxis;
        private LabelControl m_labelControlQuantity;
        private ImageComboBoxEdit m_imageComboBoxEditQuantity;
        private LabelControl m_labelControlRange;
        private TableLayoutPanel m_tableLayoutPanelRange;
        private CheckEdit m_checkEditAxisRangeAuto;
        private CheckEdit m_checkEditAxisRangeRevolution;
        private LabelControl m_labelControlRevolutionIcon;
        private LinkLabel m_linkLabelCommonPlotSettings;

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

        private void InitializeComponent()
        {
            this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelAxis = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantity = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantity = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlRange = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelRange = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlRevolutionIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditAxisRangeAuto = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditAxisRangeRevolution = new DevExpress.XtraEditors.CheckEdit();
            this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            this.m_tableLayoutPanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlAxis)).BeginInit();
            this.m_groupControlAxis.SuspendLayout();
            this.m_tableLayoutPanelAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).BeginInit();
            this.m_tableLayoutPanelRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAxisRangeAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAxisRangeRevolution.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelBase
            // 
            this.m_tableLayoutPanelBase.AutoSize = true;
            this.m_tableLayoutPanelBase.ColumnCount = 1;
            this.m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlAxis, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 1);
            this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            this.m_tableLayoutPanelBase.RowCount = 3;
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(390, 310);
            this.m_tableLayoutPanelBase.TabIndex = 0;
            // 
            // m_groupControlAxis
            // 
            this.m_groupControlAxis.AutoSize = true;
            this.m_groupControlAxis.Controls.Add(this.m_tableLayoutPanelAxis);
            this.m_groupControlAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlAxis.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlAxis.Name = "m_groupControlAxis";
            this.m_groupControlAxis.Size = new System.Drawing.Size(384, 73);
            this.m_groupControlAxis.TabIndex = 0;
            this.m_groupControlAxis.Text = "X-Axis";
            // 
            // m_tableLayoutPanelAxis
            // 
            this.m_tableLayoutPanelAxis.AutoSize = true;
            this.m_tableLayoutPanelAxis.ColumnCount = 3;
            this.m_tableLayoutPanelAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelAxis.Controls.Add(this.m_labelControlQuantity, 0, 0);
            this.m_tableLayoutPanelAxis.Controls.Add(this.m_imageComboBoxEditQuantity, 1, 0);
            this.m_tableLayoutPanelAxis.Controls.Add(this.m_labelControlRange, 0, 1);
            this.m_tableLayoutPanelAxis.Controls.Add(this.m_tableLayoutPanelRange, 1, 1);
            this.m_tableLayoutPanelAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelAxis.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelAxis.Name = "m_tableLayoutPanelAxis";
            this.m_tableLayoutPanelAxis.RowCount = 2;
            this.m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelAxis.Size = new System.Drawing.Size(380, 51);
            this.m_tableLayoutPanelAxis.TabIndex = 0;
            // 
            // m_labelControlQuantity
            // 
            this.m_labelControlQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantity.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantity.Name = "m_labelControlQuantity";
            this.m_labelControlQuantity.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantity.TabIndex = 2;
            this.m_labelControlQuantity.Text = "Quantity :";
            // 
            // m_imageComboBoxEditQuantity
            // 
            this.m_imageComboBoxEditQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditQuantity.Location = new System.Drawing.Point(58, 3);
            this.m_imageComboBoxEditQuantity.Name = "m_imageComboBoxEditQuantity";
            this.m_imageComboBoxEditQuantity.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_imageComboBoxEditQuantity.Properties.Appearance.Options.UseBackColor = true;
            this.m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditQuantity.Size = new System.Drawing.Size(115, 20);
            this.m_imageComboBoxEditQuantity.TabIndex = 3;
            this.m_imageComboBoxEditQuantity.SelectedIndexChanged += new System.EventHandler(this.OnImageComboBoxEditQuantitySelectedIndexChanged);
            // 
            // m_labelControlRange
            // 
            this.m_labelControlRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlRange.Location = new System.Drawing.Point(3, 32);
            this.m_labelControlRange.Name = "m_labelControlRange";
            this.m_labelControlRange.Size = new System.Drawing.Size(35, 13);
            this.m_labelControlRange.TabIndex = 4;
            this.m_labelControlRange.Text = "Range:";
            // 
            // m_tableLayoutPanelRange
            // 
            this.m_tableLayoutPanelRange.AutoSize = true;
            this.m_tableLayoutPanelRange.ColumnCount = 3;
            this.m_tableLayoutPanelAxis.SetColumnSpan(this.m_tableLayoutPanelRange, 2);
            this.m_tableLayoutPanelRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelRange.Controls.Add(this.m_labelControlRevolutionIcon, 2, 0);
            this.m_tableLayoutPanelRange.Controls.Add(this.m_checkEditAxisRangeAuto, 0, 0);
            this.m_tableLayoutPanelRange.Controls.Add(this.m_checkEditAxisRangeRevolution, 1, 0);
            this.m_tableLayoutPanelRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelRange.Location = new System.Drawing.Point(55, 26);
            this.m_tableLayoutPanelRange.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelRange.Name = "m_tableLayoutPanelRange";
            this.m_tableLayoutPanelRange.RowCount = 1;
            this.m_tableLayoutPanelRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelRange.Size = new System.Drawing.Size(325, 25);
            this.m_tableLayoutPanelRange.TabIndex = 5;
            // 
            // m_labelControlRevolutionIcon
            // 
            this.m_labelControlRevolutionIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlRevolutionIcon.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlRevolutionIcon.Location = new System.Drawing.Point(160, 3);
            this.m_labelControlRevolutionIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlRevolutionIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlRevolutionIcon.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlRevolutionIcon.Name = "m_labelControlRevolutionIcon";
            this.m_labelControlRevolutionIcon.Size = new System.Drawing.Size(18, 18);
            this.m_labelControlRevolutionIcon.TabIndex = 46;
            this.m_labelControlRevolutionIcon.ToolTip = "The scaling works only if a tacho signal is present";
            // 
            // m_checkEditAxisRangeAuto
            // 
            this.m_checkEditAxisRangeAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditAxisRangeAuto.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditAxisRangeAuto.Name = "m_checkEditAxisRangeAuto";
            this.m_checkEditAxisRangeAuto.Properties.AutoWidth = true;
            this.m_checkEditAxisRangeAuto.Properties.Caption = "Auto ";
            this.m_checkEditAxisRangeAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditAxisRangeAuto.Properties.RadioGroupIndex = 0;
            this.m_checkEditAxisRangeAuto.Size = new System.Drawing.Size(45, 19);
            this.m_checkEditAxisRangeAuto.TabIndex = 30;
            this.m_checkEditAxisRangeAuto.TabStop = false;
            this.m_checkEditAxisRangeAuto.CheckedChanged += new System.EventHandler(this.OnCheckEditAxisRangeScaleModeCheckedChanged);
            // 
            // m_checkEditAxisRangeRevolution
            // 
            this.m_checkEditAxisRangeRevolution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditAxisRangeRevolution.Location = new System.Drawing.Point(54, 3);
            this.m_checkEditAxisRangeRevolution.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditAxisRangeRevolution.Name = "m_checkEditAxisRangeRevolution";
            this.m_checkEditAxisRangeRevolution.Properties.AutoWidth = true;
            this.m_checkEditAxisRangeRevolution.Properties.Caption = "Maximum Per Revolution";
            this.m_checkEditAxisRangeRevolution.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditAxisRangeRevolution.Properties.RadioGroupIndex = 0;
            this.m_checkEditAxisRangeRevolution.Size = new System.Drawing.Size(106, 19);
            this.m_checkEditAxisRangeRevolution.TabIndex = 31;
            this.m_checkEditAxisRangeRevolution.TabStop = false;
            this.m_checkEditAxisRangeRevolution.CheckedChanged += new System.EventHandler(this.OnCheckEditAxisRangeScaleModeCheckedChanged);
            // 
            // m_linkLabelCommonPlotSettings
            // 
            this.m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_linkLabelCommonPlotSettings.AutoSize = true;
            this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 82);
            this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 1;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "Plot Settings helper...";
            this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // WaveformPlotSettingsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "Plot";
            this.Name = "WaveformSettingsPane";
            this.SettingsItemName = "Waveform";
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlAxis)).EndInit();
            this.m_groupControlAxis.ResumeLayout(false);
            this.m_groupControlAxis.PerformLayout();
            this.m_tableLayoutPanelAxis.ResumeLayout(false);
            this.m_tableLayoutPanelAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).EndInit();
            this.m_tableLayoutPanelRange.ResumeLayout(false);
            this.m_tableLayoutPanelRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAxisRangeAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAxisRangeRevolution.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
