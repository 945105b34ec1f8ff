/*
 * A DevExpress WinForms plot shows 3D waterfall cascade charts together with 2D spectrum and trend
 * projection charts, built from the model's axis system groups. Every waterfall chart shares one
 * view point and one set of dimensions. When one chart reports a change, the plot stores the new
 * value and pushes it to the other charts. It detaches their events while doing this so the pushes
 * don't start the handlers again. A zoom reset from the view model sets both shared values back to
 * their defaults. Projection visibility follows the model's ProjectionsVisible flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public class WaterfallCascadePlot : Plot
	{
		#region Public constants

		/// <summary>
		/// Default 3D box size, used by the constructor and again by OnZoomReset; the X extent is
		/// twice the Y and Z extents.
		/// </summary>
		public const float DEFAULT_X_DIMENSION = 160f;
		public const float DEFAULT_Y_DIMENSION = 80f;
		public const float DEFAULT_Z_DIMENSION = 80f;

		#endregion

		#region Private constants and readonly fields

		/// <summary>
		/// Legend column widths in pixels; WINDOW_COLUMNWIDTH_PX is also used for the reference
		/// level column.
		/// </summary>
		private const int MAINCURSOR_COLUMNWIDTH_PX = 140;
		private const int RESOLUTION_COLUMNWIDTH_PX = 65;
		private const int WINDOW_COLUMNWIDTH_PX = 65;
		private const int LINES_COLUMNWIDTH_PX = 55;
		private const int PROBELOCATION_COLUMNWIDTH_PX = 100;

		#endregion

		#region Private fields

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Waterfall charts currently added, kept in step by HandleChartAdded and
		/// HandleChartRemoved; the sync handlers iterate it.
		/// </summary>
		private readonly List<WaterfallCascadeChart> m_waterfallCascadeCharts = new List<WaterfallCascadeChart>();
		private WaterfallCascadePlotActionBar m_actionBar;
		private PopupMenu m_popupMenu;
		private PopupMenu m_popupMenuToolbar;
		private BarManager m_barManager;
		private BarDockControl barDockControl1;
		private BarDockControl barDockControl2;
		private BarDockControl barDockControl3;
		private BarDockControl barDockControl4;

		#endregion

		#region Protected properties

		protected override PopupMenu PopupMenu => m_popupMenu;

		#endregion

		#region Public properties

		public WaterfallCascadePlotViewModel WaterfallCascadePlotViewModel => PlotViewModel as WaterfallCascadePlotViewModel;

		#endregion

		#region Public properties

		/// <summary>
		/// Shared box size, passed to each new waterfall chart, replaced when any chart reports new
		/// dimensions, and restored by OnZoomReset.
		/// </summary>
		public Chart3DDimensions ChartDimensions { get; set; }

		#endregion

		#region IPlot implementation

		public override IEnumerable<BarItemLink> PopupMenuItems => m_popupMenu.ItemLinks;

		public override IEnumerable<BarItemLink> ToolbarMenuItems => m_popupMenuToolbar.ItemLinks;

		#endregion

		#region Construction and Destruction

		public WaterfallCascadePlot(WaterfallCascadePlotViewModel waterfallCascadePlotModel)
			: base(waterfallCascadePlotModel)
		{
			// Guarantees a view point exists, because HandleAxisSystemElementsAdded passes it to
			// every new waterfall chart.
			if (waterfallCascadePlotModel.WaterfallCascadePlotModel.ViewPoint == null)
			{
				waterfallCascadePlotModel.WaterfallCascadePlotModel.ViewPoint = new Chart3DViewPoint();
			}
			ChartDimensions = new Chart3DDimensions(DEFAULT_X_DIMENSION, DEFAULT_Y_DIMENSION, DEFAULT_Z_DIMENSION);
			// Removed again in Dispose.
			WaterfallCascadePlotViewModel.ZoomReset += OnZoomReset;
			InitializeComponent();
			// Runs after InitializeComponent, because that is where the toolbar menu gets its
			// manager.
			m_popupMenuToolbar.Manager.ForceInitialize();
		}

		#endregion

		#region Protected methods

		protected override void SetupPlotModel()
		{
			base.SetupPlotModel();

			// Builds charts only when the model already holds axis system elements; otherwise no
			// charts are created here.
			if (PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
			{
				HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
			}

			CustomizeLegend();
			RegisterModelEvents();
			m_actionBar.Initialize(this, WaterfallCascadePlotViewModel.WaterfallCascadePlotActionBarViewModel);
		}

		protected override void CustomizeLegend()
		{
			base.CustomizeLegend();

			if (Legend != null)
			{
				Legend.AddColumn(Resources.LegendColumnCaptionLines,
					"Lines",
					UnboundColumnType.Integer,
					false,
					out GridColumn linesColumn,
					LINES_COLUMNWIDTH_PX);

				Legend.AddColumn(Resources.LegendColumnCaptionResolution,
					"Resolution",
					UnboundColumnType.String,
					true,
					out GridColumn resolutionColumn,
					RESOLUTION_COLUMNWIDTH_PX);

				Legend.AddColumn(Resources.LegendColumnCaptionWindow,
					"Window",
					UnboundColumnType.String,
					false,
					out GridColumn windowColumn,
					WINDOW_COLUMNWIDTH_PX);

				Legend.AddColumn(Resources.LegendColumnReferenceLevel,
					"Reference Level",
					UnboundColumnType.String,
					false,
					out GridColumn flyoverLevelColumn,
					WINDOW_COLUMNWIDTH_PX);

				Legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;
				Legend.ProbeLocationColumnWidth = PROBELOCATION_COLUMNWIDTH_PX;

				int absIndex = HigherColumnsOrderAbsIndex;
				Legend.QualityColumnAbsIndex = ++absIndex;
				if (linesColumn != null) linesColumn.AbsoluteIndex = ++absIndex;
				if (resolutionColumn != null) resolutionColumn.AbsoluteIndex = ++absIndex;
				if (windowColumn != null) windowColumn.AbsoluteIndex = ++absIndex;
				Legend.ProbeLocationColumnAbsIndex = ++absIndex;
				Legend.ItemCountColumnAbsIndex = ++absIndex;
				Legend.OrderColumns();
			}
		}

		protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
		{
			// Each axis system group produces one chart group. Every group is collected first so
			// the layout can be rebuilt once with all of them.
			List<IChartPageLayoutElement> chartGroups = new List<IChartPageLayoutElement>();

			foreach (IAxisSystemElement axisSystemElement in axisSystemElements)
			{
				AxisSystemGroup axisSystemGroup = axisSystemElement as AxisSystemGroup;
				if (axisSystemGroup != null)
				{
					IChartGroup chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);
					chartGroups.Add(chartGroup);

					foreach (AxisSystem.AxisSystem axisSystem in axisSystemGroup.AxisSystems)
					{
						// A 3D axis system becomes a waterfall chart that uses the shared view
						// point and dimensions.
						if (axisSystem is Cartesian3DAxisSystem)
						{
							var waterfallCascadeChart = new WaterfallCascadeChart(this,
								(Cartesian3DAxisSystem)axisSystem,
								WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ViewPoint,
								ChartDimensions);
							chartGroup.AddChart(waterfallCascadeChart);
						}
						else if (axisSystem is Cartesian2DAxisSystem)
						{
							// A 2D axis system becomes a projection chart chosen by its sub-area
							// type. Spectrum and trend charts start visible only when
							// ProjectionsVisible is set.
							switch (axisSystem.SubAreaComponentType)
							{
								case SubAreaComponentType.SpectrumAmplitude:
									chartGroup.AddChart(
										new SpectrumChart(this, (Cartesian2DAxisSystem)axisSystem, PlotViewModel.PlotModel.SnapToPointOnIndex1, false)
										{
											Visible = WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ProjectionsVisible
										});
									break;
								case SubAreaComponentType.TrendAmplitude:
									chartGroup.AddChart(
										new TrendChart(this, (Cartesian2DAxisSystem)axisSystem, WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.SnapToPointOnIndex2, false, false, null)
										{
											Visible = WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ProjectionsVisible
										});
									break;
								default:
									throw new NotSupportedException($"Unsupported CartesianAxisSystemType: {axisSystem.SubAreaComponentType}");
							}
						}
						else
						{
							// Axis systems that are neither 3D nor 2D Cartesian are rejected.
							throw new NotSupportedException();
						}
					}
				}
				else
				{
					// Any root element that is not an AxisSystemGroup stops the whole build.
					_logger.Error($"Unsupported AxisSystemElement", axisSystemElement.Type);
					throw new NotSupportedException($"In this configuration of the plot, the root of the model needs to be an AxisSystemGroup.");
				}
			}

			// Copies the existing layout elements before ClearLayout, so they are laid out again
			// together with the new groups rather than lost.
			var pageLayoutElements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
			pageLayoutElements.AddRange(chartGroups);
			ChartPageLayout.ClearLayout();

			// Only the Separated display mode is handled; Overlaid and any other mode throw after
			// the layout has already been cleared.
			switch (PlotViewModel.PlotModel.DisplayMode)
			{
				case PlotDisplayMode.Overlaid:
					throw new NotSupportedException("Binded PlotDisplayMode is not supported");

				case PlotDisplayMode.Separated:
					SetLayoutForSeparatedMode(pageLayoutElements);
					break;

				default:
					throw new NotSupportedException($"PlotDisplayMode {PlotViewModel.PlotModel.DisplayMode} not supported");
			}

			// Charts are initialized and handed to HandleChartAdded only after the layout is set;
			// only waterfall charts are tracked from there.
			foreach (Chart.Chart chart in chartGroups
				.SelectMany(e => e.Charts))
			{
				chart.Initialize();
				HandleChartAdded(chart);
			}
		}

		protected override void HandleChartAdded(Chart.Chart chart)
		{
			if (chart is WaterfallCascadeChart waterfallCascadeChart)
			{
				m_waterfallCascadeCharts.Add(waterfallCascadeChart);
				RegisterChartEvents(waterfallCascadeChart);
			}
		}

		protected override void HandleChartRemoved(Chart.Chart chart)
		{
			if (chart is WaterfallCascadeChart waterfallCascadeChart)
			{
				UnregisterChartEvents(waterfallCascadeChart);
				m_waterfallCascadeCharts.Remove(waterfallCascadeChart);
			}
		}

		private void RegisterModelEvents()
		{
			WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ProjectionsVisibleChanged += OnPlotModelProjectionsVisibleChanged;
		}

		private void RegisterChartEvents(WaterfallCascadeChart chart)
		{
			chart.ViewPointChanged += OnChartViewPointChanged;
			chart.DimensionsChanged += OnChartDimensionsChanged;
		}

		private void UnregisterChartEvents(WaterfallCascadeChart chart)
		{
			chart.ViewPointChanged -= OnChartViewPointChanged;
			chart.DimensionsChanged -= OnChartDimensionsChanged;
		}

		private void OnChartViewPointChanged(object sender, EventArgs args)
		{
			// The cast assumes this handler is attached to waterfall charts only, as
			// RegisterChartEvents does.
			WaterfallCascadeChart changedChart = (WaterfallCascadeChart)sender;

			WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ViewPoint = changedChart.ViewPoint;

			try
			{
				// Detaches every chart first so that setting ViewPoint on the others cannot raise
				// ViewPointChanged and start this handler again. The finally block reattaches them
				// even if a setter throws.
				m_waterfallCascadeCharts.ForEach(UnregisterChartEvents);
				m_waterfallCascadeCharts.Except(new[] { changedChart }).ForEach(c => c.ViewPoint = WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ViewPoint);
			}
			finally
			{
				m_waterfallCascadeCharts.ForEach(RegisterChartEvents);
			}
		}

		private void UnregisterModelEvents()
		{
			// Skips unsubscribing when there is no plot model, for example during disposal.
			if (PlotViewModel.PlotModel == null)
			{
				return;
			}

			WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ProjectionsVisibleChanged -= OnPlotModelProjectionsVisibleChanged;
		}

		private void OnPlotModelProjectionsVisibleChanged(WaterfallCascadePlotModel sender, EventArgs args)
		{
			// Only spectrum and trend projections follow the flag; waterfall charts stay visible.
			IEnumerable<Chart.Chart> charts = ChartGroups.SelectMany(g => g.Charts);

			foreach (SpectrumChart chart in charts.OfType<SpectrumChart>())
			{
				chart.Visible = WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ProjectionsVisible;
			}
			foreach (TrendChart chart in charts.OfType<TrendChart>())
			{
				chart.Visible = WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ProjectionsVisible;
			}
		}

		private void OnZoomReset(object sender, EventArgs e)
		{
			// Reset to default values
			ChartDimensions = new Chart3DDimensions(DEFAULT_X_DIMENSION, DEFAULT_Y_DIMENSION, DEFAULT_Z_DIMENSION);
			// Replaces the model's view point with a new default one; the charts then take it from
			// the model.
			WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ViewPoint = new Chart3DViewPoint();

			try
			{
                // Unlike the change handlers, this updates every chart, including both dimensions
                // and view point, with events detached for the same re-entrancy reason.
                m_waterfallCascadeCharts.ForEach(UnregisterChartEvents);

				foreach (var waterfallCascadeChart in m_waterfallCascadeCharts)
				{
					waterfallCascadeChart.Dimensions = ChartDimensions;
					waterfallCascadeChart.ViewPoint = WaterfallCascadePlotViewModel.WaterfallCascadePlotModel.ViewPoint;
				}
			}
			finally
			{
				m_waterfallCascadeCharts.ForEach(RegisterChartEvents);
			}
		}

		private void OnChartDimensionsChanged(object sender, EventArgs args)
		{
			var changedChart = (WaterfallCascadeChart)sender;
			// The changed chart's dimensions become the shared value, which is then copied to
			// every other waterfall chart.
			ChartDimensions = changedChart.Dimensions;

			try
			{
				m_waterfallCascadeCharts.ForEach(UnregisterChartEvents);
				m_waterfallCascadeCharts.Except(new[] { changedChart })
					.ForEach(c => c.Dimensions = ChartDimensions);
			}
			finally
			{
				m_waterfallCascadeCharts.ForEach(RegisterChartEvents);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Detaches from the view model before the base dispose, so the view model no longer
			// calls into this disposed control.
			UnregisterModelEvents();
			WaterfallCascadePlotViewModel.ZoomReset -= OnZoomReset;

			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Designer-style setup: builds the action bar, the context menu items, the toolbar menu
		/// items, and the bar manager with its four dock controls.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			m_actionBar = new WaterfallCascadePlotActionBar();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterfallCascadePlot));
			m_popupMenu = new DevExpress.XtraBars.PopupMenu(components);
			m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(components);
			m_barManager = new DevExpress.XtraBars.BarManager(components);
			barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(components);
			((System.ComponentModel.ISupportInitialize)(m_popupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenuToolbar)).BeginInit();
			SuspendLayout();
			//
			// m_actionBar
			//
			m_actionBar.AutoSize = true;
			m_actionBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			m_actionBar.Dock = System.Windows.Forms.DockStyle.Fill;
			m_actionBar.Location = new System.Drawing.Point(0, 0);
			m_actionBar.Name = "m_actionBar";
			m_actionBar.Size = new System.Drawing.Size(561, 20);
			m_actionBar.TabIndex = 0;
			//
			// m_popupMenu
			//
			m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
				new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
				new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
				new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage)});
			m_popupMenu.Manager = m_barManager;
			m_popupMenu.Name = "m_popupMenu";
			//
			// m_barManager
			//
			m_barManager.DockControls.Add(barDockControl1);
			m_barManager.DockControls.Add(barDockControl2);
			m_barManager.DockControls.Add(barDockControl3);
			m_barManager.DockControls.Add(barDockControl4);
			m_barManager.Form = this;
			m_barManager.MaxItemId = 1;
			//
			// barDockControl1
			//
			barDockControl1.CausesValidation = false;
			barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControl1.Location = new System.Drawing.Point(0, 0);
			barDockControl1.Size = new System.Drawing.Size(571, 0);
			//
			// barDockControl2
			//
			barDockControl2.CausesValidation = false;
			barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControl2.Location = new System.Drawing.Point(0, 533);
			barDockControl2.Size = new System.Drawing.Size(571, 0);
			//
			// barDockControl3
			//
			barDockControl3.CausesValidation = false;
			barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControl3.Location = new System.Drawing.Point(0, 0);
			barDockControl3.Size = new System.Drawing.Size(0, 533);
			//
			// barDockControl4
			//
			barDockControl4.CausesValidation = false;
			barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControl4.Location = new System.Drawing.Point(571, 0);
			barDockControl4.Size = new System.Drawing.Size(0, 533);
			//
			// m_popupMenuToolbar
			//
			m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarSubItemZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCancelZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemPanning),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSingleDataCursor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
			m_popupMenuToolbar.Manager = m_barManager;
			m_popupMenuToolbar.Name = "m_popupMenuToolbar";
			//
			// WaterfallCascadePlot
			//
			ActionBar = m_actionBar;
			Appearance.BackColor = System.Drawing.Color.White;
			Appearance.Options.UseBackColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(barDockControl3);
			Controls.Add(barDockControl4);
			Controls.Add(barDockControl2);
			Controls.Add(barDockControl1);
			Name = "WaterfallCascadePlot";
			Controls.SetChildIndex(barDockControl1, 0);
			Controls.SetChildIndex(barDockControl2, 0);
			Controls.SetChildIndex(barDockControl4, 0);
			Controls.SetChildIndex(barDockControl3, 0);
			((System.ComponentModel.ISupportInitialize)(m_popupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenuToolbar)).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Used to log the unsupported element type before HandleAxisSystemElementsAdded throws.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaterfallCascadePlot));

		#endregion
	}
}
