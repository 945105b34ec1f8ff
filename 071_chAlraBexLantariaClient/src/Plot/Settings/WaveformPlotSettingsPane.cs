/*
 * Lets the user edit the waveform plot's x-axis quantity and range scale mode, moving values
 * between a WaveformPlotSettings object and the controls. LoadValues sets the radio buttons and
 * the combo selection from the settings. The radio handler copies the choice into m_scaleMode, and
 * ProcessChanges writes m_scaleMode and the selected quantity back, then saves. LoadInitialValue,
 * ProcessChanges and CancelOption all act on WaveformPlotSettings.Instance, so cancelling simply
 * reloads the stored values. Choosing the Pole quantity hides the per-revolution option.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Events;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public partial class WaveformPlotSettingsPane : DesignableWaveformPane
    {
        /// <summary>
        /// Pending scale mode, kept current by the radio handler and written to the settings only
        /// in ProcessChanges.
        /// </summary>
        ScaleMode m_scaleMode;

        [Browsable(false)]
        public override Guid Id => new Guid(global::StringTable.Get(38711));

        public WaveformPlotSettingsPane()
        {
            InitializeComponent();

            // Must run before any LoadValues call, because LoadValues looks up the combo item that
            // matches the stored quantity.
            FillQuantityComboBox();

            m_labelControlRevolutionIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16,16);
        }

        public override void LoadInitialValue() => LoadValues(WaveformPlotSettings.Instance);
        public override void ProcessChanges() => ProcessChanges(WaveformPlotSettings.Instance);
        public override void CancelOption() => LoadInitialValue();

        public override void LoadValues(WaveformPlotSettings waveformPlotSettings)
        {
            if (waveformPlotSettings is null)
                return;

            m_scaleMode = waveformPlotSettings.AxisRangeScaleMode;

            // Setting Checked can raise CheckedChanged, and the handler then reassigns m_scaleMode
            // from the radio states. Any mode other than Auto or EightRevolutions shows as Auto.
            switch (m_scaleMode)
            {
                case ScaleMode.Auto:
                    m_checkEditAxisRangeAuto.Checked = true;
                    break;
                case ScaleMode.EightRevolutions:
                    m_checkEditAxisRangeRevolution.Checked = true;
                    break;
                default:
                    m_checkEditAxisRangeAuto.Checked = true;
                    break;
            }
            
            // Changing the selection can raise SelectedIndexChanged, which shows or hides the
            // per-revolution option for that quantity.
            var selectedItem = m_imageComboBoxEditQuantity.Properties.Items.GetItem(waveformPlotSettings.XAxisDimensionType);
            m_imageComboBoxEditQuantity.SelectedItem = selectedItem;
        }

        public override void ProcessChanges(WaveformPlotSettings waveformPlotSettings)
        {
            if (waveformPlotSettings is null)
                return;

            waveformPlotSettings.AxisRangeScaleMode = m_scaleMode;

            // If no item is selected, the stored x-axis quantity is left unchanged.
            if (m_imageComboBoxEditQuantity.SelectedItem is ImageComboBoxItem imageComboBoxItem)
            {
                SeriesDimensionType dimensionType = imageComboBoxItem.Value as SeriesDimensionType;
                waveformPlotSettings.XAxisDimensionType = dimensionType;
            }

            waveformPlotSettings.Save();
        }

        private void FillQuantityComboBox()
        {
            m_imageComboBoxEditQuantity.Properties.Items.Clear();

            foreach (var dimensionType in WaveformPlotSettings.Instance.AvailableXAxisDimensionTypes)
            {
                // Each item carries the SeriesDimensionType itself as its value and its ShortName
                // as its text. This lets GetItem and EditValue work directly with dimension types.
                m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(dimensionType.ShortName, dimensionType));
            }
        }

        /// <summary>
        /// Both radio buttons share this handler. It reads their states rather than the sender, and
        /// when neither is checked it leaves m_scaleMode unchanged.
        /// </summary>
        private void OnCheckEditAxisRangeScaleModeCheckedChanged(object sender, EventArgs e)
        {
            if(m_checkEditAxisRangeAuto.Checked)
            {
                m_scaleMode = ScaleMode.Auto;
                return;
            }

            if (m_checkEditAxisRangeRevolution.Checked)
            {
                m_scaleMode = ScaleMode.EightRevolutions;
                return;
            }
        }

        private void OnImageComboBoxEditQuantitySelectedIndexChanged(object sender, EventArgs e)
        {
            // For Pole, a checked revolution option is first switched to Auto. This way
            // m_scaleMode never keeps EightRevolutions while its radio button is hidden.
            if(((SeriesDimensionType)m_imageComboBoxEditQuantity.EditValue).Equals(SeriesDimensionType.Pole))
            {
                if(m_checkEditAxisRangeRevolution.Checked)
                {
                    m_checkEditAxisRangeAuto.Checked = true;
                }

                m_checkEditAxisRangeRevolution.Visible = false;
                m_labelControlRevolutionIcon.Visible = false;
                return;
            }
            m_checkEditAxisRangeRevolution.Visible = true;
            m_labelControlRevolutionIcon.Visible = true;
        }

        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => RedirectToGeneralSettingsPane();
    }
}
