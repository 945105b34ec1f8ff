using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class DesignableSpectrumPane : PlotSettingsPaneBase<SpectrumPlotSettings>
    {
    }

    partial class SpectrumPlotSettingsPane
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBase;
        private GroupControl m_groupControlGeneral;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelXAxis;
        private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;
        private CheckEdit m_checkEditAmplitude;
        private CheckEdit m_checkEditPhase;
        private GroupControl m_groupControlXAxis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LabelControl m_labelControlQuantity;
        private ImageComboBoxEdit m_imageComboBoxEditQuantity;

        public SpectrumPlotSettingsPane()
        {
            InitializeComponent();
            FillQuantityComboBox();
        }

        public override void LoadInitialValue()
        {
            LoadValues(SpectrumPlotSettings.Instance);
        }

        public override void ProcessChanges()
        {
            ProcessChanges(SpectrumPlotSettings.Instance);
        }

        public override void CancelOption()
        {
            LoadInitialValue();
        }

        public override bool CheckChanges()
        {
            return !CheckDimensionError();
        }

        public override void LoadValues(SpectrumPlotSettings spectrumPlotSettings)
        {
            if (spectrumPlotSettings == null)
                return;

            var selectedItem = m_imageComboBoxEditQuantity.Properties.Items.GetItem(spectrumPlotSettings.XAxisDimensionType);
            ((ComboBoxEdit)m_imageComboBoxEditQuantity).SelectedItem = selectedItem;

            m_checkEditAmplitude.Checked = spectrumPlotSettings.DisplayAmplitude;
            m_checkEditPhase.Checked = spectrumPlotSettings.DisplayPhase;
        }

        public override void ProcessChanges(SpectrumPlotSettings spectrumPlotSettings)
        {
            if (spectrumPlotSettings == null)
                return;

            var selectedItem = ((ComboBoxEdit)m_imageComboBoxEditQuantity).SelectedItem as ImageComboBoxItem;
            if (selectedItem != null)
            {
                var seriesDimensionType = selectedItem.Value as SeriesDimensionType;
                spectrumPlotSettings.XAxisDimensionType = seriesDimensionType;
            }

            spectrumPlotSettings.DisplayAmplitude = m_checkEditAmplitude.Checked;
            spectrumPlotSettings.DisplayPhase = m_checkEditPhase.Checked;

            spectrumPlotSettings.Save();
        }

        private void FillQuantityComboBox()
        {
            m_imageComboBoxEditQuantity.Properties.Items.Clear();

            foreach (SeriesDimensionType seriesDimensionType in SpectrumPlotSettings.Instance.AvailableXAxisDimensionTypes)
            {
                m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(seriesDimensionType.SystemName, seriesDimensionType));
            }
        }

        private bool CheckDimensionError()
        {
            if (m_checkEditAmplitude.Checked || m_checkEditPhase.Checked)
            {
                m_checkEditAmplitude.ErrorText = string.Empty;
                return false;
            }

            m_checkEditAmplitude.ErrorText = Resources.PlotProperties_Dimensions_NotSelected;
            return true;
        }

        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            RedirectToGeneralSettingsPane();
        }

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
            m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            m_groupControlGeneral = new GroupControl();
            m_tableLayoutPanelXAxis = new System.Windows.Forms.TableLayoutPanel();
            m_checkEditPhase = new CheckEdit();
            m_checkEditAmplitude = new CheckEdit();
            m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            m_groupControlXAxis = new GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlQuantity = new LabelControl();
            m_imageComboBoxEditQuantity = new ImageComboBoxEdit();
            m_tableLayoutPanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_groupControlGeneral)).BeginInit();
            m_groupControlGeneral.SuspendLayout();
            m_tableLayoutPanelXAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditPhase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditAmplitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_groupControlXAxis)).BeginInit();
            m_groupControlXAxis.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_imageComboBoxEditQuantity.Properties)).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelBase
            // 
            m_tableLayoutPanelBase.AutoSize = true;
            m_tableLayoutPanelBase.ColumnCount = 1;
            m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelBase.Controls.Add(m_groupControlXAxis, 0, 1);
            m_tableLayoutPanelBase.Controls.Add(m_groupControlGeneral, 0, 0);
            m_tableLayoutPanelBase.Controls.Add(m_linkLabelCommonPlotSettings, 0, 2);
            m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            m_tableLayoutPanelBase.RowCount = 4;
            m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelBase.Size = new System.Drawing.Size(380, 329);
            m_tableLayoutPanelBase.TabIndex = 4;
            // 
            // m_groupControlGeneral
            // 
            m_groupControlGeneral.AutoSize = true;
            m_groupControlGeneral.Controls.Add(m_tableLayoutPanelXAxis);
            m_groupControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            m_groupControlGeneral.Location = new System.Drawing.Point(3, 3);
            m_groupControlGeneral.Name = "m_groupControlGeneral";
            m_groupControlGeneral.Size = new System.Drawing.Size(374, 72);
            m_groupControlGeneral.TabIndex = 2;
            m_groupControlGeneral.Text = "Yaxis";
            // 
            // m_tableLayoutPanelXAxis
            // 
            m_tableLayoutPanelXAxis.AutoSize = true;
            m_tableLayoutPanelXAxis.ColumnCount = 3;
            m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelXAxis.Controls.Add(m_checkEditPhase, 0, 2);
            m_tableLayoutPanelXAxis.Controls.Add(m_checkEditAmplitude, 0, 1);
            m_tableLayoutPanelXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelXAxis.Location = new System.Drawing.Point(2, 20);
            m_tableLayoutPanelXAxis.Name = "m_tableLayoutPanelXAxis";
            m_tableLayoutPanelXAxis.RowCount = 3;
            m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelXAxis.Size = new System.Drawing.Size(370, 50);
            m_tableLayoutPanelXAxis.TabIndex = 0;
            // 
            // m_checkEditPhase
            // 
            m_checkEditPhase.AutoSizeInLayoutControl = true;
            m_checkEditPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            m_checkEditPhase.Location = new System.Drawing.Point(3, 28);
            m_checkEditPhase.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            m_checkEditPhase.Name = "m_checkEditPhase";
            m_checkEditPhase.Properties.AutoWidth = true;
            m_checkEditPhase.Properties.Caption = "Phase";
            m_checkEditPhase.Size = new System.Drawing.Size(136, 19);
            m_checkEditPhase.TabIndex = 7;
            // 
            // m_checkEditAmplitude
            // 
            m_checkEditAmplitude.AutoSizeInLayoutControl = true;
            m_checkEditAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
            m_checkEditAmplitude.Location = new System.Drawing.Point(3, 3);
            m_checkEditAmplitude.Name = "m_checkEditAmplitude";
            m_checkEditAmplitude.Properties.AutoWidth = true;
            m_checkEditAmplitude.Properties.Caption = "Amplitude";
            m_checkEditAmplitude.Size = new System.Drawing.Size(133, 19);
            m_checkEditAmplitude.TabIndex = 6;
            // 
            // m_linkLabelCommonPlotSettings
            // 
            m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_linkLabelCommonPlotSettings.AutoSize = true;
            m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 135);
            m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            m_linkLabelCommonPlotSettings.TabIndex = 3;
            m_linkLabelCommonPlotSettings.TabStop = true;
            m_linkLabelCommonPlotSettings.Text = "BaseDialog_GeneralLink";
            m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // m_groupControlXAxis
            // 
            m_groupControlXAxis.AutoSize = true;
            m_groupControlXAxis.Controls.Add(tableLayoutPanel1);
            m_groupControlXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            m_groupControlXAxis.Location = new System.Drawing.Point(3, 81);
            m_groupControlXAxis.Name = "m_groupControlXAxis";
            m_groupControlXAxis.Size = new System.Drawing.Size(374, 48);
            m_groupControlXAxis.TabIndex = 4;
            m_groupControlXAxis.Text = "XAxis";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(m_labelControlQuantity, 0, 0);
            tableLayoutPanel1.Controls.Add(m_imageComboBoxEditQuantity, 1, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(2, 20);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(370, 26);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // m_labelControlQuantity
            // 
            m_labelControlQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlQuantity.Location = new System.Drawing.Point(3, 6);
            m_labelControlQuantity.Name = "m_labelControlQuantity";
            m_labelControlQuantity.Size = new System.Drawing.Size(49, 13);
            m_labelControlQuantity.TabIndex = 1;
            m_labelControlQuantity.Text = "Dimension";
            // 
            // m_imageComboBoxEditQuantity
            // 
            m_imageComboBoxEditQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            m_imageComboBoxEditQuantity.Location = new System.Drawing.Point(58, 3);
            m_imageComboBoxEditQuantity.Name = "m_imageComboBoxEditQuantity";
            m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditQuantity.Size = new System.Drawing.Size(97, 20);
            m_imageComboBoxEditQuantity.TabIndex = 2;
            // 
            // SpectrumPlotSettingsPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelBase);
            GroupName = "Plot";
            Name = "SpectrumPlotSettingsPane";
            SettingsItemName = "Spectrum settings";
            Size = new System.Drawing.Size(390, 339);
            m_tableLayoutPanelBase.ResumeLayout(false);
            m_tableLayoutPanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_groupControlGeneral)).EndInit();
            m_groupControlGeneral.ResumeLayout(false);
            m_groupControlGeneral.PerformLayout();
            m_tableLayoutPanelXAxis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(m_checkEditPhase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditAmplitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_groupControlXAxis)).EndInit();
            m_groupControlXAxis.ResumeLayout(false);
            m_groupControlXAxis.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_imageComboBoxEditQuantity.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
