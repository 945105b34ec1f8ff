/*
 * Provides a WinForms plot control that shows polar charts and trend charts, built on the base
 * Plot. For each axis system group it creates a chart group holding a PolarChart or TrendChart per
 * axis system, then lays out all groups according to the display mode. While the pointer is over a
 * polar chart it switches the model to frame zoom, and it restores the previous zoom mode on
 * leaving. It keeps the Set Baseline and Set SlowRoll menu commands enabled or disabled according
 * to model flags and the current data cursor. Subscriptions made in SetupPlotModel are removed in
 * Dispose. When the model's data cursor is replaced, its subscriptions are moved from the old
 * cursor to the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class PolarPlot : Plot
    {
        /// <summary>
        /// Pixel width given to the legend's main cursor column in CustomizeLegend.
        /// </summary>
        private const        int            MAINCURSOR_COLUMNWIDTH_PX = 150;
        
        /// <summary>
        /// Zoom mode saved when the pointer enters a polar chart; null when no frame-zoom override
        /// is active and nothing needs restoring.
        /// </summary>
        private              ZoomMode?      _originalZoomMode;
        
        protected override PopupMenu PopupMenu
        {
            get { return m_popupMenu; }
        }

        public PolarPlotViewModel PolarPlotViewModel
        {
            get { return PlotViewModel as PolarPlotViewModel; }
        }

        /// <summary>
        /// Links of the toolbar popup; these exist only once the bar manager has initialized them
        /// (see the constructor).
        /// </summary>
        public override IEnumerable<BarItemLink> ToolbarMenuItems
        {
            get { return (m_popupMenuToolbar).ItemLinks; }
        }

        /// <summary>
        /// Recomputed by UpdateBaselineCommandState whenever the cursor, baseline mode or baseline
        /// support changes, so a value set from outside can be overwritten later.
        /// </summary>
        public bool SetBaselineEnabled
        {
            get { return this.m_barButtonItemSetBaseline.Enabled; }
            set { this.m_barButtonItemSetBaseline.Enabled = value; }
        }

        public bool SetSlowRollEnabled
        {
            get { return this.m_barButtonItemSetSlowRoll.Enabled; }
            set { this.m_barButtonItemSetSlowRoll.Enabled = value; }
        }

        public PolarPlot(PolarPlotViewModel polarPlotViewModel) : base(polarPlotViewModel)
        {
            // Subscribed here and released in Dispose; it resets only the polar charts.
            PolarPlotViewModel.ZoomReset += OnPolarPlotViewModelZoomReset;

            InitializeComponent();

            // Forces the bar manager to build the popups' item links from LinksPersistInfo now, so
            // ToolbarMenuItems returns populated links before the control is first shown.
            m_popupMenuToolbar.Manager.ForceInitialize();
        }

        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            // Charts are created for elements already present in the model, because
            // HandleAxisSystemElementsAdded otherwise only sees elements added later.
            if (PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
                HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);

            CustomizeLegend();

            RegisterModelEvents();
            // Registered after the model events so that later cursor replacements, signalled by
            // those events, move these subscriptions to the new cursor.
            RegisterDataCursorEvents();

            // Initial command state; after this only the registered events refresh it.
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();

            m_actionBar.Initialize(this, PolarPlotViewModel.PolarPlotActionBarViewModel);
        }

        protected override void SetPlotAction()
        {
            // Charts with no cursor view are skipped; a single chart whose primary cursor is under
            // the pointer or being tracked is enough to force Selection.
            var isMouseNearOrPrimaryMouseTrackingSessionActive = Charts
                .Select(c => c.CursorView)
                .Any(c => c != null && (c.IsMouseNearPrimaryCursor || c.IsInPrimaryMouseTrackingSession));

            if (isMouseNearOrPrimaryMouseTrackingSessionActive)
                PlotViewModel.ActivePlotAction = PlotAction.Selection;
            else
                base.SetPlotAction();
        }

        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            var legend = Legend;
            if (legend != null)
            {
                // The slow roll column is 130 px wide and is passed back through an out variable
                // that may be null, which is checked below.
                legend.AddColumn(Resources.LegendColumnCaptionSlowRoll, nameof(Resources.LegendColumnCaptionSlowRoll), UnboundColumnType.String, true, out var slowRollColumn, 130);
                legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;

                // Columns are numbered upward from the base's last index. Example: base 5 gives
                // Quality 6, SlowRoll 7, ProbeLocation 8, ItemCount 9. Without a slow roll column,
                // ProbeLocation is 7 and ItemCount is 8.
                var absIndex = HigherColumnsOrderAbsIndex;
                legend.QualityColumnAbsIndex = absIndex += 1;

                // Needs to stay between Quality and ProbeLocation, since it will otherwise interfere with 
                // toggling of the series visibility
                if (slowRollColumn != null)
                    slowRollColumn.AbsoluteIndex = absIndex += 1;

                legend.ProbeLocationColumnAbsIndex = absIndex += 1;
                legend.ItemCountColumnAbsIndex = absIndex += 1;

                // Applies the absolute indices assigned above; until this call they only record
                // the intended order.
                legend.OrderColumns();
            }
        }

        protected override void HandleChartControlMouseMove(Chart.Chart chart, System.Windows.Forms.MouseEventArgs mouseEventArgs)
        {
            // While any mouse button is held, the move is ignored completely, including the base
            // handling, so the zoom mode is not switched in the middle of a drag.
            if (System.Windows.Forms.Control.MouseButtons != System.Windows.Forms.MouseButtons.None)
                return;

            if (chart is PolarChart)
            {
                // The mode is saved only if it is not already FrameZoom. Repeated moves inside a
                // polar chart therefore keep the first saved value, and if the mode was FrameZoom
                // to begin with, nothing is restored later.
                if (PlotViewModel.PlotModel.ZoomMode != ZoomMode.FrameZoom)
                {
                    _originalZoomMode = PlotViewModel.PlotModel.ZoomMode;
                    PlotViewModel.PlotModel.ZoomMode = ZoomMode.FrameZoom;
                }
            }
            else if (_originalZoomMode.HasValue)
            {
                PlotViewModel.PlotModel.ZoomMode = _originalZoomMode.Value;
                _originalZoomMode = null;
            }

            base.HandleChartControlMouseMove(chart, mouseEventArgs);
        }

        /// <summary>
        /// Every element must be an AxisSystemGroup, and each of its axis systems must be polar or
        /// 2D Cartesian; anything else throws. If that happens, groups already created in this call
        /// are neither laid out nor initialized.
        /// </summary>
        protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            var newChartPageLayoutElements = new List<IChartPageLayoutElement>();

            foreach (var axisSystemElement in axisSystemElements)
            {
                var axisSystemGroup = axisSystemElement as AxisSystemGroup;

                if (axisSystemGroup != null)
                {
                    var chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);

                    newChartPageLayoutElements.Add(chartGroup);

                    foreach (var axisSystem in axisSystemGroup.AxisSystems)
                    {
                        if (axisSystem is PolarAxisSystem)
                        {
                            // Polar charts take alarm limits, label visibility and trend X
                            // dimension from the model; the change handlers below keep these
                            // values in sync later.
                            chartGroup.AddChart(new PolarChart(this, axisSystem as PolarAxisSystem, PolarPlotViewModel.PolarPlotModel.ShowAlarmLimits)
                            {
                                ShowLabels = PolarPlotViewModel.PolarPlotModel.ShowLabels,
                                TrendXDimensionType = PolarPlotViewModel.PolarPlotModel.TrendXDimensionType
                            });
                        }
                        else if(axisSystem is Cartesian2DAxisSystem)
                        {
                            // Trend charts start with the model's TrendsVisible, which
                            // OnPlotModelTrendsVisibleChanged later keeps current.
                            chartGroup.AddChart(new TrendChart(this, axisSystem as Cartesian2DAxisSystem, PlotViewModel.PlotModel.SnapToPointOnIndex1, true, PolarPlotViewModel.PolarPlotModel.ShowAlarmLimits)
                            {
                                Visible = PolarPlotViewModel.PolarPlotModel.TrendsVisible
                            });
                        }
                        else
                            throw new NotSupportedException();
                    }
                }
                else
                {
                    _logger.Error("No chart creator registered for axis system of type '{0}'.", axisSystemElement.Type);
                    throw new NotSupportedException("No chart creator registered for given axis system.");
                }
            }

            // The existing elements are copied before ClearLayout empties the layout, and the new
            // ones are appended so that the whole set is laid out again in order.
            var existingElements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
            existingElements.AddRange(newChartPageLayoutElements);

            ChartPageLayout.ClearLayout();

            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    SetLayoutForOverlaidMode(existingElements);
                    break;

                case PlotDisplayMode.Separated:
                    SetLayoutForSeparatedMode(existingElements);
                    break;

                default:
                    throw new NotSupportedException($"Plot display mode '{PlotViewModel.PlotModel.DisplayMode}' not supported.");
            }

            // Only the newly created charts are initialized, and only after they have been placed
            // in the layout; existing charts were initialized when they were added.
            foreach (Lantaria.Client.Chart.Chart chart in newChartPageLayoutElements.SelectMany(e => e.Charts))
            {
                chart.Initialize();
            }
        }

        protected override void HandleOverlaidModePropertiesColumnCountChanged()
        {
            // Column count matters only in overlaid mode; otherwise the layout is left unchanged.
            if (!PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
                return;

            // The layout is rebuilt from its own elements; they are copied first because
            // ClearLayout removes them.
            var existingElements = new List<IChartPageLayoutElement>(
                ChartPageLayout.Elements);

            ChartPageLayout.ClearLayout();

            SetLayoutForOverlaidMode(existingElements);
        }

        protected override void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
            if (!PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
                return;

            // A change in rows per page needs no rebuild; only the paging value of the layout is
            // updated.
            ChartPageLayout.RowsPerPage =
                PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
        }

        protected override void SetLayoutForOverlaidMode(IList<IChartPageLayoutElement> chartPageLayoutElements)
        {
            // Lays the elements out in a grid sized by the overlaid mode's rows per page and
            // column count.
            SetLayoutForMultipleCharts(chartPageLayoutElements,
                PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage,
                PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount);
        }

        private void OnPolarPlotViewModelZoomReset(object sender, EventArgs e)
        {
            // Only polar charts are reset; trend charts are not affected by this event.
            foreach (var polarChart in ChartGroups.SelectMany(g => g.Charts).OfType<PolarChart>())
            {
                polarChart.ResetZoom();
            }
        }

        /// <summary>
        /// Each handler added here must be removed in UnregisterModelEvents; Dispose relies on the
        /// two lists matching.
        /// </summary>
        private void RegisterModelEvents()
        {
            PolarPlotViewModel.PolarPlotModel.TrendsVisibleChanged += OnPlotModelTrendsVisibleChanged;
            PolarPlotViewModel.PolarPlotModel.ShowLabelsChanged += OnPlotModelShowLabelsChanged;
            PolarPlotViewModel.PolarPlotModel.SeriesDimensionTypeChanged += OnPlotModelSeriesDimensionChanged;
            PolarPlotViewModel.PolarPlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
            PolarPlotViewModel.PolarPlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            PolarPlotViewModel.PolarPlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            PolarPlotViewModel.PolarPlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
            PolarPlotViewModel.PolarPlotModel.ShowAlarmLimitsChanged += OnPlotModelShowAlarmLimitsChanged;
        }

        private void UnregisterModelEvents()
        {
            PolarPlotViewModel.PolarPlotModel.TrendsVisibleChanged -= OnPlotModelTrendsVisibleChanged;
            PolarPlotViewModel.PolarPlotModel.ShowLabelsChanged -= OnPlotModelShowLabelsChanged;
            PolarPlotViewModel.PolarPlotModel.SeriesDimensionTypeChanged -= OnPlotModelSeriesDimensionChanged;
            PolarPlotViewModel.PolarPlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
            PolarPlotViewModel.PolarPlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            PolarPlotViewModel.PolarPlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            PolarPlotViewModel.PolarPlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
            PolarPlotViewModel.PolarPlotModel.ShowAlarmLimitsChanged -= OnPlotModelShowAlarmLimitsChanged;
        }

        private void RegisterDataCursorEvents()
        {
            // With no data cursor there is nothing to subscribe to; the same guard makes
            // unregistering a no-op.
            if (PlotViewModel.PlotModel.DataCursor == null)
                return;

            PlotViewModel.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
            PlotViewModel.PlotModel.DataCursor.PositionChanged += OnDataCursorPositionChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            if (PlotViewModel.PlotModel.DataCursor == null)
                return;

            PlotViewModel.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
            PlotViewModel.PlotModel.DataCursor.PositionChanged -= OnDataCursorPositionChanged;
        }

        private void UpdateBaselineCommandState()
        {
            // A null cursor or any cursor that is not a SingleDataCursor disables the command.
            var dataCursor = PlotViewModel.PlotModel.DataCursor as SingleDataCursor;

            // Enabled only when all three hold: a single data cursor, a baseline mode other than
            // Overlaid, and baseline support in the model.
            SetBaselineEnabled = dataCursor != null
                                  && PolarPlotViewModel.PolarPlotModel.BaselineMode != BaselineMode.Overlaid
                                  && PolarPlotViewModel.PolarPlotModel.SupportsBaseline;
        }

        private void UpdateSlowRollCommandState()
        {
            var dataCursor = PlotViewModel.PlotModel.DataCursor as SingleDataCursor;

            // Enabled only with a single data cursor and a model that supports analysis
            // parameters.
            SetSlowRollEnabled = dataCursor != null
                                 && PlotViewModel.PlotModel.SupportsAnalysisParameters;
        }

        private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e)
        {
            // The user action is logged before the task starts; ExecuteTask receives the class
            // logger and the message used if setting the baseline fails.
            UserActionLogger.Log("BarButtonItemSetBaseline", "SetBaseline");
            this.ExecuteTask(PolarPlotViewModel.SetBaseline, _logger, "Failed to set baseline.");
        }

        private void OnBarButtonItemSetSlowRollItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("BarButtonItemSetSlowRoll", "SetSlowRoll");
            this.ExecuteTask(PolarPlotViewModel.SetSlowRolls, _logger, "Failed to set slowroll.");
        }

        private void OnPlotModelTrendsVisibleChanged(Circular2DPlotModel plotModel, EventArgs args)
        {
            // Applies to every trend chart in every group; polar charts keep their visibility.
            foreach (var chart in ChartGroups.SelectMany(g => g.Charts).OfType<TrendChart>())
            {
                chart.Visible = PolarPlotViewModel.PolarPlotModel.TrendsVisible;
            }
        }

        private void OnPlotModelShowLabelsChanged(PolarPlotModel plotModel, EventArgs args)
        {
            foreach (var polarChart in ChartGroups.SelectMany(g => g.Charts).OfType<PolarChart>())
            {
                polarChart.ShowLabels = plotModel.ShowLabels;
            }
        }

        private void OnPlotModelShowAlarmLimitsChanged(IAlarmLimitsPlotModel plotModel, EventArgs args)
        {
        }
        
        private void OnPlotModelSeriesDimensionChanged(PlotModel sender, SeriesDimensionTypeChangedEventArgs args)
        {
            // Only changes to the Cartesian X dimension reach the polar charts, and only when the
            // sender is a PolarPlotModel.
            if (args.AxisId == AxisId.CartesianX)
            {
                var polarPlotModel = sender as PolarPlotModel;
                if (polarPlotModel != null)
                {
                    foreach (var polarChart in ChartGroups.SelectMany(g => g.Charts).OfType<PolarChart>())
                    {
                        polarChart.TrendXDimensionType = polarPlotModel.TrendXDimensionType;
                    }
                }
            }
        }


        private void OnPlotModelBeforeDataCursorChanged(PlotModel sender, EventArgs args)
        {
            // Must run before the replacement, because UnregisterDataCursorEvents reads the
            // model's current DataCursor; after the switch, the old cursor's handlers could no
            // longer be reached.
            UnregisterDataCursorEvents();
        }

        private void OnPlotModelDataCursorChanged(PlotModel sender, EventArgs args)
        {
            // The command state is refreshed for the new cursor (null disables both commands), and
            // then its events are subscribed.
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();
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

        /// <summary>
        /// Every position change re-evaluates both commands, so their state follows the cursor as
        /// it moves.
        /// </summary>
        private void OnDataCursorPositionChanged(object sender, EventArgs eventArgs)
        {
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs eventArgs)
        {
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, but the event
            // unregistration below runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            UnregisterModelEvents();
            UnregisterDataCursorEvents();

            // Released so that the view model no longer holds a reference to this control after
            // disposal.
            PolarPlotViewModel.ZoomReset -= OnPolarPlotViewModelZoomReset;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. Both popups reuse the base class's bar items, and the two local
        /// buttons have ids 1 and 2, below the manager's MaxItemId of 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_actionBar = new ch.AlraBex.Lantaria.Client.Plot.PolarPlotActionBar();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.m_barButtonItemSetBaseline = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemSetSlowRoll = new DevExpress.XtraBars.BarButtonItem();
            this.m_popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_actionBar
            // 
            this.m_actionBar.AutoSize = true;
            this.m_actionBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_actionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_actionBar.Location = new System.Drawing.Point(0, 0);
            this.m_actionBar.Name = "m_actionBar";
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
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemSetBaseline,
            this.m_barButtonItemSetSlowRoll});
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
            this.m_barButtonItemSetBaseline.Caption = "Set Baseline";
            this.m_barButtonItemSetBaseline.Id = 1;
            this.m_barButtonItemSetBaseline.Name = "m_barButtonItemSetBaseline";
            this.m_barButtonItemSetBaseline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemSetBaselineItemClick);
            // 
            // m_barButtonItemSetSlowRoll
            // 
            this.m_barButtonItemSetSlowRoll.Caption = "Set SlowRoll";
            this.m_barButtonItemSetSlowRoll.Id = 2;
            this.m_barButtonItemSetSlowRoll.Name = "m_barButtonItemSetSlowRoll";
            this.m_barButtonItemSetSlowRoll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemSetSlowRollItemClick);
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
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetSlowRoll)});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "m_popupMenuToolbar";
            // 
            // PolarPlot
            // 
            this.ActionBar = this.m_actionBar;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "PolarPlot";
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

        private              IContainer         components;
        private              PolarPlotActionBar m_actionBar;
        private              BarManager         m_barManager;
        private              BarDockControl                 barDockControl1;
        private              BarDockControl                 barDockControl2;
        private              BarDockControl                 barDockControl3;
        private              BarDockControl                 barDockControl4;
        private              BarButtonItem         m_barButtonItemSetBaseline;
        private              BarButtonItem         m_barButtonItemSetSlowRoll;
        private              PopupMenu             m_popupMenu;
        private              PopupMenu             m_popupMenuToolbar;

        /// <summary>
        /// Logger named after the declaring type's full name, shared by all instances and used for
        /// chart creation errors and failed commands.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);
    }
}
