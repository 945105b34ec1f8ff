/*
 * Shows and edits the shared correlation plot settings instance through a trends check box and a
 * combo box of X-axis dimension types. The constructor builds the controls and then fills the
 * combo box from the settings' available types. LoadValues copies the settings into the controls,
 * and ProcessChanges writes the controls back and saves. CancelOption reloads from the shared
 * instance, which discards unsaved edits. A link label sends the user to the general settings
 * pane.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;
/// <summary>
/// Settings pane to show and change settings for <see cref="CorrelationPlotSettings"/>
/// </summary>
public class CorrelationPlotSettingsPane : DesignableCorrelationPane
{
    #region Fields

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBase;
    private DevExpress.XtraEditors.GroupControl m_groupControlGeneral;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneral;
    private DevExpress.XtraEditors.CheckEdit m_checkEditTrends;
    private DevExpress.XtraEditors.GroupControl m_groupControlAxis;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelAxis;
    private DevExpress.XtraEditors.LabelControl m_labelControlQuantity;
    private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantity;
    private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;

    #endregion

    #region Apis

    /// <summary>
    /// Gets the settings item id
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public override Guid Id => new("0ce74ccc-4e53-40f3-97ef-bf9512a5c3f0");

    /// <summary>
    /// Initializes a new instance of this class
    /// </summary>
    public CorrelationPlotSettingsPane()
    {
        // Must run before FillQuantityComboBox, because the combo box it fills is created here.
        InitializeComponent();
        FillQuantityComboBox();
    }

    /// <summary>
    /// Inherited from <see cref="SettingsItemPaneBase{TSettingsItem}" />
    /// </summary>
    public override void LoadInitialValue()
    {
        LoadValues(LantariaSingletonSettingsBase<CorrelationPlotSettings>.Instance);
    }

    /// <summary>
    /// Inherited from <see cref="SettingsItemPaneBase{TSettingsItem}" />
    /// </summary>
    public override void ProcessChanges()
    {
        ProcessChanges(LantariaSingletonSettingsBase<CorrelationPlotSettings>.Instance);
    }

    /// <summary>
    /// Inherited from <see cref="DesignablePaneBase" />
    /// </summary>
    public override void CancelOption()
    {
        LoadInitialValue();
    }

    /// <summary>
    /// Loads the settings values to this instance.
    /// </summary>
    /// <param name="correlationPlotSettings">
    /// The <see cref="CorrelationPlotSettings"/> which values shall be shown.
    /// </param>
    public override void LoadValues(CorrelationPlotSettings correlationPlotSettings)
    {
        // With null settings the controls keep whatever they currently show.
        if (correlationPlotSettings == null)
        {
            return;
        }
        m_checkEditTrends.Checked = correlationPlotSettings.DisplayTrends;
        // The lookup matches by item value, which is the dimension type object added in
        // FillQuantityComboBox, so the stored type must be one of the available types to be found.
        var selectedItem = m_imageComboBoxEditQuantity.Properties.Items.GetItem(correlationPlotSettings.TrendXAxisDimensionType);
        m_imageComboBoxEditQuantity.SelectedItem = selectedItem;
    }

    /// <summary>
    /// Applies the changes to the settings value.
    /// </summary>
    /// <param name="correlationPlotSettings">
    /// The <see cref="CorrelationPlotSettings"/> to apply the changes to.
    /// </param>
    public override void ProcessChanges(CorrelationPlotSettings correlationPlotSettings)
    {
        if (correlationPlotSettings == null)
        {
            return;
        }
        
        correlationPlotSettings.DisplayTrends = m_checkEditTrends.Checked;
        
        // If no item is selected, the pattern match fails and TrendXAxisDimensionType keeps its
        // previous value while DisplayTrends is still updated.
        if (m_imageComboBoxEditQuantity.SelectedItem is ImageComboBoxItem imageComboBoxItem)
        {
            // Only SeriesDimensionType values are added to the combo box, so the cast matches for
            // items filled by FillQuantityComboBox.
            correlationPlotSettings.TrendXAxisDimensionType = imageComboBoxItem.Value as SeriesDimensionType;
        }
        // Saving happens once, after both properties are set.
        correlationPlotSettings.Save();
    }

    #endregion

    #region Protected

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Only disposes the container when called from Dispose() and one exists; the base class
        // always gets the call.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Private

    private void FillQuantityComboBox()
    {
        // Clearing first keeps a repeated call from duplicating entries.
        m_imageComboBoxEditQuantity.Properties.Items.Clear();
        foreach (var quantity in LantariaSingletonSettingsBase<CorrelationPlotSettings>.Instance.AvailableTrendXAxisDimensionTypes)
        {
            // ShortName is the visible text, and the dimension type itself is the item value read
            // back by LoadValues and ProcessChanges.
            m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(quantity.ShortName, quantity));
        }
    }

    private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        RedirectToGeneralSettingsPane();
    }

    /// <summary>
    /// Layout is suspended while all controls are configured and nested, then resumed in reverse
    /// order so each panel lays out once.
    /// </summary>
    private void InitializeComponent()
    {
        m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
        m_groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
        m_tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
        m_checkEditTrends = new DevExpress.XtraEditors.CheckEdit();
        m_groupControlAxis = new DevExpress.XtraEditors.GroupControl();
        m_tableLayoutPanelAxis = new System.Windows.Forms.TableLayoutPanel();
        m_labelControlQuantity = new DevExpress.XtraEditors.LabelControl();
        m_imageComboBoxEditQuantity = new DevExpress.XtraEditors.ImageComboBoxEdit();
        m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
        m_tableLayoutPanelBase.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_groupControlGeneral).BeginInit();
        m_groupControlGeneral.SuspendLayout();
        m_tableLayoutPanelGeneral.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_checkEditTrends.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_groupControlAxis).BeginInit();
        m_groupControlAxis.SuspendLayout();
        m_tableLayoutPanelAxis.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditQuantity.Properties).BeginInit();
        SuspendLayout();
        // 
        // m_tableLayoutPanelBase
        // 
        m_tableLayoutPanelBase.AutoSize = true;
        m_tableLayoutPanelBase.ColumnCount = 1;
        m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelBase.Controls.Add(m_groupControlGeneral, 0, 0);
        m_tableLayoutPanelBase.Controls.Add(m_groupControlAxis, 0, 1);
        m_tableLayoutPanelBase.Controls.Add(m_linkLabelCommonPlotSettings, 0, 2);
        m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
        m_tableLayoutPanelBase.Name = nameof(m_tableLayoutPanelBase);
        m_tableLayoutPanelBase.RowCount = 4;
        m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelBase.Size = new System.Drawing.Size(390, 310);
        m_tableLayoutPanelBase.TabIndex = 1;
        // 
        // m_groupControlGeneral
        // 
        m_groupControlGeneral.AutoSize = true;
        m_groupControlGeneral.Controls.Add(m_tableLayoutPanelGeneral);
        m_groupControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
        m_groupControlGeneral.Location = new System.Drawing.Point(3, 3);
        m_groupControlGeneral.Name = nameof(m_groupControlGeneral);
        m_groupControlGeneral.Size = new System.Drawing.Size(384, 47);
        m_groupControlGeneral.TabIndex = 0;
        m_groupControlGeneral.Text = "General";
        // 
        // m_tableLayoutPanelGeneral
        // 
        m_tableLayoutPanelGeneral.AutoSize = true;
        m_tableLayoutPanelGeneral.ColumnCount = 1;
        m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelGeneral.Controls.Add(m_checkEditTrends, 0, 0);
        m_tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelGeneral.Location = new System.Drawing.Point(2, 20);
        m_tableLayoutPanelGeneral.Name = nameof(m_tableLayoutPanelGeneral);
        m_tableLayoutPanelGeneral.RowCount = 1;
        m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelGeneral.Size = new System.Drawing.Size(380, 25);
        m_tableLayoutPanelGeneral.TabIndex = 0;
        // 
        // m_checkEditTrends
        // 
        m_checkEditTrends.Dock = System.Windows.Forms.DockStyle.Fill;
        m_checkEditTrends.Location = new System.Drawing.Point(3, 3);
        m_checkEditTrends.Name = nameof(m_checkEditTrends);
        m_checkEditTrends.Properties.AutoWidth = true;
        m_checkEditTrends.Properties.Caption = "Trends";
        m_checkEditTrends.Size = new System.Drawing.Size(55, 19);
        m_checkEditTrends.TabIndex = 1;
        // 
        // m_groupControlAxis
        // 
        m_groupControlAxis.AutoSize = true;
        m_groupControlAxis.Controls.Add(m_tableLayoutPanelAxis);
        m_groupControlAxis.Dock = System.Windows.Forms.DockStyle.Fill;
        m_groupControlAxis.Location = new System.Drawing.Point(3, 56);
        m_groupControlAxis.Name = nameof(m_groupControlAxis);
        m_groupControlAxis.Size = new System.Drawing.Size(384, 48);
        m_groupControlAxis.TabIndex = 1;
        m_groupControlAxis.Text = "Axis";
        // 
        // m_tableLayoutPanelAxis
        // 
        m_tableLayoutPanelAxis.AutoSize = true;
        m_tableLayoutPanelAxis.ColumnCount = 3;
        m_tableLayoutPanelAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        m_tableLayoutPanelAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelAxis.Controls.Add(m_labelControlQuantity, 0, 0);
        m_tableLayoutPanelAxis.Controls.Add(m_imageComboBoxEditQuantity, 1, 0);
        m_tableLayoutPanelAxis.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelAxis.Location = new System.Drawing.Point(2, 20);
        m_tableLayoutPanelAxis.Name = nameof(m_tableLayoutPanelAxis);
        m_tableLayoutPanelAxis.RowCount = 1;
        m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelAxis.Size = new System.Drawing.Size(380, 26);
        m_tableLayoutPanelAxis.TabIndex = 0;
        // 
        // m_labelControlQuantity
        // 
        m_labelControlQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_labelControlQuantity.Location = new System.Drawing.Point(3, 6);
        m_labelControlQuantity.Name = nameof(m_labelControlQuantity);
        m_labelControlQuantity.Size = new System.Drawing.Size(49, 13);
        m_labelControlQuantity.TabIndex = 2;
        m_labelControlQuantity.Text = "Quantity:";
        // 
        // m_imageComboBoxEditQuantity
        // 
        m_imageComboBoxEditQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
        m_imageComboBoxEditQuantity.Location = new System.Drawing.Point(58, 3);
        m_imageComboBoxEditQuantity.Name = nameof(m_imageComboBoxEditQuantity);
        m_imageComboBoxEditQuantity.Properties.Appearance.BackColor = System.Drawing.Color.White;
        m_imageComboBoxEditQuantity.Properties.Appearance.Options.UseBackColor = true;
        m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        m_imageComboBoxEditQuantity.Size = new System.Drawing.Size(115, 20);
        m_imageComboBoxEditQuantity.TabIndex = 3;
        // 
        // m_linkLabelCommonPlotSettings
        // 
        m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
        m_linkLabelCommonPlotSettings.AutoSize = true;
        m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 110);
        m_linkLabelCommonPlotSettings.Name = nameof(m_linkLabelCommonPlotSettings);
        m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
        m_linkLabelCommonPlotSettings.TabIndex = 2;
        m_linkLabelCommonPlotSettings.TabStop = true;
        m_linkLabelCommonPlotSettings.Text = "Common plot settings";
        m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnLinkLabelCommonPlotSettingsLinkClicked);
        // 
        // CorrelationPlotSettingsPane
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(m_tableLayoutPanelBase);
        GroupName = "Plot";
        Name = nameof(CorrelationPlotSettingsPane);
        SettingsItemName = "Correlation";
        m_tableLayoutPanelBase.ResumeLayout(false);
        m_tableLayoutPanelBase.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_groupControlGeneral).EndInit();
        m_groupControlGeneral.ResumeLayout(false);
        m_groupControlGeneral.PerformLayout();
        m_tableLayoutPanelGeneral.ResumeLayout(false);
        m_tableLayoutPanelGeneral.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_checkEditTrends.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_groupControlAxis).EndInit();
        m_groupControlAxis.ResumeLayout(false);
        m_groupControlAxis.PerformLayout();
        m_tableLayoutPanelAxis.ResumeLayout(false);
        m_tableLayoutPanelAxis.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_imageComboBoxEditQuantity.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
