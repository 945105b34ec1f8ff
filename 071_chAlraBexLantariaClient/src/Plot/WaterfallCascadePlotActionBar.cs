/*
 * DevExpress user control for the waterfall/cascade plot's action bar, holding axis dimension
 * selectors, a layout matrix, a navigation control and a Projections check button. The constructor
 * links the child controls to this control, and Initialize must then be called to give them the
 * plot, store the view model, copy the model state into the button and subscribe to
 * ProjectionsVisibleChanged. Checking the button sets ProjectionsVisible through the view model,
 * and model changes flow back to the button through ApplyModelToView. Dispose removes the model
 * subscription.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// The <see cref="WaterfallCascadePlotActionBar"/> is a view for the control bar to be displayed in conjuntion with
    /// the <see cref="WaterfallCascadePlot"/> view.
    /// </summary>
    public partial class WaterfallCascadePlotActionBar : XtraUserControl
    {
        #region private fields

        /// <summary>
        /// Passed to ExecuteTask so that a failing view model call is reported under this control's
        /// logger.
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger();
        #endregion // private fields

        #region public properties
        /// <summary>
        /// Normally set by Initialize; assigning it directly skips the initial button sync and the
        /// model event subscription that Initialize performs.
        /// </summary>
        public WaterfallCascadePlotActionBarViewModel ActionBarViewModel { get; set; }
        #endregion // public properties

        #region constructors

        public WaterfallCascadePlotActionBar()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the designer code sets ParentControl to
            // null on each of these children.
            m_dimensionTypeControlX.ParentControl = this;
            m_dimensionTypeControlZ.ParentControl = this;
            m_layoutMatrixControl.ParentControl = this;
            m_plotLayoutNavigationControl.ParentControl = this;
        }

        #endregion // constructors

        #region public methods

        /// <summary>
        /// Initializes the <see cref="WaterfallCascadePlotActionBar"/> with the given <see cref="WaterfallCascadePlot"/>.
        /// </summary>
        /// <remarks>Calling this method implicitly also initializes the control.</remarks>
        public void Initialize(WaterfallCascadePlot waterfallCascadePlot, WaterfallCascadePlotActionBarViewModel waterfallCascadePlotActionBarViewModel)
        {
            // The same plot goes to all four child controls, so they all work on the plot this
            // action bar belongs to.
            m_layoutMatrixControl.Plot = waterfallCascadePlot;
            m_dimensionTypeControlX.Plot = waterfallCascadePlot;
            m_dimensionTypeControlZ.Plot = waterfallCascadePlot;
            m_plotLayoutNavigationControl.Plot = waterfallCascadePlot;
            // The view model is stored before ApplyModelToView and RegisterPlotModelEvents run,
            // because both read ActionBarViewModel.
            ActionBarViewModel = waterfallCascadePlotActionBarViewModel;
            // The queued update reads ActionBarViewModel.PlotModel.ProjectionsVisible, so the view
            // model needs a plot model by the time that work runs.
            ApplyModelToView();
            RegisterPlotModelEvents();
        }
        #endregion // public methods

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true; UnregisterPlotModelEvents tolerates a null
            // view model, which covers a control disposed before Initialize.
            UnregisterPlotModelEvents();
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }
        #endregion // protected methods

        #region private methods

        private void RegisterPlotModelEvents()
        {
            // Only PlotModel is null-checked here; ActionBarViewModel itself is dereferenced
            // directly, so it must already be set.
            if (ActionBarViewModel.PlotModel == null)
            {
                return;
            }
            ActionBarViewModel.PlotModel.ProjectionsVisibleChanged += OnPlotModelProjectionsVisibleChanged;
        }

        private void UnregisterPlotModelEvents()
        {
            if (ActionBarViewModel?.PlotModel == null)
            {
                return;
            }
            ActionBarViewModel.PlotModel.ProjectionsVisibleChanged -= OnPlotModelProjectionsVisibleChanged;
        }

        private void ApplyModelToView()
        {
            this.BeginInvokeInMainThread(() =>
            {
                // The handler is detached while Checked is set, so this programmatic change
                // neither logs a user action nor writes the same value back to the model.
                m_checkButtonProjections.CheckedChanged -= OnCheckButtonProjectionsCheckedChanged;
                m_checkButtonProjections.Checked = ActionBarViewModel.PlotModel.ProjectionsVisible;
                m_checkButtonProjections.CheckedChanged += OnCheckButtonProjectionsCheckedChanged;
            });
        }        

        #endregion // private methods

        #region event handlers

        private void OnCheckButtonProjectionsCheckedChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log("Projections visible", "ProjectionsVisible changed", m_checkButtonProjections.Checked);
            // Logs the user action, then passes the checked state to the view model. If the model
            // then raises ProjectionsVisibleChanged, ApplyModelToView rewrites the button with
            // this handler detached, so no loop arises.
            this.ExecuteTask(() => { ActionBarViewModel.SetProjectionsVisible(m_checkButtonProjections.Checked); }, _logger, "Set projections visible");
        }

        private void OnPlotModelProjectionsVisibleChanged(WaterfallCascadePlotModel sender, EventArgs args)
        {
            ApplyModelToView();
        }
        /// <summary>
        /// Keeps this control's size equal to the flow panel's, so the bar follows the panel as its
        /// autosizing children grow or shrink.
        /// </summary>
        private void OnFlowLayoutWaterfallCascadePlotSizeChanged(object sender, EventArgs e) => base.Size = new System.Drawing.Size(m_flowLayoutWaterfallCascadePlot.Width, m_flowLayoutWaterfallCascadePlot.Height);

        #endregion // event handlers
    }
}
