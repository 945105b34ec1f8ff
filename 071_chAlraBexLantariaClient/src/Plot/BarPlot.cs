/*
 * Shows bar charts for a plot model and keeps them in line with the model's settings. When axis
 * systems are added, it builds bar charts, either alone or inside chart groups, merges them with
 * the current layout and lays everything out again for the display mode. Model events copy color
 * mode, custom color, labels and alarm limits onto the bar charts. Model, data cursor and error
 * events recompute whether the Set Baseline command is enabled. SetupPlotModel wires the model,
 * the charts, the legend, the cursor and the action bar in that order, and Dispose removes every
 * subscription it made, including the one on the time zone singleton.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using ch.AlraBex.Lantaria.TimeDisplay;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Plot control for bar charts; its menus and the Set Baseline command are created in
    /// InitializeComponent.
    /// </summary>
    public class BarPlot : Plot
    {
        #region Fields

        /// <summary>
        /// Passed to the Execute and ExecuteTask calls below so their work runs under this class's
        /// logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(BarPlot));
        /// <summary>
        /// Pixel width of the legend Value column; the slow roll column uses a literal width of 130
        /// instead.
        /// </summary>
        private const int VALUE_COLUMNWIDTH_PX = 95;
        /// <summary>
        /// Assigned through an out parameter in CustomizeLegend and null before that, so
        /// SetSlowRollColumnVisibility checks it before use.
        /// </summary>
        private GridColumn m_slowRollColumn;

        #endregion

        #region Properties

        protected override DevExpress.XtraBars.PopupMenu PopupMenu => m_popupMenu;

        /// <summary>
        /// Yields null when the view model is not a BarPlotViewModel; the members below dereference
        /// it without a check.
        /// </summary>
        public BarPlotViewModel BarPlotViewModel => PlotViewModel as BarPlotViewModel;

        /// <summary>
        /// Reads and writes the Enabled flag of the Set Baseline menu item;
        /// UpdateBaselineCommandState is what keeps it current.
        /// </summary>
        public bool SetBaselineEnabled
        {
            get { return m_barButtonItemSetBaseline.Enabled; }
            set { m_barButtonItemSetBaseline.Enabled = value; }
        }

        /// <summary>
        /// Cast is deferred, so an InvalidCastException surfaces during enumeration if a layout
        /// element holds a chart that is not a BarChart; the handlers below use OfType, which skips
        /// such charts instead.
        /// </summary>
        public IEnumerable<BarChart> BarCharts =>
             ChartPageLayout.Elements.SelectMany(e => e.Charts).Cast<BarChart>();

        public override IEnumerable<BarItemLink> PopupMenuItems
        {
            get { return m_popupMenu.ItemLinks.OfType<BarItemLink>(); }
        }

        public override IEnumerable<BarItemLink> ToolbarMenuItems
        {
            get { return m_popupMenuToolbar.ItemLinks.OfType<BarItemLink>(); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The time zone subscription made here is on a singleton and is removed again in Dispose.
        /// </summary>
        public BarPlot(BarPlotViewModel barPlotViewModel) : base(barPlotViewModel)
        {
            InitializeComponent();

            RegisterTimestampTimeZoneReferenceManagerEvents();
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Disposes components only when disposing is true, but unsubscribes events on every call,
        /// after base.Dispose has run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) { components?.Dispose(); }
            base.Dispose(disposing);
            // A static singleton's event would otherwise keep a reference to this control and keep
            // calling its handler.
            UnregisterTimestampTimeZoneReferenceManagerEvents();
            UnregisterPlotModelEvents();
            UnregisterDataCursorEvents();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Model events are registered before the existing axis systems are handled; the legend is
        /// customized after the charts exist; the baseline state is computed before the cursor and
        /// action bar are wired.
        /// </summary>
        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();
            RegisterPlotModelEvents();

            // Skipped when no axis systems are active, so the layout is not cleared and rebuilt
            // for nothing.
            if (BarPlotViewModel.PlotModel.ActiveAxisSystemElements.Any()) { HandleAxisSystemElementsAdded(BarPlotViewModel.PlotModel.ActiveAxisSystemElements); }

            CustomizeLegend();

            UpdateBaselineCommandState();

            RegisterDataCursorEvents();

            m_actionBar.Initialize(this, BarPlotViewModel.BarPlotActionBarViewModel);
        }

        /// <summary>
        /// Adds Value and slow roll columns, drops the main cursor column and renumbers the columns
        /// after HigherColumnsOrderAbsIndex. For example, with 3 the Value column gets 4, Quality
        /// 5, slow roll 6, probe location 7 and item count 8; a null column is skipped and the
        /// later ones move down by one.
        /// </summary>
        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            if(Legend != null)
            {
                Legend.AddColumn(Properties.Resources.LegendColumnCaptionValue, BarPlotLegendItem.LEGENDITEMCOLUMNNAME_VALUE, DevExpress.Data.UnboundColumnType.String, true, out GridColumn valueColumn, VALUE_COLUMNWIDTH_PX);
                // Created hidden, because GetSlowRollColumnVisibility returns false.
                Legend.AddColumn(Properties.Resources.LegendColumnCaptionSlowRoll, PlotLegendItem.LEGENDITEMCOLUMNNAME_SLOWROLL, DevExpress.Data.UnboundColumnType.String, GetSlowRollColumnVisibility(), out m_slowRollColumn, 130);
                Legend.NameColumnCaption = Properties.Resources.BarPlot_LegendNameColumnCaption;

                Legend.RemoveColumn(Legend.MainCursorColumn);

                int absIndex = HigherColumnsOrderAbsIndex;
                if (valueColumn != null) { absIndex++; valueColumn.AbsoluteIndex = absIndex; }

                absIndex++; Legend.QualityColumnAbsIndex = absIndex;
                if (m_slowRollColumn != null) { absIndex++; m_slowRollColumn.AbsoluteIndex = absIndex; }
                absIndex++; Legend.ProbeLocationColumnAbsIndex = absIndex;
                absIndex++; Legend.ItemCountColumnAbsIndex = absIndex;
                Legend.OrderColumns();
            }
        }

        /// <summary>
        /// A Cartesian2DAxisSystem becomes a single BarChart, and an AxisSystemGroup becomes a
        /// factory-made chart group holding one BarChart per member; other element types are
        /// ignored. The existing layout elements and the new ones are then laid out together, and
        /// only the new charts are initialized.
        /// </summary>
        protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            List<IChartPageLayoutElement> chartPageLayoutElements = new List<IChartPageLayoutElement>();

            foreach (var axisSystemElement in axisSystemElements)
            {
                if (axisSystemElement is Cartesian2DAxisSystem cartesian2DAxisSystem)
                {
                    // New charts take their color mode, custom color, label and alarm limit
                    // settings from the bar model at creation; later changes arrive through the
                    // model event handlers.
                    chartPageLayoutElements.Add(new BarChart(this, cartesian2DAxisSystem, true, yAxisTitleFormats: null)
                    {
                        ColorMode = BarPlotViewModel.BarPlotModel.ColorMode,
                        CustomBarColor = BarPlotViewModel.BarPlotModel.CustomBarColor,
                        ShowLabels = BarPlotViewModel.BarPlotModel.ShowLabels,
                        ShowAlarmLimits = BarPlotViewModel.BarPlotModel.ShowAlarmLimits
                    });
                }
                else if (axisSystemElement is AxisSystemGroup axisSystemGroup)
                {
                    var chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);
                    chartPageLayoutElements.Add(chartGroup);

                    // Cast throws if a group contains an axis system that is not Cartesian2D.
                    var nonDisposedCartesian2DAxisSystems = axisSystemGroup.AxisSystems.Cast<Cartesian2DAxisSystem>();
                    foreach (var axisSystem in nonDisposedCartesian2DAxisSystems)
                    {
                        chartGroup.AddChart(
                            new BarChart(
                                this,
                                axisSystem,
                                true,
                                yAxisTitleFormats: null)
                            {
                                ColorMode = BarPlotViewModel.BarPlotModel.ColorMode,
                                CustomBarColor = BarPlotViewModel.BarPlotModel.CustomBarColor,
                                ShowLabels = BarPlotViewModel.BarPlotModel.ShowLabels,
                                ShowAlarmLimits = BarPlotViewModel.BarPlotModel.ShowAlarmLimits
                            });
                    }
                }
            }

            // Copied into a new list because Concat is deferred; enumerating Elements directly
            // after ClearLayout could lose the existing elements.
            IEnumerable<IChartPageLayoutElement> chartPageLayoutElementsAddingNewCharts = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);
            chartPageLayoutElementsAddingNewCharts = chartPageLayoutElementsAddingNewCharts.Concat(chartPageLayoutElements);
            ChartPageLayout.ClearLayout();
            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    SetLayoutForOverlaidMode(chartPageLayoutElementsAddingNewCharts.ToList());
                    break;
                case PlotDisplayMode.Separated:
                    SetLayoutForSeparatedMode(chartPageLayoutElementsAddingNewCharts.ToList());
                    break;
                default:
                    // Thrown after the layout has already been cleared, so an unsupported mode
                    // leaves the page empty.
                    throw new NotSupportedException($"{nameof(PlotDisplayMode)} = {PlotViewModel.PlotModel.DisplayMode}");
            }
            // Only the newly created charts are initialized, and only after they have been placed
            // in the layout.
            foreach (var chart in chartPageLayoutElements.SelectMany(e => e.Charts))
            {
                chart.Initialize();
            }
        }

        /// <summary>
        /// The bar plot adds nothing to these base hooks for the plot action and chart key events.
        /// </summary>
        protected override void SetPlotAction()
        {
        }

        protected override void HandleChartControlKeyDown(System.Windows.Forms.KeyEventArgs args)
        {
        }

        protected override void HandleChartControlKeyUp(Chart.Chart chart, System.Windows.Forms.KeyEventArgs args)
        {
        }

        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        /// <summary>
        /// Enabled only when all three hold: the baseline mode is not Overlaid, the model supports
        /// baselines, and at least one series is visible and has data. Two series, one hidden and
        /// the other visible but empty, leave it disabled, and an empty series list does too.
        /// </summary>
        private void UpdateBaselineCommandState()
        {
            SetBaselineEnabled = BarPlotViewModel.BarPlotModel.BaselineMode != BaselineMode.Overlaid &&
                                 BarPlotViewModel.BarPlotModel.SupportsBaseline &&
                                 BarPlotViewModel.PlotModel.DataSeries
                                     .Any(s => s.Visible && s.HasData);
        }

        /// <summary>
        /// Called once from SetupPlotModel; each subscription has a matching removal in
        /// UnregisterPlotModelEvents.
        /// </summary>
        private void RegisterPlotModelEvents()
        {
            BarPlotViewModel.BarPlotModel.ColorModeChanged += OnPlotModelColorModeChanged;
            BarPlotViewModel.BarPlotModel.CustomBarColorChanged += OnPlotModelCustomBarColorChanged;
            BarPlotViewModel.BarPlotModel.ShowLabelsChanged += OnPlotModelShowLabelsChanged;
            BarPlotViewModel.BarPlotModel.ShowAlarmLimitsChanged += OnPlotModelShowAlarmLimitsChanged;
            PlotViewModel.PlotModel.SeriesAdded += OnPlotModelSeriesAdded;
            PlotViewModel.PlotModel.SeriesRemoved += OnPlotModelSeriesRemoved;
            BarPlotViewModel.BarPlotModel.AllSeriesRemoved += OnPlotModelAllSeriesRemoved;
            BarPlotViewModel.BarPlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            BarPlotViewModel.BarPlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            BarPlotViewModel.BarPlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
            BarPlotViewModel.BarPlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;

            BarPlotViewModel.BarPlotModel.ErrorManager.PlotErrorsChanged += OnErrorManagerPlotErrorsChanged;
        }

        private void UnregisterPlotModelEvents()
        {
            BarPlotViewModel.BarPlotModel.ColorModeChanged -= OnPlotModelColorModeChanged;
            BarPlotViewModel.BarPlotModel.CustomBarColorChanged -= OnPlotModelCustomBarColorChanged;
            BarPlotViewModel.BarPlotModel.ShowLabelsChanged -= OnPlotModelShowLabelsChanged;
            BarPlotViewModel.BarPlotModel.ShowAlarmLimitsChanged -= OnPlotModelShowAlarmLimitsChanged;
            BarPlotViewModel.BarPlotModel.SeriesAdded -= OnPlotModelSeriesAdded;
            BarPlotViewModel.BarPlotModel.SeriesRemoved -= OnPlotModelSeriesRemoved;
            BarPlotViewModel.BarPlotModel.AllSeriesRemoved -= OnPlotModelAllSeriesRemoved;
            BarPlotViewModel.BarPlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            BarPlotViewModel.BarPlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            BarPlotViewModel.BarPlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
            BarPlotViewModel.BarPlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;

            BarPlotViewModel.BarPlotModel.ErrorManager.PlotErrorsChanged -= OnErrorManagerPlotErrorsChanged;
        }

        /// <summary>
        /// Constant false, so the slow roll column stays hidden at creation and after every series
        /// change.
        /// </summary>
        private bool GetSlowRollColumnVisibility()
        {
            return false;
        }

        /// <summary>
        /// The model may have no data cursor, in which case nothing is attached; this method runs
        /// again after each DataCursorChanged to attach to the new cursor.
        /// </summary>
        private void RegisterDataCursorEvents()
        {
            if (PlotViewModel.PlotModel.DataCursor == null) { return; }

            PlotViewModel.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
            PlotViewModel.PlotModel.DataCursor.PositionChanged += OnDataCursorPositionChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            if (PlotViewModel.PlotModel.DataCursor == null) { return; }

            PlotViewModel.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
            PlotViewModel.PlotModel.DataCursor.PositionChanged -= OnDataCursorPositionChanged;
        }

        /// <summary>
        /// Runs inside Execute with this class's logger; the visible index is set again after the
        /// visibility change, and only when a legend exists.
        /// </summary>
        private void SetSlowRollColumnVisibility()
        {
            this.Execute(() =>
            {

                if (m_slowRollColumn != null)
                {
                    m_slowRollColumn.Visible = GetSlowRollColumnVisibility();

                    Legend?.SetVisibleIndex(m_slowRollColumn);
                }
            }, _logger);

        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Logs the user action, then runs the view model's SetBaseline as a task through the
        /// action bar.
        /// </summary>
        private void OnBarButtonItemSetBaselineItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(BarPlot), nameof(OnBarButtonItemSetBaselineItemClick));
            ExecuteTask(m_actionBar, BarPlotViewModel.SetBaseline, _logger, nameof(BarPlotViewModel.SetBaseline));
        }

        /// <summary>
        /// A change of the timestamp time zone is forwarded as a global time range change.
        /// </summary>
        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            BarPlotViewModel.NotifyGlobalTimeRangeChanged();
        }

        private void OnErrorManagerPlotErrorsChanged(object sender, EventArgs<ISeries> e)
        {
            UpdateBaselineCommandState();
        }

        /// <summary>
        /// Applied to every BarChart now in Charts; charts built later read the value from the
        /// model when they are created.
        /// </summary>
        private void OnPlotModelColorModeChanged(SingleDataPlotModel sender, EventArgs args)
        {
            Charts.OfType<BarChart>().ForEach(c => c.ColorMode = BarPlotViewModel.BarPlotModel.ColorMode);
        }

        private void OnPlotModelCustomBarColorChanged(BarPlotModel sender, EventArgs args)
        {
            Charts.OfType<BarChart>().ForEach(c => c.CustomBarColor = BarPlotViewModel.BarPlotModel.CustomBarColor);
        }

        /// <summary>
        /// Reads the value from the event's sender rather than through BarPlotViewModel.
        /// </summary>
        private void OnPlotModelShowLabelsChanged(SingleDataPlotModel plotModel, EventArgs args)
        {
            foreach (BarChart chart in Charts.OfType<BarChart>())
            {
                chart.ShowLabels = plotModel.ShowLabels;
            }
        }

        private void OnPlotModelShowAlarmLimitsChanged(IAlarmLimitsPlotModel plotModel, EventArgs args)
        {
            foreach (BarChart chart in Charts.OfType<BarChart>())
            {
                chart.ShowAlarmLimits = plotModel.ShowAlarmLimits;
            }
        }

        /// <summary>
        /// Adding a series, removing one and removing all three refresh only the slow roll column.
        /// </summary>
        private void OnPlotModelSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
        {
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

        /// <summary>
        /// Paired with OnPlotModelBeforeDataCursorChanged, which detaches the old cursor first, so
        /// handlers are not left on a replaced cursor and are not attached twice.
        /// </summary>
        private void OnPlotModelDataCursorChanged(PlotModel sender, EventArgs args)
        {
            UpdateBaselineCommandState();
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
        /// Moving the cursor or changing its series both recompute whether Set Baseline is enabled.
        /// </summary>
        private void OnDataCursorPositionChanged(object sender, EventArgs eventArgs)
        {
            UpdateBaselineCommandState();
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs eventArgs)
        {
            UpdateBaselineCommandState();
        }

        /// <summary>
        /// Runs before the cursor is replaced, while DataCursor still refers to the old one.
        /// </summary>
        private void OnPlotModelBeforeDataCursorChanged(PlotModel sender, EventArgs args)
        {
            UnregisterDataCursorEvents();
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_actionBar = new ch.AlraBex.Lantaria.Client.Plot.BarPlotActionBar();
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
            this.m_actionBar.Size = new System.Drawing.Size(563, 20);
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
            this.m_barButtonItemSetBaseline});
            this.m_barManager.MaxItemId = 2;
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
            // m_barButtonItemSetBaseline
            // 
            this.m_barButtonItemSetBaseline.Caption = "Set Base&&line";
            this.m_barButtonItemSetBaseline.Id = 1;
            this.m_barButtonItemSetBaseline.Name = "m_barButtonItemSetBaseline";
            this.m_barButtonItemSetBaseline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemSetBaselineItemClick);
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetBaseline, true)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenu";
            // 
            // m_popupMenuToolbar
            // 
            this.m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "m_popupMenuToolbar";
            // 
            // Plot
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
            this.Name = "Plot";
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).EndInit();
            this.ResumeLayout(false);

        }

        private ch.AlraBex.Lantaria.Client.Plot.BarPlotActionBar m_actionBar;
        private DevExpress.XtraBars.PopupMenu m_popupMenu;
        private DevExpress.XtraBars.PopupMenu m_popupMenuToolbar;
        /// <summary>
        /// Owns the bar manager and both popup menus, and is disposed in Dispose when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        /// <summary>
        /// Linked last in m_popupMenu behind a group separator and absent from the toolbar menu;
        /// its ItemClick goes to OnBarButtonItemSetBaselineItemClick.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemSetBaseline;
        #endregion
    }
}
