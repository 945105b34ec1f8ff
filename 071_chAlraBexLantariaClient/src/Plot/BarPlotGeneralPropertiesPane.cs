/*
 * Edits the general display settings of a bar plot through check boxes, two image combo boxes, a
 * color picker and a duration control. Each setting is a typed property that reads or writes its
 * control directly. The constructor that takes a BarPlot builds a
 * BarPlotGeneralPropertiesController around that plot and this pane, and the Controller property
 * hands it out, so values pass between plot and pane through that controller. The combo contents
 * are built once during construction, and the color picker is shown only while the bar color mode
 * is Custom. CheckErrors reports whether none of the amplitude, phase or frequency dimensions is
 * selected.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Events;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public
        partial class BarPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        /// <summary>
        /// These visibility flags back the two Supports properties, whose setters compare against
        /// them so the controls are touched only on a real change.
        /// </summary>
        private bool m_supportsSlowRollCompensation = true;
        private bool m_supportsBaseline = true;
        /// <summary>
        /// Only the BarPlot constructor assigns this, so with the parameterless constructor it
        /// stays null and Controller returns null.
        /// </summary>
        private readonly BarPlotGeneralPropertiesController m_controller;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelUpper;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAmplitude;
        private DevExpress.XtraEditors.CheckEdit m_checkEditShowLabels;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCompensation;
        private DevExpress.XtraEditors.CheckEdit m_checkEditFrequency;
        private DevExpress.XtraEditors.CheckEdit m_checkEditPhase;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelAlarmLimits;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAlarmLimits;
        private DevExpress.XtraEditors.LabelControl m_labelControlAlarmLimitsHelpIcon;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelLower;
        private DevExpress.XtraEditors.LabelControl m_labelControlBaseline;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditBaseline;
        private DevExpress.XtraEditors.LabelControl m_labelControlBarColor;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditBarColor;
        private DevExpress.XtraEditors.LabelControl m_labelControlValidityTimeout;
        private ch.AlraBex.Lantaria.Controls.DurationControl m_durationControlValidityTimeout;
        private DevExpress.XtraEditors.ColorPickEdit m_colorPickEdit;

        public BarPlotGeneralPropertiesPane()
        {
            // Designer setup must come first, because the combo, duration and help icon code below
            // dereferences the controls it creates.
            InitializeComponent();

            InitializeBaselineCombo();
            InitializeBarColorCombo();
            InitializeAvailableDurationUnits();

            // Replaces the help label image with the system question icon, scaled to 16 by 16
            // pixels.
            m_labelControlAlarmLimitsHelpIcon.Appearance.Image = System.Drawing.SystemIcons.Question.ToBitmap().ResizeImage(16, 16);

            CustomColorsManager.RegisterForRecentColors(m_colorPickEdit);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so every control is created and filled before
        /// the controller receives this pane.
        /// </summary>
        public BarPlotGeneralPropertiesPane(BarPlot barPlot)
            : this()
        {
            m_controller = new BarPlotGeneralPropertiesController(barPlot, this);
        }

        public override IPlotPropertiesController Controller => m_controller;

        public bool ShowLabels
        {
            get => m_checkEditShowLabels.Checked;
            set => m_checkEditShowLabels.Checked = value;
        }

        public bool ShowAmplitude
        {
            get => m_checkEditAmplitude.Checked;
            set => m_checkEditAmplitude.Checked = value;
        }

        public bool ShowPhase
        {
            get => m_checkEditPhase.Checked;
            set => m_checkEditPhase.Checked = value;
        }

        public bool ShowFrequency
        {
            get => m_checkEditFrequency.Checked;
            set => m_checkEditFrequency.Checked = value;
        }

        public bool ShowAlarmLimits
        {
            get => m_checkEditAlarmLimits.Checked;
            set => m_checkEditAlarmLimits.Checked = value;
        }

        public BaselineMode BaselineMode
        {
            // Casts the selected item, so reading requires a selection: with nothing selected the
            // cast yields null and reading Value throws.
            get => (BaselineMode)((ImageComboBoxItem)m_imageComboBoxEditBaseline.SelectedItem).Value;
            set
            {
                // GetItem matches items by their Value, so only the modes InitializeBaselineCombo
                // left in the combo, Off and Overlaid, can be assigned; any other value throws.
                ImageComboBoxItem item = m_imageComboBoxEditBaseline.Properties.Items.GetItem(value);
                if (item == null)
                {
                    throw new InvalidOperationException("Item not present in combo box");
                }
                m_imageComboBoxEditBaseline.SelectedItem = item;
            }
        }

        public ColorMode ColorMode
        {
            get => (ColorMode)((ImageComboBoxItem)m_imageComboBoxEditBarColor.SelectedItem).Value;
            set
            {
                // InitializeBarColorCombo adds an item for every ColorMode value, so this lookup
                // finds nothing only when that method returned early.
                ImageComboBoxItem item = m_imageComboBoxEditBarColor.Properties.Items.GetItem(value);
                if (item == null)
                {
                    throw new InvalidOperationException("Item not present in combo box");
                }
                m_imageComboBoxEditBarColor.SelectedItem = item;
            }
        }

        public System.Drawing.Color CustomBarColor
        {
            get => m_colorPickEdit.Color;
            set
            {
                // The assignment is bracketed by SuspendRecentColors and ResumeRecentColors on the
                // same control, pausing the registration made in the constructor while code sets
                // the color; keep the two calls paired.
                CustomColorsManager.SuspendRecentColors(m_colorPickEdit);
                m_colorPickEdit.Color = value;
                CustomColorsManager.ResumeRecentColors(m_colorPickEdit);
            }
        }

        public bool ApplySlowRollCompensation
        {
            get => m_checkEditCompensation.Checked;
            set => m_checkEditCompensation.Checked = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1719:ParameterNamesShouldNotMatchMemberNames",
            MessageId = "0",
            Justification = "TimeSpan represents the data type we want to display")]
        public TimeSpan ValidityTimeout
        {
            // Converts between the control's Duration and TimeSpan; the setter lets
            // Duration.FromTimeSpan choose only among the units the control currently offers.
            get => m_durationControlValidityTimeout.Duration.ToTimeSpan();
            set
            {
                m_durationControlValidityTimeout.Duration =
                        Duration.FromTimeSpan(value, m_durationControlValidityTimeout.AvailableDurationUnits.ToArray());
            }
        }

        public bool SupportsBaseLine
        {
            get => m_supportsBaseline;
            set
            {
                // A real change updates the label and the combo together, so both stay in step
                // with the flag.
                if (m_supportsBaseline != value)
                {
                    m_supportsBaseline = value;
                    m_labelControlBaseline.Visible = m_supportsBaseline;
                    m_imageComboBoxEditBaseline.Visible = m_supportsBaseline;
                }
            }
        }

        public bool SupportsSlowRollCompensation
        {
            get => m_supportsSlowRollCompensation;
            set
            {
                if (m_supportsSlowRollCompensation != value)
                {
                    m_supportsSlowRollCompensation = value;
                    m_checkEditCompensation.Visible = m_supportsSlowRollCompensation;
                }
            }
        }

        /// <summary>
        /// Returns true when there is an error. With amplitude, phase and frequency all unchecked,
        /// the error text goes on the amplitude check box and the result is true. Checking any one
        /// of them, for example phase alone, clears that text and returns false.
        /// </summary>
        internal bool CheckErrors()
        {
            if (ShowAmplitude || ShowPhase || ShowFrequency)
            {
                m_checkEditAmplitude.ErrorText = string.Empty;
                return false;
            }

            m_checkEditAmplitude.ErrorText = Resources.PlotProperties_Dimensions_NotSelected;
            return true;
        }

        private void InitializeBaselineCombo()
        {
            // PlotPanesUtilities fills the combo first, but the Clear that follows discards those
            // items. The combo ends up holding just Off and Overlaid, captioned with their enum
            // names.
            PlotPanesUtilities.FillBaselineModeComboBox(m_imageComboBoxEditBaseline);
            m_imageComboBoxEditBaseline.Properties.Items.Clear();
            m_imageComboBoxEditBaseline.Properties.Items.Add(new ImageComboBoxItem(
                BaselineMode.Off.ToString(),
                BaselineMode.Off));
            m_imageComboBoxEditBaseline.Properties.Items.Add(new ImageComboBoxItem(
                                                                 BaselineMode.Overlaid.ToString(), BaselineMode.Overlaid));
        }

        private void InitializeBarColorCombo()
        {
            // Returns without filling when no combo exists, in which case the ColorMode lookups
            // find no item.
            if (m_imageComboBoxEditBarColor == null)
            {
                return;
            }

            m_imageComboBoxEditBarColor.Properties.Items.Clear();

            // Adds one item per ColorMode value, in the order Enum.GetValues returns. Each item is
            // captioned with the localized name and keyed by the boxed enum value that GetItem
            // later matches.
            foreach (var v in Enum.GetValues(typeof(ColorMode)))
            {
                m_imageComboBoxEditBarColor.Properties.Items.Add(
                    new ImageComboBoxItem(((ColorMode)v).ToLocalizedString(),
                    v));
            }
        }

        private void SetControlsState()
        {
            // Reads ColorMode, so it needs a selected bar color item; the picker is visible only
            // for ColorMode.Custom.
            m_colorPickEdit.Visible = ColorMode == ColorMode.Custom;
        }

        #region Event callbacks

        /// <summary>
        /// Runs on each bar color selection change, so the custom color picker appears or hides
        /// right away.
        /// </summary>
        private void OnImageComboBoxEditBarColorSelectedIndexChanged(object sender, EventArgs e)
        {
            SetControlsState();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on explicit disposal, then lets the base class
            // release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
