namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria.Controls;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// Pane containing controls for Spider plot properties.
    /// </summary>
    public partial class SpiderPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        #region Readonly Fields

        /// <summary>
        /// Represents the maximum value in seconds (600s) of the 
        /// <see cref="ValidityTimeout" />.
        /// This value is included within the validity.
        /// </summary>
        private readonly TimeSpan m_validityTimeoutIncludedMaxValue =
            TimeSpan.FromSeconds(600.0);

        /// <summary>
        /// Represents the minimum value in  seconds (1s) of the 
        /// <see cref="ValidityTimeout" />.
        /// This value is included within the validity.
        /// </summary>
        private readonly TimeSpan m_validityTimeoutIncludedMinValue =
            TimeSpan.FromSeconds(1.0);

        #endregion Readonly Fields

        #region Fields

        /// <summary>
        /// Associated controller.
        /// </summary>
        private readonly SpiderPlotGeneralPropertiesController m_controller;

        /// <summary>
        /// Indicates whether the pane supports slow roll compensation. See
        /// <see cref="SupportsSlowRollCompensation" />
        /// </summary>
        private bool m_supportsSlowRollCompensation = true;

        /// <summary>
        /// Indicates whether the pane supports baseline. See <see cref="SupportsBaseLine" />
        /// </summary>
        private bool m_supportsBaseline = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private LabelControl m_labelControlValidityTimeout;

        private LabelControl m_labelControlBaseline;

        private CheckEdit m_checkEditShowLabels;

        private CheckEdit m_checkEditCompensation;

        private TableLayoutPanel m_tableLayoutPanelUpper;

        private TableLayoutPanel m_tableLayoutPanelLower;

        private TableLayoutPanel m_tableLayoutPanelMain;

        private DurationControl m_durationControlValidityTimeout;

        private ImageComboBoxEdit m_imageComboBoxEditBaseline;

        private CheckEdit m_checkEditShowAxisTitles;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds the designer controls first, since the baseline combo and duration units are
        /// filled on controls created by InitializeComponent.
        /// </summary>
        private SpiderPlotGeneralPropertiesPane()
        {
            this.InitializeComponent();
            this.InitializeBaselineCombo();
            this.InitializeAvailableDurationUnits();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpiderPlotGeneralPropertiesPane" />
        /// class.
        /// </summary>
        /// <param name="spiderPlot">view used with the pane.</param>
        public SpiderPlotGeneralPropertiesPane(SpiderPlot spiderPlot)
            : this() =>
            m_controller = new SpiderPlotGeneralPropertiesController(spiderPlot, this);

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Associated controller.
        /// </summary>
        /// <value><see cref="IPlotPropertiesController" />  instance.</value>
        public override IPlotPropertiesController Controller => m_controller;

        /// <summary>
        /// Get/Set whether to show labels.
        /// </summary>
        public bool ShowLabels
        {
            get => m_checkEditShowLabels.Checked;
            set => m_checkEditShowLabels.Checked = value;
        }

        /// <summary>
        /// Get/Set whether to show axis titles.
        /// </summary>
        public bool ShowAxisTitles
        {
            get => m_checkEditShowAxisTitles.Checked;
            set => m_checkEditShowAxisTitles.Checked = value;
        }

        /// <summary>
        /// Baseline combo.
        /// </summary>
        public BaselineMode BaselineMode
        {
            // The cast assumes an item is selected and its Value is a BaselineMode; with no
            // selection or an item from elsewhere the getter throws instead of returning a
            // default.
            get => ((BaselineMode)((ComboBoxItem)m_imageComboBoxEditBaseline.SelectedItem).Value);
            set
            {
                // Looks the item up by its Value, so only modes added in InitializeBaselineCombo
                // can be set; any other BaselineMode yields null here.
                ImageComboBoxItem comboboxItem = m_imageComboBoxEditBaseline.Properties.Items.GetItem(value);

                if (comboboxItem == null)
                {
                    // Rejecting an unknown mode keeps the combo from silently holding a stale
                    // selection that no longer matches what the caller asked for.
                    throw new InvalidOperationException();
                }

                m_imageComboBoxEditBaseline.SelectedItem = comboboxItem;
            }
        }

        /// <summary>
        /// ApplySlowRollCompensation edit.
        /// </summary>
        public bool ApplySlowRollCompensation
        {
            get => m_checkEditCompensation.Checked;
            set => m_checkEditCompensation.Checked = value;
        }


        /// <summary>
        /// Get/Set validity timeout
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TimeSpan ValidityTimeout
        {
            // Reads back through the control's Duration, so the result reflects the unit
            // conversion made when the value was set rather than the raw TimeSpan passed in.
            get => m_durationControlValidityTimeout.Duration.ToTimeSpan();
            set
            {
                // The value is converted using only the units the control offers, so a TimeSpan is
                // expressed in one of those units; the 1s to 600s limits held in the readonly
                // fields are not applied on this path.
                m_durationControlValidityTimeout.Duration = ch.AlraBex.Lantaria.Duration.FromTimeSpan(value,
                                                                                 m_durationControlValidityTimeout.
                                                                                     AvailableDurationUnits.ToArray());
            }
        }

        /// <summary>
        /// Get/Set whether the pane support baseline.
        /// </summary>
        public bool SupportsBaseLine
        {
            get => m_supportsBaseline;
            set
            {
                // Visibility is touched only on a real change, so repeated assignments of the same
                // value do no layout work; the field starts true, matching controls that start
                // visible.
                if (m_supportsBaseline != value)
                {
                    m_supportsBaseline = value;
                    m_labelControlBaseline.Visible = m_supportsBaseline;
                    m_imageComboBoxEditBaseline.Visible = m_supportsBaseline;
                }
            }
        }

        /// <summary>
        /// Get/Set whether the pane supports slow roll compensation; when false the compensation
        /// check box is hidden but its Checked value is kept and still readable.
        /// </summary>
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

        #endregion Properties

        #region Methods

        /// <summary>
        /// Always reports no errors, so validation never blocks on this pane.
        /// </summary>
        internal bool CheckErrors() => false;

        /// <summary>
        /// Initializes the baseline combo.
        /// </summary>
        private void InitializeBaselineCombo()
        {
            PlotPanesUtilities.FillBaselineModeComboBox(m_imageComboBoxEditBaseline);
            // The fill call above is undone here: the list is cleared and rebuilt with only None
            // and Periodic, so this pane offers exactly those two modes whatever the shared helper
            // adds.
            m_imageComboBoxEditBaseline.Properties.Items.Clear();
            m_imageComboBoxEditBaseline.Properties.Items.Add(new ImageComboBoxItem(BaselineMode.Off.ToString(), BaselineMode.Off));
            m_imageComboBoxEditBaseline.Properties.Items.Add(new ImageComboBoxItem(BaselineMode.Overlaid.ToString(),
                                                                                   BaselineMode.Overlaid));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is created by the designer only when the form needs it, so it may be null
            // here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Methods
    }
}
