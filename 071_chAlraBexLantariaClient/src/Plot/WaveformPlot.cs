/*
 * Shows waveform charts for a plot view model and keeps the plot's baseline command in step with
 * the model. When axis systems are added, each one becomes a waveform chart, and each axis-system
 * group becomes a chart group holding one chart per member. The chart page layout is then rebuilt
 * from all old and new elements according to the display mode. After the base setup,
 * SetupPlotModel subscribes to the model and its data cursor, lays out any axis systems that are
 * already active, extends the legend and initializes the action bar. Every model and cursor event
 * that could change whether a baseline can be set re-evaluates the Set Baseline button.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// A plot control for waveforms; it expects its view model to be a WaveformPlotViewModel, and
    /// several members dereference WaveformPlotViewModel without a null check.
    /// </summary>
    public class WaveformPlot
      : global::ch.AlraBex.Lantaria.Client.Plot.Plot
    {
        /// <summary>
        /// Shared by all instances and passed to ExecuteTask when the baseline task runs.
        /// </summary>
        private static readonly global::ch.AlraBex.Lantaria.Logger _logger = global::ch.AlraBex.Lantaria.LoggerProvider.GetLogger(global::StringTable.Get(92752));

        /// <summary>
        /// Exposes the links of the toolbar popup menu, which holds the zoom, panning and data
        /// cursor items but not Set Baseline.
        /// </summary>
        public override IEnumerable<global::DevExpress.XtraBars.BarItemLink> ToolbarMenuItems
        {
            get { return this.m_popupMenuToolbar.ItemLinks; }
        }

        /// <summary>
        /// The context menu, which ends with Set Baseline in its own group.
        /// </summary>
        protected override global::DevExpress.XtraBars.PopupMenu PopupMenu
        {
            get { return this.m_popupMenu; }
        }

        public WaveformPlotViewModel WaveformPlotViewModel
        {
            // Evaluates to null when the base view model is of another type, because it uses the
            // as operator.
            get { return this.PlotViewModel as global::ch.AlraBex.Lantaria.Client.Plot.WaveformPlotViewModel; }
        }

        public IEnumerable<global::ch.AlraBex.Lantaria.Client.Chart.WaveformChart> WaveformCharts
        {
            get
            {
                // Flattens the charts of every layout element, grouped or not; Cast throws when
                // any chart is not a WaveformChart.
                return ChartPageLayout.Elements.SelectMany(e => e.Charts).Cast<global::ch.AlraBex.Lantaria.Client.Chart.WaveformChart>();
            }
        }

        /// <summary>
        /// Proxies the Enabled state of the Set Baseline button; UpdateBaselineCommandState is the
        /// code that writes it.
        /// </summary>
        public bool SetBaselineEnabled
        {
            get { return this.m_barButtonItemSetBaseline.Enabled; }
            set { this.m_barButtonItemSetBaseline.Enabled = value; }
        }

        protected override void HandleAxisSystemElementsAdded(IEnumerable<global::ch.AlraBex.Lantaria.Client.AxisSystem.IAxisSystemElement> axisSystemElements)
        {
            // Collects only the elements created in this call, so that only their charts are
            // initialized at the end.
            List<IChartPageLayoutElement> chartPageLayoutElements = new List<IChartPageLayoutElement>();

            foreach (var axisSystemElement in axisSystemElements)
            {
                // Element types other than these two cases are skipped without error.
                switch (axisSystemElement)
                {
                  case global::ch.AlraBex.Lantaria.Client.AxisSystem.Cartesian2DAxisSystem _:
                  {
                        var axisSys = (Cartesian2DAxisSystem)axisSystemElement;
                        chartPageLayoutElements.Add(new WaveformChart(this, axisSys));
                        break;
                    }
                  case AxisSystemGroup _:
                  {
                        var axisSysGroup = (AxisSystemGroup)axisSystemElement;
                        IChartGroup chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSysGroup, this);

                        chartPageLayoutElements.Add(chartGroup);

                        // Every axis system in a group must be a Cartesian2DAxisSystem, because
                        // Cast throws on any other type while the loop enumerates.
                        foreach (var axisSys in axisSysGroup.AxisSystems.Cast<Cartesian2DAxisSystem>())
                        {
                            chartGroup.AddChart(new WaveformChart(this, axisSys));
                        }

                        break;
                    }
                }
            }

            // Existing elements come first and new ones follow, so that the full set can be laid
            // out again after ClearLayout empties the page.
            List<IChartPageLayoutElement> allLayoutElements = new List<IChartPageLayoutElement>(this.ChartPageLayout.Elements);
            allLayoutElements.AddRange(chartPageLayoutElements);

            this.ChartPageLayout.ClearLayout();

            // If the display mode is neither Overlaid nor Separated, the method throws here, after
            // the layout has been cleared and before any new chart is initialized.
            switch (this.PlotViewModel.PlotModel.DisplayMode)
            {
              case PlotDisplayMode.Overlaid:
                {
                    this.SetLayoutForOverlaidMode(allLayoutElements);
                    break;
                }

              case PlotDisplayMode.Separated:
                {
                    this.SetLayoutForSeparatedMode(allLayoutElements);
                    break;
                }

              default:
                {
                    throw new NotSupportedException(string.Format(global::StringTable.Get(40518), PlotViewModel.PlotModel.DisplayMode));
                }
            }

            // Initialize runs after layout and only for the new charts; charts that were already
            // present are not initialized a second time.
            foreach (var chart in chartPageLayoutElements.SelectMany(e => e.Charts))
            {
                chart.Initialize();
            }
        }

        public WaveformPlot(WaveformPlotViewModel waveformPlotViewModel)
          : base(waveformPlotViewModel)
        {
            InitializeComponent();

            this.m_popupMenuToolbar.Manager.ForceInitialize();    // prevents focus problems related with docked toolbar & dataview
        }

        /// <summary>
        /// Refreshes the Set Baseline state immediately before a menu opens, so that it reflects
        /// the current series visibility and data.
        /// </summary>
        public override void BeforeMenuIsOpen()
        {
            UpdateBaselineCommandState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            base.Dispose(disposing);

            // The model events are unsubscribed after the base dispose. The handlers attached to
            // the current data cursor are removed as well.
            if (PlotViewModel.PlotModel != null)
            {
                UnregisterPlotModelEvents();
                UnregisterDataCursorEvents();
            }
        }

        /// <summary>
        /// The order matters: the base setup comes first, then events are registered so that later
        /// changes are caught, then existing axis systems are laid out, and the legend and baseline
        /// state are set before the action bar is initialized.
        /// </summary>
        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            this.RegisterPlotModelEvents();
            this.RegisterDataCursorEvents();

            if (this.PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
            {
                this.HandleAxisSystemElementsAdded(this.PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            this.CustomizeLegend();

            this.UpdateBaselineCommandState();

            this.m_actionBar.Initialize(this, this.WaveformPlotViewModel.WaveformPlotActionBarViewModel);
        }

        /// <summary>
        /// Adds a Samples column and a Bandwidth column and assigns absolute indexes in sequence
        /// after HigherColumnsOrderAbsIndex. For example, with that index at 5, the cursor columns
        /// get 6 to 8, the min, max and average amplitudes get 9 to 11, quality gets 12, samples
        /// 13, bandwidth 14, probe location 15 and item count 16. When samples comes back null,
        /// bandwidth gets 13 and every later column moves down by one.
        /// </summary>
        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            PlotLegend legend = this.Legend;
            if (legend != null)
            {
                DevExpress.XtraGrid.Columns.GridColumn samplesColumn;
                legend.AddColumn(Resources.LegendColumnCaptionSamples, global::StringTable.Get(37612), DevExpress.Data.UnboundColumnType.Integer, visible: true, out samplesColumn, SAMPLES_COLUMNWIDTH_PX);

                DevExpress.XtraGrid.Columns.GridColumn bandWidthColumn;
                legend.AddColumn(Resources.LegendColumnCaptionBandwidth, global::StringTable.Get(37753), DevExpress.Data.UnboundColumnType.String, true, out bandWidthColumn);

                legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;

                int columnIndex = this.HigherColumnsOrderAbsIndex + 1;
                legend.DeltaCursorColumnAbsIndex = columnIndex;
                ++columnIndex;
                legend.CursorDiffAmplitudeColumnAbsIndex = columnIndex;
                ++columnIndex;
                legend.CursorDiffBaseColumnAbsIndex = columnIndex;
                ++columnIndex;
                Legend.MinAmplitudeBetweenCursors = columnIndex;
                ++columnIndex;
                Legend.MaxAmplitudeBetweenCursors = columnIndex;
                ++columnIndex;
                Legend.AverageAmplitudeBetweenCursors = columnIndex;
                ++columnIndex;
                legend.QualityColumnAbsIndex = columnIndex;
                if (samplesColumn != null)
                {
                    ++columnIndex;
                    samplesColumn.AbsoluteIndex = columnIndex;
                }
                if (bandWidthColumn != null)
                {
                    ++columnIndex;
                    bandWidthColumn.AbsoluteIndex = columnIndex;
                }
                ++columnIndex;
                legend.ProbeLocationColumnAbsIndex =  columnIndex;
                ++columnIndex;
                legend.ItemCountColumnAbsIndex = columnIndex;

                legend.OrderColumns();
            }
        }

        /// <summary>
        /// Records the user action first, then runs the view model's SetBaseline as a task tied to
        /// the action bar, with the class logger and a task description.
        /// </summary>
        private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(global::StringTable.Get(37844),  global::StringTable.Get(38015));

            this.ExecuteTask(this.m_actionBar, this.WaveformPlotViewModel.SetBaseline, _logger,
              taskDescription: global::StringTable.Get(38025));
        }

        /// <summary>
        /// The button is enabled only when all three conditions hold: the baseline mode is not
        /// Overlaid, the model supports baselines, and at least one IBaselineSeries is both visible
        /// and has data. For example, in Overlaid mode it stays disabled whatever series exist.
        /// </summary>
        private void UpdateBaselineCommandState()
        {
            this.SetBaselineEnabled = this.WaveformPlotViewModel.WaveformPlotModel.BaselineMode != BaselineMode.Overlaid
                            && this.WaveformPlotViewModel.WaveformPlotModel.SupportsBaseline
                            && this.WaveformPlotViewModel.WaveformPlotModel.DataSeries.OfType<IBaselineSeries>().Any(s => s.Visible && s.HasData);
        }

        /// <summary>
        /// Each handler here is removed by UnregisterPlotModelEvents, which must keep the same set
        /// of events.
        /// </summary>
        private void RegisterPlotModelEvents()
        {
            this.PlotViewModel.PlotModel.BeforeDataCursorChanged += this.OnPlotModelBeforeDataCursorChanged;
            this.PlotViewModel.PlotModel.DataCursorChanged += this.OnPlotModelDataCursorChanged;

            this.WaveformPlotViewModel.WaveformPlotModel.BaselineModeChanged += this.OnPlotModelBaselineModeChanged;
            this.WaveformPlotViewModel.WaveformPlotModel.SupportsBaselineChanged += this.OnPlotModelSupportsBaselineChanged;
        }

        private void UnregisterPlotModelEvents()
        {
            this.PlotViewModel.PlotModel.BeforeDataCursorChanged -= this.OnPlotModelBeforeDataCursorChanged;
            this.PlotViewModel.PlotModel.DataCursorChanged -= this.OnPlotModelDataCursorChanged;

            this.WaveformPlotViewModel.WaveformPlotModel.BaselineModeChanged -= this.OnPlotModelBaselineModeChanged;
            this.WaveformPlotViewModel.WaveformPlotModel.SupportsBaselineChanged -= this.OnPlotModelSupportsBaselineChanged;
        }

        /// <summary>
        /// With no data cursor nothing is subscribed; the subscription happens again when
        /// DataCursorChanged fires.
        /// </summary>
        private void RegisterDataCursorEvents()
        {
            if (this.PlotViewModel.PlotModel.DataCursor == null) return;

            this.PlotViewModel.PlotModel.DataCursor.SeriesChanged += this.OnDataCursorSeriesChanged;
            this.PlotViewModel.PlotModel.DataCursor.PositionChanged += this.OnDataCursorPositionChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            if (this.WaveformPlotViewModel.WaveformPlotModel.DataCursor == null) return;

            this.WaveformPlotViewModel.WaveformPlotModel.DataCursor.SeriesChanged -= this.OnDataCursorSeriesChanged;
            this.WaveformPlotViewModel.WaveformPlotModel.DataCursor.PositionChanged -= this.OnDataCursorPositionChanged;
        }

        /// <summary>
        /// Detaches from the outgoing cursor before the model replaces it, so that the old cursor
        /// stops calling into this plot.
        /// </summary>
        private void OnPlotModelBeforeDataCursorChanged(global::ch.AlraBex.Lantaria.Client.Plot.PlotModel sender, EventArgs args)
        {
            this.UnregisterDataCursorEvents();
        }

        /// <summary>
        /// Attaches to the new cursor after the swap; together with the Before handler, at most one
        /// cursor is subscribed at a time.
        /// </summary>
        private void OnPlotModelDataCursorChanged(global::ch.AlraBex.Lantaria.Client.Plot.PlotModel sender, EventArgs args)
        {
            this.UpdateBaselineCommandState();

            this.RegisterDataCursorEvents();
        }

        private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs)
        {
            this.UpdateBaselineCommandState();
        }

        private void OnPlotModelBaselineModeChanged(object sender, EventArgs args)
        {
            this.UpdateBaselineCommandState();
        }

        /// <summary>
        /// Cursor moves and series changes can alter which baseline series are visible or have
        /// data, so the button state is recomputed.
        /// </summary>
        private void OnDataCursorPositionChanged(object sender, EventArgs eventArgs)
        {
            this.UpdateBaselineCommandState();
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs eventArgs)
        {
            this.UpdateBaselineCommandState();
        }

        #region Designer's Code

        /// <summary>
        /// Builds the popup menus, the bar manager with its four dock controls and the action bar.
        /// The Set Baseline button is registered with the bar manager and added to the context menu
        /// only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.m_actionBar = new WaveformPlotActionBar();
            this.m_popupMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
            this.m_popupMenuToolbar = new global::DevExpress.XtraBars.PopupMenu(this.components);
            this.m_barButtonItemSetBaseline = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_barManager = new global::DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new global::DevExpress.XtraBars.BarDockControl();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_actionBar
            // 
            this.m_actionBar.AutoSize = true;
            this.m_actionBar.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_actionBar.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_actionBar.Location = new global::System.Drawing.Point(0, 0);
            this.m_actionBar.Name = global::StringTable.Get(38094);
            this.m_actionBar.Size = new global::System.Drawing.Size(563, 20);
            this.m_actionBar.TabIndex = 0;
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetBaseline, true),
            });
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = global::StringTable.Get(38123);
            // 
            // m_popupMenuToolbar
            // 
            this.m_popupMenuToolbar.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarSubItemZoom),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeZoom),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCancelZoom),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemPanning),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSingleDataCursor, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemDualDataCursor),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = global::StringTable.Get(38175);
            // 
            // m_barButtonItemSetBaseline
            // 
            this.m_barButtonItemSetBaseline.Caption = global::StringTable.Get(38346);
            this.m_barButtonItemSetBaseline.Id = 1;
            this.m_barButtonItemSetBaseline.Name = global::StringTable.Get(92702);
            this.m_barButtonItemSetBaseline.ItemClick += this.OnBarButtonItemSetBaselineItemClick;
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemSetBaseline});
            this.m_barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new global::System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new global::System.Drawing.Size(569, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new global::System.Drawing.Point(0, 531);
            this.barDockControlBottom.Size = new global::System.Drawing.Size(569, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new global::System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new global::System.Drawing.Size(0, 531);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new global::System.Drawing.Point(569, 0);
            this.barDockControlRight.Size = new global::System.Drawing.Size(0, 531);
            // 
            // WaveformPlot
            // 
            this.ActionBar = this.m_actionBar;
            this.Appearance.BackColor = global::System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = global::StringTable.Get(92675);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Widths in pixels passed to the legend for the main cursor column and the samples column.
        /// </summary>
        private const int MAINCURSOR_COLUMNWIDTH_PX = 130;
        private const int SAMPLES_COLUMNWIDTH_PX = 50;

        /// <summary>
        /// Owns the popup menus and the bar manager; it is disposed in Dispose when disposing is
        /// true.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        private global::ch.AlraBex.Lantaria.Client.Plot.WaveformPlotActionBar m_actionBar;
        private DevExpress.XtraBars.PopupMenu m_popupMenu;
        private DevExpress.XtraBars.PopupMenu m_popupMenuToolbar;
        private DevExpress.XtraBars.BarManager m_barManager;
        /// <summary>
        /// Its Enabled state is the one SetBaselineEnabled reads and writes.
        /// </summary>
        private BarButtonItem m_barButtonItemSetBaseline;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
    }
}
