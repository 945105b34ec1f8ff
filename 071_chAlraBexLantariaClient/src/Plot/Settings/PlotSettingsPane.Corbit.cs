/*
 * Settings pane for choosing the Z-axis quantity of Corbit plots, with a factory that exposes the
 * shared CorbitPlotSettings instance and creates the pane. The constructor builds the controls and
 * fills the combo box. LoadValues selects the stored type, and ProcessChanges writes the selection
 * back before saving. Cancel just reloads from CorbitPlotSettings.Instance.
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
    public partial class CorbitPlotSettingsPane : DesignableCorbitPane
    {
        public CorbitPlotSettingsPane() : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the combo box this fills.
            FillQuantityComboBoxes();
        }
        [Browsable(false)]
        public override Guid Id { get => new Guid("5ae891e0-5eb5-4e2a-9ecf-ca6aeb5e3f55"); }

		public override void LoadInitialValue()
		{
			LoadValues(CorbitPlotSettings.Instance);
		}

		public override void ProcessChanges()
		{
			ProcessChanges(CorbitPlotSettings.Instance);
		}

		public override void CancelOption()
		{
			LoadInitialValue();
		}

		public override void LoadValues(CorbitPlotSettings corbitPlotSettings)
		{
			if(corbitPlotSettings == null)
			{
				return;
			}
			// GetItem looks up the item whose value is the stored SeriesDimensionType object.
			ImageComboBoxItem imageComboBoxItemZAxis = m_imageComboBoxEditQuantityZAxis.Properties.Items.GetItem(corbitPlotSettings.ZAxisDimensionType);
			m_imageComboBoxEditQuantityZAxis.SelectedItem = imageComboBoxItemZAxis;
		}

        public override void ProcessChanges(CorbitPlotSettings corbitPlotSettings)
        {
			// A null settings object returns at once, so nothing is written or saved.
			if(corbitPlotSettings == null)
			{
				return;
			}
			ImageComboBoxItem imageComboBoxItemZAxis = m_imageComboBoxEditQuantityZAxis.SelectedItem as ImageComboBoxItem;
			// Without a selection, the Z-axis type is left as is, but Save still runs.
			if(imageComboBoxItemZAxis != null)
			{
				SeriesDimensionType dimensionTypeZAxisSelected = imageComboBoxItemZAxis.Value as SeriesDimensionType;
				corbitPlotSettings.ZAxisDimensionType = dimensionTypeZAxisSelected;
			}
			corbitPlotSettings.Save();
        }

		private void FillQuantityComboBoxes()
		{
			m_imageComboBoxEditQuantityZAxis.Properties.Items.Clear();
			foreach(SeriesDimensionType sddt in CorbitPlotSettings.Instance.AvailableZAxisDimensionTypes)
			{
				// Each item shows ShortName and carries the type itself as its value.
				m_imageComboBoxEditQuantityZAxis.Properties.Items.Add(new ImageComboBoxItem(sddt.ShortName, sddt));
			}
		}

		private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			RedirectToGeneralSettingsPane();
		}
    }
    public class CorbitPlotSettingsPaneFactory : SingletonPaneFactory<CorbitPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        /// <summary>
        /// A new single-element array is built on each read.
        /// </summary>
        public IEnumerable<ILantariaSettings> LantariaSettings => new CorbitPlotSettings[]
        {
            CorbitPlotSettings.Instance
        };

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new CorbitPlotSettingsPane();
        }
    }
}
