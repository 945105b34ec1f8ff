/*
 * Keeps a spider plot's action bar in step with its plot model. The compensation and baseline
 * check buttons send user toggles to the view model through ExecuteTask. Plot model change events
 * call ApplyModelToView, which rebuilds button visibility and checked state on the main thread.
 * Initialize must run after construction and before any toggle, because the handlers read
 * ActionBarViewModel; the designer Dispose unsubscribes from the model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public partial class SpiderPlotActionBar : CalculatedSizeActionBar
	{
	    private ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("SpiderPlotActionBar");

		private SpiderPlotActionBarViewModel ActionBarViewModel { get; set; }

		public SpiderPlotActionBar()
		{
			InitializeComponent();
			// The layout navigation control gets this bar as its parent before any plot is bound.
			m_plotLayoutNavigationControl.ParentControl = this;
            m_plotTimeNavigationControl.PreviousDataToolTip = Resources.PlotTimeNavigationControl_DisplayPreviousValues;
            m_plotTimeNavigationControl.NextDataToolTip = Resources.PlotTimeNavigationControl_DisplayNextValues;
		}

		/// <summary>
		/// A null view model throws at the next-but-one line, before anything is subscribed; the
		/// view is filled once before model events are hooked.
		/// </summary>
		internal void Initialize(SpiderPlot spiderPlot, SpiderPlotActionBarViewModel spiderPlotActionBarViewModel)
		{
			m_plotLayoutNavigationControl.Plot = spiderPlot;
			ActionBarViewModel = spiderPlotActionBarViewModel;
			m_plotTimeNavigationControl.ViewModel = ActionBarViewModel.PlotTimeNavigationControlViewModel;
			m_plotTimeNavigationControl.ViewModel.InterpolateDataItems = true;
			ApplyModelToView();
			SubscribePlotModelEvents();			
		}

		private void ApplyModelToView()
		{
			// The update is handed to BeginInvokeInMainThread, so model events raised off the UI
			// thread can call this method.
			this.BeginInvokeInMainThread(delegate
			{
				m_checkButtonCompensation.Visible = ActionBarViewModel.PlotModel.SupportsAnalysisParameters;

				m_checkButtonBaseline.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;

				// The handler is detached while Checked is set from the model, so this
				// programmatic change is not logged as a user action or sent back to the view
				// model, which would raise the model event again.
				m_checkButtonCompensation.CheckedChanged -= OnCheckButtonCompensationCheckChanged;
				m_checkButtonCompensation.Checked = ActionBarViewModel.PlotModel.ApplySlowRollCompensation;
				m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;

				m_checkButtonBaseline.CheckedChanged -= OnCheckButtonBaselineCheckedChanged;
				// The box is checked only when a baseline is both supported and not Off; for
				// example, Overlaid with SupportsBaseline false shows unchecked.
				m_checkButtonBaseline.Checked = ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off && ActionBarViewModel.PlotModel.SupportsBaseline;
				m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
			});
		}

        private void SubscribePlotModelEvents()
		{
			// With no plot model, nothing is subscribed and only user toggles reach the view
			// model.
			if (ActionBarViewModel.PlotModel == null)
			{
				return;
			}

			ActionBarViewModel.PlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
			ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged += OnPlotModelApplySlowRollCompensationChanged;
			ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelSupportsAnalysisParametersChanged;
			ActionBarViewModel.PlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
		}

		private void UnsubscribePlotModelEvents()
		{
			// The null-conditional lets Dispose run even when Initialize was never called.
			if (ActionBarViewModel?.PlotModel == null)
			{
				return;
			}

			ActionBarViewModel.PlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
			ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged -= OnPlotModelApplySlowRollCompensationChanged;
			ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelSupportsAnalysisParametersChanged;
			ActionBarViewModel.PlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
		}

		private void SetBaselineMode(BaselineMode baselineMode)
		{
		    this.ExecuteTask(delegate {
				ActionBarViewModel.SetBaselineMode(baselineMode);
		    }, _logger);
		}

		#region Event Handler

		private void OnSpiderPlotActionBarSizeChanged(object sender, EventArgs e)
		{
			ChangeSizeOfContainer(this, m_tableLayoutPanel);
		}

		private void OnCheckButtonBaselineCheckedChanged(object sender, EventArgs e)
		{
			UserActionLogger.Log(nameof(SpiderPlotActionBar), "The 'Enable Baseline' button was changed to '{0}'.", m_checkButtonBaseline.Checked);
			// Checked maps to Overlaid and unchecked to Off, so no other baseline mode is ever
			// chosen from this button.
			SetBaselineMode(m_checkButtonBaseline.Checked ? BaselineMode.Overlaid : BaselineMode.Off);
		}

		private void OnCheckButtonCompensationCheckChanged(object sender, EventArgs e)
		{
			UserActionLogger.Log(nameof(SpiderPlotActionBar), "The 'Slow Roll Compensation' button was changed to '{0}'.", m_checkButtonCompensation.Checked);

		    this.ExecuteTask(delegate {
				ActionBarViewModel.ApplySlowRollCompensation(m_checkButtonCompensation.Checked);
		    }, _logger);
		}

		/// <summary>
		/// The four model events all trigger the same full refresh, so any one of them also resyncs
		/// the other button.
		/// </summary>
		private void OnPlotModelBaselineModeChanged(object sender, EventArgs eventArgs)
		{
			ApplyModelToView();
		}

		private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs)
		{
			ApplyModelToView();
		}

		private void OnPlotModelApplySlowRollCompensationChanged(object sender, EventArgs args)
		{
			ApplyModelToView();
		}

		private void OnPlotModelSupportsAnalysisParametersChanged(object sender, EventArgs e)
		{
			ApplyModelToView();
		}

		private void OnFlowLayoutSpiderPlotSizeChanged(object sender, EventArgs e)
		{
			// The bar takes the size of the button panel, which grows or shrinks as buttons are
			// shown or hidden.
			Size = new Size(m_flowLayoutSpiderPlot.Width, m_flowLayoutSpiderPlot.Height);
		}
		#endregion // End of Event Handler 
    }
}
