/*
 * Shows a shaft centerline plot as a WinForms control with a legend, a context menu, a toolbar
 * menu and an action bar. For each axis system group in the plot model, it builds a chart group
 * holding a shaft centerline chart for Main sub areas and a trend chart for TrendAmplitude sub
 * areas, then lays out all groups for the current display mode. SetupPlotModel runs the startup
 * sequence: it builds charts, adds legend columns, sets column visibility and command states,
 * subscribes to model events and initializes the action bar. Later model events push new values
 * into the charts or re-evaluate legend columns and the Set Baseline and Set DC-Gap Reference
 * items. Dispose removes the subscriptions.
 */
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Forms;

    public class ShaftCenterlinePlot : Plot
    {
        #region Private Fields

        /// <summary>
        /// Y axis title formats for the centerline chart, keyed by dimension. Only VerticalGap has
        /// an entry, because the horizontal axis format is passed to the chart as a separate
        /// argument in HandleAxisSystemElementsAdded.
        /// </summary>
        private static readonly ReadOnlyDictionary<SeriesDimensionType, string> m_verticalGapYAxisFormats = new ReadOnlyDictionary<SeriesDimensionType, string>(new Dictionary<SeriesDimensionType, string>
        {
            { SeriesDimensionType.VerticalGap, Resources.ShaftCenterlineVerticalGapAxisTitleFormat }
        });

        /// <summary>
        /// Legend columns created in CustomizeLegend. They stay null when Legend is null, which is
        /// why the ordering and visibility code checks each one before use.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn m_xGapColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_yGapColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_eccRatioColumn;
        private DevExpress.XtraGrid.Columns.GridColumn m_attAngleColumn;

        /// <summary>
        /// Y axis title formats for trend charts. Both gap dimensions are listed, so a trend chart
        /// has a format for horizontal and for vertical gaps.
        /// </summary>
        private static readonly ReadOnlyDictionary<SeriesDimensionType, string> m_trendYAxisFormats = new ReadOnlyDictionary<SeriesDimensionType, string>(new Dictionary<SeriesDimensionType, string>
        {
            { SeriesDimensionType.HorizontalGap, Resources.ShaftCenterlineHorizontalGapAxisTitleFormat },
            { SeriesDimensionType.VerticalGap, Resources.ShaftCenterlineVerticalGapAxisTitleFormat }
        });

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ShaftCenterlinePlot));

        /// <summary>
        /// Zoom mode saved before frame zoom was forced over a centerline chart. It is non-null
        /// only while that forced mode is in effect, so it also serves as the flag that a restore
        /// is pending.
        /// </summary>
        private ZoomMode? m_originalZoomMode;
        /// <summary>
        /// Pixel widths for legend columns. The eccentricity ratio and attitude angle widths are
        /// passed to AddColumn; the others are set through Legend properties in CustomizeLegend.
        /// </summary>
        private const int MAINCURSOR_COLUMNWIDTH_PX = 130;
        private const int DELTACURSOR_COLUMNWIDTH_PX = 130;
        private const int CURSOR_DIFF_BASE_COLUMNWIDTH_PX = 70;
        private const int CURSOR_DIFF_AMPLITUDE_COLUMNWIDTH_PX = 70;
        private const int PROBELOCATION_COLUMNWIDTH_PX = 100;
        private const int ECC_RATIO_COLUMNWIDTH_PX = 50;
        private const int ATT_ANGLE_COLUMNWIDTH_PX = 55;

        private System.ComponentModel.IContainer components;
        private ShaftCenterlinePlotActionBar m_actionBar;
        
        #region Menus

        private BarManager m_barManager;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        private BarButtonItem m_barButtonItemSetBaseline;
        private BarButtonItem m_barButtonItemSetDcGapReference;
        private PopupMenu m_popupMenu;
        private PopupMenu m_popupMenuToolbar;

        /// <summary>
        /// The base class gets the context menu from here. Besides the shared items, it holds the
        /// baseline and DC gap reference items.
        /// </summary>
        protected override PopupMenu PopupMenu => m_popupMenu;

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Null if the view model passed to the base is not a ShaftCenterlinePlotViewModel. Members
        /// below dereference it without a check.
        /// </summary>
        public ShaftCenterlinePlotViewModel ShaftCenterlinePlotViewModel => PlotViewModel as ShaftCenterlinePlotViewModel;

        /// <summary>
        /// Toolbar entries come from the links of the toolbar popup menu, not from a separate bar.
        /// </summary>
        public override IEnumerable<BarItemLink> ToolbarMenuItems => m_popupMenuToolbar.ItemLinks;

        /// <summary>
        /// Passes straight through to the menu item's Enabled flag. UpdateBaselineCommandState is
        /// what keeps it current.
        /// </summary>
        public bool SetBaselineEnabled
        {
            get => m_barButtonItemSetBaseline.Enabled;
            set => m_barButtonItemSetBaseline.Enabled = value;
        }

        public bool SetDcGapReferenceEnabled
        {
            get => m_barButtonItemSetDcGapReference.Enabled;
            set => m_barButtonItemSetDcGapReference.Enabled = value;
        }

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// The view model goes to the base constructor first. The designer-created controls exist
        /// only after InitializeComponent.
        /// </summary>
        public ShaftCenterlinePlot(ShaftCenterlinePlotViewModel shaftCenterlinePlotViewModel)
            : base(shaftCenterlinePlotViewModel)
        {
            // Creates the action bar, the bar manager and both popup menus, and assigns ActionBar;
            // SetupPlotModel later relies on all of these.
            this.InitializeComponent();

            // Workaround to ensure that the popupmenus are initialized from the main thread and not from some chart draw thread.
            m_popupMenuToolbar.Manager.ForceInitialize();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters here. Charts for existing axis elements are built first. CustomizeLegend
        /// must come before SetCustomColumnsVisibility, which works on the columns it creates.
        /// Command states are computed before subscribing, so events only track later changes.
        /// </summary>
        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            // An empty collection is skipped, so no layout rebuild happens when the model has no
            // axis elements yet.
            if (PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
            {
                HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            CustomizeLegend();

            SetCustomColumnsVisibility();

            UpdateBaselineCommandState();
            UpdateDcGapReferenceCommandState();

            RegisterModelEvents();

            // The action bar is initialized last, with this plot and its own view model.
            m_actionBar.Initialize(this, ShaftCenterlinePlotViewModel.ShaftCenterlinePlotActionBarViewModel);
        }

        /// <summary>
        /// Adds the additional columns of this PlotType and 
        /// sets their widths to the desired values.
        /// </summary>
        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            if (Legend != null)
            {
                GridColumn column;

                // Each AddColumn hands back the new column through out. It is kept in a field so
                // the ordering below and the visibility methods can reach it.
                Legend.AddColumn(Resources.LegendColumnCaptionXGap, "XGap", DevExpress.Data.UnboundColumnType.String, true, out column);
                m_xGapColumn = column;

                Legend.AddColumn(Resources.LegendColumnCaptionYGap, "YGap", DevExpress.Data.UnboundColumnType.String, true, out column);
                m_yGapColumn = column;

                Legend.AddColumn(Resources.LegendColumnCaptionEccRatio, "EccRatio", DevExpress.Data.UnboundColumnType.String, true, out column, ECC_RATIO_COLUMNWIDTH_PX);
                m_eccRatioColumn = column;

                Legend.AddColumn(Resources.LegendColumnCaptionAttAngle, "AttAngle", DevExpress.Data.UnboundColumnType.String, true, out column, ATT_ANGLE_COLUMNWIDTH_PX);
                m_attAngleColumn = column;

                // Widths for columns the base legend already owns.
                Legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;
                Legend.DeltaCursorColumnWidth = DELTACURSOR_COLUMNWIDTH_PX;
                Legend.CursorDiffBaseColumnWidth = CURSOR_DIFF_BASE_COLUMNWIDTH_PX;
                Legend.CursorDiffAmplitudeColumnWidth = CURSOR_DIFF_AMPLITUDE_COLUMNWIDTH_PX;
                Legend.ProbeLocationColumnWidth = PROBELOCATION_COLUMNWIDTH_PX;


                // Absolute order after HigherColumnsOrderAbsIndex H, with all four custom columns
                // present: delta cursor H+1, diff amplitude H+2, diff base H+3, eccentricity ratio
                // H+4, attitude angle H+5, quality H+6, Y gap H+7, X gap H+8, probe location H+9,
                // item count H+10. A null custom column uses no index, so each later column moves
                // down by one.
                int colIndex = HigherColumnsOrderAbsIndex;

                colIndex++;
                Legend.DeltaCursorColumnAbsIndex = colIndex;

                colIndex++;
                Legend.CursorDiffAmplitudeColumnAbsIndex = colIndex;

                colIndex++;
                Legend.CursorDiffBaseColumnAbsIndex = colIndex;

                if (m_eccRatioColumn != null)
                {
                    colIndex++;
                    m_eccRatioColumn.AbsoluteIndex = colIndex;
                }

                if (m_attAngleColumn != null)
                {
                    colIndex++;
                    m_attAngleColumn.AbsoluteIndex = colIndex;
                }

                colIndex++;
                Legend.QualityColumnAbsIndex = colIndex;

                if (m_yGapColumn != null)
                {
                    colIndex++;
                    m_yGapColumn.AbsoluteIndex = colIndex;
                }

                if (m_xGapColumn != null)
                {
                    colIndex++;
                    m_xGapColumn.AbsoluteIndex = colIndex;
                }

                colIndex++;
                Legend.ProbeLocationColumnAbsIndex = colIndex;

                colIndex++;
                Legend.ItemCountColumnAbsIndex = colIndex;

                // The indices above only take effect once OrderColumns applies them.
                Legend.OrderColumns();
            }
        }

        /// <summary>
        /// Switches the model to frame zoom while the pointer is over a centerline chart and
        /// restores the saved mode when it moves over any other chart.
        /// </summary>
        protected override void HandleChartControlMouseMove(Client.Chart.Chart chart, MouseEventArgs mouseEventArgs)
        {
            // Avoid resetting the ZoomMode during Drag&Drop. Drag&Drop of curves is done with MouseDown.
            if (Control.MouseButtons != MouseButtons.None)
            {
                return;
            }

            if (chart is ShaftCenterlineChart) //do not allow zooming in shaft centerline polar charts
            {
                // The mode is saved only when it is not already FrameZoom, so repeated moves
                // inside the chart do not overwrite the saved mode with FrameZoom. Example: with
                // Panning active, entering a centerline chart saves Panning and sets FrameZoom;
                // moving onto a trend chart restores Panning and clears the saved value.
                if (PlotViewModel.PlotModel.ZoomMode != ZoomMode.FrameZoom)
                {
                    m_originalZoomMode = PlotViewModel.PlotModel.ZoomMode;
                    PlotViewModel.PlotModel.ZoomMode = ZoomMode.FrameZoom;
                }
            }
            else
            {
                // Restores only when something was saved, so a mode the user picked elsewhere is
                // left alone.
                if (m_originalZoomMode != null)
                {
                    PlotViewModel.PlotModel.ZoomMode = m_originalZoomMode.Value;
                    m_originalZoomMode = null;
                }
            }

            base.HandleChartControlMouseMove(chart, mouseEventArgs);
        }

        /// <summary>
        /// Builds one chart group per AxisSystemGroup, merges the new groups into the existing page
        /// layout, applies the layout for the display mode, then initializes only the new charts.
        /// </summary>
        protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            List<IChartPageLayoutElement> modelChartGroups = new List<IChartPageLayoutElement>();
            
            foreach (IAxisSystemElement axisSystemElement in axisSystemElements)
            {
                if (axisSystemElement is AxisSystemGroup)
                {
                    AxisSystemGroup axisSystemGroup = (AxisSystemGroup)axisSystemElement;

                    // The factory makes the group for this axis system group; charts are added to
                    // it below according to each axis system's sub area type.
                    IChartGroup chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);

                    modelChartGroups.Add(chartGroup);

                    foreach (AxisSystem.AxisSystem axisSystem in axisSystemGroup.AxisSystems)
                    {
                        switch (axisSystem.SubAreaComponentType)
                        {
                            case SubAreaComponentType.Main:
                                {
                                    // The chart's starting state is copied from the model. Later
                                    // changes reach it only through the OnPlotModel handlers
                                    // registered in RegisterModelEvents.
                                    ShaftCenterlineChart chart = new ShaftCenterlineChart(
                                        this,
                                        axisSystem as Cartesian2DAxisSystem,
                                        Resources.ShaftCenterlineHorizontalGapAxisTitleFormat,
                                        m_verticalGapYAxisFormats)
                                    {
                                        BearingClearanceVisible = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.BearingClearanceVisible,
                                        ShowLabels = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.ShowLabels,
                                        TrendXDimensionType = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.XDimensionType,
                                        ShaftCenterlinePlotOrigin = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.ShaftCenterlinePlotOrigin
                                    };

                                    chartGroup.AddChart(chart);
                                }
                                break;
                            case SubAreaComponentType.TrendAmplitude:
                                {
                                    // The trend chart's visibility starts from TrendsVisible and
                                    // later follows OnPlotModelTrendsVisibleChanged.
                                    TrendChart trendChart = new TrendChart(this, axisSystem as Cartesian2DAxisSystem, ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SnapToPointOnIndex1, true, false, m_trendYAxisFormats)
                                    {
                                        Visible = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.TrendsVisible
                                    };
                                    chartGroup.AddChart(trendChart);
                                }
                                break;
                            // Any other sub area type throws, as does an element that is not an
                            // AxisSystemGroup. Both happen before ClearLayout, so the page layout
                            // keeps its previous elements.
                            default:
                                throw new NotSupportedException();
                        }
                    }
                }
                else
                {
                    throw new NotSupportedException("AxisSystemElement is not supported.");
                }
            }

            // Existing layout elements are copied before ClearLayout empties the layout. The
            // rebuilt layout then lists the old groups first and the new groups after them.
            List<IChartPageLayoutElement> layoutElements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
            layoutElements.AddRange(modelChartGroups);
            ChartPageLayout.ClearLayout();

            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    this.SetLayoutForOverlaidMode(layoutElements);
                    break;

                case PlotDisplayMode.Separated:
                    this.SetLayoutForSeparatedMode(layoutElements);
                    break;

                default:
                    throw new NotSupportedException($"DisplayMode '{PlotViewModel.PlotModel.DisplayMode}' is not supported.");
            }

            // Only charts of the groups created in this call are initialized, after they are
            // placed in the layout; charts already in the layout are not initialized again.
            IEnumerable<Client.Chart.Chart> charts = modelChartGroups.SelectMany((e) =>
            {
                return e.Charts;
            });
            foreach (Client.Chart.Chart c in charts)
            {
                c.Initialize();
            }
        }

        /// <summary>
        /// In overlaid mode, rebuilds the layout from the same elements in the same order so the
        /// new column count applies. In other modes it does nothing.
        /// </summary>
        protected override void HandleOverlaidModePropertiesColumnCountChanged()
        {
            if (PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
            {
                List<IChartPageLayoutElement> chartPageLayoutElements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);

                ChartPageLayout.ClearLayout();

                SetLayoutForOverlaidMode(chartPageLayoutElements);
            }
        }

        /// <summary>
        /// A rows-per-page change only sets the layout property and does not rebuild the elements.
        /// </summary>
        protected override void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
            if (PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
            {
                ChartPageLayout.RowsPerPage = PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
            }
        }

        /// <summary>
        /// Overlaid mode places all elements in a grid sized by the model's overlaid rows per page
        /// and column count.
        /// </summary>
        protected override void SetLayoutForOverlaidMode(IList<IChartPageLayoutElement> chartPageLayoutElements)
        {
            this.SetLayoutForMultipleCharts(chartPageLayoutElements,
                PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage,
                PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount);
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnregisterModelEvents; an added event
        /// needs an entry in both. Called once, from SetupPlotModel.
        /// </summary>
        private void RegisterModelEvents()
        {
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.TrendsVisibleChanged += OnPlotModelTrendsVisibleChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.BearingClearanceVisibleChanged += OnPlotModelBearingClearanceVisibleChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.ShowLabelsChanged += OnPlotModelShowLabelsChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SeriesDimensionTypeChanged += OnPlotModelSeriesDimensionTypeChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.ShaftCenterlinePlotOriginChanged += OnPlotModelShaftCenterlinePlotOriginChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.DataCursorTypeChanged += OnPlotModelDataCursorTypeChanged;
            
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SeriesAdded += OnPlotModelOnSeriesAdded;
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SeriesRemoved += OnPlotModelOnSeriesRemoved;
        }

        private void UnregisterModelEvents()
        {
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.TrendsVisibleChanged -= OnPlotModelTrendsVisibleChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.BearingClearanceVisibleChanged -= OnPlotModelBearingClearanceVisibleChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.ShowLabelsChanged -= OnPlotModelShowLabelsChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SeriesDimensionTypeChanged -= OnPlotModelSeriesDimensionTypeChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.ShaftCenterlinePlotOriginChanged -= OnPlotModelShaftCenterlinePlotOriginChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.DataCursorTypeChanged -= OnPlotModelDataCursorTypeChanged;
            
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;

            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SeriesAdded -= OnPlotModelOnSeriesAdded;
            ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SeriesRemoved -= OnPlotModelOnSeriesRemoved;
        }
        
        /// <summary>
        /// Enabled only when all four hold: the cursor is a SingleDataCursor, baseline mode is not
        /// Overlaid, baselines are supported and analysis parameters are supported. Example: with a
        /// dual cursor the item stays disabled whatever the other three are.
        /// </summary>
        private void UpdateBaselineCommandState()
        {
            SetBaselineEnabled = ShaftCenterlinePlotViewModel.PlotModel.DataCursor is SingleDataCursor &&
                                 ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.BaselineMode != BaselineMode.Overlaid &&
                                 ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SupportsBaseline &&
                                 ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SupportsAnalysisParameters;
        }

        /// <summary>
        /// Uses the same four conditions as the baseline command, so both items are always enabled
        /// or disabled together.
        /// </summary>
        private void UpdateDcGapReferenceCommandState()
        {
            SetDcGapReferenceEnabled = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.DataCursor is SingleDataCursor &&
                                       ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.BaselineMode != BaselineMode.Overlaid &&
                                       ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SupportsBaseline &&
                                       ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.SupportsAnalysisParameters;
        }

        /// <summary>
        /// Shows the eccentricity ratio and attitude angle columns only when a cursor exists or a
        /// cursor type other than NoDataCursor is set, and some series defines a bearing clearance.
        /// </summary>
        private void SetCustomColumnsVisibility()
        {
            // Example: cursor null and type NoDataCursor hides both columns even when bearing
            // clearance is defined.
            bool isCursorEnabled = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.DataCursor != null;
            bool isCursorDefined = !Equals(ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.DataCursorType, DataCursorType.NoDataCursor);

            // Any returns true as soon as one ShaftCenterlineSeries defines bearing clearance. It
            // returns false when there are no such series.
            bool isBearingClearanceDefinedOnEachSeries = ShaftCenterlinePlotViewModel.PlotModel.Series.OfType<ShaftCenterlineSeries>().Any(s => s.ShaftCenterlineSeriesConfiguration.IsBearingClearanceDefined);

            //If the DataCursor is visible and the BearingClearance is defined, these columns are visible
            SetCustomColumnVisibility(m_eccRatioColumn, (isCursorEnabled || isCursorDefined) && isBearingClearanceDefinedOnEachSeries);
            SetCustomColumnVisibility(m_attAngleColumn, (isCursorEnabled || isCursorDefined) && isBearingClearanceDefinedOnEachSeries);
        }

        /// <summary>
        /// A null column means the legend had no such column, so nothing is done. After the
        /// visibility change, the legend is asked to update the column's visible index.
        /// </summary>
        private void SetCustomColumnVisibility(GridColumn column, bool visible)
        {
            if (column != null)
            {
                this.Execute(() =>
                {
                    column.Visible = visible;

                    Legend?.SetVisibleIndex(column);
                }, _logger);
            }
        }

        #endregion

        #region Private Methods 

        /// <summary>
        /// Logs the user action, then runs SetBaseline through ExecuteTask with the action bar, the
        /// class logger and a task label.
        /// </summary>
        private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(OnBarButtonItemSetBaselineItemClick), nameof(ShaftCenterlinePlot));

            ExecuteTask(m_actionBar, () => { ShaftCenterlinePlotViewModel.SetBaseline(); }, _logger, "Set baseline", true);
        }

        /// <summary>
        /// Same pattern as the baseline handler, but runs SetDcGapReferences.
        /// </summary>
        private void OnBarButtonItemSetDcGapReferenceItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(OnBarButtonItemSetDcGapReferenceItemClick), nameof(ShaftCenterlinePlot));

            ExecuteTask(m_actionBar, () => { ShaftCenterlinePlotViewModel.SetDcGapReferences(); }, _logger, "Set DC gap reference", true);
        }

        /// <summary>
        /// Applies the model's TrendsVisible flag to every TrendChart in every chart group.
        /// </summary>
        private void OnPlotModelTrendsVisibleChanged(ShaftCenterlinePlotModel plotModel, EventArgs args)
        {
            foreach (TrendChart trendChart in ChartGroups.SelectMany(g => g.Charts).OfType<TrendChart>())
            {
                trendChart.Visible = ShaftCenterlinePlotViewModel.ShaftCenterlinePlotModel.TrendsVisible;
            }
        }

        /// <summary>
        /// Pushes the new bearing clearance visibility into every centerline chart in all groups.
        /// </summary>
        private void OnPlotModelBearingClearanceVisibleChanged(ShaftCenterlinePlotModel plotModel, EventArgs args)
        {
            foreach (ShaftCenterlineChart shaftCenterlineChart in ChartGroups.SelectMany(g => g.Charts).OfType<ShaftCenterlineChart>())
            {
                shaftCenterlineChart.BearingClearanceVisible = plotModel.BearingClearanceVisible;
            }
        }

        /// <summary>
        /// Pushes the new label visibility into every centerline chart in all groups.
        /// </summary>
        private void OnPlotModelShowLabelsChanged(ShaftCenterlinePlotModel plotModel, EventArgs args)
        {
            foreach (ShaftCenterlineChart shaftCenterlineChart in ChartGroups.SelectMany(g => g.Charts).OfType<ShaftCenterlineChart>())
            {
                shaftCenterlineChart.ShowLabels = plotModel.ShowLabels;
            }
        }

        /// <summary>
        /// Only changes on the CartesianX axis are handled; other axes and senders that are not
        /// ShaftCenterlinePlotModel are ignored.
        /// </summary>
        private void OnPlotModelSeriesDimensionTypeChanged(PlotModel sender, SeriesDimensionTypeChangedEventArgs args)
        {
            if (args.AxisId == AxisId.CartesianX)
            {
                if (sender is ShaftCenterlinePlotModel plotModel)
                {
                    foreach (ShaftCenterlineChart shaftCenterlineChart in ChartGroups.SelectMany(g => g.Charts).OfType<ShaftCenterlineChart>())
                    {
                        shaftCenterlineChart.TrendXDimensionType = plotModel.XDimensionType;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the new plot origin into every centerline chart in all groups.
        /// </summary>
        private void OnPlotModelShaftCenterlinePlotOriginChanged(ShaftCenterlinePlotModel plotModel, EventArgs args)
        {
            foreach (ShaftCenterlineChart shaftCenterlineChart in ChartGroups.SelectMany(g => g.Charts).OfType<ShaftCenterlineChart>())
            {
                shaftCenterlineChart.ShaftCenterlinePlotOrigin = plotModel.ShaftCenterlinePlotOrigin;
            }
        }

        /// <summary>
        /// A cursor change only refreshes the two command states; legend columns follow cursor type
        /// changes and series additions and removals instead.
        /// </summary>
        private void OnPlotModelDataCursorChanged(PlotModel sender, EventArgs args)
        {
            this.UpdateBaselineCommandState();
            this.UpdateDcGapReferenceCommandState();
        }

        /// <summary>
        /// The cursor type feeds isCursorDefined, so the custom columns are re-evaluated.
        /// </summary>
        private void OnPlotModelDataCursorTypeChanged(PlotModel sender, EventArgs args)
        {
            this.SetCustomColumnsVisibility();
        }

        /// <summary>
        /// Removing a series can change whether any series defines bearing clearance, so column
        /// visibility is recomputed.
        /// </summary>
        private void OnPlotModelOnSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
        {
            this.SetCustomColumnsVisibility();
        }

        /// <summary>
        /// Adding a series can make bearing clearance defined, so column visibility is recomputed.
        /// </summary>
        private void OnPlotModelOnSeriesAdded(SeriesDocumentModel sender, SeriesAddedEventArgs args)
        {
            this.SetCustomColumnsVisibility();
        }

        /// <summary>
        /// This refreshes the baseline command and the DC gap reference command, since both
        /// check SupportsBaseline.
        /// </summary>
        private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs)
        {
            this.UpdateBaselineCommandState();
            this.UpdateDcGapReferenceCommandState();
        }

        /// <summary>
        /// Baseline mode is one of the conditions for both commands, so both are refreshed.
        /// </summary>
        private void OnPlotModelBaselineModeChanged(object sender, EventArgs args)
        {
            this.UpdateBaselineCommandState();
            this.UpdateDcGapReferenceCommandState();
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Designer components are disposed only when disposing is true. Model events are
        /// unsubscribed on both paths before the base dispose, so the model no longer calls this
        /// control's handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            this.UnregisterModelEvents();

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer setup: creates the action bar, the bar manager with four dock controls, and the
        /// two menu items with Ids 1 and 2 and their click handlers. It also builds the context
        /// menu and the toolbar menu from the base class items plus these two, assigns ActionBar,
        /// and sets the control's size and appearance.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            m_actionBar = new ShaftCenterlinePlotActionBar();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.m_barButtonItemSetBaseline = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemSetDcGapReference = new DevExpress.XtraBars.BarButtonItem();
            this.m_popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            this.m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(this.components);
            this.SuspendLayout();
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
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(barDockControl1);
            this.m_barManager.DockControls.Add(barDockControl2);
            this.m_barManager.DockControls.Add(barDockControl3);
            this.m_barManager.DockControls.Add(barDockControl4);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemSetBaseline,
            this.m_barButtonItemSetDcGapReference});
            this.m_barManager.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(567, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 529);
            this.barDockControl2.Size = new System.Drawing.Size(567, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 529);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(567, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 529);
            // 
            // m_barButtonItemSetBaseline
            // 
            this.m_barButtonItemSetBaseline.Caption = "&Set Baseline";
            this.m_barButtonItemSetBaseline.Id = 1;
            this.m_barButtonItemSetBaseline.Name = "m_barButtonItemSetBaseline";
            this.m_barButtonItemSetBaseline.ItemClick += this.OnBarButtonItemSetBaselineItemClick;
            // 
            // m_barButtonItemSetDcGapReference
            // 
            this.m_barButtonItemSetDcGapReference.Caption = "Set &DC-Gap Reference";
            this.m_barButtonItemSetDcGapReference.Id = 2;
            this.m_barButtonItemSetDcGapReference.Name = "m_barButtonItemSetDcGapReference";
            this.m_barButtonItemSetDcGapReference.ItemClick += this.OnBarButtonItemSetDcGapReferenceItemClick;
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetBaseline, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetDcGapReference)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenu";
            // 
            // m_popupMenuToolbar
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
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemDualDataCursor),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "m_popupMenuToolbar";

            //
            // ActionBar
            //
            this.ActionBar = m_actionBar;
            // 
            // ShaftCenterlinePlot
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "ShaftCenterlinePlot";
            this.Size = new System.Drawing.Size(567, 529);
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
