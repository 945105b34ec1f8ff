/*
 * Keeps a polar plot's action bar and its plot model in step in both directions. Initialize hands
 * the plot to the child controls, stores the view model, pushes the model state into the buttons
 * and then subscribes to the model's change events, each of which re-runs ApplyModelToView. User
 * clicks on the Trends, Compensation and Baseline buttons are logged and forwarded to the view
 * model through ExecuteTask. Dispose calls UnsubscribePlotModelEvents, which detaches the same
 * handlers from the same model.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public partial class PolarPlotActionBar : XtraUserControl
	{
		/// <summary>
		/// Passed to every ExecuteTask call so that failed view-model calls are reported under the
		/// plot category.
		/// </summary>
		private readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.Plot");

		/// <summary>
		/// Set by Initialize; ApplyModelToView and the click handlers read it and its PlotModel
		/// without null checks, so they rely on Initialize having run first.
		/// </summary>
		public PolarPlotActionBarViewModel ActionBarViewModel { get; set; }

		public PolarPlotActionBar()
		{
			InitializeComponent();

			// The designer leaves ParentControl null on these children, so it is set here, after
			// InitializeComponent has created them.
			m_dimensionTypeControlX.ParentControl = this;
			m_layoutControl.ParentControl = this;
			m_plotLayoutNavigationControl.ParentControl = this;
		}

		/// <summary>
		/// The buttons are filled from the model before the events are subscribed. Each call
		/// subscribes the handlers again, so a second call on the same model makes every model
		/// event refresh the view twice.
		/// </summary>
		internal void Initialize(PolarPlot polarPlot, PolarPlotActionBarViewModel polarPlotActionBarViewModel)
		{
			m_layoutControl.Plot = polarPlot;
			m_dimensionTypeControlX.Plot = polarPlot;
			m_plotLayoutNavigationControl.Plot = polarPlot;
			ActionBarViewModel = polarPlotActionBarViewModel;

			ApplyModelToView();
			SubscribePlotModelEvents();
		}

		private void ApplyModelToView()
		{
			// All the reads of the plot model happen inside the delegate, so the buttons reflect
			// the model's state at the moment the delegate executes.
			this.BeginInvokeInMainThread(() =>
			{
				m_checkButtonCompensation.Visible = ActionBarViewModel.PlotModel.SupportsAnalysisParameters;
				m_checkButtonBaseline.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;

				// Each handler is detached while Checked is set from the model. Otherwise
				// mirroring the model would raise the click handler, log a user action that never
				// happened and send the same value back to the view model.
				m_checkButtonTrends.CheckedChanged -= OnCheckButtonTrendsCheckedChanged;
				m_checkButtonTrends.Checked = ActionBarViewModel.PlotModel.TrendsVisible;
				m_checkButtonTrends.CheckedChanged += OnCheckButtonTrendsCheckedChanged;

				m_checkButtonCompensation.CheckedChanged -= OnCheckButtonCompensationCheckChanged;
				m_checkButtonCompensation.Checked = ActionBarViewModel.PlotModel.ApplySlowRollCompensation;
				m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;

				m_checkButtonBaseline.CheckedChanged -= OnCheckButtonBaselineCheckedChanged;
				m_checkButtonBaseline.Checked = (ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off && ActionBarViewModel.PlotModel.SupportsBaseline);
				m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;

				// The tooltip shows only the first message, and only in Overlaid mode when not
				// everything can be grouped; in every other case it is cleared.
				if ((ActionBarViewModel.PlotModel.DisplayMode == PlotDisplayMode.Overlaid) && !ActionBarViewModel.PlotModel.CanGroupAll(out var errorMessages))
				{
					m_layoutControl.GroupingComboBoxInfoToolTip = errorMessages.First();
				}
				else
				{
					m_layoutControl.GroupingComboBoxInfoToolTip = string.Empty;
				}
			});
		}

		/// <summary>
		/// With a null PlotModel nothing is subscribed, and the view then only updates through
		/// Initialize.
		/// </summary>
		private void SubscribePlotModelEvents()
		{
			var plotModel = ActionBarViewModel.PlotModel;
			if (plotModel == null)
			{
				return;
			}

			plotModel.TrendsVisibleChanged += OnPlotModelTrendsVisibleChanged;
			plotModel.ApplySlowRollCompensationChanged += OnPlotModelApplySlowRollCompensationChanged;
			plotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
			plotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
			plotModel.DisplayModeChanged += OnPlotModelDisplayModeChanged;
			// SupportsAnalysisParametersChanged reuses the display-mode handler; this works
			// because every model handler does the same full refresh.
			plotModel.SupportsAnalysisParametersChanged += OnPlotModelDisplayModeChanged;
			// All nine overlaid add and remove events, three per grouping kind, feed three
			// handlers. This lets the grouping tooltip follow changes to overlaid elements.
			plotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
			plotModel.OverlaidOnePerCurveAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
			plotModel.OverlaidSingleAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
			plotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
			plotModel.OverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
			plotModel.OverlaidSingleAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
			plotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			plotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			plotModel.AllOverlaidSingleAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
		}

		private void UnsubscribePlotModelEvents()
		{
			// The null-conditional lets Dispose run safely on a bar that never received a view
			// model.
			var plotModel = ActionBarViewModel?.PlotModel;
			if (plotModel == null)
			{
				return;
			}

			plotModel.TrendsVisibleChanged -= OnPlotModelTrendsVisibleChanged;
			plotModel.ApplySlowRollCompensationChanged -= OnPlotModelApplySlowRollCompensationChanged;
			plotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
			plotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
			plotModel.DisplayModeChanged -= OnPlotModelDisplayModeChanged;
			plotModel.SupportsAnalysisParametersChanged -= OnPlotModelDisplayModeChanged;
			plotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
			plotModel.OverlaidOnePerCurveAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
			plotModel.OverlaidSingleAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
			plotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
			plotModel.OverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
			plotModel.OverlaidSingleAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
			plotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			plotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			plotModel.AllOverlaidSingleAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
		}

		/// <summary>
		/// Failures are handed to ExecuteTask with the logger and a message; this method does not
		/// catch them itself.
		/// </summary>
		private void SetBaselineMode(BaselineMode baselineMode)
		{
			this.ExecuteTask(() => ActionBarViewModel.SetBaselineMode(baselineMode), _logger, "Baseline switch on failed.");
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Runs on the dimension-type control's Load event, so that control's final height is
			// known and the three buttons are matched to it.
			m_checkButtonTrends.Height = m_dimensionTypeControlX.Height;
			m_checkButtonBaseline.Height = m_dimensionTypeControlX.Height;
			m_checkButtonCompensation.Height = m_dimensionTypeControlX.Height;
		}

		private void OnCheckButtonTrendsCheckedChanged(object sender, EventArgs e)
		{
			Logging.UserActionLogger.Log("Plot", "User set Trend: {0}", m_checkButtonTrends.Checked);

			this.ExecuteTask(() => ActionBarViewModel.SetTrendsVisible(m_checkButtonTrends.Checked), _logger, "Trends switch on failed");
		}

		/// <summary>
		/// This and the other model handlers below redo the whole view rather than just one
		/// control, so any change also refreshes visibility and the tooltip.
		/// </summary>
		private void OnPlotModelTrendsVisibleChanged(Circular2DPlotModel circular2DPlotModel, EventArgs eventArgs)
		{
			ApplyModelToView();
		}

		private void OnCheckButtonCompensationCheckChanged(object sender, EventArgs e)
		{
			Logging.UserActionLogger.Log("Plot", "User set compensation filter: {0}", m_checkButtonCompensation.Checked);
			this.ExecuteTask(() => ActionBarViewModel.ApplySlowRollCompensation(m_checkButtonCompensation.Checked), _logger, "Compensation switch on failed");
		}

		private void OnCheckButtonBaselineCheckedChanged(object sender, EventArgs e)
		{
			Logging.UserActionLogger.Log("Plot", "User set show baseline: {0}", m_checkButtonBaseline.Checked);
			// When checked, a mode that is already active is left alone. Otherwise the previous
			// mode picks the new one: Off, Overlaid and Deviation all lead to Overlaid, and any
			// other value throws. Unchecking always sets Off.
			if (m_checkButtonBaseline.Checked)
			{
				if (ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off)
				{
					return;
				}

				switch (ActionBarViewModel.PlotModel.PreviousBaselineMode)
				{
					case BaselineMode.Off:
					case BaselineMode.Overlaid:
						SetBaselineMode(BaselineMode.Overlaid);
						break;
					case BaselineMode.Deviation:
						SetBaselineMode(BaselineMode.Overlaid);
						break;
					default:
						throw new NotSupportedException($"Invalid value for {nameof(ActionBarViewModel.PlotModel.PreviousBaselineMode)}: {ActionBarViewModel.PlotModel.PreviousBaselineMode}");
				}
			}
			else
			{
				SetBaselineMode(BaselineMode.Off);
			}
		}

		private void OnPlotModelApplySlowRollCompensationChanged(object sender, EventArgs args)
		{
			ApplyModelToView();
		}

		private void OnPlotModelBaselineModeChanged(object sender, EventArgs eventArgs)
		{
			ApplyModelToView();
		}

		private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs)
		{
			ApplyModelToView();
		}

		private void OnPlotModelDisplayModeChanged(object sender, EventArgs eventArgs)
		{
			ApplyModelToView();
		}

		private void OnPlotModelOverlaidAxisSystemElementsRemoved(object sender, AxisSystemElementsRemovedEventArgs axisSystemElementsRemovedEventArgs)
		{
			ApplyModelToView();
		}

		private void OnPlotModelOverlaidAxisSystemElementsAdded(object sender, AxisSystemElementsAddedEventArgs axisSystemElementsAddedEventArgs)
		{
			ApplyModelToView();
		}

		private void OnPlotModelAllOverlaidAxisSystemElementsRemoved(object sender, EventArgs e)
		{
			ApplyModelToView();
		}

		private void OnFlowLayoutPolarPlotSizeChanged(object sender, EventArgs e)
		{
			// The bar takes the flow panel's size. Because that panel grows and shrinks with its
			// content, hiding Compensation and Baseline narrows the whole action bar.
			Size = new System.Drawing.Size(m_flowLayoutPolarPlot.Width, m_flowLayoutPolarPlot.Height);
		}
	}
}
