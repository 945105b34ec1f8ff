/*
 * Shows a page counter with previous and next buttons for a Plot and keeps it in step with that
 * plot's paging state. Assigning Plot moves the LayoutModified subscription from the old plot to
 * the new one and redraws the counter. Each later LayoutModified redraws it again. A button click
 * logs the user action and then passes a one-page step to ParentControl.ExecuteTask, so both Plot
 * and ParentControl must be set before the buttons are used.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.Threading;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public partial class PlotLayoutNavigationControl : XtraUserControl
    {
        #region Members

        /// <summary>
        /// Plot whose pages are shown; while it is null, UpdateGui leaves the controls as they are.
        /// </summary>
        private Plot m_plot;

        #endregion

        #region Constructors

        public PlotLayoutNavigationControl()
        {
            InitializeComponent();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets the current chart control
        /// </summary>
        /// <value>The current chart control.</value>
        [Browsable(false)]
        public Plot Plot
        {
            get { return m_plot; }
            // Order matters: UnregisterPlotEvents reads m_plot, so it runs before the field is
            // replaced, and the new plot is subscribed only afterwards; assigning the same
            // instance returns early, so no second handler is added.
            set
            {
                // To avoid performance penalty
                if (value == m_plot)
                {
                    return;
                }

                if (m_plot != null)
                {
                    UnregisterPlotEvents();
                }

                m_plot = value;

                UpdateGui();

                if (m_plot != null)
                {
                    RegisterPlotEvents();
                }
            }
        }

        /// <summary>
        /// The click handlers call ExecuteTask on this value without checking it for null.
        /// </summary>
        [Browsable(false)]
        public XtraUserControl ParentControl { get; set; }

        #endregion //Public Properties

        #region Private Methods


        /// <summary>
        /// No handler is attached in the designer or while the plot's PlotViewModel has no
        /// PlotModel; UnregisterPlotEvents uses the same guard.
        /// </summary>
        private void RegisterPlotEvents()
        {
            if (m_plot == null || m_plot.PlotViewModel.PlotModel == null || DesignMode)
            {
                return;
            }

            m_plot.LayoutModified += OnChartPageLayoutModified;
        }

        private void UnregisterPlotEvents()
        {
            if (m_plot == null || m_plot.PlotViewModel.PlotModel == null || DesignMode)
            {
                return;
            }

            m_plot.LayoutModified -= OnChartPageLayoutModified;
        }

        /// <summary>
        /// Previous is enabled only above page 1, Next only below PageCount, and all three controls
        /// are hidden unless there are at least two pages. For example, page 3 of 3 shows "&lt;"
        /// enabled and "&gt;" disabled, while a single page hides everything.
        /// </summary>
        private void UpdateGui()
        {
            if (m_plot == null)
            {
                return;
            }

            Action action = () =>
            {
                m_labelControlPage.Text = string.Format(Resources.PlotLayoutNavigationPage,
                    m_plot.CurrentPage, m_plot.PageCount);

                m_simpleButtonPrevious.Enabled = m_plot.CurrentPage > 1;
                m_simpleButtonNext.Enabled = m_plot.CurrentPage < m_plot.PageCount;

                var useNavigation = m_plot.PageCount > 1;

                m_labelControlPage.Visible = useNavigation;
                m_simpleButtonPrevious.Visible = useNavigation;
                m_simpleButtonNext.Visible = useNavigation;
            };
            // The control changes are handed to BeginInvokeInMainThread rather than set directly
            // here.
            this.BeginInvokeInMainThread(action);
        }

        /// <summary>
        /// Clamped at page 1: a click on page 1 leaves CurrentPage unchanged.
        /// </summary>
        private void GoToPreviousPage()
        {
            if (m_plot.CurrentPage > 1)
            {
                this.m_plot.CurrentPage--;
            }
        }

        /// <summary>
        /// Clamped at PageCount: on page 4 of 4 nothing changes.
        /// </summary>
        private void GoToNextPage()
        {
            if (m_plot.CurrentPage < m_plot.PageCount)
            {
                this.m_plot.CurrentPage++;
            }
        }

        #endregion //Private Methods

        #region Event Handlers

        private void OnSimpleButtonPreviousClick(object sender, EventArgs e)
        {
            // Reads m_plot.Name, so a click with no Plot assigned throws here before any task is
            // started.
            UserActionLogger.Log(nameof(PlotLayoutNavigationControl), nameof(OnSimpleButtonPreviousClick), m_plot.Name);

            ParentControl.ExecuteTask(GoToPreviousPage, _logger, nameof(GoToPreviousPage));
        }

        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(PlotLayoutNavigationControl));

        private void OnSimpleButtonNextClick(object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(PlotLayoutNavigationControl), nameof(OnSimpleButtonNextClick), m_plot.Name);

            ParentControl.ExecuteTask(GoToNextPage, _logger, nameof(GoToNextPage));
        }

        private void OnChartPageLayoutModified(object sender, EventArgs eventArgs)
        {
            UpdateGui();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Detaches from the plot before the components and the base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnregisterPlotEvents();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
