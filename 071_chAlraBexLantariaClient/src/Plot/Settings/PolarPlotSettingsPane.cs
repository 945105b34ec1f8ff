/*
 * Settings pane that edits the shared PolarPlotSettings instance. LoadValues copies the trends,
 * labels and origin flags and the trend quantity into the controls. ProcessChanges writes them
 * back and saves. The factory creates the pane and reports that singleton as the settings it
 * covers.
 */
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
  public partial class PolarPlotSettingsPane : DesignablePolarPane
  {
    /// <summary>
    /// The GUID is fixed, so every pane instance reports the same Id. Browsable(false) keeps the Id
    /// out of the designer's property grid.
    /// </summary>
    [Browsable(false)]
    public override Guid Id
    {
      get { return new Guid("{42751C11-E980-4490-BF31-F2195C116CB2}"); }
    }

    public PolarPlotSettingsPane()
    {
      InitializeComponent();
      // The combo box must be filled before LoadValues runs, because LoadValues looks up the
      // stored quantity among these items.
      FillQuantityComboBox();
    }

    public override void LoadInitialValue()
    {
      LoadValues(PolarPlotSettings.Instance);
    }

    public override void ProcessChanges()
    {
      ProcessChanges(PolarPlotSettings.Instance);
    }

    /// <summary>
    /// Cancel throws away unsaved edits by reloading the stored singleton values into the controls.
    /// </summary>
    public override void CancelOption()
    {
      LoadInitialValue();
    }

    private void FillQuantityComboBox()
    {
      // Clearing first stops repeated calls from adding duplicate entries. Each item shows the
      // dimension's ShortName and holds the dimension object as its value.
      m_imageComboBoxEditQuantity.Properties.Items.Clear();
      foreach (var eDimension in PolarPlotSettings.Instance.AvailableTrendXAxisDimensionTypes)
        m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(eDimension.ShortName, eDimension));
    }

    public override void LoadValues(PolarPlotSettings polarPlotSettings)
    {
      if (polarPlotSettings == null)
        return;

      m_checkEditTrends.Checked = polarPlotSettings.DisplayTrends;
      m_checkEditLabels.Checked = polarPlotSettings.DisplayLabels;
      m_checkEditOrigin.Checked = polarPlotSettings.OriginProbeLocation;
      var item = m_imageComboBoxEditQuantity.Properties.Items.GetItem(polarPlotSettings.TrendXAxisDimensionType);
      m_imageComboBoxEditQuantity.SelectedItem = item;
    }

    public override void ProcessChanges(PolarPlotSettings polarPlotSettings)
    {
      if (polarPlotSettings == null)
        return;

      polarPlotSettings.DisplayTrends = m_checkEditTrends.Checked;
      polarPlotSettings.DisplayLabels = m_checkEditLabels.Checked;
      polarPlotSettings.OriginProbeLocation = m_checkEditOrigin.Checked;

      // If no item is selected, the stored quantity is left as it was.
      if (m_imageComboBoxEditQuantity.SelectedItem is ImageComboBoxItem imageComboBoxItem)
      {
        polarPlotSettings.TrendXAxisDimensionType = imageComboBoxItem.Value as Client.Series.SeriesDimensionType;
      }

      // Save is called once, after every field is assigned, so the whole set is saved together.
      polarPlotSettings.Save();
    }

    private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      RedirectToGeneralSettingsPane();
    }
  }

  public class PolarPlotSettingsPaneFactory : SingletonPaneFactory<PolarPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
  {
    public IEnumerable<ILantariaSettings> LantariaSettings
    {
      get
      {
        return new PolarPlotSettings[] { PolarPlotSettings.Instance };
      }
    }

    public SettingsItemPaneBase CreateSettingsPane()
    {
      return new PolarPlotSettingsPane();
    }
  }
}
