/*
 * Builds the settings pane for the polar waveform plot's angular-axis quantity and links to the
 * general plot settings. Loading refills the combo box from the shared settings, then selects the
 * stored dimension type. Saving writes the selected type back.
 */
using System;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Series;

using DevExpress.XtraEditors.Controls;

using LantariaCommon = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public partial class PolarWaveformPlotSettingsPane : DesignablePolarWaveformPane
{
    #region Constructors

    public PolarWaveformPlotSettingsPane()
    {
        InitializeComponent();
    }

    #endregion

    #region Public Properties

    /// <inheritdoc cref="SettingsPaneBase.Id" />
    [System.ComponentModel.Browsable(false)]
    public override Guid Id { get; } = new ("0584A51A-B548-4BF7-820D-617C3B045BBD");

    #endregion


    #region Private Methods

    private void FillQuantityComboBox()
    {
        // Clearing first keeps repeated loads, such as after Cancel, from duplicating the entries.
        m_imageComboBoxEditQuantity.Properties.Items.Clear();

        // The choices always come from the shared instance, even when LoadValues gets another
        // settings object.
        foreach (var seriesDimensionType in PolarWaveformPlotSettings.Instance.AvailableXAxisDimensionTypes)
        {
            // Each item holds the dimension type itself as its value, which LoadValues looks up
            // and ProcessChanges reads back.
            m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(seriesDimensionType.SystemName, seriesDimensionType));
        }
    }

    #endregion


    #region Private Event Handler

    private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        RedirectToGeneralSettingsPane();
    }

    #endregion
}
