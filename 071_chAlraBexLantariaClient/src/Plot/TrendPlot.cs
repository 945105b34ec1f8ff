/*
 * Shows trend charts in a Windows Forms plot. Each Cartesian 2D axis system in the model gets a
 * TrendChart, and the charts are laid out in overlaid or separated mode. The legend gains a
 * slow-roll column and a fixed column order. The "Set baseline" and "Set slow roll" menu items are
 * enabled from the data cursor type and model flags, and are rechecked whenever the model or
 * cursor raises an event. SetupPlotModel subscribes to these events and Dispose unsubscribes. When
 * the cursor is swapped, the handlers leave the old cursor in BeforeDataCursorChanged and join the
 * new one in DataCursorChanged.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	/// <summary>
	/// A plot showing trend charts.
	/// <para>A trend plot has a single or dual data cursor, mouse interaction, and an action bar.</para>
	/// </summary>
	public partial class TrendPlot : Plot
	{
		#region Fields

		/// <summary>
		/// Passed to ExecuteTask and Execute, which report failures from menu commands and legend
		/// updates through it.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Client.Plot");

		#endregion

		#region Properties

		protected override PopupMenu PopupMenu => m_popupMenu;

		/// <summary>
		/// Toolbar entries come from the second popup menu, not the context menu returned by
		/// PopupMenu.
		/// </summary>
		public override IEnumerable<BarItemLink> ToolbarMenuItems => m_popupMenuToolbar.ItemLinks;

		/// <summary>
		/// Flattens the charts of all layout elements and keeps only the TrendChart instances.
		/// </summary>
		public IEnumerable<TrendChart> TrendCharts => ChartPageLayout.Elements.SelectMany(e => e.Charts).OfType<TrendChart>();

		/// <summary>
		/// Return the PlotViewModel as <see cref="TrendPlotViewModel"/>
		/// </summary>
		public TrendPlotViewModel TrendPlotViewModel => PlotViewModel as TrendPlotViewModel;

		/// <inheritdoc />
		public bool SetBaselineEnabled
		{
			// The menu item's Enabled flag is the stored state, so there is no separate field to
			// keep in sync.
			get => m_barButtonItemSetBaseline.Enabled;
			set => m_barButtonItemSetBaseline.Enabled = value;
		}

		/// <inheritdoc />
		public bool SetSlowRollEnabled
		{
			get => m_barButtonItemSetSlowRoll.Enabled;
			set => m_barButtonItemSetSlowRoll.Enabled = value;
		}

		#endregion //Properties

		#region Constructors & Destructors

		public TrendPlot(TrendPlotViewModel trendPlotViewModel) : base(trendPlotViewModel)
		{
			InitializeComponent();

			// Initalize the dropdown menus to fix displaying problems on the first pop.
			m_popupMenuToolbar.Manager.ForceInitialize();
		}

		#endregion //Constructors & Destructors

		#region Overrides

		/// <inheritdoc />
		protected override void SetupPlotModel()
		{
			// Base setup runs first. Events are then registered, charts are built for axis systems
			// already in the model, the legend and action bar are prepared, and finally the
			// initial command states are computed.
			base.SetupPlotModel();

			RegisterTrendPlotModelEvents();
			RegisterDataCursorEvents();

			if(PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
			{
				HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
			}
			CustomizeLegend();
			m_actionBar.Initialize(this, TrendPlotViewModel.TrendPlotActionBarViewModel);

			UpdateBaselineCommandState();
			UpdateSlowRollCommandState();
		}

		/// <inheritdoc />
		protected override void CustomizeLegend()
		{
			base.CustomizeLegend();
			if(Legend is not null)
			{
				// Adds the column 130 px wide, with its visibility taken from the current series.
				// The out argument keeps the column for later visibility and order changes.
				Legend.AddColumn(Resources.LegendColumnCaptionSlowRoll, "SlowRoll", UnboundColumnType.String, GetSlowRollColumnVisibility(), out m_slowRollColumn, 130);

				Legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;
				Legend.DeltaCursorColumnWidth = DELTACURSOR_COLUMNWIDTH_PX;
				Legend.CursorDiffBaseColumnWidth = CURSOR_DIFF_BASE_COLUMNWIDTH_PX;

				// Column positions are handed out one after another past
				// HigherColumnsOrderAbsIndex. If that value is 5, the delta cursor gets 6, quality
				// 12, slow roll 13, probe location 14 and item count 15. Without a slow-roll
				// column, probe location gets 13 and item count 14.
				var higherColumnsOrderAbsIndex = HigherColumnsOrderAbsIndex;
				Legend.DeltaCursorColumnAbsIndex = ++higherColumnsOrderAbsIndex;
				Legend.CursorDiffAmplitudeColumnAbsIndex = ++higherColumnsOrderAbsIndex;
				Legend.CursorDiffBaseColumnAbsIndex = ++higherColumnsOrderAbsIndex;
				Legend.MinAmplitudeBetweenCursors = ++higherColumnsOrderAbsIndex;
				Legend.MaxAmplitudeBetweenCursors = ++higherColumnsOrderAbsIndex;
				Legend.AverageAmplitudeBetweenCursors = ++higherColumnsOrderAbsIndex;
				Legend.QualityColumnAbsIndex = ++higherColumnsOrderAbsIndex;
				if(m_slowRollColumn is not null)
				{
					m_slowRollColumn.AbsoluteIndex = ++higherColumnsOrderAbsIndex;
				}
				Legend.ProbeLocationColumnAbsIndex = ++higherColumnsOrderAbsIndex;
				Legend.ItemCountColumnAbsIndex = ++higherColumnsOrderAbsIndex;

				// Applies the absolute indices assigned above.
				Legend.OrderColumns();
			}
		}

		/// <inheritdoc />
		protected override void HandleChartControlMouseLeave()
		{
			base.HandleChartControlMouseLeave();
			// Leaving the chart puts the active zoom mode back to the model's configured mode.
			PlotViewModel.ActiveZoomMode = PlotViewModel.PlotModel.ZoomMode;
		}

		protected override void SetPlotAction()
		{
			// Resets the zoom mode before the base applies the plot action.
			PlotViewModel.ActiveZoomMode = PlotViewModel.PlotModel.ZoomMode;
			base.SetPlotAction();
		}

		protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
		{
			var newCharts = new List<IChartPageLayoutElement>();
			// Only Cartesian2DAxisSystem elements get a chart; other element types are ignored.
			foreach(var axisSystem in axisSystemElements.OfType<Cartesian2DAxisSystem>())
			{
				var chart = new TrendChart(this, axisSystem, TrendPlotViewModel.TrendPlotModel.SnapToPointOnIndex1, true, TrendPlotViewModel.TrendPlotModel.ShowAlarmLimits);
				newCharts.Add(chart);
			}

			// New charts are appended after the existing elements. The whole layout is cleared and
			// rebuilt, so existing charts are placed again too.
			var layoutElements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
			layoutElements.AddRange(newCharts);
			ChartPageLayout.ClearLayout();

			switch(PlotViewModel.PlotModel.DisplayMode)
			{
				case PlotDisplayMode.Overlaid:
					SetLayoutForOverlaidMode(layoutElements);
					break;

				case PlotDisplayMode.Separated:
					SetLayoutForSeparatedMode(layoutElements);
					break;

				default:
					// Any display mode other than Overlaid or Separated stops here with an
					// exception, before new charts are initialized.
					throw new NotSupportedException($@"Unsupported display mode: {PlotViewModel.PlotModel.DisplayMode}");
			}

			// Only the newly created charts are initialized, and only after they sit in the
			// layout.
			foreach(var chart in newCharts.SelectMany(e => e.Charts))
			{
				chart.Initialize();
			}
		}

		#endregion //Overrides

		#region EventHandlers

		private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e)
		{
			UserActionLogger.Log("TrendPlot", "Set baseline clicked");

			// Runs the baseline change through ExecuteTask together with the action bar, logger
			// and the resource message for a failed baseline change.
			ExecuteTask(m_actionBar, () => this.TrendPlotViewModel.SetBaseline(), _logger, Resources.ExceptionBaselineCannotBeChanged, true);
		}

		private void OnBarButtonItemSetSlowRollItemClick(object sender, ItemClickEventArgs e)
		{
			UserActionLogger.Log("TrendPlot", "Set slow roll clicked");

			// Same pattern as the baseline command, calling SetSlowRolls with its own failure
			// message.
			ExecuteTask(m_actionBar, () => this.TrendPlotViewModel.SetSlowRolls(), _logger, Resources.ExceptionSlowRollCannotBeChanged, true);
		}

		#endregion //EventHandlers

		#region Register/Unregister Events

		private void RegisterTrendPlotModelEvents()
		{
			PlotViewModel.PlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
			PlotViewModel.PlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
			TrendPlotViewModel.TrendPlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
			TrendPlotViewModel.TrendPlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
			PlotViewModel.PlotModel.SeriesAdded += OnPlotModelSeriesAdded;
			PlotViewModel.PlotModel.SeriesRemoved += OnPlotModelSeriesRemoved;
			PlotViewModel.PlotModel.AllSeriesRemoved += OnPlotModelAllSeriesRemoved;
		}

		/// <summary>
		/// Must remove exactly the handlers added in RegisterTrendPlotModelEvents. Dispose calls it
		/// so the model stops calling into a disposed control.
		/// </summary>
		private void UnregisterTrendPlotModelEvents()
		{
			PlotViewModel.PlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
			PlotViewModel.PlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
			TrendPlotViewModel.TrendPlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
			TrendPlotViewModel.TrendPlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
			PlotViewModel.PlotModel.SeriesAdded -= OnPlotModelSeriesAdded;
			PlotViewModel.PlotModel.SeriesRemoved -= OnPlotModelSeriesRemoved;
			PlotViewModel.PlotModel.AllSeriesRemoved -= OnPlotModelAllSeriesRemoved;
		}

		private void RegisterDataCursorEvents()
		{
			// With no data cursor there is nothing to subscribe to. The same check guards
			// unregistering.
			if(PlotViewModel.PlotModel.DataCursor is null)
			{
				return;
			}
			PlotViewModel.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
			PlotViewModel.PlotModel.DataCursor.PositionChanged += OnDataCursorPositionChanged;
		}

		private void UnregisterDataCursorEvents()
		{
			if(PlotViewModel.PlotModel.DataCursor is null)
			{
				return;
			}

			PlotViewModel.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
			PlotViewModel.PlotModel.DataCursor.PositionChanged -= OnDataCursorPositionChanged;
		}

		#endregion //Register/Unregister Events

		#region UpdateFunctions

		private bool GetSlowRollColumnVisibility()
		{
			// The column is shown when at least one series is a PhasorSeries or VectorSeries; with
			// no series it is hidden.
			return PlotViewModel.PlotModel.Series.Any(s => s is PhasorSeries || s is VectorSeries);
		}

		private void SetSlowRollColumnVisibility()
		{
			// The column is null when CustomizeLegend found no legend, so the update is skipped
			// then. Exceptions are logged through Execute.
			this.Execute(() =>
				{
					if(m_slowRollColumn is not null)
					{
						m_slowRollColumn.Visible = GetSlowRollColumnVisibility();
						Legend.SetVisibleIndex(m_slowRollColumn);
					}
				}, _logger);
		}
		
		private void UpdateBaselineCommandState()
		{
			// Enabled only with a single data cursor, a baseline mode other than Off, and model
			// support. A dual or absent cursor disables it.
			SetBaselineEnabled = PlotViewModel.PlotModel.DataCursor is SingleDataCursor
			                     && TrendPlotViewModel.TrendPlotModel.BaselineMode != BaselineMode.Off
			                     && TrendPlotViewModel.TrendPlotModel.SupportsBaseline;
		}

		private void UpdateSlowRollCommandState()
		{
			// Needs a single data cursor and analysis-parameter support; baseline mode plays no
			// part.
			SetSlowRollEnabled = PlotViewModel.PlotModel.DataCursor is SingleDataCursor
			                     && TrendPlotViewModel.TrendPlotModel.SupportsAnalysisParameters;
		}

		#endregion //UpdateFunction

		#region EventHandlersUpdate

		private void OnPlotModelBeforeDataCursorChanged(PlotModel sender, EventArgs args)
		{
			// Detaches from the outgoing cursor while it is still the model's DataCursor.
			UnregisterDataCursorEvents();
		}

		private void OnPlotModelDataCursorChanged(PlotModel sender, EventArgs args)
		{
			UpdateBaselineCommandState();
			UpdateSlowRollCommandState();
			// States are recomputed for the new cursor type before its events are attached.
			RegisterDataCursorEvents();
		}

		private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs)
		{
			UpdateBaselineCommandState();
		}

		private void OnPlotModelBaselineModeChanged(object sender, EventArgs args)
		{
			UpdateBaselineCommandState();
		}

		private void OnPlotModelSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
		{
			// Adding or removing series can change whether phasor or vector series exist, so
			// column visibility is recomputed.
			SetSlowRollColumnVisibility();
		}

		private void OnPlotModelSeriesAdded(SeriesDocumentModel sender, SeriesAddedEventArgs args)
		{
			SetSlowRollColumnVisibility();
		}

		private void OnPlotModelAllSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
		{
			SetSlowRollColumnVisibility();
		}

		private void OnDataCursorPositionChanged(object sender, EventArgs eventArgs)
		{
			// Cursor moves and series changes both recheck the two command states.
			UpdateBaselineCommandState();
			UpdateSlowRollCommandState();
		}

		private void OnDataCursorSeriesChanged(object sender, EventArgs eventArgs)
		{
			UpdateBaselineCommandState();
			UpdateSlowRollCommandState();
		}

		#endregion //EventHandlersUpdate
	}
}
