/*
 * Hosts the bar plot's action bar: a layout control, a time navigation control and the
 * Compensation and Baseline toggle buttons. The constructor builds the controls, and Initialize
 * must follow before any toggle is used, because the handlers dereference ActionBarViewModel.
 * Initialize binds the plot and view model, pushes model state into the buttons and subscribes to
 * plot model events. Each of those events re-runs ApplyModelToView, while button toggles flow back
 * into the view model through ExecuteTask. Dispose detaches the model events again.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria; 
using ch.AlraBex.Lantaria.Logging; 
using ch.AlraBex.Lantaria.Client.Plot.Properties; 
using ch.AlraBex.Lantaria.Client.Plot;
using System.Drawing;
using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
using AutoSizeMode = System.Windows.Forms.AutoSizeMode;
using Control = System.Windows.Forms.Control;
using UserControl = System.Windows.Forms.UserControl;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public partial class BarPlotActionBar : CalculatedSizeActionBar
	{
		private readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);

		public BarPlotActionBar()
		{
			InitializeComponent();

			// Set here because the designer leaves ParentControl null on both controls.
			m_layoutControl.ParentControl = this;
			m_plotLayoutNavigationControl.ParentControl = this;
			m_plotTimeNavigationControl.PreviousDataToolTip = Resources.PlotTimeNavigationControl_DisplayPreviousValues;
            m_plotTimeNavigationControl.NextDataToolTip = Resources.PlotTimeNavigationControl_DisplayNextValues;
		}
		public BarPlotActionBarViewModel ActionBarViewModel { get; set; }

		/// <summary>
		/// The view model must not be null, since its PlotTimeNavigationControlViewModel is read
		/// straight away. Model events are subscribed only when PlotModel is not null.
		/// </summary>
		internal void Initialize(BarPlot barPlot, BarPlotActionBarViewModel barPlotActionBarViewModel)
		{
			m_layoutControl.Plot = barPlot;
			m_plotLayoutNavigationControl.Plot = barPlot;
			ActionBarViewModel = barPlotActionBarViewModel;
			m_plotTimeNavigationControl.ViewModel = ActionBarViewModel.PlotTimeNavigationControlViewModel;
            m_plotTimeNavigationControl.ViewModel.InterpolateDataItems = true;
            ApplyModelToView();
			SubscribePlotModelEvents();
		}

		private void ApplyModelToView()
		{
			// Runs through BeginInvokeInMainThread, so the buttons may update after this method
			// returns.
			this.BeginInvokeInMainThread(() =>
			{
				// The Compensation button is always hidden, though its checked state is still kept
				// in sync below.
				m_checkButtonCompensation.Visible = false;
				m_checkButtonBaseline.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;

				// The handler is detached while Checked is set from the model, so the sync does
				// not count as a user toggle and write the value back to the view model.
				m_checkButtonCompensation.CheckedChanged -= OnCheckButtonCompensationCheckChanged;
				m_checkButtonCompensation.Checked = ActionBarViewModel.PlotModel.ApplySlowRollCompensation;
				m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;
			
				m_checkButtonBaseline.CheckedChanged -= OnCheckButtonBaselineCheckedChanged;
				// Checked only when baseline is supported and the mode is not Off. For example,
				// SupportsBaseline false with mode Overlaid gives unchecked.
				m_checkButtonBaseline.Checked = ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off && ActionBarViewModel.PlotModel.SupportsBaseline;
				m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
			});
		}

		private void SubscribePlotModelEvents()
		{
			if (ActionBarViewModel.PlotModel == null) return;
			ActionBarViewModel.PlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
			ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged += OnPlotModelApplySlowRollCompensationChanged;
			ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelSupportsAnalysisParametersChanged;
			ActionBarViewModel.PlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
		}

		private void UnsubscribePlotModelEvents()
		{
			// Null-conditional because Dispose can run when Initialize was never called and
			// ActionBarViewModel is still null.
			if (ActionBarViewModel?.PlotModel == null) return;
			ActionBarViewModel.PlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
			ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged -= OnPlotModelApplySlowRollCompensationChanged;
			ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelSupportsAnalysisParametersChanged;
			ActionBarViewModel.PlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
		}

		private void OnBarPlotActionBarSizeChanged(object sender, EventArgs e)
		{
			// ChangeSizeOfContainer does nothing until the table has a handle, or while a resize
			// it started is still running.
			ChangeSizeOfContainer(this, m_tableLayoutSpliter);
		}

		private void OnCheckButtonBaselineCheckedChanged(object sender, EventArgs e)
		{
			UserActionLogger.Log("BarPlotActionBar", "CheckButtonBaseline.Checked changed: Checked= {0}", m_checkButtonBaseline.Checked);
			this.ExecuteTask(() =>
			{
				// Checked maps to Overlaid and unchecked to Off. No other baseline mode is set
				// from here.
				ActionBarViewModel.SetBaselineMode(m_checkButtonBaseline.Checked ? BaselineMode.Overlaid : BaselineMode.Off);
			}, _logger, "Set BaselineMode");
		}

		private void OnCheckButtonCompensationCheckChanged(object sender, EventArgs e)
		{
			UserActionLogger.Log("BarPlotActionBar", "CheckButtonCompensation.Checked changed: Checked= {0}", m_checkButtonCompensation.Checked);
			this.ExecuteTask(() =>
			{
				ActionBarViewModel.ApplySlowRollCompensation(m_checkButtonCompensation.Checked);
			}, _logger, "Set ApplySlowRollCompensation");
		}

		/// <summary>
		/// Every plot model event resyncs both buttons in full rather than only the changed value.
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

		private void OnFlowLayoutBarPlotSizeChanged(object sender, EventArgs e)
		{
			// Resizing the bar to the flow panel raises this control's SizeChanged, which in turn
			// resizes the table through OnBarPlotActionBarSizeChanged.
			Size = new Size(m_flowLayoutBarPlot.Width, m_flowLayoutBarPlot.Height);
		}

		protected override void Dispose(bool disposing)
		{
			// Runs whatever the disposing flag is, so the plot model keeps no handlers pointing at
			// this control.
			UnsubscribePlotModelEvents();
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
