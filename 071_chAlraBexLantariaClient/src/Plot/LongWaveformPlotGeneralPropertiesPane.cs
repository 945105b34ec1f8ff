/*
 * Wraps a designer-built layout whose show-points checkbox is exposed as ShowPoints to the
 * controller created in the plot-taking constructor, and adds a question-mark help icon whose
 * tooltip text comes from the resources.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Events;
using SystemIcons = System.Drawing.SystemIcons;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class LongWaveformPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        #region Private Fields

        private readonly LongWaveformPlotGeneralPropertiesController m_controller;

        #endregion Private Fields

        #region Properties

        public override IPlotPropertiesController Controller
        {
            get { return m_controller; }
        }

        public bool ShowPoints
        {
            set
            {
                m_checkEditShowPoints.Checked = value;
            }
            get
            {
                return m_checkEditShowPoints.Checked;
            }
        }

        #endregion Properties

        #region Constructors

        public LongWaveformPlotGeneralPropertiesPane()
        {
            InitializeComponent();
            // The system question icon's bitmap is requested at 16 by 16 so it sits inside the 20
            // by 20 label, whose minimum and maximum sizes the designer fixes at that size.
            this.m_labelControlPointsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            this.m_labelControlPointsHelpIcon.ToolTip = Properties.Resources.PlotPropertiesGeneralPane_PointsAutomaticallyRemoved;
        }

        public LongWaveformPlotGeneralPropertiesPane(LongWaveformPlot longWaveformPlot) : this()
        {
            m_controller = new LongWaveformPlotGeneralPropertiesController(longWaveformPlot, this);
        }

        #endregion Constructors

        /// <summary>
        /// Reports no errors in every case, as the pane holds no value that it checks.
        /// </summary>
        internal bool CheckErrors()
        {
            return false;
        }
    }
}
