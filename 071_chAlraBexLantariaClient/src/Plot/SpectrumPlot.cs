/*
 * A spectrum plot control: it builds spectrum charts from the plot model's axis systems, adds
 * spectrum columns to the legend, and turns a "set baseline" menu command on or off. The
 * constructor builds the menus and the action bar. SetupPlotModel creates charts for axis systems
 * that already exist, sets up the legend and action bar, and subscribes to model and data cursor
 * events. Each of those events recomputes the command's enabled state through
 * UpdateBaselineCommandState. When the plot model swaps its data cursor, handlers are moved from
 * the old cursor to the new one, and Dispose removes all subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Logging;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrumPlot : Plot
    {
        #region Private Fields

        /// <summary>
        /// Pixel widths of the legend columns. The reference level column reuses
        /// WINDOW_COLUMNWIDTH_PX rather than having its own constant.
        /// </summary>
        private const int MAINCURSOR_COLUMNWIDTH_PX = 140;
        private const int DELTACURSOR_COLUMNWIDTH_PX = 140;
        private const int RESOLUTION_COLUMNWIDTH_PX = 65;
        private const int WINDOW_COLUMNWIDTH_PX = 65;
        private const int LINES_COLUMNWIDTH_PX = 55;
        private const int PROBELOCATION_COLUMNWIDTH_PX = 100;

        /// <summary>
        /// Passed to ExecuteTask so that a failed baseline set is logged under this class's name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumPlot));

        #region BarManagement

        private System.ComponentModel.IContainer components;
        private SpectrumPlotActionBar m_actionBar;
        private BarManager m_barManager;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        /// <summary>
        /// The context-menu command whose Enabled state is SetBaselineEnabled.
        /// UpdateBaselineCommandState recomputes it from the spectrum model, the data series and
        /// the data cursor.
        /// </summary>
        private BarButtonItem m_barButtonItemSetBaseline;
        private PopupMenu m_popupMenu;
        /// <summary>
        /// Toolbar menu built from base-class bar items. ToolbarMenuItems exposes its links, and it
        /// has no "set baseline" entry.
        /// </summary>
        private PopupMenu m_popupMenuToolbar;

        #endregion

        #endregion Private Fields

        #region Public Properties

        protected override PopupMenu PopupMenu => m_popupMenu;

        /// <summary>
        /// The "as" cast gives null for any other view model type. The members below use this
        /// property without a null check, so they rely on the constructor's SpectrumPlotViewModel
        /// reaching PlotViewModel.
        /// </summary>
        public SpectrumPlotViewModel SpectrumPlotViewModel => PlotViewModel as SpectrumPlotViewModel;

        public override IEnumerable<BarItemLink> ToolbarMenuItems => m_popupMenuToolbar.ItemLinks;

        /// <summary>
        /// Cast&lt;SpectrumChart&gt; is lazy. It throws during enumeration, not here, if any layout
        /// element holds a chart of another type.
        /// </summary>
        public IEnumerable<SpectrumChart> SpectrumCharts => ChartPageLayout.Elements.SelectMany(e => e.Charts).Cast<SpectrumChart>();

        public bool SetBaselineEnabled
        {
            get => m_barButtonItemSetBaseline.Enabled;
            set => m_barButtonItemSetBaseline.Enabled = value;
        }

        #endregion Public Properties

        #region Constructors

        public SpectrumPlot(SpectrumPlotViewModel spectrumPlotViewModel) :
            base(spectrumPlotViewModel)
        {
            InitializeComponent();

            // Forces the bar manager to finish initializing so that m_popupMenuToolbar's ItemLinks
            // are built before ToolbarMenuItems is first read.
            m_popupMenuToolbar.Manager.ForceInitialize();
        }

        #endregion Constructors

        #region Public Methods

        public override void BeforeMenuIsOpen()
        {
            // Series visibility and HasData feed into the enabled state, but no event for them is
            // subscribed here. The state is therefore refreshed just before the menu opens.
            UpdateBaselineCommandState();
        }

        #endregion Public Methods

        #region Private Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            // Model events are removed whether or not disposing is true, so the models do not keep
            // a reference to this disposed control. Data cursor handlers are removed here as well.
            UnregisterDataCursorEvents();
            UnregisterSpectrumPlotModelEvents();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Order matters here. Charts for existing axis systems are created before the legend and
        /// action bar are set up. Events are subscribed only once the charts exist, and the final
        /// state update covers any changes that happened before the subscriptions.
        /// </summary>
        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            // When no axis systems exist yet, this skips clearing and rebuilding the layout.
            if (PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
            {
                HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            CustomizeLegend();
            m_actionBar.Initialize(this, SpectrumPlotViewModel.SpectrumPlotActionBarViewModel);

            RegisterSpectrumPlotModelEvents();
            RegisterDataCursorEvents();
            UpdateBaselineCommandState();
        }

        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            if (Legend != null)
            {
                Legend.AddColumn(Resources.LegendColumnCaptionLines, SpectrumPlotLegendItem.LEGEND_ITEM_COLUMN_NAME_LINES, UnboundColumnType.Integer, false, out var linesColumn, LINES_COLUMNWIDTH_PX);
                Legend.AddColumn(Resources.LegendColumnCaptionResolution, SpectrumPlotLegendItem.LEGEND_ITEM_COLUMN_NAME_RESOLUTION, UnboundColumnType.String, true, out var resolutionColumn, RESOLUTION_COLUMNWIDTH_PX);
                Legend.AddColumn(Resources.LegendColumnCaptionWindow, SpectrumPlotLegendItem.LEGEND_ITEM_COLUMN_NAME_WINDOW, UnboundColumnType.String, false, out var windowColumn, WINDOW_COLUMNWIDTH_PX);
                Legend.AddColumn(Resources.LegendColumnReferenceLevel, SpectrumPlotLegendItem.LEGEND_ITEM_COLUMN_NAME_REFERENCE_LEVEL, UnboundColumnType.String, false, out var referenceLevelColumn, WINDOW_COLUMNWIDTH_PX);
                Legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;
                Legend.DeltaCursorColumnWidth = DELTACURSOR_COLUMNWIDTH_PX;
                Legend.ProbeLocationColumnWidth = PROBELOCATION_COLUMNWIDTH_PX;

                int absoluteIndex = HigherColumnsOrderAbsIndex;
                Legend.DeltaCursorColumnAbsIndex = ++absoluteIndex;
                Legend.CursorDiffAmplitudeColumnAbsIndex = ++absoluteIndex;
                Legend.CursorDiffBaseColumnAbsIndex = ++absoluteIndex;
                Legend.MinAmplitudeBetweenCursors = ++absoluteIndex;
                Legend.MaxAmplitudeBetweenCursors = ++absoluteIndex;
                Legend.AverageAmplitudeBetweenCursors = ++absoluteIndex;
                Legend.QualityColumnAbsIndex = ++absoluteIndex;
                if (linesColumn != null)
                {
                    linesColumn.AbsoluteIndex = ++absoluteIndex;
                }

                if (resolutionColumn != null)
                {
                    resolutionColumn.AbsoluteIndex = ++absoluteIndex;
                }

                if (windowColumn != null)
                {
                    windowColumn.AbsoluteIndex = ++absoluteIndex;
                }

                Legend.ProbeLocationColumnAbsIndex = ++absoluteIndex;
                Legend.ItemCountColumnAbsIndex = ++absoluteIndex;
                Legend.OrderColumns();
            }
        }

        /// <summary>
        /// Turns the added axis systems into new chart layout elements and appends them to the
        /// current ones. It then clears the layout and rebuilds it in the model's display mode.
        /// Only the new charts are initialized.
        /// </summary>
        protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            List<IChartPageLayoutElement> newChartlayoutElements = new List<IChartPageLayoutElement>();

            // Create charts and chart groups
            foreach (var axisSystemElement in axisSystemElements)
            {
                switch (axisSystemElement)
                {
                    // A single Cartesian system becomes one standalone SpectrumChart. Element
                    // types not matched by this switch are skipped without an error.
                    case Cartesian2DAxisSystem cartesian2DAxisSystem:
                        newChartlayoutElements.Add(new SpectrumChart(this, cartesian2DAxisSystem, false, true));
                        break;
                    case AxisSystemGroup axisSystemGroup:
                        {
                            var chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);
                            newChartlayoutElements.Add(chartGroup);

                            // The Cast throws if a group holds any axis system that is not a
                            // Cartesian2DAxisSystem.
                            foreach (var axisSystem in axisSystemGroup.AxisSystems.Cast<Cartesian2DAxisSystem>())
                            {
                                chartGroup.AddChart(new SpectrumChart(this, axisSystem, false, true));
                            }

                            break;
                        }
                }
            }

            // The existing elements are copied before ClearLayout, so they are laid out again
            // together with the new ones.
            var elements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
            elements.AddRange(newChartlayoutElements);

            ChartPageLayout.ClearLayout();

            // Set layout depending on display mode
            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    SetLayoutForOverlaidMode(elements);
                    break;
                case PlotDisplayMode.Separated:
                    SetLayoutForSeparatedMode(elements);
                    break;
                default:
                    // For any other mode this throws after the layout has been cleared, and the
                    // new charts are left uninitialized.
                    throw new NotSupportedException($"The PlotDisplayMode '{PlotViewModel.PlotModel.DisplayMode}' is not yet supported.");
            }

            // Initialize charts
            foreach (var chart in newChartlayoutElements.SelectMany(e => e.Charts))
            {
                chart.Initialize();
            }
        }

        #region Event registration

        /// <summary>
        /// Must be matched by UnregisterSpectrumPlotModelEvents with the same handlers, so that
        /// Dispose releases this control from the models.
        /// </summary>
        private void RegisterSpectrumPlotModelEvents()
        {
            PlotViewModel.PlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
            PlotViewModel.PlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;

            SpectrumPlotViewModel.SpectrumPlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            SpectrumPlotViewModel.SpectrumPlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
            SpectrumPlotViewModel.SpectrumPlotModel.PeakHoldChanged += OnPlotModelPeakHoldChanged;
        }

        private void UnregisterSpectrumPlotModelEvents()
        {
            PlotViewModel.PlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
            PlotViewModel.PlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;

            SpectrumPlotViewModel.SpectrumPlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            SpectrumPlotViewModel.SpectrumPlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
            SpectrumPlotViewModel.SpectrumPlotModel.PeakHoldChanged -= OnPlotModelPeakHoldChanged;
        }

        private void RegisterDataCursorEvents()
        {
            // Without a data cursor there is nothing to subscribe. A cursor assigned later is
            // picked up through OnPlotModelDataCursorChanged.
            if (PlotViewModel.PlotModel.DataCursor == null)
            {
                return;
            }

            PlotViewModel.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
            PlotViewModel.PlotModel.DataCursor.PositionChanged += OnDataCursorPositionChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            if (PlotViewModel.PlotModel.DataCursor == null)
            {
                return;
            }

            PlotViewModel.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
            PlotViewModel.PlotModel.DataCursor.PositionChanged -= OnDataCursorPositionChanged;
        }

        /// <summary>
        /// All five conditions must hold. Example: the mode is not Overlaid, peak hold is off and
        /// baselines are supported, but every series is hidden, so the command is disabled. Showing
        /// one series that has data enables it, as long as analysis parameters are supported.
        /// </summary>
        private void UpdateBaselineCommandState()
        {
            SetBaselineEnabled = (SpectrumPlotViewModel.SpectrumPlotModel.BaselineMode != BaselineMode.Overlaid
                                  && !SpectrumPlotViewModel.SpectrumPlotModel.PeakHold
                                  && SpectrumPlotViewModel.SpectrumPlotModel.SupportsBaseline
                                  && PlotViewModel.PlotModel.DataSeries.Any(s => s.Visible && s.HasData)
                                  && PlotViewModel.PlotModel.SupportsAnalysisParameters);
        }

        #endregion

        #region Event handlers

        private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(SpectrumPlot), "Set baseline button clicked.");

            // ExecuteTask runs SetBaseline with the action bar. On failure it logs to _logger and
            // uses MessageErrorOnBaselineSet as the error text.
            ExecuteTask(m_actionBar, SpectrumPlotViewModel.SetBaseline, _logger, Resources.MessageErrorOnBaselineSet);
        }

        private void OnPlotModelBeforeDataCursorChanged(PlotModel sender, EventArgs args)
        {
            // Runs before the model replaces its cursor. Handlers are removed from the old cursor
            // while it is still reachable; otherwise they would stay attached to it.
            UnregisterDataCursorEvents();
        }

        private void OnPlotModelDataCursorChanged(PlotModel sender, EventArgs args)
        {
            UpdateBaselineCommandState();
            // The state is recomputed first, then the handlers are attached to the new cursor, or
            // to nothing if it is null.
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

        private void OnPlotModelPeakHoldChanged(SpectrumPlotModel sender, EventArgs args)
        {
            UpdateBaselineCommandState();
        }

        private void OnDataCursorPositionChanged(object sender, EventArgs eventArgs)
        {
            // Cursor moves and series changes both trigger the same full recomputation of the
            // baseline command state.
            UpdateBaselineCommandState();
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs eventArgs)
        {
            UpdateBaselineCommandState();
        }

        #endregion

        #endregion Private Methods

        /// <summary>
        /// Builds the designer components. Both popup menus mix base-class bar items with
        /// m_barButtonItemSetBaseline, and only the context menu holds that item. Bar item, menu
        /// and manager setup is bracketed by BeginInit and EndInit calls.
        /// </summary>
        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated interface member.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_actionBar = new ch.AlraBex.Lantaria.Client.Plot.SpectrumPlotActionBar();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.m_barButtonItemSetBaseline = new DevExpress.XtraBars.BarButtonItem();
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
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.m_barButtonItemSetBaseline });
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
            this.m_barButtonItemSetBaseline.Caption = Resources.StringSetBaselineCaption;
            this.m_barButtonItemSetBaseline.Id = 1;
            this.m_barButtonItemSetBaseline.Name = "m_barButtonItemSetBaseline";
            this.m_barButtonItemSetBaseline.ItemClick += this.OnBarButtonItemSetBaselineItemClick;
            //
            // m_popupMenu
            //
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage),
                new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetBaseline, true),
            });
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenu";
            //
            // m_popupMenuToolbar
            //
            this.m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
            {
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarSubItemZoom),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeZoom),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCancelZoom),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemPanning),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSingleDataCursor, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemDualDataCursor),
                new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)
            });
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "m_popupMenuToolbar";
            //
            // SpectrumPlot
            //
            this.ActionBar = this.m_actionBar;
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "SpectrumPlot";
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
    }
}
