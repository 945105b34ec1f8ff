/*
 * Settings pane for choosing the X-axis quantity of Bode plots, plus a factory that exposes the
 * shared BodePlotSettings instance and creates the pane. The constructor builds the controls and
 * fills the combo box. LoadValues then selects the stored type, and ProcessChanges writes the
 * selection back and saves. The parameterless overrides work on BodePlotSettings.Instance, so
 * cancelling just reloads from it.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Settings;



namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public partial class BodePlotSettingsPane : DesignableBodePane
    {
        public BodePlotSettingsPane()
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the combo box only exists afterwards. Items
            // must also be present before LoadValues can select one.
            FillQuantityComboBox();
        }
        [Browsable(false)]
        public override Guid Id { get => new Guid("B821186E-B79D-41f6-87A2-F8DCABA3C263"); }

        public override void LoadInitialValue()
        {
            LoadValues(BodePlotSettings.Instance);
        }

        public override void ProcessChanges()
        {
            ProcessChanges(BodePlotSettings.Instance);
        }

        public override void CancelOption()
        {
            LoadInitialValue();
        }

        public override void LoadValues(BodePlotSettings bodePlotSettings)
        {
            if (bodePlotSettings == null)
            {
                return;
            }
            ImageComboBoxItem imageComboBoxItemXAxis = m_imageComboBoxEditQuantity.Properties.Items.GetItem(bodePlotSettings.XAxisDimensionType);
            // Items carry the SeriesDimensionType itself as their value, so the lookup matches the
            // stored type against the entries added by FillQuantityComboBox.
            m_imageComboBoxEditQuantity.SelectedItem = imageComboBoxItemXAxis;
        }

        public override void ProcessChanges(BodePlotSettings bodePlotSettings)
        {
            if (bodePlotSettings == null)
            {
                return;
            }
            ImageComboBoxItem imageComboBoxItemXAxis = m_imageComboBoxEditQuantity.SelectedItem as ImageComboBoxItem;
            // With no selection, the stored type stays unchanged, yet Save still runs.
            if (imageComboBoxItemXAxis != null)
            {
                // If Value is not a SeriesDimensionType, the cast yields null and null is stored.
                SeriesDimensionType dimensionTypeXAxisSelected = imageComboBoxItemXAxis.Value as SeriesDimensionType;
                bodePlotSettings.XAxisDimensionType = dimensionTypeXAxisSelected;
            }
            bodePlotSettings.Save();
        }

        private void FillQuantityComboBox()
        {
            // Clearing first keeps repeated fills from duplicating entries.
            m_imageComboBoxEditQuantity.Properties.Items.Clear();

            foreach (SeriesDimensionType sddt in BodePlotSettings.Instance.AvailableXAxisDimensionTypes)
            {
                m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(sddt.ShortName, sddt));
            }
        }

        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RedirectToGeneralSettingsPane();
        }
    }
    public class BodePlotSettingsPaneFactory : SingletonPaneFactory<BodePlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings => new BodePlotSettings[]
        {
            BodePlotSettings.Instance
        };

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new BodePlotSettingsPane();
        }
    }

}
