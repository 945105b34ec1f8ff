/*
 * Wraps a designer-built row of two checkboxes as bool properties, so the controller created in
 * the plot-taking constructor can read and set trend display and slow-roll compensation through
 * the pane rather than through the controls. The compensation checkbox is shown only while
 * SupportsSlowRollCompensation is true.
 */
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class CorrelationPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        #region Private Fields

        private readonly CorrelationPlotGeneralPropertiesController m_controller;

        #endregion Private Fields

        #region Properties

        public override IPlotPropertiesController Controller
        {
            get { return m_controller; }
        }

        public bool ShowTrends
        {
            set
            {
                m_checkEditShowTrends.Checked = value;
            }
            get
            {
                return m_checkEditShowTrends.Checked;
            }
        }

        /// <summary>
        /// Reads and writes the checkbox even while it is hidden, so a value set before support is
        /// enabled is kept and shown once the checkbox becomes visible.
        /// </summary>
        public bool ApplySlowRollCompensation
        {
            set
            {
                m_checkEditCompensation.Checked = value;
            }
            get
            {
                return m_checkEditCompensation.Checked;
            }
        }

        public bool SupportsSlowRollCompensation
        {
            get
            {
                return m_supportsSlowRollCompensation;
            }
            set
            {
                if (m_supportsSlowRollCompensation != value)
                {
                    m_supportsSlowRollCompensation = value;
                    // Only a change toggles the checkbox; the backing field starts false, as the
                    // designer hides the checkbox.
                    this.m_checkEditCompensation.Visible = m_supportsSlowRollCompensation;
                }
            }
        }

        private bool m_supportsSlowRollCompensation = false;

        #endregion Properties

        #region Constructors

        public CorrelationPlotGeneralPropertiesPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the controller receives a pane
        /// whose checkboxes already exist; the parameterless constructor leaves m_controller null.
        /// </summary>
        public CorrelationPlotGeneralPropertiesPane(CorrelationPlot correlationPlot) : this()
        {
            m_controller = new CorrelationPlotGeneralPropertiesController(correlationPlot, this);
        }

        #endregion Constructors
    }
}
