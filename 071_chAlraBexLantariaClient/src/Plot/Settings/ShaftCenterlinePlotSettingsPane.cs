/*
 * Edits the shaft centerline plot settings through trend, label and bearing-clearance check boxes
 * plus origin and trend X-axis quantity combo boxes. The constructor builds the controls and fills
 * the combo items; LoadValues copies a settings object into the controls, and ProcessChanges
 * copies them back and saves. The parameterless entry points all work on the shared
 * ShaftCenterlinePlotSettings.Instance, so cancelling simply reloads from it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public partial class ShaftCenterlinePlotSettingsPane : DesignableShaftCenterlinePane
    {
        [System.ComponentModel.Browsable(false)]
        public override Guid Id
        {
            // A fixed GUID, so every call returns an equal value identifying this pane.
            get { return new Guid("142B2F72-3714-448D-8127-955CB8C692FE"); }
        }

        public ShaftCenterlinePlotSettingsPane()
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the combo boxes, and precede any
            // LoadValues, which selects items by their value.
            FillComboBoxes();

            // The image fills the small icon labels whose tooltips explain the bearing and gap
            // curves.
            this.m_labelControlBearingIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            this.m_labelControlGapAxisIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
        }

        public override void LoadInitialValue()
        {
            LoadValues(ShaftCenterlinePlotSettings.Instance);
        }

        public override void ProcessChanges()
        {
            ProcessChanges(ShaftCenterlinePlotSettings.Instance);
        }

        public override void CancelOption()
        {
            // Reloading from the stored instance discards any control edits not yet processed.
            LoadInitialValue();
        }

        public override void LoadValues(ShaftCenterlinePlotSettings shaftCenterlinePlotSettings)
        {
            // A null argument leaves the controls as they are.
            if (shaftCenterlinePlotSettings == null)
                return;

            m_checkEditTrends.Checked = shaftCenterlinePlotSettings.DisplayTrends;
            m_checkEditLebels.Checked = shaftCenterlinePlotSettings.DisplayLabels;
            m_checkEditBearing.Checked = shaftCenterlinePlotSettings.DisplayBearingClearance;

            // Items are matched by the value stored in FillComboBoxes, not by display text.
            ImageComboBoxItem item = m_imageComboBoxEditOrigin.Properties.Items.GetItem(shaftCenterlinePlotSettings.Origin);
            m_imageComboBoxEditOrigin.SelectedItem = item;

            item = m_imageComboBoxEditQuantity.Properties.Items.GetItem(shaftCenterlinePlotSettings.TrendXAxisDimensionType);
            m_imageComboBoxEditQuantity.SelectedItem = item;
        }

        public override void ProcessChanges(ShaftCenterlinePlotSettings shaftCenterlinePlotSettings)
        {
            // A null argument leaves nothing changed or saved.
            if (shaftCenterlinePlotSettings == null)
                return;

            shaftCenterlinePlotSettings.DisplayTrends = m_checkEditTrends.Checked;
            shaftCenterlinePlotSettings.DisplayLabels = m_checkEditLebels.Checked;
            shaftCenterlinePlotSettings.DisplayBearingClearance = m_checkEditBearing.Checked;

            // With no selection, the stored origin is kept.
            ImageComboBoxItem comboUnitsItem = m_imageComboBoxEditOrigin.SelectedItem as ImageComboBoxItem;
            if (comboUnitsItem != null)
            {
                var origin = (ShaftCenterlinePlotOrigin)comboUnitsItem.Value;
                shaftCenterlinePlotSettings.Origin = origin;
            }

            comboUnitsItem = m_imageComboBoxEditQuantity.SelectedItem as ImageComboBoxItem;
            if (comboUnitsItem != null)
            {
                var quantity = comboUnitsItem.Value as SeriesDimensionType;
                shaftCenterlinePlotSettings.TrendXAxisDimensionType = quantity;
            }

            // Persists only after every field has been copied from the controls.
            shaftCenterlinePlotSettings.Save();
        }

        private void FillComboBoxes()
        {
            m_imageComboBoxEditQuantity.Properties.Items.Clear();
            // Each item shows the type's ShortName and keeps the type itself as its value.
            foreach (SeriesDimensionType seriesDimensionType in ShaftCenterlinePlotSettings.Instance.AvailableTrendXAxisDimensionTypes)
                m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(seriesDimensionType.ShortName, seriesDimensionType));

            PlotPanesUtilities.FillShaftCenterlinePlotOriginComboBox(m_imageComboBoxEditOrigin);
        }

        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands navigation over to the general plot settings pane.
            RedirectToGeneralSettingsPane();
        }
    }
}
