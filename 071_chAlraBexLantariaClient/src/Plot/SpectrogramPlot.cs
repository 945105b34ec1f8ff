/*
 * Shows a spectrogram plot. For each axis system group in the plot model it builds a chart group
 * holding a 3D spectrogram chart and 2D projection charts: a trend chart for the XY projection and
 * a spectrum chart for the YZ projection. It then rebuilds the page layout in separated mode and
 * initializes the new charts. SetupPlotModel builds charts for elements that are already active,
 * adds extra legend columns, subscribes to projection visibility changes and then initializes the
 * action bar. The spectrogram's frequency resolution follows its view height: it is set when the
 * chart is created and again on each resize, after which the chart's surfaces are refreshed.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;
    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Chart;
    using ch.AlraBex.Lantaria.Client.Plot.Properties;
    using ch.AlraBex.Lantaria.Threading;
    using ChartGroup = ch.AlraBex.Lantaria.Client.Chart.ChartGroup;
    using IChartGroup = ch.AlraBex.Lantaria.Client.Chart.IChartGroup;
    using IChartPageLayoutElement = ch.AlraBex.Lantaria.Client.Chart.IChartPageLayoutElement;
    using SpectrogramChart = ch.AlraBex.Lantaria.Client.Chart.SpectrogramChart;
    using SpectrogramChartSurfaceDateTime = ch.AlraBex.Lantaria.Client.Chart.SpectrogramChartSurfaceDateTime;
    using SpectrumChart = ch.AlraBex.Lantaria.Client.Chart.SpectrumChart;

    /// <summary>Spectrogram plot winform.</summary>
    public class SpectrogramPlot : Plot
    {
        /// <summary>
        /// Fixed pixel widths for the legend columns set in CustomizeLegend; the window width is
        /// also used for the reference-level column.
        /// </summary>
        private const int MAIN_CURSOR_COLUMN_WIDTH_PX = 140;
        private const int RESOLUTION_COLUMN_WIDTH_PX = 65;
        private const int WINDOW_COLUMN_WIDTH_PX = 65;
        private const int LINES_COLUMN_WIDTH_PX = 55;
        private const int PROBE_LOCATION_COLUMN_WIDTH_PX = 100;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrogramPlot));

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        #region private SPECTROGRAM PLOT CONTROLS
        private SpectrogramPlotActionBar m_actionBar;
        #endregion

        #region private BAR CONTROLS
        private BarManager m_barManager;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;

        #endregion

        #region private POPUP CONTROLS
        private PopupMenu m_popupMenu;
        private PopupMenu m_popupMenuToolbar;
        /// <summary>
        /// Exposes the context menu built in InitializeComponent through the base class property.
        /// </summary>
        protected override PopupMenu PopupMenu { get => m_popupMenu; }
        #endregion

        /// <summary>
        /// Downcasts the base view model. The constructor receives a SpectrogramPlotViewModel, and
        /// the null-forgiving dereferences below rely on that.
        /// </summary>
        public SpectrogramPlotViewModel? SpectrogramPlotViewModel => PlotViewModel as SpectrogramPlotViewModel;

        public override IEnumerable<BarItemLink> PopupMenuItems => m_popupMenu.ItemLinks;

        public override IEnumerable<BarItemLink> ToolbarMenuItems => m_popupMenuToolbar.ItemLinks;

        public SpectrogramPlot(SpectrogramPlotViewModel spectrogramPlotViewModel) : base(spectrogramPlotViewModel)
        {
            InitializeComponent();

            // Forces the bar manager to finish initializing so the toolbar menu's links exist as
            // soon as construction ends.
            m_popupMenuToolbar.Manager.ForceInitialize();
        }


        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            // Only elements already present in the model at setup get charts here; nothing is
            // built when the list is empty.
            if (PlotViewModel!.PlotModel.ActiveAxisSystemElements.Any())
            {
                HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            CustomizeLegend();

            // Subscribes after the initial charts exist, so a visibility change can only reach
            // charts that are already built.
            RegisterModelEvents();

            m_actionBar.Initialize(this, SpectrogramPlotViewModel!.SpectrogramPlotActionBarViewModel);
        }

        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            if (Legend is not null)
            {
                # region Add Extra Columns

                // Each AddColumn hands its column back through an out parameter that may be null,
                // which is why the index assignments below check for null.
                Legend.AddColumn(Resources.LegendColumnCaptionLines, "Lines", UnboundColumnType.Integer, false, out GridColumn? linesColumn, width: LINES_COLUMN_WIDTH_PX);
                Legend.AddColumn(Resources.LegendColumnCaptionResolution, "Resolution", UnboundColumnType.String,
                    true, out GridColumn? resolutionColumn, width: RESOLUTION_COLUMN_WIDTH_PX);
                Legend.AddColumn(Resources.LegendColumnCaptionWindow, "Window", UnboundColumnType.String, false, out GridColumn? windowColumn, width: WINDOW_COLUMN_WIDTH_PX);
                Legend.AddColumn(Resources.LegendColumnReferenceLevel, "RefLevel", UnboundColumnType.String, false, out GridColumn? refLevelColumn, width: WINDOW_COLUMN_WIDTH_PX);
                
                Legend.MainCursorColumnWidth = MAIN_CURSOR_COLUMN_WIDTH_PX;
                Legend.ProbeLocationColumnWidth = PROBE_LOCATION_COLUMN_WIDTH_PX;

                #endregion

                var index = HigherColumnsOrderAbsIndex;

                Legend.QualityColumnAbsIndex = ++index;

                if (linesColumn != null) linesColumn.AbsoluteIndex = ++index;
                if (resolutionColumn != null) resolutionColumn.AbsoluteIndex = ++index;
                if (windowColumn != null) windowColumn.AbsoluteIndex = ++index;

                Legend.ProbeLocationColumnAbsIndex = ++index;
                Legend.ItemCountColumnAbsIndex = ++index;

                Legend.OrderColumns();
            }
        }

        protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            // New elements are collected first so the page layout is rebuilt only once, after
            // every group has its charts.
            var newElements = new List<IChartPageLayoutElement>();

            foreach (var axisSystemElement in axisSystemElements)
            {
                if (axisSystemElement is AxisSystemGroup axisSystemGroup)
                {
                    // Each axis system group becomes one chart group. The loop below fills that
                    // group with one chart per axis system.
                    IChartGroup chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);

                    newElements.Add(chartGroup);

                    foreach (var axisSystem in axisSystemGroup.AxisSystems)
                    {
                        if (axisSystem is Cartesian3DAxisSystem cartesian3DAxisSystem)
                        {
                            // The 3D spectrogram gets snap callbacks for both indexes. Each 2D
                            // projection gets only the index that matches its axis.
                            var spectrogramChart = new SpectrogramChart(this, cartesian3DAxisSystem,
                                PlotViewModel!.PlotModel.SnapToPointOnIndex1, SpectrogramPlotViewModel!.SpectrogramPlotModel.SnapToPointOnIndex2);

                            // Sets the initial resolution from the current view height; the
                            // Resized subscription keeps it updated afterwards.
                            UpdateSpectrogramFrequencyResolution(spectrogramChart);

                            spectrogramChart.Resized += OnSpectrogramChartResized;

                            chartGroup.AddChart(spectrogramChart);
                        }
                        else if (axisSystem is Cartesian2DAxisSystem cartesian2DAxisSystem)
                        {
                            // The sub-area type picks the projection chart. Both projections start
                            // with the model's ProjectionsVisible value.
                            switch (cartesian2DAxisSystem.SubAreaComponentType)
                            {
                                case SubAreaComponentType.SpectrogramXy:
                                    chartGroup.AddChart(new TrendChart(this, cartesian2DAxisSystem,
                                        SpectrogramPlotViewModel!.SpectrogramPlotModel.SnapToPointOnIndex1)
                                    { Visible = SpectrogramPlotViewModel.SpectrogramPlotModel.ProjectionsVisible });
                                    break;

                                case SubAreaComponentType.SpectrogramYz:
                                    chartGroup.AddChart(new SpectrumChart(this, cartesian2DAxisSystem, SpectrogramPlotViewModel!.SpectrogramPlotModel.SnapToPointOnIndex2)
                                    { Visible = SpectrogramPlotViewModel.SpectrogramPlotModel.ProjectionsVisible });
                                    break;

                                default:
                                    throw new System.NotSupportedException($"The SubAreaComponentType {cartesian2DAxisSystem.SubAreaComponentType} is not supported with a SpectrogramPlot.");
                            }
                        }
                        else
                        {
                            // Axis systems that are neither 3D nor 2D Cartesian are rejected.
                            throw new System.NotSupportedException();
                        }
                    }
                }
                else
                {
                    // A non-group element aborts the whole call. The layout is left as it was,
                    // because it is changed only after this loop.
                    _logger.Error("PageLayout of winform spectrogram plot is not supported", axisSystemElement.Type);
                    throw new NotSupportedException("SpectrogramPlot not compatible with the current page layout.");
                }
            }

            // Existing layout elements are kept first and the new groups are appended. The layout
            // is then cleared and laid out again from this combined list.
            var newLayout = new List<IChartPageLayoutElement>(this.ChartPageLayout.Elements);

            newLayout.AddRange(newElements);

            this.ChartPageLayout.ClearLayout();

            // Only Separated mode produces a layout; Overlaid and any other mode throw.
            switch (this.PlotViewModel!.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    throw new NotSupportedException("SPS_ERR");

                case PlotDisplayMode.Separated:
                    SetLayoutForSeparatedMode(newLayout);
                    break;

                default:
                    throw new System.NotSupportedException(
                        $"The plot display mode {PlotViewModel.PlotModel.DisplayMode} is not supported!");
            }

            // Only the newly created charts are initialized, after they have been placed in the
            // layout.
            foreach (var chart in newElements.SelectMany(e => e.Charts))
            {
                chart.Initialize();
            }
        }

        protected override void HandleChartPageLayoutElementDisposing(IChartPageLayoutElement chartPageLayoutElement)
        {
            if (chartPageLayoutElement is ChartGroup chartGroup)
            {
                // SingleOrDefault throws if a group holds more than one spectrogram chart. A group
                // with none has no handler to remove.
                var spectrogramChart = chartGroup.Charts.OfType<SpectrogramChart>().SingleOrDefault();

                if (spectrogramChart != null)
                {
                    // Removes the subscription added when the chart was created, so a disposed
                    // chart no longer calls back into this plot.
                    spectrogramChart.Resized -= this.OnSpectrogramChartResized;
                }
            }
        }

        #region helper methods

        private void RegisterModelEvents()
        {
            SpectrogramPlotViewModel!.SpectrogramPlotModel.ProjectionsVisibleChanged += OnPlotModelProjectionsVisibleChanged;
        }

        private void UnregisterModelEvents()
        {
            SpectrogramPlotViewModel!.SpectrogramPlotModel.ProjectionsVisibleChanged -= OnPlotModelProjectionsVisibleChanged;
        }

        private void UpdateSpectrogramFrequencyResolution(SpectrogramChart spectrogramChart)
        {
            // A view height of zero or less skips the update, so the model never receives a
            // non-positive resolution.
            int viewHeight = spectrogramChart.ChartAdapter.GetViewHeight();

            if(viewHeight > 0)
            {
                // The height is read before the task is started, so the task works with the value
                // taken at call time. The task name labels this work for MonitoredTask.
                MonitoredTask.ExecuteTask(
                () =>
                {
                    SpectrogramPlotViewModel!.SpectrogramPlotModel.SetSpectrogramFrequencyResolution(viewHeight);

                    // After the model's resolution changes, the date-time surfaces of this chart
                    // are refreshed to show it.
                    spectrogramChart.ChartSurfaces.OfType<SpectrogramChartSurfaceDateTime>().ForEach(s => s.Refresh());
                },
                "UpdateSpectrogramFrequencyResolution"
                );
            }
            
        }
        #endregion

        #region event handlers
        private void OnPlotModelProjectionsVisibleChanged(SpectrogramPlotModel sender, EventArgs args)
        {
            // Every chart in every group except the spectrogram is treated as a projection and
            // follows the model flag.
            foreach (var chart in this.ChartGroups.SelectMany(g => g.Charts)
                .Where(chart => chart is not SpectrogramChart))
            {
                chart.Visible = SpectrogramPlotViewModel!.SpectrogramPlotModel.ProjectionsVisible;
            }
        }

        private void OnSpectrogramChartResized(object sender, EventArgs e)
        {
            // Only spectrogram charts subscribe this handler, so the sender is expected to be one.
            var spectrogramChart = (SpectrogramChart)sender;            

            UpdateSpectrogramFrequencyResolution(spectrogramChart);
        }
        #endregion

        #region Component-support methods

        /// <summary>
        /// Designer components are disposed only when disposing is true. The model event is
        /// unregistered on both paths, which dereferences the view model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            UnregisterModelEvents();
            base.Dispose(disposing);
        }


        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpectrogramPlot));
            this.m_actionBar = new SpectrogramPlotActionBar();
            this.m_barManager = new global::DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new global::DevExpress.XtraBars.BarDockControl();
            this.m_popupMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
            this.m_popupMenuToolbar = new global::DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_plotActionBar
            // 
            this.m_actionBar.AutoSize = true;
            this.m_actionBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_actionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_actionBar.Location = new System.Drawing.Point(0, 0);
            this.m_actionBar.Name = "m_plotActionBar";
            this.m_actionBar.Size = new System.Drawing.Size(561, 20);
            this.m_actionBar.TabIndex = 0;
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.barDockControl1);
            this.m_barManager.DockControls.Add(this.barDockControl2);
            this.m_barManager.DockControls.Add(this.barDockControl3);
            this.m_barManager.DockControls.Add(this.barDockControl4);
            this.m_barManager.Form = this;
            this.m_barManager.MaxItemId = 1;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 531);
            this.barDockControl2.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 531);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(569, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 531);
            // 
            // popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport,true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "popupMenu";
            // 
            // popupMenuToolbar
            // 
            this.m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarSubItemZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCancelZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemPanning),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSingleDataCursor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "popupMenuToolbar";

            ActionBar = m_actionBar;

            // 
            // uiPanelSpectrogramPlot
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            // 
            // UIPanelWinformPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "UIPanelWinformPlot";
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
