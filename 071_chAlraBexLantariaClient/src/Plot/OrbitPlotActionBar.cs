/*
 * Hosts the toolbar above an orbit plot and keeps its toggle buttons in step with the plot model.
 * After construction, Initialize must be called: it stores the view model, hands the plot to the
 * child controls, copies model state into the buttons and only then subscribes to the model's
 * change events. Every model event leads to ApplyModelToView, which re-reads the whole model
 * rather than the single changed value. Button clicks go the other way, through ExecuteTask to the
 * view model's setters. Dispose removes the model subscriptions again.
 */
#region Namespace Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Logging;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{

	public partial class OrbitPlotActionBar : CalculatedSizeActionBar
	{
		#region Fields

		/// <summary>
		/// Passed to every ExecuteTask call so that failures of the view model setters are logged
		/// under this class.
		/// </summary>
		private readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

		#endregion

		#region Properties

		/// <summary>
		/// Holds null until Initialize assigns it, so no member that reads it may run before
		/// Initialize.
		/// </summary>
		public OrbitPlotActionBarViewModel ActionBarViewModel { get; set; } = null!;

		#endregion

		#region Constructors

		public OrbitPlotActionBar()
		{
			InitializeComponent();

			// The designer code sets ParentControl to null, so these assignments have to follow
			// InitializeComponent.
			m_dimensionTypeControlX.ParentControl = this;
			m_layoutControl.ParentControl = this;
			m_plotLayoutNavigationControl.ParentControl = this;

			m_plotTimeNavigationControl.PreviousDataToolTip = Properties.Resources.PlotTimeNavigationControl_DisplayPreviousOrbit;
			m_plotTimeNavigationControl.NextDataToolTip = Properties.Resources.PlotTimeNavigationControl_DisplayNextOrbit;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The order matters: ApplyModelToView reads ActionBarViewModel.PlotModel, so the view
		/// model is stored first. Subscribing last means the initial state is applied by this call
		/// and not by an event.
		/// </summary>
		internal void Initialize(OrbitPlot orbitPlot, OrbitPlotActionBarViewModel orbitPlotActionBarViewModel)
		{
			ActionBarViewModel = orbitPlotActionBarViewModel;

			m_layoutControl.Plot = orbitPlot;
			m_dimensionTypeControlX.Plot = orbitPlot;
			m_plotLayoutNavigationControl.Plot = orbitPlot;
			// The time navigation control gets its own sub view model instead of the plot.
			m_plotTimeNavigationControl.ViewModel = orbitPlotActionBarViewModel.PlotTimeNavigationControlViewModel;

			ApplyModelToView();

			SubscribePlotModelEvents();
		}

		protected override void Dispose(bool disposing)
		{
			// Runs on both the disposing and finalizer paths, and tolerates a missing view model,
			// so disposing a bar that was never initialized does not throw.
			UnsubscribePlotModelEvents();

			if (disposing)
			{
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		private void ApplyModelToView()
		{
			// The whole refresh is handed to BeginInvokeInMainThread, because the model events
			// that call this method need not arrive on the UI thread.
			this.BeginInvokeInMainThread(() =>
			{
				m_checkButtonBaseline.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;

				// The handler is detached while Checked is set, so a refresh from the model is not
				// logged as a user action and not sent back to the view model.
				m_checkButtonWaveforms.CheckedChanged -= OnCheckButtonWaveformsCheckedChanged;
				m_checkButtonWaveforms.Checked = ActionBarViewModel.PlotModel.WaveformsVisible;
				m_checkButtonWaveforms.CheckedChanged += OnCheckButtonWaveformsCheckedChanged;

				m_checkButtonBaseline.CheckedChanged -= OnCheckButtonBaselineCheckedChanged;
				// The button shows checked only when a baseline is supported and switched on. For
				// example, mode Deviation with SupportsBaseline false gives a hidden, unchecked
				// button.
				m_checkButtonBaseline.Checked = ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off && ActionBarViewModel.PlotModel.SupportsBaseline;
				m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;

				// CanGroupAll is evaluated only in Overlaid mode, through short-circuiting. When
				// it returns false, First() requires at least one reason; that reason becomes the
				// grouping tooltip, and every other case clears it.
				if (ActionBarViewModel.PlotModel.DisplayMode == PlotDisplayMode.Overlaid && !ActionBarViewModel.PlotModel.CanGroupAll(out IEnumerable<string> generalNotGroupableReasons))
				{
					m_layoutControl.GroupingComboBoxInfoToolTip = generalNotGroupableReasons.First();
				}
				else
				{
					m_layoutControl.GroupingComboBoxInfoToolTip = string.Empty;
				}
			});
		}

		private void SubscribePlotModelEvents()
		{
			// Without a plot model there is nothing to listen to. The event list below must match
			// UnsubscribePlotModelEvents one for one.
			if (ActionBarViewModel.PlotModel is null)
			{
				return;
			}

			ActionBarViewModel.PlotModel.WaveformsVisibleChanged += OnPlotModelWaveformsVisibleChanged;
			ActionBarViewModel.PlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
			ActionBarViewModel.PlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;

			ActionBarViewModel.PlotModel.DisplayModeChanged += OnPlotModelDisplayModeChanged;
			// A change in analysis parameter support only needs a full refresh, so it shares the
			// display mode handler.
			ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelDisplayModeChanged;

			// The three overlaid axis system layouts raise separate events, but all of them lead
			// to the same refresh.
			ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
			ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
			ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;

			ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;

			ActionBarViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
		}

		private void UnsubscribePlotModelEvents()
		{
			// The null-conditional access lets this run from Dispose even when Initialize never
			// set the view model.
			if (ActionBarViewModel?.PlotModel is null)
			{
				return;
			}

			ActionBarViewModel.PlotModel.WaveformsVisibleChanged -= OnPlotModelWaveformsVisibleChanged;
			ActionBarViewModel.PlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
			ActionBarViewModel.PlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;

			ActionBarViewModel.PlotModel.DisplayModeChanged -= OnPlotModelDisplayModeChanged;
			ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelDisplayModeChanged;

			ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
			ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
			ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;

			ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;

			ActionBarViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
			ActionBarViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
		}

		private void SetBaselineMode(BaselineMode baselineMode)
		{
			// The local function captures baselineMode, so ExecuteTask receives a parameterless
			// delegate.
			this.ExecuteTask(SetBaselineModeTask, _logger);

			return;

			void SetBaselineModeTask()
			{
				ActionBarViewModel.SetBaselineMode(baselineMode);
			}
		}

		#endregion

		#region Event Handling

		private void OnOrbitPlotActionBarSizeChanged(object sender, EventArgs e)
		{
			// Lets the base class fit its size to the table layout whenever this bar is resized.
			ChangeSizeOfContainer(this, m_tableLayoutPanel);
		}

		/// <summary>
		/// Hooked to the dimension control's Load event, so the three check buttons take that
		/// control's height once it has been laid out.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			m_checkButtonWaveforms.Height = m_dimensionTypeControlX.Height;
			m_checkButtonBaseline.Height = m_dimensionTypeControlX.Height;
			m_checkButtonCompensation.Height = m_dimensionTypeControlX.Height;
		}

		private void OnCheckButtonWaveformsCheckedChanged(object sender, EventArgs e)
		{
			UserActionLogger.Log("OrbitPlotActionBar", "CheckButtonWaveforms CheckedChanged to '{0}'.", m_checkButtonWaveforms.Checked);

			this.ExecuteTask(SetWaveformsVisibilityTask, _logger);

			return;

			void SetWaveformsVisibilityTask()
			{
				ActionBarViewModel.SetWaveformsVisible(m_checkButtonWaveforms.Checked);
			}
		}

		private void OnPlotModelWaveformsVisibleChanged(Cartesian2DPlotModel cartesian2DPlotModel, EventArgs eventArgs)
		{
			ApplyModelToView();
		}

		private void OnCheckButtonCompensationCheckChanged(object sender, EventArgs e)
		{
		}

		private void OnCheckButtonBaselineCheckedChanged(object sender, EventArgs e)
		{
			UserActionLogger.Log("OrbitPlotActionBar", "CheckButtonBaseline CheckedChanged to '{0}'.", m_checkButtonBaseline.Checked);

			// When the model already has a baseline mode other than Off, checking the button
			// changes nothing.
			if (m_checkButtonBaseline.Checked)
			{
				if (ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off)
				{
					return;
				}

				// Restores the last active mode. For example, PreviousBaselineMode Deviation turns
				// Deviation back on, while Off or Overlaid both give Overlaid. Any other value
				// throws.
				switch (ActionBarViewModel.PlotModel.PreviousBaselineMode)
				{
					case BaselineMode.Off or BaselineMode.Overlaid:
						SetBaselineMode(BaselineMode.Overlaid);
						break;
					case BaselineMode.Deviation:
						SetBaselineMode(BaselineMode.Deviation);
						break;
					default:
						throw new NotSupportedException($"The {nameof(OrbitPlotModel.PreviousBaselineMode)} ('{ActionBarViewModel.PlotModel.PreviousBaselineMode}') is not supported.");
				}
			}
			else
			{
				// Unchecking always switches the baseline off, whatever mode was active.
				SetBaselineMode(BaselineMode.Off);
			}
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

		private void OnFlowLayoutOrbitPlotSizeChanged(object sender, EventArgs e)
		{
			// The bar takes the size of the flow panel holding the plot buttons, so it grows and
			// shrinks with them.
			Size = new Size(m_flowLayoutOrbitPlot.Width, m_flowLayoutOrbitPlot.Height);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Designer-created child controls. Their wiring is done in InitializeComponent and
		/// completed in the constructor and Initialize.
		/// </summary>
		private TableLayoutPanel m_tableLayoutPanel;
		private FlowLayoutPanel m_flowLayoutOrbitPlot;
		private DimensionTypeControl m_dimensionTypeControlX;
		private LayoutControl m_layoutControl;
		private ActionBarCheckButton m_checkButtonWaveforms;
		private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
		private ActionBarCheckButton m_checkButtonCompensation;
		private ActionBarCheckButton m_checkButtonBaseline;
		private PlotTimeNavigationControl m_plotTimeNavigationControl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			m_tableLayoutPanel = new TableLayoutPanel();
			m_flowLayoutOrbitPlot = new FlowLayoutPanel();
			m_dimensionTypeControlX = new DimensionTypeControl();
			m_layoutControl = new LayoutControl();
			m_checkButtonWaveforms = new ActionBarCheckButton();
			m_checkButtonBaseline = new ActionBarCheckButton();
			m_checkButtonCompensation = new ActionBarCheckButton();
			m_plotTimeNavigationControl = new PlotTimeNavigationControl();
			m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
			m_tableLayoutPanel.SuspendLayout();
			m_flowLayoutOrbitPlot.SuspendLayout();
			SuspendLayout();
			// 
			// m_tableLayoutPanel
			// 
			m_tableLayoutPanel.AutoSize = true;
			m_tableLayoutPanel.ColumnCount = 3;
			m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			m_tableLayoutPanel.Controls.Add(m_flowLayoutOrbitPlot, 0, 0);
			m_tableLayoutPanel.Controls.Add(m_plotTimeNavigationControl, 1, 0);
			m_tableLayoutPanel.Controls.Add(m_plotLayoutNavigationControl, 2, 0);
			m_tableLayoutPanel.Dock = DockStyle.Fill;
			m_tableLayoutPanel.Location = new Point(0, 0);
			m_tableLayoutPanel.Margin = new Padding(0);
			m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			m_tableLayoutPanel.RowCount = 1;
			m_tableLayoutPanel.RowStyles.Add(new RowStyle());
			m_tableLayoutPanel.Size = new Size(1361, 115);
			m_tableLayoutPanel.TabIndex = 3;
			// 
			// m_flowLayoutOrbitPlot
			// 
			m_flowLayoutOrbitPlot.AutoSize = true;
			m_flowLayoutOrbitPlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			m_flowLayoutOrbitPlot.Controls.Add(m_dimensionTypeControlX);
			m_flowLayoutOrbitPlot.Controls.Add(m_layoutControl);
			m_flowLayoutOrbitPlot.Controls.Add(m_checkButtonWaveforms);
			m_flowLayoutOrbitPlot.Controls.Add(m_checkButtonBaseline);
			m_flowLayoutOrbitPlot.Controls.Add(m_checkButtonCompensation);
			m_flowLayoutOrbitPlot.Dock = DockStyle.Top;
			m_flowLayoutOrbitPlot.Location = new Point(0, 0);
			m_flowLayoutOrbitPlot.Margin = new Padding(0);
			m_flowLayoutOrbitPlot.Name = "m_flowLayoutOrbitPlot";
			m_flowLayoutOrbitPlot.Size = new Size(627, 23);
			m_flowLayoutOrbitPlot.TabIndex = 3;
			m_flowLayoutOrbitPlot.SizeChanged += OnFlowLayoutOrbitPlotSizeChanged;
			// 
			// m_dimensionTypeControlX
			// 
			m_dimensionTypeControlX.Anchor = AnchorStyles.Left;
			m_dimensionTypeControlX.AutoSize = true;
			m_dimensionTypeControlX.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			m_dimensionTypeControlX.AxisId = AxisId.CartesianX;
			m_dimensionTypeControlX.Location = new Point(3, 0);
			m_dimensionTypeControlX.Margin = new Padding(3, 0, 3, 3);
			m_dimensionTypeControlX.Name = "m_dimensionTypeControlX";
			m_dimensionTypeControlX.ParentControl = null;
			m_dimensionTypeControlX.Plot = null;
			m_dimensionTypeControlX.Size = new Size(100, 20);
			m_dimensionTypeControlX.SubAreaComponentType = SubAreaComponentType.WaterfallCascadeXy;
			m_dimensionTypeControlX.TabIndex = 0;
			m_dimensionTypeControlX.Load += OnLoad;
			// 
			// m_layoutControl
			// 
			m_layoutControl.Anchor = AnchorStyles.Left;
			m_layoutControl.AutoSize = true;
			m_layoutControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			m_layoutControl.GroupingComboBoxInfoToolTip = "";
			m_layoutControl.Location = new Point(109, 0);
			m_layoutControl.Margin = new Padding(3, 0, 3, 3);
			m_layoutControl.Name = "m_layoutControl";
			m_layoutControl.ParentControl = null;
			m_layoutControl.Plot = null;
			m_layoutControl.Size = new Size(160, 20);
			m_layoutControl.TabIndex = 2;
			// 
			// m_checkButtonWaveforms
			// 
			m_checkButtonWaveforms.Anchor = AnchorStyles.Left;
			m_checkButtonWaveforms.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			m_checkButtonWaveforms.Appearance.Options.UseFont = true;
			m_checkButtonWaveforms.Location = new Point(275, 0);
			m_checkButtonWaveforms.Margin = new Padding(3, 0, 3, 3);
			m_checkButtonWaveforms.Name = "m_checkButtonWaveforms";
			m_checkButtonWaveforms.Size = new Size(75, 20);
			m_checkButtonWaveforms.TabIndex = 3;
			m_checkButtonWaveforms.Text = "Waveform";
			m_checkButtonWaveforms.CheckedChanged += OnCheckButtonWaveformsCheckedChanged;
			// 
			// m_checkButtonBaseline
			// 
			m_checkButtonBaseline.Anchor = AnchorStyles.Left;
			m_checkButtonBaseline.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			m_checkButtonBaseline.Appearance.Options.UseFont = true;
			m_checkButtonBaseline.Location = new Point(356, 0);
			m_checkButtonBaseline.Margin = new Padding(3, 0, 3, 3);
			m_checkButtonBaseline.Name = "m_checkButtonBaseline";
			m_checkButtonBaseline.Size = new Size(81, 20);
			m_checkButtonBaseline.TabIndex = 8;
			m_checkButtonBaseline.Text = "Reference";
			m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
			// 
			// m_checkButtonCompensation
			// 
			m_checkButtonCompensation.Anchor = AnchorStyles.Left;
			m_checkButtonCompensation.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			m_checkButtonCompensation.Appearance.Options.UseFont = true;
			m_checkButtonCompensation.Location = new Point(443, 0);
			m_checkButtonCompensation.Margin = new Padding(3, 0, 3, 3);
			m_checkButtonCompensation.Name = "m_checkButtonCompensation";
			m_checkButtonCompensation.Size = new Size(111, 20);
			m_checkButtonCompensation.TabIndex = 7;
			m_checkButtonCompensation.Text = "Compensation";
			m_checkButtonCompensation.Visible = false;
			m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;
			// 
			// m_plotTimeNavigationControl
			// 
			m_plotTimeNavigationControl.AutoSize = true;
			m_plotTimeNavigationControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			m_plotTimeNavigationControl.Dock = DockStyle.Fill;
			m_plotTimeNavigationControl.Location = new Point(627, 0);
			m_plotTimeNavigationControl.Margin = new Padding(0);
			m_plotTimeNavigationControl.MaximumSize = new System.Drawing.Size(0, 45);
			m_plotTimeNavigationControl.Name = "m_plotTimeNavigationControl";
			m_plotTimeNavigationControl.Size = new System.Drawing.Size(627, 45);
			m_plotTimeNavigationControl.TabIndex = 9;
			m_plotTimeNavigationControl.ViewModel = null;
			// 
			// m_plotLayoutNavigationControl
			// 
			m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
			m_plotLayoutNavigationControl.AutoSize = true;
			m_plotLayoutNavigationControl.Location = new Point(1254, 47);
			m_plotLayoutNavigationControl.Margin = new Padding(0);
			m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
			m_plotLayoutNavigationControl.ParentControl = null;
			m_plotLayoutNavigationControl.Plot = null;
			m_plotLayoutNavigationControl.Size = new Size(107, 20);
			m_plotLayoutNavigationControl.TabIndex = 6;
			// 
			// OrbitPlotActionBar
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			Controls.Add(m_tableLayoutPanel);
			Name = "OrbitPlotActionBar";
			Size = new System.Drawing.Size(1361, 115);
			SizeChanged += OnOrbitPlotActionBarSizeChanged;
			m_tableLayoutPanel.ResumeLayout(false);
			m_tableLayoutPanel.PerformLayout();
			m_flowLayoutOrbitPlot.ResumeLayout(false);
			m_flowLayoutOrbitPlot.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion

	}

}
