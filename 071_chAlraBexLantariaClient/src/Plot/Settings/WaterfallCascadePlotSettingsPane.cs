/*
 * Edits the waterfall/cascade plot settings: a projections checkbox and X- and Z-axis quantity
 * pickers, loaded from and written back to the shared WaterfallCascadePlotSettings.Instance. The
 * pickers are filled once at construction with the available dimension types as item values, so
 * LoadValues can select items by value and ProcessChanges can read them back before saving. The
 * projections checkbox is enabled only while the general plot settings pane reports the main
 * cursor as enabled; otherwise the help icon is shown instead. That pane is looked up in the
 * constructor, where its PropertyChanged event is subscribed, and Dispose unsubscribes it.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public partial class WaterfallCascadePlotSettingsPane : DesignableWaterfallCascadePane
{
    #region Fields

    /// <summary>
    /// Looked up through the settings manager with an "as" cast, so it is null if that id does not
    /// resolve to a GeneralPlotSettingsPane.
    /// </summary>
    private readonly GeneralPlotSettingsPane m_generalPlotSettingsPane;

    #endregion

    #region Construction

    public WaterfallCascadePlotSettingsPane()
    {
        InitializeComponent();

        // The designer leaves the help icon label without an image, so a 16x16 question icon is
        // set here.
        m_labelControlHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);

        FillQuantityComboBoxes();

        // The general pane must be assigned before the events are registered, because registration
        // is skipped while the field is null.
        m_generalPlotSettingsPane = ch.AlraBex.Lantaria.Controls.SettingsPanes.LantariaGuiSettingsManager.GetSettingsItemPaneBase(GeneralPlotSettingsPane.PaneId) as GeneralPlotSettingsPane;
        RegisterGeneralPlotSettingsEvents();
    }

    #endregion

    #region Methods

    protected override void Dispose(bool disposing)
    {
        // Unsubscribing first stops the longer-lived general pane from keeping this pane
        // referenced and calling into it after disposal.
        UnregisterGeneralPlotSettingsEvents();

        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    public override void LoadInitialValue()
    {
        LoadValues(WaterfallCascadePlotSettings.Instance);
    }

    public override void ProcessChanges()
    {
        ProcessChanges(WaterfallCascadePlotSettings.Instance);
    }

    public override void CancelOption()
    {
        // Reloading from the singleton throws away any unsaved edits made in the controls.
        LoadInitialValue();
    }

    public override void LoadValues(WaterfallCascadePlotSettings waterfallCascadePlotSettings)
    {
        if (waterfallCascadePlotSettings == null)
        {
            return;
        }

        m_checkEditProjections.Checked = waterfallCascadePlotSettings.DisplayProjections;

        // GetItem matches on the item value, which FillQuantityComboBoxes set to the dimension
        // type object itself.
        var imageComboBoxItem = m_imageComboBoxEditQuantityXAxis.Properties.Items.GetItem(waterfallCascadePlotSettings.XAxisDimensionType);
        m_imageComboBoxEditQuantityXAxis.SelectedItem = imageComboBoxItem;

        imageComboBoxItem = m_imageComboBoxEditQuantityZAxis.Properties.Items.GetItem(waterfallCascadePlotSettings.ZAxisDimensionType);
        m_imageComboBoxEditQuantityZAxis.SelectedItem = imageComboBoxItem;

        // Called on every load so the checkbox reflects the current main-cursor state as well as
        // the stored value.
        UpdateProjectionsEnabledState();
    }

    public override void ProcessChanges(WaterfallCascadePlotSettings waterfallCascadePlotSettings)
    {
        if (waterfallCascadePlotSettings == null)
        {
            return;
        }

        waterfallCascadePlotSettings.DisplayProjections = m_checkEditProjections.Checked;

        var imageComboBoxItem = m_imageComboBoxEditQuantityXAxis.SelectedItem as ImageComboBoxItem;
        // With no selection in a picker, that axis keeps its previous setting.
        if (imageComboBoxItem != null)
        {
            var xDimensionType = imageComboBoxItem.Value as SeriesDimensionType;
            waterfallCascadePlotSettings.XAxisDimensionType = xDimensionType;
        }

        imageComboBoxItem = m_imageComboBoxEditQuantityZAxis.SelectedItem as ImageComboBoxItem;
        if (imageComboBoxItem != null)
        {
            var zDimensionType = imageComboBoxItem.Value as SeriesDimensionType;
            waterfallCascadePlotSettings.ZAxisDimensionType = zDimensionType;
        }

        // Persists all three values in one call after they have been assigned.
        waterfallCascadePlotSettings.Save();
    }

    private void FillQuantityComboBoxes()
    {
        m_imageComboBoxEditQuantityXAxis.Properties.Items.Clear();

        foreach (var seriesDimensionType in WaterfallCascadePlotSettings.Instance.AvailableXAxisDimensionTypes)
        {
            // The X-axis picker shows SystemName while the Z-axis picker below shows ShortName;
            // both store the dimension type as the value.
            m_imageComboBoxEditQuantityXAxis.Properties.Items.Add(new ImageComboBoxItem(seriesDimensionType.SystemName, seriesDimensionType));
        }

        m_imageComboBoxEditQuantityZAxis.Properties.Items.Clear();

        foreach (var seriesDimensionType in WaterfallCascadePlotSettings.Instance.AvailableZAxisDimensionTypes)
        {
            m_imageComboBoxEditQuantityZAxis.Properties.Items.Add(new ImageComboBoxItem(seriesDimensionType.ShortName, seriesDimensionType));
        }
    }

    private void UpdateProjectionsEnabledState()
    {
        var isMainCursorEnabled = m_generalPlotSettingsPane.IsMainCursorEnabled;
        m_checkEditProjections.Enabled = isMainCursorEnabled;
        m_labelControlHelpIcon.Visible = !isMainCursorEnabled;
    }

    private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        RedirectToGeneralSettingsPane();
    }

    private void OnGeneralPlotSettingsPanePropertyChanged(object sender, EventArgs<string> e)
    {
        // Only the main-cursor flag affects this pane, so other property names are ignored.
        if (e.Data == "IsMainCursorEnabled")
        {
            UpdateProjectionsEnabledState();
        }
    }

    private void RegisterGeneralPlotSettingsEvents()
    {
        if (m_generalPlotSettingsPane is not null)
        {
            m_generalPlotSettingsPane.PropertyChanged += OnGeneralPlotSettingsPanePropertyChanged;
        }
    }

    private void UnregisterGeneralPlotSettingsEvents()
    {
        if (m_generalPlotSettingsPane is not null)
        {
            m_generalPlotSettingsPane.PropertyChanged -= OnGeneralPlotSettingsPanePropertyChanged;
        }
    }

    #endregion

    #region  Properties

    /// <summary>
    /// Hidden from the designer's property grid; the fixed Guid identifies this pane.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public override Guid Id => new Guid("67197b97-c627-400a-8c6d-aad9b66fba87");

    #endregion
}
