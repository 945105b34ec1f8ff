using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot {
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	/// <summary>
	/// The <see cref="SpiderPlot"/> class represents a plot containing <see cref="SpiderChart"/> instances.
	/// </summary>
	public class SpiderPlot : Plot {
		#region private fields
		private const int VALUE_COLUMNWIDTH_PX = 95;

		private static readonly Logger _logger = LoggerProvider.GetLogger("SpiderPlot");

		private SpiderPlotActionBar m_actionBar;
		private GridColumn m_slowRollColumn;
		#endregion private fields

		#region public properties

		/// <see cref="Plot.PopupMenu"/>
		protected override PopupMenu PopupMenu {
			get { return m_popupMenu; }
		}

		/// <summary>
		/// Gets the view model.
		/// </summary>
		public SpiderPlotViewModel SpiderPlotViewModel {
			get {
				return PlotViewModel as SpiderPlotViewModel;
			}
		}

		/// <summary>
		/// Gets the toolbar menu items.
		/// </summary>
		/// <value>The toolbar menu items.</value>
		public override IEnumerable<BarItemLink> ToolbarMenuItems {
			get {
				return m_popupMenuToolbar.ItemLinks;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether <see cref="m_barButtonItemSetBaseline"/> is enabled or disabled.
		/// </summary>
		public bool BaselineEnabled {
			get { return m_barButtonItemSetBaseline.Enabled; }
			set { m_barButtonItemSetBaseline.Enabled = value; }
		}

		/// <summary>
		/// Gets an enumeration of all contained <see cref="SpiderChart"/> instances.
		/// </summary>
		public IEnumerable<SpiderChart> SpiderCharts {
			get { return ChartPageLayout.Elements.SelectMany(e => e.Charts).Cast<SpiderChart>(); }
		}

		#endregion public properties

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ch.AlraBex.Lantaria.Client.Plot.SpiderPlot"/> class.
		/// </summary>
		/// <param name="spiderPlotViewModel">The associated view model.</param>
		public SpiderPlot(SpiderPlotViewModel spiderPlotViewModel)
			: base(spiderPlotViewModel) {
			InitializeComponent();

			//	Since the Bar manager is set to-be initialized in the designer of the control,
			//	we need to know this at runtime to be able to assert a certain state in code.
			m_popupMenuToolbar.Manager.ForceInitialize();
			Legend.IsSeriesMoveByDragAndDropSupported = true;
			RegisterTimestampTimeZoneReferenceManagerEvents();
		}
		#endregion constructors

		#region protected methods

		/// <summary>
		/// Sets up plot states, if the active DataArea is valid and
		/// if the plot is selected.
		/// </summary>
		protected override void SetupPlotModel() {
			base.SetupPlotModel();

			//	Setup event handler.
			RegisterPlotModelEvents();
			if (PlotViewModel.PlotModel.ActiveAxisSystemElements.Any()) {
				HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
			}
			CustomizeLegend();
			UpdateBaselineCommandState();
			m_actionBar.Initialize(this, SpiderPlotViewModel.SpiderPlotActionBarViewModel);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);

			UnregisterPlotModelEvents();
			UnregisterTimestampTimeZoneReferenceManagerEvents();
		}

		/// <summary>
		/// Customizes the <see cref="Plot.Legend"/>.
		/// </summary>
		protected override void CustomizeLegend() {
			base.CustomizeLegend();
			if (Legend != null) {
				//	Add column which shows the spider values
				Legend.AddColumn(
					Resources.LegendColumnCaptionValue,
					SpiderPlotLegendItem.LEGENDITEMCOLUMNNAME_VALUE,
					UnboundColumnType.String,
					true,
					out GridColumn unboundColumn,
					VALUE_COLUMNWIDTH_PX);

				Legend.AddColumn(
					Resources.LegendColumnCaptionSlowRoll,
					"__lantariaSlowRollColumn__",
					UnboundColumnType.String,
					GetSlowRollColumnVisibility(),
					out m_slowRollColumn,
					130);

				Legend.NameColumnCaption = Resources.SpiderPlot_LegendNameColumnCaption;

				Legend.RemoveColumn(Legend.MainCursorColumn); // remove main cursor column as baseline is selectable above

				int columnIndex = HigherColumnsOrderAbsIndex;
				if (unboundColumn != null) {
					++columnIndex;
					unboundColumn.AbsoluteIndex = columnIndex;
				}

				++columnIndex;
				Legend.QualityColumnAbsIndex = columnIndex;

				if (m_slowRollColumn != null) {
					++columnIndex;
					m_slowRollColumn.AbsoluteIndex = columnIndex;
				}

				++columnIndex;
				Legend.ProbeLocationColumnAbsIndex = columnIndex;

				++columnIndex;
				Legend.ItemCountColumnAbsIndex = columnIndex;

				Legend.OrderColumns();
			}
		}

		/// <summary>
		/// Handles the axis system elements added.
		/// </summary>
		/// <param name="axisSystemElements">The axis system elements.</param>
		protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements) {
			var chartPageLayoutElements = new List<IChartPageLayoutElement>();

			foreach (var axisSystemElement in axisSystemElements) {
				if (axisSystemElement is SpiderAxisSystem axisSystem) {
					chartPageLayoutElements.Add(
						new SpiderChart(this, axisSystem) {
							Visible = GetVisibility(axisSystem.DimensionType),
							ShowLabels = SpiderPlotViewModel.SpiderPlotModel.ShowLabels,
							ShowAxisTitles = SpiderPlotViewModel.SpiderPlotModel.ShowAxisTitles
						});
				}
				else if (axisSystemElement is AxisSystemGroup axisSystemGroup) {
					var chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);
					chartPageLayoutElements.Add(chartGroup);					

					foreach (var spiderAxisSystem in axisSystemGroup.AxisSystems.Cast<SpiderAxisSystem>()) {
						chartGroup.AddChart(new SpiderChart(this, spiderAxisSystem) {
								Visible = GetVisibility(spiderAxisSystem.DimensionType),
								ShowLabels = SpiderPlotViewModel.SpiderPlotModel.ShowLabels,
							ShowAxisTitles = SpiderPlotViewModel.SpiderPlotModel.ShowAxisTitles
						});
					}
				}
			}

			var pageLayouts = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
			pageLayouts.AddRange(chartPageLayoutElements);

			ChartPageLayout.ClearLayout();

			//	Build the ChartPageLayout.
			switch (PlotViewModel.PlotModel.DisplayMode) {
				case PlotDisplayMode.Overlaid:
					SetLayoutForOverlaidMode(pageLayouts);
					break;
				case PlotDisplayMode.Separated:
					SetLayoutForSeparatedMode(pageLayouts);
					break;
				default:
					throw new NotSupportedException($"Unsupported {nameof(PlotDisplayMode)} '{PlotViewModel.PlotModel.DisplayMode}'");
			}

#if DEBUG
			ChartPageLayout.DumpLayout();
#endif 

			//	Initialize the charts.
			foreach (var chart in chartPageLayoutElements.SelectMany(e => e.Charts)) {
				chart.Initialize();
			}
		}

		/// <summary>
		/// Assigns a default plot action.
		/// </summary>
		protected override void SetPlotAction() {
			// do nothing
		}

		/// <see cref="Plot.HandleChartControlKeyDown"/>
		protected override void HandleChartControlKeyDown(KeyEventArgs args) {
			// do nothing
		}

		/// <see cref="Plot.HandleChartControlKeyUp"/>
		protected override void HandleChartControlKeyUp(Chart.Chart chart, KeyEventArgs args) {
			// do nothing
		}

		#endregion protected methods

		#region private methods

		private bool GetVisibility(SeriesDimensionType dimensionType) {
			if (dimensionType.Equals(SeriesDimensionType.Amplitude)) {
				return SpiderPlotViewModel.SpiderPlotModel.AmplitudeVisible;
			}

			if (dimensionType.Equals(SeriesDimensionType.Phase)) {
				return SpiderPlotViewModel.SpiderPlotModel.PhaseVisible;
			}

			if (dimensionType.Equals(SeriesDimensionType.Frequency)) {
				return SpiderPlotViewModel.SpiderPlotModel.FrequencyVisible;
			}

			throw new NotSupportedException(Resources.SpiderPlot_UnsupportedDimensionType);
		}

		private void UpdateBaselineCommandState() {
			BaselineEnabled =
				(SpiderPlotViewModel.SpiderPlotModel.BaselineMode != BaselineMode.Off)
				&& (SpiderPlotViewModel.SpiderPlotModel.SupportsBaseline);
		}

		private bool GetSlowRollColumnVisibility() {
			bool containsMeasurementWithPhasors =
				PlotViewModel.PlotModel.Series.Any(s => s is PhasorSeries || s is VectorSeries);
			bool supportsAnalysisParameters = PlotViewModel.PlotModel.SupportsAnalysisParameters;
			return containsMeasurementWithPhasors && supportsAnalysisParameters;
		}

		private void SetSlowRollColumnVisibility() {
			this.Execute(
				() => {
					if (m_slowRollColumn != null) {
						m_slowRollColumn.Visible = GetSlowRollColumnVisibility();
						Legend?.SetVisibleIndex(m_slowRollColumn);
					}
					return;
				}, _logger);
		}

		private void RegisterPlotModelEvents() {
			SpiderPlotViewModel.SpiderPlotModel.AmplitudeVisibilityChanged += OnAmplitudeVisibilityChanged;
			SpiderPlotViewModel.SpiderPlotModel.PhaseVisibilityChanged += OnPhaseVisibilityChanged;
			SpiderPlotViewModel.SpiderPlotModel.FrequencyVisibilityChanged += OnFrequencyVisibilityChanged;
			SpiderPlotViewModel.SpiderPlotModel.ShowLabelsChanged += OnPlotModelShowLabelsChanged;
			SpiderPlotViewModel.SpiderPlotModel.ShowAxisTitlesChanged += OnPlotModelShowAxisTitlesChanged;
			PlotViewModel.PlotModel.SeriesAdded += OnPlotModelSeriesAdded;
			PlotViewModel.PlotModel.SeriesRemoved += OnPlotModelSeriesRemoved;
			SpiderPlotViewModel.SpiderPlotModel.AllSeriesRemoved += OnPlotModelAllSeriesRemoved;

			SpiderPlotViewModel.SpiderPlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
			SpiderPlotViewModel.SpiderPlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
		}

		private void UnregisterPlotModelEvents() {
			SpiderPlotViewModel.SpiderPlotModel.AmplitudeVisibilityChanged -= OnAmplitudeVisibilityChanged;
			SpiderPlotViewModel.SpiderPlotModel.PhaseVisibilityChanged -= OnPhaseVisibilityChanged;
			SpiderPlotViewModel.SpiderPlotModel.FrequencyVisibilityChanged -= OnFrequencyVisibilityChanged;
			SpiderPlotViewModel.SpiderPlotModel.ShowLabelsChanged -= OnPlotModelShowLabelsChanged;
			SpiderPlotViewModel.SpiderPlotModel.ShowAxisTitlesChanged -= OnPlotModelShowAxisTitlesChanged;
			PlotViewModel.PlotModel.SeriesAdded -= OnPlotModelSeriesAdded;
			PlotViewModel.PlotModel.SeriesRemoved -= OnPlotModelSeriesRemoved;
			SpiderPlotViewModel.SpiderPlotModel.AllSeriesRemoved -= OnPlotModelAllSeriesRemoved;
			SpiderPlotViewModel.SpiderPlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
			SpiderPlotViewModel.SpiderPlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
		}

		private void UpdateAmplitudeVisibility() {
			foreach (var chart in SpiderCharts.Where(c => c.SpiderAxisSystem.DimensionType.Equals(SeriesDimensionType.Amplitude))) {
				chart.Visible = SpiderPlotViewModel.SpiderPlotModel.AmplitudeVisible;
			}
		}

		private void UpdatePhaseVisibility() {
			foreach (var chart in SpiderCharts.Where(c => c.SpiderAxisSystem.DimensionType.Equals(SeriesDimensionType.Phase))) {
				chart.Visible = SpiderPlotViewModel.SpiderPlotModel.PhaseVisible;
			}
		}

		private void UpdateFrequencyVisibility() {
			foreach (var chart in SpiderCharts.Where(c => c.SpiderAxisSystem.DimensionType.Equals(SeriesDimensionType.Frequency))) {
				chart.Visible = SpiderPlotViewModel.SpiderPlotModel.FrequencyVisible;
			}
		}

		private void RegisterTimestampTimeZoneReferenceManagerEvents() {
			TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
		}

		private void UnregisterTimestampTimeZoneReferenceManagerEvents() {
			TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
		}

		/// <summary>
		/// Function that checks if the curve and dimension can set the baseline.
		/// </summary>
		/// <returns>If true, we can apply the baseline of the curve. False if not.</returns>
		public bool CanApplyBaseLine() {
			var canApplyBaseLine = true;
			if (!SpiderPlotViewModel.SpiderPlotModel.ActiveSingleData.Any() || SpiderPlotViewModel.SpiderPlotModel.BaselineMode == BaselineMode.Off) {
				canApplyBaseLine = false;
			}
			else {
				if (!SpiderPlotViewModel.SpiderPlotModel.ActiveSingleData.Where(b => b.Visible && b.HasData).Any(b => b.PlotMeasurement.CanApplyBaseLine())) {
					canApplyBaseLine = false;
				}
			}
			return canApplyBaseLine;
		}

		#endregion private methods

		#region event handling
		private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs) {
			PlotViewModel.NotifyGlobalTimeRangeChanged();
		}

		private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e) {
			UserActionLogger.Log("Set baseline started", "SpiderPlot.OnBarButtonItemSetBaselineItemClick", new object[] { });
			ExecuteTask(
				m_actionBar, 
				SpiderPlotViewModel.SetBaseline, 
				_logger, 
				"Set baseline",
				true);
		}

		private void OnPopupMenuOpening(object sender, CancelEventArgs e) {
			m_barButtonItemSetBaseline.Enabled = CanApplyBaseLine();
		}

		/// <see cref="SingleDataPlotModel.AmplitudeVisibilityChanged"/>
		private void OnAmplitudeVisibilityChanged(object sender, EventArgs args) {
			UpdateAmplitudeVisibility();
		}

		/// <see cref="SingleDataPlotModel.PhaseVisibilityChanged"/>
		private void OnPhaseVisibilityChanged(object sender, EventArgs args) {
			UpdatePhaseVisibility();
		}

		/// <see cref="SingleDataPlotModel.FrequencyVisibilityChanged"/>
		private void OnFrequencyVisibilityChanged(object sender, EventArgs args) {
			UpdateFrequencyVisibility();
		}

		private void OnPlotModelSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args) {
			SetSlowRollColumnVisibility();
		}

		private void OnPlotModelSeriesAdded(SeriesDocumentModel sender, SeriesAddedEventArgs args) {
			SetSlowRollColumnVisibility();
		}

		private void OnPlotModelAllSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args) {
			SetSlowRollColumnVisibility();
		}

		private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs) {
			UpdateBaselineCommandState();
		}

		private void OnPlotModelBaselineModeChanged(object sender, EventArgs args) {
			UpdateBaselineCommandState();
		}

		/// <see cref="SingleDataPlotModel.ShowLabelsChanged"/>
		private void OnPlotModelShowLabelsChanged(SingleDataPlotModel plotModel, EventArgs args) {
			foreach (var chart in Charts.OfType<SpiderChart>()) {
				chart.ShowLabels = plotModel.ShowLabels;
			}
		}

		/// <see cref="SingleDataPlotModel.ShowAxisTitlesChanged"/>
		private void OnPlotModelShowAxisTitlesChanged(SingleDataPlotModel plotModel, EventArgs args) {
			foreach (var chart in Charts.OfType<SpiderChart>()) {
				chart.ShowAxisTitles = plotModel.ShowAxisTitles;
			}
		}

		#region form routines

		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.PopupMenu m_popupMenu;
		private DevExpress.XtraBars.BarManager m_barManager;
		private DevExpress.XtraBars.BarButtonItem m_barButtonItemSetBaseline;
		private DevExpress.XtraBars.PopupMenu m_popupMenuToolbar;

		private IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			m_actionBar = new SpiderPlotActionBar();
			m_barManager = new DevExpress.XtraBars.BarManager(components);
			barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			m_barButtonItemSetBaseline = new BarButtonItem();
			m_popupMenu = new DevExpress.XtraBars.PopupMenu(components);
			m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(components);
			((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenuToolbar)).BeginInit();
			SuspendLayout();
			// 
			// m_actionBar
			// 
			m_actionBar.AutoSize = true;
			m_actionBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			m_actionBar.Dock = DockStyle.Fill;
			m_actionBar.Location = new System.Drawing.Point(0, 0);
			m_actionBar.Name = "m_actionBar";
			m_actionBar.Size = new System.Drawing.Size(563, 20);
			m_actionBar.TabIndex = 0;
			// 
			// m_barManager
			// 
			m_barManager.DockControls.Add(barDockControl1);
			m_barManager.DockControls.Add(barDockControl2);
			m_barManager.DockControls.Add(barDockControl3);
			m_barManager.DockControls.Add(barDockControl4);
			m_barManager.Form = this;
			m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemSetBaseline});
			m_barManager.MaxItemId = 2;
			// 
			// barDockControl1
			// 
			barDockControl1.CausesValidation = false;
			barDockControl1.Dock = DockStyle.Top;
			barDockControl1.Location = new System.Drawing.Point(0, 0);
			barDockControl1.Size = new System.Drawing.Size(569, 0);
			// 
			// barDockControl2
			// 
			barDockControl2.CausesValidation = false;
			barDockControl2.Dock = DockStyle.Bottom;
			barDockControl2.Location = new System.Drawing.Point(0, 531);
			barDockControl2.Size = new System.Drawing.Size(569, 0);
			// 
			// barDockControl3
			// 
			barDockControl3.CausesValidation = false;
			barDockControl3.Dock = DockStyle.Left;
			barDockControl3.Location = new System.Drawing.Point(0, 0);
			barDockControl3.Size = new System.Drawing.Size(0, 531);
			// 
			// barDockControl4
			// 
			barDockControl4.CausesValidation = false;
			barDockControl4.Dock = DockStyle.Right;
			barDockControl4.Location = new System.Drawing.Point(569, 0);
			barDockControl4.Size = new System.Drawing.Size(0, 531);
			// 
			// m_barButtonItemSetBaseline
			// 
			m_barButtonItemSetBaseline.Caption = "Set Baseline";
			m_barButtonItemSetBaseline.Id = 1;
			m_barButtonItemSetBaseline.Name = "m_barButtonItemSetBaseline";
			m_barButtonItemSetBaseline.ItemClick += OnBarButtonItemSetBaselineItemClick;
			// 
			// m_popupMenu
			// 
			m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage),
            new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemSetBaseline, true)});
			m_popupMenu.Manager = m_barManager;
			m_popupMenu.Name = "m_popupMenu";
			m_popupMenu.BeforePopup += OnPopupMenuOpening;
			// 
			// m_popupMenuToolbar
			// 
			m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
			m_popupMenuToolbar.Manager = m_barManager;
			m_popupMenuToolbar.Name = "m_popupMenuToolbar";
			//
			// Plot action bar
			//
			this.ActionBar = m_actionBar;
			// 
			// SpiderPlot
			// 
			Appearance.BackColor = System.Drawing.Color.White;
			Appearance.Options.UseBackColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(barDockControl3);
			Controls.Add(barDockControl4);
			Controls.Add(barDockControl2);
			Controls.Add(barDockControl1);
			Name = "SpiderPlot";
			Controls.SetChildIndex(barDockControl1, 0);
			Controls.SetChildIndex(barDockControl2, 0);
			Controls.SetChildIndex(barDockControl4, 0);
			Controls.SetChildIndex(barDockControl3, 0);
			((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenuToolbar)).EndInit();
			ResumeLayout(false);
		}
		#endregion
		#endregion event handling
	}
}
