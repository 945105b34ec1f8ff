/*
 * Binds the pane's editors to the shared BarPlotSettings instance. LoadInitialValue and
 * CancelOption copy the stored settings into the controls, and ProcessChanges writes them back and
 * saves. CheckChanges fails when no plotted dimension is checked, and it marks the amplitude box
 * with an error. The constructor must create the controls before it fills the icons and combo
 * items, because the ColorMode property reads and writes the combo's items. Colour picker
 * visibility follows the selected colour mode and is refreshed on load and on every combo change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Events;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public partial class BarPlotSettingsPane : DesignableBarPane
    {
        #region Public Properties
        [Browsable(false)]
        public override Guid Id
        {
            // Builds a new Guid on each call, but always from the same literal, so the pane's
            // identity stays constant.
            get { return new Guid("09146e0c-6110-475a-9da9-cfee536216da"); }
        }

        private ColorMode ColorMode
        {
            get
            {
                // InitializeBarColorCombo stored the enum itself as each item's Value, so the
                // getter casts it back. An item must be selected.
                return (ColorMode)((ImageComboBoxItem)m_imageComboBoxEditBarColor.SelectedItem).Value;
            }
            set
            {
                // Looks the item up by its enum value. It only fails for a value that has no item
                // in the combo.
                ImageComboBoxItem item = this.m_imageComboBoxEditBarColor.Properties.Items.GetItem(value);
                if (item == null)
                {
                    throw new InvalidOperationException("Value not present!");
                }

                m_imageComboBoxEditBarColor.SelectedItem = item;
            }
        }
        #endregion

        #region Constructors
        public BarPlotSettingsPane()
        {
            // Order matters here: the controls must exist before icons, combo items and
            // recent-colour registration use them.
            this.InitializeComponent();
            this.InitializeIcons();
            this.InitializeBarColorCombo();
            // Registers the picker with CustomColorsManager, and LoadValues later suspends and
            // resumes it.
            CustomColorsManager.RegisterForRecentColors(this.m_colorPickEdit);
        }
        #endregion

        public override void LoadInitialValue()
        {
            LoadValues(BarPlotSettings.Instance);
        }

        public override void ProcessChanges()
        {
            ProcessChanges(BarPlotSettings.Instance);
        }

        public override void CancelOption()
        {
            // Cancelling discards edits by reloading the controls from the stored settings.
            LoadInitialValue();
        }

        public override bool CheckChanges()
        {
            // Returns true only when at least one of amplitude, phase or frequency is checked.
            return !this.CheckDimensionError();
        }

        #region Public Helper Member
        public override void LoadValues(BarPlotSettings barPlotSettings)
        {
            // A null settings object leaves the controls unchanged.
            if (barPlotSettings == null)
            {
                return;
            }

            this.m_checkEditAmplitude.Checked = barPlotSettings.DisplayAmplitude;
            this.m_checkEditPhase.Checked = barPlotSettings.DisplayPhase;
            this.m_checkEditFrequency.Checked = barPlotSettings.DisplayFrequency;
            this.m_checkEditLabels.Checked = barPlotSettings.DisplayLabels;

            this.ColorMode = barPlotSettings.ColorMode;
            // The programmatic colour assignment is bracketed by Suspend and Resume, which pauses
            // the manager's recent-colour handling for the picker meanwhile.
            CustomColorsManager.SuspendRecentColors(this.m_colorPickEdit);
            this.m_colorPickEdit.Color = barPlotSettings.CustomBarColor;
            CustomColorsManager.ResumeRecentColors(this.m_colorPickEdit);

            // Called explicitly so picker visibility is correct even if assigning ColorMode did
            // not change the selection.
            this.SetControlsState();
        }

        public override void ProcessChanges(BarPlotSettings barPlotSettings)
        {
            // With null nothing is written or saved.
            if (barPlotSettings == null)
            {
                return;
            }

            barPlotSettings.DisplayAmplitude = this.m_checkEditAmplitude.Checked;
            barPlotSettings.DisplayPhase = this.m_checkEditPhase.Checked;
            barPlotSettings.DisplayFrequency = this.m_checkEditFrequency.Checked;
            barPlotSettings.DisplayLabels = this.m_checkEditLabels.Checked;

            barPlotSettings.ColorMode = this.ColorMode;
            // The custom colour is stored even when the mode is not Custom and the picker is
            // hidden.
            barPlotSettings.CustomBarColor = this.m_colorPickEdit.Color;

            // Saves only after every field has been assigned.
            barPlotSettings.Save();
        }
        #endregion
        #region Event Handler
        private void OnImageComboBoxEditBarColorImageComboBoxEditBarColorSelectedValueChanged(object sender, EventArgs e)
        {
            this.SetControlsState();
        }

        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.RedirectToGeneralSettingsPane();
        }
        #endregion
        #region Private Helper Member
        private void InitializeIcons()
        {
            if (this.m_labelControlPhaseIcon != null)
            {
                // Sizes the question icon to 16x16 so it fits the label's 18–20 px size limits.
                // The help text itself comes from the tooltip.
                this.m_labelControlPhaseIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            }
            if (this.m_labelControlFrequencyIcon != null)
            {
                this.m_labelControlFrequencyIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            }
        }

        private void InitializeBarColorCombo()
        {
            if (this.m_imageComboBoxEditBarColor == null)
            {
                return;
            }
            // Clearing first ensures exactly one item per enum value.
            this.m_imageComboBoxEditBarColor.Properties.Items.Clear();

            foreach (ColorMode mode in Enum.GetValues(typeof(ColorMode)))
            {
                this.m_imageComboBoxEditBarColor.Properties.Items.Add(new ImageComboBoxItem(mode.ToLocalizedString(), mode));
            }
        }

        private void SetControlsState()
        {
            // Example: any mode other than Custom hides the picker, but its stored colour is kept.
            this.m_colorPickEdit.Visible = this.ColorMode == ColorMode.Custom;
        }

        private bool CheckDimensionError()
        {
            // Example: with all three boxes unchecked, the amplitude box gets the resource error
            // text and the method returns true, so CheckChanges returns false. The labels box does
            // not count.
            if (this.m_checkEditAmplitude.Checked || this.m_checkEditPhase.Checked || this.m_checkEditFrequency.Checked)
            {
                this.m_checkEditAmplitude.ErrorText = string.Empty;
                return false;
            }
            else
            {
                this.m_checkEditAmplitude.ErrorText = Resources.PlotProperties_Dimensions_NotSelected;
                return true;
            }
        }
        #endregion
    }
}
