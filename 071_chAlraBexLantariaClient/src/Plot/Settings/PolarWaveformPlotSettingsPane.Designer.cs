using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Series;

using DevExpress.XtraEditors.Controls;


namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

partial class PolarWaveformPlotSettingsPane
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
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
        m_tableLayoutPanelBase = new TableLayoutPanel();
        m_groupControlAngularAxis = new DevExpress.XtraEditors.GroupControl();
        m_tableLayoutPanelAngularAxis = new TableLayoutPanel();
        m_labelControlQuantity = new DevExpress.XtraEditors.LabelControl();
        m_imageComboBoxEditQuantity = new DevExpress.XtraEditors.ImageComboBoxEdit();
        m_linkLabelCommonPlotSettings = new LinkLabel();
        m_tableLayoutPanelBase.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_groupControlAngularAxis).BeginInit();
        m_groupControlAngularAxis.SuspendLayout();
        m_tableLayoutPanelAngularAxis.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditQuantity.Properties).BeginInit();
        SuspendLayout();
        // 
        // m_tableLayoutPanelBase
        // 
        m_tableLayoutPanelBase.AutoSize = true;
        m_tableLayoutPanelBase.ColumnCount = 1;
        m_tableLayoutPanelBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        m_tableLayoutPanelBase.Controls.Add(m_groupControlAngularAxis, 0, 0);
        m_tableLayoutPanelBase.Controls.Add(m_linkLabelCommonPlotSettings, 0, 1);
        m_tableLayoutPanelBase.Dock = DockStyle.Fill;
        m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
        m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
        m_tableLayoutPanelBase.RowCount = 3;
        m_tableLayoutPanelBase.RowStyles.Add(new RowStyle());
        m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        m_tableLayoutPanelBase.Size = new System.Drawing.Size(380, 110);
        m_tableLayoutPanelBase.TabIndex = 4;
        // 
        // m_groupControlAngularAxis
        // 
        m_groupControlAngularAxis.AutoSize = true;
        m_groupControlAngularAxis.Controls.Add(m_tableLayoutPanelAngularAxis);
        m_groupControlAngularAxis.Dock = DockStyle.Fill;
        m_groupControlAngularAxis.Location = new System.Drawing.Point(3, 3);
        m_groupControlAngularAxis.Name = "m_groupControlAngularAxis";
        m_groupControlAngularAxis.Size = new System.Drawing.Size(374, 48);
        m_groupControlAngularAxis.TabIndex = 2;
        m_groupControlAngularAxis.Text = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CaptionAxis;
        // 
        // m_tableLayoutPanelAngularAxis
        // 
        m_tableLayoutPanelAngularAxis.AutoSize = true;
        m_tableLayoutPanelAngularAxis.ColumnCount = 3;
        m_tableLayoutPanelAngularAxis.ColumnStyles.Add(new ColumnStyle());
        m_tableLayoutPanelAngularAxis.ColumnStyles.Add(new ColumnStyle());
        m_tableLayoutPanelAngularAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        m_tableLayoutPanelAngularAxis.Controls.Add(m_labelControlQuantity, 0, 0);
        m_tableLayoutPanelAngularAxis.Controls.Add(m_imageComboBoxEditQuantity, 1, 0);
        m_tableLayoutPanelAngularAxis.Dock = DockStyle.Fill;
        m_tableLayoutPanelAngularAxis.Location = new System.Drawing.Point(2, 20);
        m_tableLayoutPanelAngularAxis.Name = "m_tableLayoutPanelAngularAxis";
        m_tableLayoutPanelAngularAxis.RowCount = 1;
        m_tableLayoutPanelAngularAxis.RowStyles.Add(new RowStyle());
        m_tableLayoutPanelAngularAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tableLayoutPanelAngularAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tableLayoutPanelAngularAxis.Size = new System.Drawing.Size(370, 26);
        m_tableLayoutPanelAngularAxis.TabIndex = 0;
        // 
        // m_labelControlQuantity
        // 
        m_labelControlQuantity.Anchor = AnchorStyles.Left;
        m_labelControlQuantity.Location = new System.Drawing.Point(3, 6);
        m_labelControlQuantity.Name = "m_labelControlQuantity";
        m_labelControlQuantity.Size = new System.Drawing.Size(49, 13);
        m_labelControlQuantity.TabIndex = 1;
        m_labelControlQuantity.Text = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CaptionDimension;
        // 
        // m_imageComboBoxEditQuantity
        // 
        m_imageComboBoxEditQuantity.Dock = DockStyle.Fill;
        m_imageComboBoxEditQuantity.Location = new System.Drawing.Point(58, 3);
        m_imageComboBoxEditQuantity.Name = "m_imageComboBoxEditQuantity";
        m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_imageComboBoxEditQuantity.Size = new System.Drawing.Size(97, 20);
        m_imageComboBoxEditQuantity.TabIndex = 2;
        // 
        // m_linkLabelCommonPlotSettings
        // 
        m_linkLabelCommonPlotSettings.Anchor = AnchorStyles.Left;
        m_linkLabelCommonPlotSettings.AutoSize = true;
        m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 57);
        m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
        m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
        m_linkLabelCommonPlotSettings.TabIndex = 3;
        m_linkLabelCommonPlotSettings.TabStop = true;
        m_linkLabelCommonPlotSettings.Text = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.StringCommonPlotSettings;
        m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        m_linkLabelCommonPlotSettings.LinkClicked += OnLinkLabelCommonPlotSettingsLinkClicked;
        // 
        // PolarWaveformPlotSettingsPane
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_tableLayoutPanelBase);
        GroupName = "Plotting";
        Name = "PolarWaveformPlotSettingsPane";
        SettingsItemName = "PolarWaveform";
        Size = new System.Drawing.Size(390, 120);
        m_tableLayoutPanelBase.ResumeLayout(false);
        m_tableLayoutPanelBase.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_groupControlAngularAxis).EndInit();
        m_groupControlAngularAxis.ResumeLayout(false);
        m_groupControlAngularAxis.PerformLayout();
        m_tableLayoutPanelAngularAxis.ResumeLayout(false);
        m_tableLayoutPanelAngularAxis.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditQuantity.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <inheritdoc cref="DesignablePolarWaveformPane.LoadInitialValue" />
    public override void LoadInitialValue()
    {
        LoadValues(PolarWaveformPlotSettings.Instance);
    }

    /// <inheritdoc cref="DesignablePolarWaveformPane.ProcessChanges" />
    public override void ProcessChanges()
    {
        ProcessChanges(PolarWaveformPlotSettings.Instance);
    }

    /// <inheritdoc cref="DesignablePolarWaveformPane.CancelOption" />
    public override void CancelOption()
    {
        LoadInitialValue();
    }

    /// <inheritdoc cref="DesignablePolarWaveformPane" />
    public override void LoadValues(PolarWaveformPlotSettings polarWaveformPlotSettings)
    {
        if (polarWaveformPlotSettings != null)
        {
            FillQuantityComboBox();
            var item = m_imageComboBoxEditQuantity.Properties.Items.GetItem(polarWaveformPlotSettings.XAxisDimensionType);
            m_imageComboBoxEditQuantity.SelectedItem = item;
        }
    }

    /// <inheritdoc cref="DesignablePolarWaveformPane" />
    public override void ProcessChanges(PolarWaveformPlotSettings polarWaveformPlotSettings)
    {
        if (polarWaveformPlotSettings == null)
        {
            return;
        }

        if (m_imageComboBoxEditQuantity.SelectedItem is ImageComboBoxItem imageComboBoxItem)
        {
            polarWaveformPlotSettings.XAxisDimensionType = imageComboBoxItem.Value as SeriesDimensionType;
        }

        polarWaveformPlotSettings.Save();
    }

    #endregion


    #region Private Fields

    private TableLayoutPanel m_tableLayoutPanelBase;
    private DevExpress.XtraEditors.GroupControl m_groupControlAngularAxis;
    private TableLayoutPanel m_tableLayoutPanelAngularAxis;
    private DevExpress.XtraEditors.LabelControl m_labelControlQuantity;
    private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantity;
    private LinkLabel m_linkLabelCommonPlotSettings;

    #endregion
}
