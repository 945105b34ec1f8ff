/*
 * Builds and drives the orbit plot view. Each axis system group reported by the plot model becomes
 * a chart group holding an orbit chart and waveform charts, and the groups are laid out according
 * to the display mode. SetupPlotModel wires the legend, the action bar and the model and data
 * cursor events. The cursor handlers are detached before a cursor is replaced and attached to the
 * new one afterwards. Model and cursor changes, and opening the menu, recompute whether the
 * baseline command is enabled. Mouse moves over an orbit chart switch zoom to frame zoom, and the
 * previous mode is restored once the mouse is over any other chart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraBars;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Presentation of an orbit plot.
    /// </summary>
    public class OrbitPlot : Plot
    {
        /// <summary>
        /// Passed to ExecuteTask when the baseline task runs from the context menu.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(18009));

        /// <summary>
        /// Legend column widths in pixels; CustomizeLegend applies them after the base legend setup
        /// has set its own widths.
        /// </summary>
        private const int MAINCURSOR_COLUMNWIDTH_PX = 130;
        private const int DELTACURSOR_COLUMNWIDTH_PX = 130;
        private const int PROBELOCATION_COLUMNWIDTH_PX = 100;

        /// <summary>
        /// Maps each waveform dimension to its y-axis title format; the same read-only map is
        /// handed to every WaveformChart created in HandleAxisSystemElementsAdded.
        /// </summary>
        private static readonly ReadOnlyDictionary<SeriesDimensionType, string> _waveformChartYAxisFormats = new ReadOnlyDictionary<SeriesDimensionType, string>(
            new Dictionary<SeriesDimensionType, string>
                {
                    {SeriesDimensionType.WaveformX, Properties.Resources.OrbitXWaveformYAxisTitleFormat},
                    {SeriesDimensionType.WaveformY, Properties.Resources.OrbitYWaveformYAxisTitleFormat}
                });

        /// <summary>
        /// The leading space separates the resource prefix from the value placed at {0}, giving
        /// "&lt;prefix&gt; {0}".
        /// </summary>
        private const string ORBIT_CHART_AXIS_TITLE_FORMAT = " {0}";
        private static readonly string _orbitChartXAxisFormat = Properties.Resources.OrbitHorizontalAxisTitlePrefix + ORBIT_CHART_AXIS_TITLE_FORMAT;
        /// <summary>
        /// Only the Y dimension has an entry, so the orbit chart receives a y-axis title format for
        /// that dimension alone.
        /// </summary>
        private static readonly ReadOnlyDictionary<SeriesDimensionType, string> _orbitChartYAxisFormats = new ReadOnlyDictionary<SeriesDimensionType, string>(
            new Dictionary<SeriesDimensionType, string>
                {
                    {SeriesDimensionType.Y, Properties.Resources.OrbitVerticalAxisTitlePrefix + ORBIT_CHART_AXIS_TITLE_FORMAT}
                });

        /// <summary>
        /// Zoom mode that was active before the mouse moved onto an orbit chart; null means there
        /// is nothing to restore.
        /// </summary>
        private ZoomMode? _originalZoomMode;

        private System.ComponentModel.IContainer components;

        /// <remarks>
        /// Contains the definition of the plot actions (actions directly executed in the ActionBar).
        /// </remarks>
        private OrbitPlotActionBar m_actionBar;

        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;

        /// <remarks>
        /// The action to make the baseline mode active.
        /// </remarks>
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemSetBaseline;

        /// <remarks>
        /// The action to configure slow roll/compensation.
        /// </remarks>
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemSetSlowRoll;

        /// <remarks>
        /// The popup menu of the action bar.
        ///</remarks>
        private DevExpress.XtraBars.PopupMenu m_popupMenu;

        /// <remarks>
        /// The popup menu of the toolbar.
        ///</remarks>
        private DevExpress.XtraBars.PopupMenu m_popupMenuToolbar;

        #region properties

        /// <summary>
        /// The context menu whose last link is the set-baseline button, so that button appears
        /// below the shared plot commands.
        /// </summary>
        protected override DevExpress.XtraBars.PopupMenu PopupMenu
        {
            get { return m_popupMenu; }
        }

        public OrbitPlotViewModel OrbitPlotViewModel
        {
            get { return PlotViewModel as OrbitPlotViewModel; }
        }

        /// <summary>
        /// Links are readable only after the constructor has forced the bar manager to initialize.
        /// </summary>
        public override IEnumerable<BarItemLink> ToolbarMenuItems
        {
            get { return m_popupMenuToolbar.ItemLinks; }
        }

        /// <summary>
        /// Writes straight to the button; UpdateBaselineCommandState is the place that decides the
        /// value.
        /// </summary>
        public bool SetBaselineEnabled
        {
            get { return m_barButtonItemSetBaseline.Enabled; }
            set { m_barButtonItemSetBaseline.Enabled = value; }
        }

        public bool SetSlowRollEnabled
        {
            get { return m_barButtonItemSetSlowRoll.Enabled; }
            set { m_barButtonItemSetSlowRoll.Enabled = value; }
        }

        #endregion properties

        public OrbitPlot(OrbitPlotViewModel orbitPlotViewModel)
            : base(orbitPlotViewModel)
        {
            InitializeComponent();

            // Forces the bar manager to finish initializing so the toolbar menu's links, declared
            // through LinksPersistInfo, exist before ToolbarMenuItems is read.
            m_popupMenuToolbar.Manager.ForceInitialize();
        }

        /// <summary>
        /// Recomputes command state right before the menu shows, because series visibility and data
        /// feed into it and no handler in this class reacts to those changes.
        /// </summary>
        public override void BeforeMenuIsOpen()
        {
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns the bar manager and both popup menus.
                components?.Dispose();
            }
            // Event unregistration runs for either value of disposing and before base.Dispose,
            // while the view model and its plot model are still reachable.
            UnregisterModelEvents();
            UnregisterDataCursorEvents();
            base.Dispose(disposing);
        }

        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            // Builds charts for groups the model already holds at setup; the Any check avoids
            // rebuilding the layout when there are none.
            if (PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
            {
                HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            CustomizeLegend();

            // The action bar needs both this plot and its own view model before it can handle
            // actions.
            m_actionBar.Initialize(this, OrbitPlotViewModel.OrbitPlotActionBarViewModel);

            // Model events are hooked before the initial state computation, so later changes keep
            // the command state current.
            RegisterModelEvents();

            RegisterDataCursorEvents();

            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();
        }

        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            if (Legend != null)
            {
                // adapt column width again to fit orbit mode
                Legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;
                Legend.DeltaCursorColumnWidth = DELTACURSOR_COLUMNWIDTH_PX;
                Legend.ProbeLocationColumnWidth = PROBELOCATION_COLUMNWIDTH_PX;

                // adapt column order - cursor diff is placed before the cursor diff base to adapt for column widths and to show cursor diff in the same column as the 2 cursor values MainCursor and DeltaCursor
                int columnOrder = HigherColumnsOrderAbsIndex;
                ++columnOrder;
                Legend.DeltaCursorColumnAbsIndex = columnOrder;
                ++columnOrder;
                Legend.CursorDiffAmplitudeColumnAbsIndex = columnOrder;
                ++columnOrder;
                Legend.CursorDiffBaseColumnAbsIndex = columnOrder;
                ++columnOrder;
                Legend.QualityColumnAbsIndex = columnOrder;
                ++columnOrder;
                Legend.ProbeLocationColumnAbsIndex = columnOrder;
                ++columnOrder;
                Legend.ItemCountColumnAbsIndex = columnOrder;

                // The indexes take effect only once OrderColumns runs.
                Legend.OrderColumns();

            }
        }

        protected override void HandleChartControlMouseMove(Client.Chart.Chart chart, System.Windows.Forms.MouseEventArgs mouseEventArgs)
        {
            // Moves made with any mouse button held down, such as a drag, leave the zoom mode
            // unchanged.
            if (System.Windows.Forms.Control.MouseButtons != System.Windows.Forms.MouseButtons.None)
            {
                return;
            }

            // The original mode is saved only when the current mode is not already frame zoom. For
            // example, with mode A active, the first move onto an orbit chart stores A and sets
            // FrameZoom, later moves there change nothing, and a move onto another chart restores
            // A and clears the field.
            if (chart is OrbitChart)
            {
                // if the mouse is on an OrbitChart set Zoom Mode = None so that user action on the OrbitChart action bar is executed on the mouse stopping position
                if (PlotViewModel.PlotModel.ZoomMode != ZoomMode.FrameZoom)
                {
                    _originalZoomMode = PlotViewModel.PlotModel.ZoomMode;
                    PlotViewModel.PlotModel.ZoomMode = ZoomMode.FrameZoom;
                }
            }
            else
            {
                // restore original zoom mode
                if (_originalZoomMode.HasValue)
                {
                    PlotViewModel.PlotModel.ZoomMode = _originalZoomMode.Value;
                    _originalZoomMode = null;
                }
            }

            // The base handling runs after the zoom mode has been adjusted, so it sees the mode
            // that fits the chart under the mouse.
            base.HandleChartControlMouseMove(chart, mouseEventArgs);
        }

        protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            // Collects only the groups created in this call; they are laid out and initialized
            // below.
            List<IChartPageLayoutElement> chartGroups = new List<IChartPageLayoutElement>();
            foreach (IAxisSystemElement axisSystemElement in axisSystemElements)
            {
                // Only AxisSystemGroup elements are accepted; any other element throws before the
                // layout is touched.
                AxisSystemGroup axisSystemGroup = axisSystemElement as AxisSystemGroup;
                if (axisSystemGroup != null)
                {
                    IChartGroup chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);
                    chartGroups.Add(chartGroup);

                    // add axes to group
                    foreach (AxisSystem.AxisSystem axisSystem in axisSystemGroup.AxisSystems)
                    {
                        // OrbitMain yields an orbit chart that is always visible. Main yields a
                        // waveform chart whose visibility follows the model's WaveformsVisible.
                        // Any other sub-area type throws NotSupportedException.
                        switch (axisSystem.SubAreaComponentType)
                        {
                            case SubAreaComponentType.OrbitMain:
                                chartGroup.AddChart(new OrbitChart(this, axisSystem as Cartesian2DAxisSystem, _orbitChartXAxisFormat, _orbitChartYAxisFormats) { Visible = true });
                                break;

                            case SubAreaComponentType.Main:
                                chartGroup.AddChart(new WaveformChart(this, axisSystem as Cartesian2DAxisSystem, _waveformChartYAxisFormats, true) { Visible = OrbitPlotViewModel.OrbitPlotModel.WaveformsVisible });
                                break;

                            default:
                                throw new NotSupportedException();
                        }
                    }
                }
                else
                {
                    throw new NotSupportedException(StringTable.Get(26488));
                }
            }

            // add new groups to the layout
            List<IChartPageLayoutElement> elements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
            elements.AddRange(chartGroups);
            ChartPageLayout.ClearLayout();
            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    {
                        SetLayoutForOverlaidMode(elements);
                        break;
                    }
                case PlotDisplayMode.Separated:
                    {
                        SetLayoutForSeparatedMode(elements);
                        break;
                    }
                default:
                    {
                        // Display modes other than Overlaid and Separated throw, with the mode
                        // appended to the message.
                        throw new NotSupportedException($"{StringTable.Get(26508)}{PlotViewModel.PlotModel.DisplayMode}");
                    }
            }
            // Charts are initialized only after their groups have been placed in the layout.
            foreach (var chart in chartGroups.SelectMany(e => e.Charts))
            {
                chart.Initialize();
            }
        }

        protected override void HandleAxisSystemElementsRemoved(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            base.HandleAxisSystemElementsRemoved(axisSystemElements);

            // In overlaid mode, rows per page is set to the number of remaining elements, with a
            // minimum of 1. For example, 3 remaining elements give 3 rows, and 0 elements give 1,
            // so the layout never gets zero rows.
            if (PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
            {
                int rowsPerPage = ChartPageLayout.Elements.Count();
                ChartPageLayout.RowsPerPage = rowsPerPage == 0 ? 1 : rowsPerPage;
            }
        }

        protected override void HandleOverlaidModePropertiesColumnCountChanged()
        {
            // Column count matters only in overlaid mode; the same elements are laid out again in
            // their current order.
            if (!PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
            {
                return;
            }

            List<IChartPageLayoutElement> elements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
            ChartPageLayout.ClearLayout();
            SetLayoutForOverlaidMode(elements);
        }

        protected override void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
            if (!PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
            {
                return;
            }

            // Rows per page is applied directly, without rebuilding the layout.
            ChartPageLayout.RowsPerPage = PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
        }

        protected override void SetLayoutForOverlaidMode(IList<IChartPageLayoutElement> chartPageLayoutElements)
        {
            // Overlaid mode takes its rows per page and column count from the model's
            // OverlaidModeProperties.
            SetLayoutForMultipleCharts(
                chartPageLayoutElements,
                PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage,
                PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount);
        }

        /// <summary>
        /// Called when environnement and/or model specific event handlers must be registered.
        /// </summary>
        private void RegisterModelEvents()
        {
            // Every subscription here is matched by a removal in UnregisterModelEvents, which
            // Dispose calls.
            OrbitPlotViewModel.OrbitPlotModel.WaveformsVisibleChanged += OnPlotModelWaveformsVisibleChanged;
            OrbitPlotViewModel.OrbitPlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
            OrbitPlotViewModel.OrbitPlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            OrbitPlotViewModel.OrbitPlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            OrbitPlotViewModel.OrbitPlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;

        }

        /// <summary>
        /// Called on Disposed to unregister specific event handlers.
        /// </summary>
        private void UnregisterModelEvents()
        {
            OrbitPlotViewModel.OrbitPlotModel.WaveformsVisibleChanged -= OnPlotModelWaveformsVisibleChanged;
            OrbitPlotViewModel.OrbitPlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
            OrbitPlotViewModel.OrbitPlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            OrbitPlotViewModel.OrbitPlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            OrbitPlotViewModel.OrbitPlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
        }

        private void RegisterDataCursorEvents()
        {
            // The plot model may have no data cursor; in that case there is nothing to hook.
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

        private void UpdateBaselineCommandState()
        {
            // Enabled only when the baseline mode is not Deviation, the model supports a baseline,
            // and at least one data series is both visible and has data. In Deviation mode the
            // button is disabled whatever the series are.
            SetBaselineEnabled =
                (OrbitPlotViewModel.OrbitPlotModel.BaselineMode != BaselineMode.Deviation)
                && OrbitPlotViewModel.OrbitPlotModel.SupportsBaseline
                && PlotViewModel.PlotModel.DataSeries.Any(s => s.Visible && s.HasData);
        }

        private void UpdateSlowRollCommandState()
        {
            SetSlowRollEnabled = false;
        }

        private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(StringTable.Get(26573), StringTable.Get(25649), []);
            // The user action is logged first; SetBaseline then runs through ExecuteTask together
            // with the action bar, this class's logger and a message.
            ExecuteTask(m_actionBar, OrbitPlotViewModel.SetBaseline, _logger, StringTable.Get(25677));
        }

        private void OnBarButtonItemSetSlowRollItemClick(object sender, ItemClickEventArgs e)
        {
            throw new NotSupportedException();
        }

        private void OnPlotModelWaveformsVisibleChanged(Cartesian2DPlotModel plotModel, EventArgs args)
        {
            // Applies to every waveform chart in every group; orbit charts keep their visibility.
            foreach (WaveformChart waveformChart in ChartGroups.SelectMany(g => g.Charts).OfType<WaveformChart>())
            {
                waveformChart.Visible = OrbitPlotViewModel.OrbitPlotModel.WaveformsVisible;
            }
        }

        private void OnPlotModelBeforeDataCursorChanged(PlotModel sender, EventArgs args)
        {
            // Detaches while DataCursor still refers to the outgoing cursor; without this, the old
            // cursor would keep calling these handlers.
            UnregisterDataCursorEvents();
        }

        /// <summary>
        /// Runs after the cursor has been replaced: the command state is recomputed, then the
        /// handlers are attached to the new cursor, if there is one.
        /// </summary>
        private void OnPlotModelDataCursorChanged(PlotModel sender, EventArgs args)
        {
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();

            RegisterDataCursorEvents();
        }

        private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs)
        {
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();
        }

        private void OnPlotModelBaselineModeChanged(object sender, EventArgs args)
        {
            UpdateBaselineCommandState();
            UpdateSlowRollCommandState();
        }

        /// <summary>
        /// Moving the cursor or changing its series can change which series are visible with data,
        /// so the command state is recomputed.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_actionBar = new OrbitPlotActionBar();
            m_barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            m_barButtonItemSetBaseline = new DevExpress.XtraBars.BarButtonItem();
            m_barButtonItemSetSlowRoll = new DevExpress.XtraBars.BarButtonItem();
            m_popupMenu = new DevExpress.XtraBars.PopupMenu(components);
            m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_popupMenuToolbar)).BeginInit();
            SuspendLayout();
            //
            // ActionBar
            //
            m_actionBar.AutoSize = true;
            m_actionBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_actionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            m_actionBar.Location = new System.Drawing.Point(0, 0);
            m_actionBar.Name = StringTable.Get(25745);
            m_actionBar.Size = new System.Drawing.Size(561, 20);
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
            m_barButtonItemSetBaseline,
            m_barButtonItemSetSlowRoll});
            m_barManager.MaxItemId = 3;
            //
            // barDockControl1
            //
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl1.Location = new System.Drawing.Point(0, 0);
            barDockControl1.Size = new System.Drawing.Size(567, 0);
            //
            // barDockControl2
            //
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl2.Location = new System.Drawing.Point(0, 529);
            barDockControl2.Size = new System.Drawing.Size(567, 0);
            //
            // barDockControl3
            //
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl3.Location = new System.Drawing.Point(0, 0);
            barDockControl3.Size = new System.Drawing.Size(0, 529);
            //
            // barDockControl4
            //
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl4.Location = new System.Drawing.Point(567, 0);
            barDockControl4.Size = new System.Drawing.Size(0, 529);
            //
            // m_BarButtonItemSetBaseline
            //
            m_barButtonItemSetBaseline.Caption = StringTable.Get(25785);
            m_barButtonItemSetBaseline.Id = 1;
            m_barButtonItemSetBaseline.Name = StringTable.Get(25860);
            m_barButtonItemSetBaseline.ItemClick += OnBarButtonItemSetBaselineItemClick;
            //
            // m_barButtonItemSetSlowRoll
            //
            m_barButtonItemSetSlowRoll.Caption = StringTable.Get(30807);
            m_barButtonItemSetSlowRoll.Id = 2;
            m_barButtonItemSetSlowRoll.Name = StringTable.Get(30503);
            m_barButtonItemSetSlowRoll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            m_barButtonItemSetSlowRoll.ItemClick += OnBarButtonItemSetSlowRollItemClick;
            //
            // m_popupMenu
            //
            m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemCopyImage),
            new DevExpress.XtraBars.LinkPersistInfo(m_barButtonItemSetBaseline, true)});
            m_popupMenu.Manager = m_barManager;
            m_popupMenu.Name = StringTable.Get(30577);
            //
            // m_popupMenuToolbar
            //
            m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(BarSubItemZoom),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemSynchronizeZoom),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemCancelZoom),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemPanning),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemSingleDataCursor, true),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemDualDataCursor),
            new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemSynchronizeCursor)});
            m_popupMenuToolbar.Manager = m_barManager;
            m_popupMenuToolbar.Name = StringTable.Get(20350);
            //
            // ActionBar
            //
            ActionBar = m_actionBar;
            //
            // OrbitPlot
            //
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Name = StringTable.Get(20358);
            Size = new System.Drawing.Size(567, 529);
            Controls.SetChildIndex(barDockControl1, 0);
            Controls.SetChildIndex(barDockControl2, 0);
            Controls.SetChildIndex(barDockControl4, 0);
            Controls.SetChildIndex(barDockControl3, 0);
            ((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_popupMenuToolbar)).EndInit();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
