/*
 * A DevExpress user control that shows a plot model as paged charts with a summary bar, title,
 * legend and an optional action bar. It turns mouse, key and menu input into zoom, panning,
 * data-cursor and properties actions. OnLoad pauses the model's data command processing, builds a
 * ChartPageLayout over m_plotContainer, subscribes to the view model and plot model, fills the
 * legend, and resumes processing in a finally block. Structural model events are serialized under
 * _modelSyncLock and routed to virtual Handle* hooks that derived plots override to create layout
 * elements. Chart-control input handlers stay attached only while the view model is enabled,
 * tracked by _listening under _listeningEventLock. Display state maps to one pause on the view
 * model through UpdateChartRefresh, which GetImage also uses to force rendering of a hidden plot.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Chart;
    using ch.AlraBex.Lantaria.Client.Plot.CursorView;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
    using ch.AlraBex.Lantaria.Client.Series;
    using ch.AlraBex.Lantaria.Forms;
    using ch.AlraBex.Lantaria.Logging;
    using ch.AlraBex.Lantaria.Print;
    using ch.AlraBex.Lantaria.Threading;

    /// <summary>
    /// Implements IPrintableItem through Element and PrintableContainer, and IChartOwner through
    /// the chart, modification and rank events. Before OnLoad, ChartPageLayout is null, so Charts,
    /// PageCount, CurrentPage and GetImage must not be used on an unloaded control.
    /// </summary>
    public class Plot : BasePlot, IPrintableItem, IChartOwner
    {
        /// <summary>
        /// Absolute legend column positions that ApplyGeneralColumnsOrder writes over the designer
        /// values, which differ for timestamp, rotation speed, state and main cursor.
        /// GENERAL_COLUMNS_ORDER_COUNT (8) equals the number of indices listed in
        /// _generalColumnsOrderAbsIndexes.
        /// </summary>
        private const int COLOR_COLUMN_ABS_INDEX = 0, CURVE_NAME_COLUMN_ABS_INDEX = 1, VISIBLE_COLUMN_ABS_INDEX = 2, CURSOR_COLUMN_ATTACH_INDEX = 3, TIMESTAMP_COLUMN_ABS_INDEX = 4,
            ROTATION_SPEED_COLUMN_ABS_INDEX = 5, STATE_COLUMN_ABS_INDEX = 6, MAIN_CURSOR_COLUMN_ABS_INDEX = 7, GENERAL_COLUMNS_ORDER_COUNT = 8;

        /// <summary>
        /// Legend column widths in pixels; CustomizeLegend applies the rotation speed and state
        /// widths in place of the designer values of 50 and 75.
        /// </summary>
        protected const int GENERAL_ROTATION_SPEED_COLUMN_WIDTH_PX = 65;
        protected const int GENERAL_STATE_COLUMN_WIDTH_PX = 100;
        protected const int GENERAL_SLOW_ROLL_COLUMN_WIDTH_PX = 130;

        private static readonly ch.AlraBex.Lantaria.Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.Plot.PlotControl");
        /// <summary>
        /// _refreshingLockObject keeps UpdateChartRefresh and the forced display in GetImage from
        /// interleaving their pause changes. _modelSyncLock serializes model structure handlers so
        /// that layout teardown and rebuild never overlap. _listeningEventLock guards _listening
        /// together with attaching and detaching chart-control handlers, because key handlers run
        /// as background tasks.
        /// </summary>
        private readonly object _refreshingLockObject = new object(), _modelSyncLock = new object(), _listeningEventLock = new object();
        /// <summary>
        /// Non-null only while a properties dialog is shown modally, so
        /// HandleActiveConfigurationChanged can forward configuration reloads to it.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Plot.PlotPropertiesDialog _plotPropertiesDialog;
        /// <summary>
        /// Stored by SetGuiState and read only by ApplyGuiState, which runs once from OnLoad, so it
        /// has to be set before the control loads.
        /// </summary>
        private PlotGuiState _plotGuiState;
        /// <summary>
        /// _hasToBeRefreshed records the display state last turned into a pause. It starts true, so
        /// a first UpdateChartRefresh on a hidden plot adds exactly one pause and a displayed plot
        /// adds none. _isDisposing lets OnLoad skip all setup once disposal has begun.
        /// </summary>
        private bool _hasToBeRefreshed = true, _isDisposing;
        /// <summary>
        /// Set on chart-control mouse down and compared on mouse up to tell a click from a drag.
        /// </summary>
        private Point _beginDragLocation;
        /// <summary>
        /// True while the seven chart-control input handlers are attached. Handlers check it under
        /// _listeningEventLock so that events queued before detaching are ignored.
        /// </summary>
        private bool _listening;
        /// <summary>
        /// Kept as an array so HigherColumnsOrderAbsIndex can take its maximum, which is 7 with
        /// these values.
        /// </summary>
        private readonly int[] _generalColumnsOrderAbsIndexes
            = { COLOR_COLUMN_ABS_INDEX, CURVE_NAME_COLUMN_ABS_INDEX, VISIBLE_COLUMN_ABS_INDEX, CURSOR_COLUMN_ATTACH_INDEX, TIMESTAMP_COLUMN_ABS_INDEX,
                ROTATION_SPEED_COLUMN_ABS_INDEX, STATE_COLUMN_ABS_INDEX, MAIN_CURSOR_COLUMN_ABS_INDEX };
        /// <summary>
        /// Last values sent through MousePossibleActionsChanged; the event is raised only when one
        /// of the pair differs from these.
        /// </summary>
        private MousePossibleAction _mouseActionOnClick = MousePossibleAction.None;
        private MousePossibleAction _mouseActionOnClickAndCtrlPressed = MousePossibleAction.None;
        /// <summary>
        /// The zoom mode in effect before Ctrl or Shift overrode it temporarily; null while no
        /// override is active, so the first override saves it only once.
        /// </summary>
        private ZoomMode? _originalZoomMode;

        /// <summary>
        /// Builds only the child controls; no view model is passed to the base class here.
        /// </summary>
        public Plot()
        {
            InitializeComponent();
        }

        public Plot(PlotViewModel plotViewModel) : base(plotViewModel)
        {
            // Checked before InitializeComponent, so no child controls are created when the data
            // manager is missing; export later reads PlotDataManager.
            if (plotViewModel.PlotDataManager == null)
            {
                throw new ArgumentNullException("Plot Data manager is null");
            };

            InitializeComponent();
        }

        /// <summary>
        /// Virtual so a derived plot can supply another menu; ShowContextMenu and PopupMenuItems
        /// both read through this property.
        /// </summary>
        protected virtual PopupMenu PopupMenu => m_popupMenu;
        /// <summary>
        /// Assigned in OnLoad; null before then, which is why the event registration methods and
        /// Dispose test it.
        /// </summary>
        protected ChartPageLayout ChartPageLayout { get; private set; }

        /// <summary>
        /// The largest general column index (7 here), available for derived plots that append their
        /// own columns after it.
        /// </summary>
        protected int HigherColumnsOrderAbsIndex => _generalColumnsOrderAbsIndexes.Max();

        protected BarButtonItem BarButtonItemCopyImage => m_barButtonItemCopyImage;

        protected BarButtonItem BarButtonItemExport => m_barButtonItemExport;

        protected BarButtonItem BarButtonItemLegend => m_barButtonItemLegend;

        protected BarSubItem BarSubItemZoom => m_barSubItemZoom;

        protected BarButtonItem BarButtonItemCancelZoom => m_barButtonItemCancelZoom;

        protected BarButtonItem BarButtonItemSynchronizeZoom => m_barButtonItemSynchronizeZoom;

        protected BarButtonItem BarButtonItemPanning => m_barButtonItemPanning;

        protected BarButtonItem BarButtonItemSingleDataCursor => m_barButtonItemSingleDataCursor;

        protected BarButtonItem BarButtonItemDualDataCursor => m_barButtonItemDualDataCursor;

        protected BarButtonItem BarButtonItemSynchronizeCursor => m_barButtonItemSynchronizeCursor;

        protected BarButtonItem BarButtonItemClearCurves => m_barButtonItemClearCurves;

        protected BarButtonItem BarButtonItemProperties => m_barButtonItemProperties;

        /// <summary>
        /// The action bar container holds at most one control: the getter returns its first child
        /// or null.
        /// </summary>
        public Control ActionBar
        {
            get => m_actionBarContainer.Controls.Count != 0 ? m_actionBarContainer.Controls[0] : null;
            set
            {
                // Controls.Clear removes the previous action bar without disposing it, so
                // ownership of that control stays with the caller.
                m_actionBarContainer.Controls.Clear();
                if (value != null)
                {
                    m_actionBarContainer.Visible = true;
                    m_actionBarContainer.Controls.Add(value);
                    value.Dock = DockStyle.Fill;
                    value.AutoSize = false;
                }
                else
                {
                    // With no action bar the container is hidden, so its AutoSize row in
                    // m_tableLayoutPanelMain collapses.
                    m_actionBarContainer.Visible = false;
                }
            }
        }

        public PlotLegend Legend => m_plotLegend;

        public SeriesDocumentSummaryBar SummaryBar => m_seriesDocumentSummaryBar;

        /// <summary>
        /// Flattens the charts of every layout element, in layout element order.
        /// </summary>
        public virtual IEnumerable<ch.AlraBex.Lantaria.Client.Chart.Chart> Charts => ChartPageLayout.Elements.SelectMany(e => e.Charts);

        public IEnumerable<ChartGroup> ChartGroups => ChartPageLayout.Elements.OfType<ChartGroup>();

        /// <summary>
        /// The legend sits in Panel2 of m_splitContainer, so it counts as visible only when both
        /// panels are shown.
        /// </summary>
        public bool LegendVisible
        {
            get => m_splitContainer.PanelVisibility.Equals(SplitPanelVisibility.Both);
            set
            {
                // The caption is refreshed even when the visibility is unchanged, keeping it in
                // step with the requested value.
                m_barButtonItemLegend.Caption = value ? Properties.Resources.BarButtonItemLegend_HideLegend : Properties.Resources.BarButtonItemLegend_ShowLegend;
                
                SplitPanelVisibility state = value ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
                
                // Returns before the toolbar refresh when the split container already shows the
                // requested panels.
                if (state == m_splitContainer.PanelVisibility)
                {
                    return;
                }

                m_splitContainer.PanelVisibility = state;

                this.Execute(UpdatePlotToolbar, _logger);
            }
        }

        public virtual IEnumerable<BarItemLink> PopupMenuItems => PopupMenu.ItemLinks;
        
        public virtual IEnumerable<BarItemLink> ToolbarMenuItems => throw new NotImplementedException("Tool bar menu is the popup menu for the moment");
        
        /// <summary>
        /// Series order is taken from the legend, not from the model, so it follows the legend's
        /// rank order.
        /// </summary>
        public override IEnumerable<IDataSeries> SortedSeries => Legend.SortedSeries;
        
        public int PageCount => ChartPageLayout.PageCount;
        
        public int CurrentPage
        {
            get => ChartPageLayout.CurrentPage;
            set => ChartPageLayout.CurrentPage = value;
        }

        /// <summary>
        /// The setter runs as a task. It compares before assigning, so UpdateChartRefresh adds or
        /// removes a pause only when the display state really changes.
        /// </summary>
        public bool IsDisplayed
        {
            get => PlotViewModel.IsDisplayed;
            set => this.ExecuteTask(() =>
            {
                if (PlotViewModel.IsDisplayed != value)
                {
                    PlotViewModel.IsDisplayed = value;
                    UpdateChartRefresh();
                }
            }, _logger, "Set display state");
        }

        /// <summary>
        /// The base class's ViewModel cast to PlotViewModel; null when the control was built
        /// without one.
        /// </summary>
        public PlotViewModel PlotViewModel => ViewModel as PlotViewModel;

        public PlotAction ActivePlotAction => PlotViewModel.ActivePlotAction;

        public HierarchicalNameManager HierarchicalNameManager => PlotViewModel.HierarchicalNameManager;

        public event EventHandler LayoutModified;
        
        public event EventHandler<IChartOwner, EventArgs> BeginModification;

        public event EventHandler<IChartOwner, EventArgs> EndModification;
        
        public event EventHandler<IChartOwner, ch.AlraBex.Lantaria.EventArgs<IDictionary<int,int>>> EndUpdateRanks;
        
        public event EventHandler<MousePossibleActionEventArgs> MousePossibleActionsChanged;

        /// <summary>
        /// Builds a new composite image on every read, which includes forcing a render if the plot
        /// is hidden.
        /// </summary>
        public Image Element => GetImage();
        public IPrintableContainer PrintableContainer { get; set; }

        /// <summary>
        /// Called from any thread: off the UI thread the update is posted with BeginInvoke and the
        /// method returns without waiting. Null or blank titles hide the label, so its AutoSize row
        /// takes no height. For example, "  Speed  " shows "Speed", while "   " trims to empty and
        /// hides the label.
        /// </summary>
        public void SetTitle(string title)
        {
            if (m_labelControlTitle.InvokeRequired)
            {
                m_labelControlTitle.BeginInvoke((MethodInvoker)delegate
                {
                    var tileToDisplay = string.IsNullOrEmpty(title) ? string.Empty : title.Trim();
                    m_labelControlTitle.Text = tileToDisplay;
                    m_labelControlTitle.Visible = !tileToDisplay.Equals(string.Empty);
                });

                return;
            }

            var t = string.IsNullOrEmpty(title) ? string.Empty : title.Trim();
            m_labelControlTitle.Text = t;
            m_labelControlTitle.Visible = !t.Equals(string.Empty);
        }

        /// <summary>
        /// Shows the dialog modally. The finally block clears _plotPropertiesDialog before the
        /// using block disposes the dialog, even if ShowDialog throws.
        /// </summary>
        public void ShowPlotPropertiesDialog()
        {
            using (var plotPropertiesDialog = new PlotPropertiesDialog(this))
            {
                _plotPropertiesDialog = plotPropertiesDialog;
                try {
                    plotPropertiesDialog.ShowDialog();
                }
                finally {
                    _plotPropertiesDialog = null;
                }
            }
        }

        /// <summary>
        /// Works in two phases. Under _refreshingLockObject, a hidden plot is displayed for a
        /// moment so its charts become current, and then it is hidden again. The second phase
        /// composes the image on the UI thread from bitmaps of the visible parts.
        /// </summary>
        public override System.Drawing.Image GetImage()
        {
            System.Drawing.Bitmap res = null;

            lock (_refreshingLockObject) {
                var wasDisplayed = false;
                try {
                    // The flag set below records that display was forced here, so the finally
                    // block restores only a state that this method changed.
                    if (!PlotViewModel.IsDisplayed) {
                        PlotViewModel.IsDisplayed = true;
                        UpdateChartRefresh();
                        wasDisplayed = true;
                        // Polls every 100 ms on the calling thread while still holding the lock,
                        // until the plot model reports Active after the pause is removed.
                        while (!PlotViewModel.PlotModel.Active) {
                            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(100));
                        }
                        
                        // Forces the chart control and summary bar to redraw now, before the plot
                        // is paused again.
                        ChartPageLayout.ChartControl.ImmediateRefresh();
                        SummaryBar.UpdateSummaryBar();
                    }
                }
                finally {
                    // Sets IsDisplayed back to false and re-adds the pause, so a hidden plot
                    // returns to its paused state.
                    if (wasDisplayed) {
                        PlotViewModel.IsDisplayed = false;
                        UpdateChartRefresh();
                    }
                }
            }

            // Stacks, top to bottom on a white background: title if visible, summary bar, chart
            // render, a 5 px gap, legend plus 5 px if visible, and the action bar. All parts use
            // the control's current Width.
            var func = new Action(() => {
                var w = Width;
                Bitmap title = null, summary, actionBar, imgToJoin;
                System.Drawing.Image legend = null;
                int titleHeight = 0;

                if (m_labelControlTitle.Visible) {
                    var h = m_labelControlTitle.Height;
                    title = new Bitmap(w, h);
                    // The destination X offset centres the label: with Width 569 and a label 31 px
                    // wide, x = 284 - 15 = 269.
                    m_labelControlTitle.DrawToBitmap(title, new Rectangle((w / 2) - (m_labelControlTitle.Width / 2), 0, w, h));
                }

                var summaryHeight = SummaryBar.Height;
                summary = new Bitmap(w, summaryHeight);
                SummaryBar.DrawToBitmap(summary, new Rectangle(0, 0, w, summaryHeight));

                titleHeight = m_labelControlTitle.Visible ? m_labelControlTitle.Height : 0;
                // Charts are rendered at the plot container's height; the title height is passed
                // in so RenderToBitmap can take it into account.
                imgToJoin = ChartPageLayout.ChartControl.RenderToBitmap(Width, m_plotContainer.Height, titleHeight);

                if (LegendVisible) {
                    legend = Legend.GetImage(w);
                }

                var actionBarHeight = m_actionBarContainer.Height;
                actionBar = new Bitmap(w, actionBarHeight);
                m_actionBarContainer.DrawToBitmap(actionBar, new Rectangle(0, 0, w, actionBarHeight));

                // With no title, title?.Height is null, which makes the whole sum null, so the ??
                // branch adds the parts without it. Example: title 19, summary 20, charts 326, gap
                // 5, action bar 1 gives 371; without a title it gives 352.
                var height = (title?.Height + summary.Height + imgToJoin.Height + 5 + actionBar.Height) ?? (summary.Height + imgToJoin.Height + 5 + actionBar.Height);

                if (legend != null) {
                    // The legend adds its own height plus a second 5 px gap, matching the top +=
                    // legend.Height + 5 step below.
                    height += 5 + legend.Height;
                }

                res = new System.Drawing.Bitmap(Width, height);

                using (var g = System.Drawing.Graphics.FromImage(res)) {
                    g.FillRectangle(Brushes.White, new Rectangle(0, 0, w, height));
                    var top = 0;

                    if (title != null) {
                        g.DrawImage(title, new Point(0, top));
                        top += title.Height;
                    }

                    g.DrawImage(summary, new Point(0, top));
                    top += summary.Height;
                    g.DrawImage(imgToJoin, new Point(0, top));
                    top += imgToJoin.Height + 5;

                    if (legend != null) {
                        g.DrawImage(legend, new Point(0, top));
                        top += legend.Height + 5;
                    }

                    g.DrawImage(actionBar, new Point(0, top));
                }
            });
            
            // Invoke is synchronous, so res has been assigned by the time it is returned.
            if (InvokeRequired)
                Invoke(func);
            
            else 
                func();

            return res;
        }

        /// <summary>
        /// Captures legend visibility, the legend grid layout and the splitter position;
        /// SetGuiState stores such a snapshot for ApplyGuiState.
        /// </summary>
        public PlotGuiState GetGuiState() => new PlotGuiState(LegendVisible, Legend.GridLayout, m_splitContainer.SplitterPosition);
        
        public void SetGuiState(PlotGuiState plotGuiState) => _plotGuiState = plotGuiState ?? throw new System.ArgumentNullException(nameof(plotGuiState));
        
        /// <summary>
        /// Runs the action as a monitored task. While it runs, the view model is disabled, a pause
        /// is added when a chart control exists, a wait cursor is shown, and the control can be
        /// disabled. The finally block undoes each step in reverse order, whatever the action
        /// throws.
        /// </summary>
        public override Task ExecuteTask(Control control, Action action, ch.AlraBex.Lantaria.Logger logger, string taskDescription, bool disableDuringExecution = false, Cursor executionCursor = null)
        {
            return MonitoredTask.ExecuteTask(() =>
            {
                // The chart control is captured once, so AddPause and RemovePause are decided by
                // the same value and stay paired.
                var chartControl = ChartPageLayout.ChartControl;
                var currentCursor = Cursor.Current;

                try
                {
                    // If the view model raises EnabledChanged, OnPlotViewModelEnabledChanged
                    // detaches chart input and action handlers for the duration of the task.
                    PlotViewModel.Enabled = false;

                    if (chartControl != null)
                    {
                        PlotViewModel.AddPause();
                    }

                    Cursor.Current = executionCursor ?? Cursors.WaitCursor;

                    if (disableDuringExecution)
                    {
                        control.Invoke((Action)(() => control.Enabled = false));
                    }

                    action();
                }
                catch (ApplicationException ex)
                {
                    logger.Error(ex);

                    // Messages are shown only while the control still has a live handle, because
                    // Invoke needs one.
                    if (!control.IsDisposed && control.IsHandleCreated)
                    {
                        var message = ex.Message;

                        // An ApplicationException of the warning-only kind produces a warning box;
                        // any other ApplicationException produces an error box with its message.
                        if (ex is LantariaException && ((LantariaException) ex).IsOnlyWarning) 
                            control.Invoke(() => LantariaMessageBox.ShowWarning(control, message));
                        
                        else
                            control.Invoke(() => LantariaMessageBox.ShowError(control, message));
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);

                    if (!control.IsDisposed && control.IsHandleCreated)
                    {
                        control.Invoke(() => LantariaMessageBox.ShowUnhandledError(control, ex));
                    }
                }
                finally
                {
                    if (disableDuringExecution)
                    {
                        if (!control.IsDisposed && control.IsHandleCreated)
                        {
                            control.Invoke((Action)(() => control.Enabled = true));
                        }
                    }

                    if (chartControl != null)
                    {
                        PlotViewModel.RemovePause();
                    }

                    // Enabled is set back to true unconditionally, which reattaches input handlers
                    // through OnPlotViewModelEnabledChanged.
                    PlotViewModel.Enabled = true;
                    Cursor.Current = currentCursor;
                }
            }, taskDescription);
        }

        /// <summary>
        /// Does nothing unless a properties dialog is currently open.
        /// </summary>
        public void HandleActiveConfigurationChanged() => _plotPropertiesDialog?.HandleConfigurationReloaded();
        
        public void HandleDeactivation() => Legend?.CloseCustomizationForm();

        public void HandleActivation()
        {
        }

        /// <summary>
        /// Refreshes each layout element's header; it runs on global time range changes and after a
        /// display mode change.
        /// </summary>
        public virtual void UpdateTimeRanges()
        {
            foreach (var chartPageLayoutElement in ChartPageLayout.Elements)
            {
                chartPageLayoutElement.UpdateHeader();
            }
        }

        /// <summary>
        /// Rebuilds the legend from scratch: clears all items, then adds the model's data series
        /// that are marked as displayed in the legend.
        /// </summary>
        public void InitializeLegend()
        {
            Legend.ClearPlotLegendItems();
            AddSeriesToLegend(PlotViewModel.PlotModel.DataSeries);
        }

        /// <summary>
        /// Called by ShowContextMenu just before the popup appears; empty here, and overrides can
        /// adjust menu items at that point.
        /// </summary>
        public virtual void BeforeMenuIsOpen()
        {
            
        }

        /// <summary>
        /// Data command processing stays paused for the whole setup and is resumed in finally even
        /// if a step throws. The order matters: the legend needs Plot before it is filled,
        /// ChartPageLayout must exist before model events that build layout elements are attached,
        /// and ApplyGuiState runs last so stored state overrides the global legend default.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // A control that is already being disposed skips setup entirely, including pausing the
            // model.
            if (_isDisposing) {
                return;
            }

            PlotViewModel.Model.PauseDataCommandProcessing();
            
            try
            {
                Legend.Plot = this;
                InitializeSummaryBar();
                // Global default for legend visibility; a stored GUI state applied below can
                // override it.
                LegendVisible = Lantaria.Client.Plot.Settings.GeneralPlotSettings.Instance.DisplayLegend;
                // Built over m_plotContainer with the view model's hardware acceleration choice;
                // every chart-related member depends on this instance.
                ChartPageLayout = new ch.AlraBex.Lantaria.Client.Chart.ChartPageLayout(this, m_plotContainer, PlotViewModel.UseHardwareAcceleration);
                SetupPlotModel();
                InitializeLegend();
                RegisterChartPageLayoutEvents();
                // Hidden plots get their pause here, so they do not render until displayed.
                UpdateChartRefresh();
                UpdatePlotToolbar();
                ApplyGuiState();
                
                base.OnLoad(e);
            }
            finally
            {
                PlotViewModel.Model.ResumeDataCommandProcessing();
            }
        }

        /// <summary>
        /// Seeds the active zoom mode from the model's saved zoom mode, then subscribes. Enabled is
        /// set last, after EnabledChanged has been subscribed, so the chart-control and action
        /// handlers get attached through OnPlotViewModelEnabledChanged.
        /// </summary>
        protected virtual void SetupPlotModel()
        {
            PlotViewModel.ActiveZoomMode = PlotViewModel.PlotModel.ZoomMode;
            SetTitle(PlotViewModel.PlotModel.Title);
            RegisterPlotModelEvents();
            RegisterErrorManagerEvents();
            PlotViewModel.UpdatePlotExportOptions();
            PlotViewModel.Enabled = true;
        }

        /// <summary>
        /// Returns an axis only for hits on a chart wall: it asks each chart in turn and returns
        /// the first non-null axis, or null.
        /// </summary>
        protected ChartAxis GetChartAxis(HitTestResult hitTestResult) => hitTestResult.ChartElement == LantariaChartElement.ChartWall ? Charts.Where(c => c.GetChartAxis(hitTestResult) != null).Select(c => c.GetChartAxis(hitTestResult)).FirstOrDefault() : null;

        /// <summary>
        /// Opens the properties dialog. For a hit on a chart wall, the tab for that axis is
        /// preselected. Double clicks on the title, summary bar and panels arrive with a newly
        /// constructed HitTestResult.
        /// </summary>
        protected virtual void HandleMouseDoubleClick(ChartControlMouseEventArgs args)
        {
            // Ignored before the layout has a chart control, and for hits reported on the summary
            // bar.
            if ((ChartPageLayout?.ChartControl == null) || (args.HitTestResult.ChartElement == LantariaChartElement.SummaryBar))
            {
                return;
            }

            UserActionLogger.Log("Mouse double click action", "User Action on Component", new object[] { Name });

            using (var plotPropertiesDialog = new PlotPropertiesDialog(this))
            {
                if (args.HitTestResult.ChartElement == LantariaChartElement.ChartWall)
                {
                    var chartAxis = GetChartAxis(args.HitTestResult);

                    if (chartAxis?.AxisAdapter?.Axis != null)
                    {
                        plotPropertiesDialog.SetAxisTabActive(chartAxis.AxisAdapter.Axis);
                    }
                }

                // Same tracking as ShowPlotPropertiesDialog, so configuration reloads reach this
                // dialog while it is open.
                _plotPropertiesDialog = plotPropertiesDialog;
                try {
                    plotPropertiesDialog.ShowDialog();
                }
                finally {
                    _plotPropertiesDialog = null;
                }
            }
        }

        /// <summary>
        /// After the base handles queued data commands, the legend is refreshed only when no pause
        /// is active, so hidden or busy plots skip legend work.
        /// </summary>
        protected override void HandlePostProcessCommands(int commandCount, int mergedCommandCount)
        {
            base.HandlePostProcessCommands(commandCount, mergedCommandCount);

            if (!PlotViewModel.IsInPause())
            {
                Legend?.RefreshLegend();
            }
        }

        /// <summary>
        /// Syncs toggle buttons with model and view model state. The single cursor button is also
        /// shown pressed in dual cursor mode. Zoom check states follow the model's ZoomMode, while
        /// the zoom glyph follows ActiveZoomMode, which may be a temporary Ctrl or Shift override.
        /// Any other active zoom mode throws NotSupportedException.
        /// </summary>
        protected virtual void UpdatePlotToolbar()
        {
            m_barButtonItemLegend.Down = LegendVisible;
            m_barButtonItemLegend.Caption = LegendVisible ? Properties.Resources.BarButtonItemLegend_HideLegend : Properties.Resources.BarButtonItemLegend_ShowLegend;
            m_barButtonItemFrameZoom.Down = PlotViewModel.PlotModel.ZoomMode.Equals(ZoomMode.FrameZoom);
            m_barButtonItemVerticalZoom.Down = PlotViewModel.PlotModel.ZoomMode.Equals(ZoomMode.VerticalZoom);
            m_barButtonItemHorizontalZoom.Down = PlotViewModel.PlotModel.ZoomMode.Equals(ZoomMode.HorizontalZoom);
            m_barButtonItemPanning.Down = ActivePlotAction.Equals(PlotAction.Panning);
            m_barButtonItemSingleDataCursor.Down = PlotViewModel.PlotModel.DataCursorType.Equals(DataCursorType.SingleDataCursor) || PlotViewModel.PlotModel.DataCursorType.Equals(DataCursorType.DualDataCursor);
            m_barButtonItemDualDataCursor.Down = PlotViewModel.PlotModel.DataCursorType.Equals(DataCursorType.DualDataCursor);
            m_barButtonItemSynchronizeCursor.Down = PlotViewModel.PlotModel.SynchronizeCursor;
            m_barButtonItemSynchronizeZoom.Down = PlotViewModel.PlotModel.SynchronizeZoom;
            switch (PlotViewModel.ActiveZoomMode) {
                case ZoomMode.FrameZoom: {
                    m_barSubItemZoom.Glyph = Properties.Resources.zoom_frame;
                    break;
                }
                case ZoomMode.HorizontalZoom: {
                    m_barSubItemZoom.Glyph = Properties.Resources.zoom_horizontal;
                    break;
                }
                case ZoomMode.VerticalZoom: {
                    m_barSubItemZoom.Glyph = Properties.Resources.zoom_vertical;
                    break;
                }
                default: {
                    throw new NotSupportedException($"Zoom mode {PlotViewModel.PlotModel.ZoomMode} not supported because it doesn't exist !");
                }
            }
        }

        /// <summary>
        /// Control.MousePosition is in screen coordinates; callers of this method test the returned
        /// chart for null.
        /// </summary>
        protected ch.AlraBex.Lantaria.Client.Chart.Chart GetActiveChart() => ChartPageLayout.ChartControl.GetChart(Control.MousePosition);

        /// <summary>
        /// Applies the general column widths and column order; the null check makes it safe to call
        /// when no legend exists.
        /// </summary>
        protected virtual void CustomizeLegend()
        {
            var legend = Legend;

            if (legend != null)
            {
                legend.RotationSpeedColumnWidth = GENERAL_ROTATION_SPEED_COLUMN_WIDTH_PX;
                legend.StateColumnWidth = GENERAL_STATE_COLUMN_WIDTH_PX;
                ApplyGeneralColumnsOrder(legend);
            }
        }

        /// <summary>
        /// Empty here. It receives newly added axis system elements and the active ones after
        /// display or Y-axis mode changes, so layout elements only appear when an override creates
        /// them.
        /// </summary>
        protected virtual void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
        }

        protected virtual void HandleChartAdded(ch.AlraBex.Lantaria.Client.Chart.Chart chart)
        {
        }

        protected virtual void HandleChartRemoved(ch.AlraBex.Lantaria.Client.Chart.Chart chart)
        {
        }

        /// <summary>
        /// Each removed axis system element is matched to its layout element by reference; elements
        /// without one are skipped. The hook runs first, then the element leaves the layout, its
        /// charts go to HandleChartRemoved, and only then is it disposed, so hooks still see a live
        /// element.
        /// </summary>
        protected virtual void HandleAxisSystemElementsRemoved(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            foreach (var axisSystemElement in axisSystemElements)
            {
                var chartPageLayoutElement = ChartPageLayout.Elements.FirstOrDefault(e => e.AxisSystemElement == axisSystemElement);

                if (chartPageLayoutElement != null)
                {
                    HandleChartPageLayoutElementDisposing(chartPageLayoutElement);
                    ChartPageLayout.RemoveElement(chartPageLayoutElement);

                    chartPageLayoutElement.Charts.ForEach(HandleChartRemoved);

                    chartPageLayoutElement.Dispose();
                }
            }
        }

        /// <summary>
        /// Elements are copied to an array before ClearLayout, which empties the layout's element
        /// list. The hook and disposal then run on the copies.
        /// </summary>
        protected virtual void HandleAllAxisSystemElementsRemoved()
        {
            var chartPageLayoutElements = ChartPageLayout.Elements.ToArray();

            ChartPageLayout.ClearLayout();

            foreach (var chartPageLayoutElement in chartPageLayoutElements)
            {
                HandleChartPageLayoutElementDisposing(chartPageLayoutElement);

                chartPageLayoutElement.Dispose();
            }
        }

        protected virtual void HandleChartPageLayoutElementDisposing(IChartPageLayoutElement chartPageLayoutElement)
        {
        }

        /// <summary>
        /// Possible actions are refreshed on every move. While Ctrl is held, the plot action set on
        /// key down is kept. With no button pressed the action is recomputed, so an ongoing drag
        /// keeps its action. Exceptions are logged and not rethrown.
        /// </summary>
        protected virtual void HandleChartControlMouseMove(ch.AlraBex.Lantaria.Client.Chart.Chart chart, MouseEventArgs mouseEventArgs) {
            try {
                UpdateAndNotifyMousePossibleActionsChanged(chart);

                if (IsControlKeyPressed()) {
                    return;
                }

                if (mouseEventArgs.Button == MouseButtons.None) {
                    SetPlotAction();
                }
            }
            catch (Exception e) {
                _logger.Error(e);
            }
        }
        
        protected virtual void HandleChartControlKeyDown(KeyEventArgs args)
        {
            // Keys pressed while a mouse button is down are ignored, so a drag does not switch
            // zoom mode or action halfway.
            if (MouseButtons != MouseButtons.None) {
                return;
            }

            UpdateActiveZoomMode(args);

            // Ctrl switches the action to panning through SetPlotAction and refreshes the
            // possible-action indicators.
            if (args.Control) {
                SetPlotAction();
                UpdateAndNotifyMousePossibleActionsChanged();
            }
        }

        /// <summary>
        /// On release without Ctrl, the action is recomputed only if it disagrees with the panning
        /// tool selection. Example: panning tool off, Ctrl released after a Ctrl-pan leaves the
        /// action at Panning, so SetPlotAction resets it to Zoom.
        /// </summary>
        protected virtual void HandleChartControlKeyUp(ch.AlraBex.Lantaria.Client.Chart.Chart chart, KeyEventArgs args) {
            if (MouseButtons != MouseButtons.None) {
                return;
            }

            UpdateActiveZoomMode(args);

            if (!args.Control) {
                if (ActivePlotAction == PlotAction.Panning && !PlotViewModel.PanningToolSelected ||
                    ActivePlotAction != PlotAction.Panning && PlotViewModel.PanningToolSelected) {
                    SetPlotAction();
                }

                UpdateAndNotifyMousePossibleActionsChanged();
            }
        }

        /// <summary>
        /// Leaving the chart area resets both possible actions to None.
        /// </summary>
        protected virtual void HandleChartControlMouseLeave() {
            try {
                ClearAndNotifyMousePossibleActionsChanged();
            } catch (Exception e) {
                _logger.Error(e);
            }
        }

        protected virtual void HandlePlotModelTitleChanged() {
            SetTitle(PlotViewModel.PlotModel.Title);
        }

        /// <summary>
        /// Runs while the model still reports the old display mode, so the events detached here are
        /// the ones attached for that mode. The whole layout is then torn down.
        /// </summary>
        protected virtual void HandleBeforeDisplayModeChanged()
        {
            UnregisterModelDisplayModeSpecificEvents();
            HandleAllAxisSystemElementsRemoved();
        }

        /// <summary>
        /// Runs after the switch: rebuilds from the new active elements, refreshes headers and
        /// attaches the events of the new mode. Detaching must happen in the Before handler and
        /// attaching here, or the wrong event set gets detached.
        /// </summary>
        protected virtual void HandleDisplayModeChanged()
        {
            HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
            UpdateTimeRanges();
            RegisterModelDisplayModeSpecificEvents();
        }

        /// <summary>
        /// Same pattern as HandleBeforeDisplayModeChanged, keyed on the Y-axis mode that is still
        /// current.
        /// </summary>
        protected virtual void HandleBeforeYAxisModeChanged()
        {
            UnregisterModelDisplayModeSpecificEvents();
            HandleAllAxisSystemElementsRemoved();
        }

        /// <summary>
        /// Rebuilds and reattaches for the new Y-axis mode; unlike HandleDisplayModeChanged it does
        /// not refresh time range headers.
        /// </summary>
        protected virtual void HandleYAxisModeChanged()
        {
            HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
            RegisterModelDisplayModeSpecificEvents();
        }

        /// <summary>
        /// Column count changes affect the layout only in separated mode; in any other mode they
        /// are ignored.
        /// </summary>
        protected void HandleSeparatedModePropertiesColumnCountChanged()
        {
            if (PlotViewModel.PlotModel.DisplayMode != PlotDisplayMode.Separated)
            {
                return;
            }

            RebuildLayoutForSeparatedMode();
        }

        protected void HandleSeparatedModePropertiesRowsPerPageChanged()
        {
            if (PlotViewModel.PlotModel.DisplayMode != PlotDisplayMode.Separated)
            {
                return;
            }

            RebuildLayoutForSeparatedMode();
        }

        protected virtual void HandleOverlaidModePropertiesColumnCountChanged()
        {
        }

        protected virtual void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
        }
        
        /// <summary>
        /// The equality test means only Ctrl on its own forces panning; Ctrl+Shift does not. A
        /// selected panning tool also gives Panning, and everything else gives Zoom.
        /// </summary>
        protected virtual void SetPlotAction() {
            var plotAction = ModifierKeys == Keys.Control 
                || PlotViewModel.PanningToolSelected
                    ? PlotAction.Panning 
                    : PlotAction.Zoom;
            PlotViewModel.ActivePlotAction = plotAction;
        }
        
        /// <summary>
        /// Reads rows per page and column count from the separated mode properties.
        /// </summary>
        protected virtual void SetLayoutForSeparatedMode(IList<IChartPageLayoutElement> chartPageLayoutElements)
        {
            SetLayoutForMultipleCharts(
                chartPageLayoutElements,
                PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPage,
                PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCount);
        }

        /// <summary>
        /// Places elements row by row. RowCount is the ceiling of count / columnCount, so 5
        /// elements in 2 columns give 3 rows, and element index 4 lands at row 2, column 0.
        /// columnCount must be at least 1 because it is a divisor.
        /// </summary>
        protected void SetLayoutForMultipleCharts(IList<IChartPageLayoutElement> chartPageLayoutElements, int rowsPerPageCount,
            int columnCount)
        {
            var count = chartPageLayoutElements.Count;

            ChartPageLayout.RowCount = count % columnCount == 0 ? count / columnCount : (count / columnCount) + 1;
            ChartPageLayout.ColumnCount = columnCount;
            ChartPageLayout.RowsPerPage = rowsPerPageCount;

            for (int idx = 0; idx < chartPageLayoutElements.Count; idx++)
            {
                int rowIdx = idx / columnCount;
                int columnIdx = idx % columnCount;

                ChartPageLayout.SetElement(chartPageLayoutElements[idx], rowIdx, columnIdx);
            }
        }

        /// <summary>
        /// Single throws unless all the axis's dimensions share exactly one series dimension type,
        /// so an axis with no dimensions also throws.
        /// </summary>
        protected SeriesDimensionType GetSeriesDimensionType(Axis axis) =>
            axis.Dimensions.Select(d => d.SeriesDimensionType).Distinct().Single();

        /// <summary>
        /// One column with one row per element, and RowsPerPage equal to the count so everything
        /// fits on one page: 3 elements give 3 rows, 3 per page. With no elements, RowsPerPage is
        /// kept at 1.
        /// </summary>
        protected virtual void SetLayoutForOverlaidMode(IList<IChartPageLayoutElement> chartPageLayoutElements)
        {
            var count = chartPageLayoutElements.Count;

            ChartPageLayout.RowCount = count;
            ChartPageLayout.ColumnCount = 1;
            ChartPageLayout.RowsPerPage = count == 0 ? 1 : count;

            for (int index = 0; index < chartPageLayoutElements.Count; index++)
            {
                ChartPageLayout.SetElement(chartPageLayoutElements[index], index, 0);
            }
        }

        /// <summary>
        /// No-op when no state was stored; legend visibility goes through LegendVisible, so the
        /// toolbar caption is updated too.
        /// </summary>
        private void ApplyGuiState() {
            if (_plotGuiState != null)
            {
                LegendVisible = _plotGuiState.LegendVisible;
                Legend.GridLayout = _plotGuiState.LegendLayout;
                m_splitContainer.SplitterPosition = _plotGuiState.SplitterPosition;
            }
        }
        
        private void HandleMouseDown(MouseEventArgs args) {
            _beginDragLocation = args.Location;
        }

        /// <summary>
        /// Drags are ignored. Otherwise the active child control gets focus back, so key events
        /// reach it. Only a plain right click, with no modifier held, opens the context menu.
        /// </summary>
        private void HandleMouseUp(MouseEventArgs args) {
            var beginDragLocation = _beginDragLocation;
            var endDragLocation = args.Location;
            var isDrag = ChartControl.IsConsideredAsDrag(beginDragLocation, endDragLocation);

            if (isDrag) {
                return;
            }
            
            if (ActiveControl != null && !ActiveControl.Focused) {
                ActiveControl.Focus();
            }

            if (args.Button != MouseButtons.Right || ModifierKeys != Keys.None) {
                return;
            }

            UserActionLogger.Log("Mouse has been right clicked in the plot", "User Action on Component",
                new object[] { Name });

            ShowContextMenu();
        }

        /// <summary>
        /// Ctrl forces vertical zoom, Shift forces horizontal, and Ctrl wins when both are held.
        /// The pre-override mode is saved only once. Example: Frame active, Shift pressed saves
        /// Frame and sets Horizontal; then Ctrl gives Vertical with Frame still saved; releasing
        /// both restores Frame and clears the saved value.
        /// </summary>
        private void UpdateActiveZoomMode(KeyEventArgs args) {
            if (args.Control) {

                if (!_originalZoomMode.HasValue) {
                    _originalZoomMode = PlotViewModel.ActiveZoomMode;
                }
                
                PlotViewModel.ActiveZoomMode = ZoomMode.VerticalZoom;
                return;
            }
        
            if (args.Shift) {

                if (!_originalZoomMode.HasValue) {
                    _originalZoomMode = PlotViewModel.ActiveZoomMode;
                }
                
                PlotViewModel.ActiveZoomMode = ZoomMode.HorizontalZoom;
                return;
            }

            if (!_originalZoomMode.HasValue) {
                return;
            }
            
            PlotViewModel.ActiveZoomMode = _originalZoomMode.Value;
            _originalZoomMode = null;
        }
        
        /// <summary>
        /// Attached only while the view model is enabled, so toolbar refreshes from action and zoom
        /// mode changes do not run during ExecuteTask.
        /// </summary>
        private void RegisterPlotModelActionEvents() {
            PlotViewModel.ActivePlotActionChanged += OnPlotActiveActionChanged;
            PlotViewModel.ActiveZoomModeChanged += OnActiveZoomModeChanged;
        }

        private void UnregisterPlotModelActionEvents() {
            PlotViewModel.ActivePlotActionChanged -= OnPlotActiveActionChanged;
            PlotViewModel.ActiveZoomModeChanged -= OnActiveZoomModeChanged;
        }

        /// <summary>
        /// Display-mode-specific events come first and existing series get their legend handler
        /// before SeriesAdded is attached; later series register in OnPlotModelSeriesAdded.
        /// </summary>
        private void RegisterPlotModelEvents()
        {
            RegisterModelDisplayModeSpecificEvents();
            PlotViewModel.EnabledChanged += OnPlotViewModelEnabledChanged;
            PlotViewModel.GlobalTimeRangeChanged += OnPlotViewModelOnGlobalTimeRangeChanged;
            PlotViewModel.ExportEnabledChanged += OnPlotViewModelExportEnabledChanged;
            PlotViewModel.PlotModel.BeginModification += OnModelBeginModification;
            PlotViewModel.PlotModel.EndModification += OnModelEndModification;
            PlotViewModel.PlotModel.TitleChanged += OnPlotModelTitleChanged;
            PlotViewModel.PlotModel.BeforeDisplayModeChanged += OnModelBeforeDisplayModeChanged;
            PlotViewModel.PlotModel.DisplayModeChanged += OnModelDisplayModeChanged;
            PlotViewModel.PlotModel.BeforeYAxisModeChanged += OnPlotModelBeforeYAxisModeChanged;
            PlotViewModel.PlotModel.YAxisModeChanged += OnPlotModelYAxisModeChanged;
            PlotViewModel.PlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            PlotViewModel.PlotModel.RemovingAllData += OnModelRemovingAllData;
            PlotViewModel.PlotModel.AllDataRemoved += OnModelAllDataRemoved;
            PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCountChanged += OnSeparatedModePropertiesColumnCountChanged;
            PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPageChanged += OnSeparatedModePropertiesRowsPerPageChanged;
            PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged += OnOverlaidModePropertiesColumnCountChanged;
            PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged += OnOverlaidModePropertiesRowsPerPageChanged;
            PlotViewModel.PlotModel.Series.ForEach(RegisterSeriesEvents);
            PlotViewModel.PlotModel.SeriesAdded += OnPlotModelSeriesAdded;
            PlotViewModel.PlotModel.BeforeSeriesAdded += OnPlotModelBeforeSeriesAdded;
            PlotViewModel.PlotModel.SeriesRemoved += OnPlotModelSeriesRemoved;
            PlotViewModel.PlotModel.BeforeSeriesRemoved += OnPlotModelBeforeSeriesRemoved;
            PlotViewModel.PlotModel.BeforeAllSeriesRemoved += OnPlotModelBeforeAllSeriesRemoved;
        }
        
        /// <summary>
        /// Mirrors RegisterPlotModelEvents for model-level events. Per-series handlers are detached
        /// in the Before*SeriesRemoved handlers.
        /// </summary>
        private void UnregisterPlotModelEvents()
        {
            UnregisterModelDisplayModeSpecificEvents();

            PlotViewModel.EnabledChanged -= OnPlotViewModelEnabledChanged;
            PlotViewModel.GlobalTimeRangeChanged -= OnPlotViewModelOnGlobalTimeRangeChanged;
            PlotViewModel.ExportEnabledChanged -= OnPlotViewModelExportEnabledChanged;
            PlotViewModel.PlotModel.BeginModification -= OnModelBeginModification;
            PlotViewModel.PlotModel.EndModification -= OnModelEndModification;
            PlotViewModel.PlotModel.TitleChanged -= OnPlotModelTitleChanged;
            PlotViewModel.PlotModel.BeforeDisplayModeChanged -= OnModelBeforeDisplayModeChanged;
            PlotViewModel.PlotModel.DisplayModeChanged -= OnModelDisplayModeChanged;
            PlotViewModel.PlotModel.BeforeYAxisModeChanged -= OnPlotModelBeforeYAxisModeChanged;
            PlotViewModel.PlotModel.YAxisModeChanged -= OnPlotModelYAxisModeChanged;
            PlotViewModel.PlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            PlotViewModel.PlotModel.RemovingAllData -= OnModelRemovingAllData;
            PlotViewModel.PlotModel.AllDataRemoved -= OnModelAllDataRemoved;
            PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCountChanged -= OnSeparatedModePropertiesColumnCountChanged;
            PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPageChanged -= OnSeparatedModePropertiesRowsPerPageChanged;
            PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged -= OnOverlaidModePropertiesColumnCountChanged;
            PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged -= OnOverlaidModePropertiesRowsPerPageChanged;
            PlotViewModel.PlotModel.SeriesAdded -= OnPlotModelSeriesAdded;
            PlotViewModel.PlotModel.BeforeSeriesAdded -= OnPlotModelBeforeSeriesAdded;
            PlotViewModel.PlotModel.SeriesRemoved -= OnPlotModelSeriesRemoved;
            PlotViewModel.PlotModel.BeforeSeriesRemoved -= OnPlotModelBeforeSeriesRemoved;
            PlotViewModel.PlotModel.BeforeAllSeriesRemoved -= OnPlotModelBeforeAllSeriesRemoved;
        }

        /// <summary>
        /// ChartPageLayout is created in OnLoad, so this and its counterpart do nothing before
        /// load.
        /// </summary>
        private void RegisterChartPageLayoutEvents()
        {
            if (ChartPageLayout == null)
            {
                return;
            }

            ChartPageLayout.LayoutModified += OnChartPageLayoutModified;
        }
        
        private void UnregisterChartPageLayoutEvents()
        {
            if (ChartPageLayout == null)
            {
                return;
            }

            ChartPageLayout.LayoutModified -= OnChartPageLayoutModified;
        }

        /// <summary>
        /// _listening prevents a second subscription, which would make each input handler run twice
        /// per event.
        /// </summary>
        private void RegisterChartControlEvents() {
            if (ChartPageLayout?.ChartControl == null) {
                return;
            }

            lock (_listeningEventLock) {
                if (!_listening) {
                    ChartPageLayout.ChartControl.MouseDoubleClick += OnChartControlMouseDoubleClick;
                    ChartPageLayout.ChartControl.MouseMove += OnChartControlMouseMove;
                    ChartPageLayout.ChartControl.MouseDown += OnChartControlMouseDown;
                    ChartPageLayout.ChartControl.MouseUp += OnChartControlMouseUp;
                    ChartPageLayout.ChartControl.KeyUp += OnChartControlKeyUp;
                    ChartPageLayout.ChartControl.KeyDown += OnChartControlKeyDown;
                    ChartPageLayout.ChartControl.MouseLeave += OnChartControlMouseLeave;
                    _listening = true;
                }
            }
        }

        /// <summary>
        /// Returns true only when it actually detached the handlers, so callers reattach only what
        /// they removed.
        /// </summary>
        private bool UnregisterChartControlEvents() {
            if (ChartPageLayout?.ChartControl == null) {
                return false;
            }

            lock (_listeningEventLock) {
                if (_listening) {
                    ChartPageLayout.ChartControl.MouseDoubleClick -= OnChartControlMouseDoubleClick;
                    ChartPageLayout.ChartControl.MouseMove -= OnChartControlMouseMove;
                    ChartPageLayout.ChartControl.MouseDown -= OnChartControlMouseDown;
                    ChartPageLayout.ChartControl.MouseUp -= OnChartControlMouseUp;
                    ChartPageLayout.ChartControl.KeyUp -= OnChartControlKeyUp;
                    ChartPageLayout.ChartControl.KeyDown -= OnChartControlKeyDown;
                    ChartPageLayout.ChartControl.MouseLeave -= OnChartControlMouseLeave;
                    _listening = false;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Attaches the added, removed and all-removed events for the current DisplayMode and
        /// YAxisMode pair; all six pairs share the same three handlers. An unlisted Y-axis mode
        /// attaches nothing, while an unlisted display mode throws.
        /// </summary>
        private void RegisterModelDisplayModeSpecificEvents()
        {
            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    switch (PlotViewModel.PlotModel.YAxisMode)
                    {
                        case YAxisMode.Single:
                            PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded += OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved += OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved += OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.GroupedByPhysicalQuantity:
                            PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded += OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.OnePerCurve:
                            PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded += OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved += OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved += OnModelAllAxisSystemElementsRemoved;
                            break;
                    }
                    break;
                case PlotDisplayMode.Separated:
                    switch (PlotViewModel.PlotModel.YAxisMode)
                    {
                        case YAxisMode.Single:
                            PlotViewModel.PlotModel.SeparatedSingleAxisSystemElementsAdded += OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.SeparatedSingleAxisSystemElementsRemoved += OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllSeparatedSingleAxisSystemElementsRemoved += OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.GroupedByPhysicalQuantity:
                            PlotViewModel.PlotModel.SeparatedGroupedByPhysicalQuantityAxisSystemElementsAdded += OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.SeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllSeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.OnePerCurve:
                            PlotViewModel.PlotModel.SeparatedOnePerCurveAxisSystemElementsAdded += OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.SeparatedOnePerCurveAxisSystemElementsRemoved += OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllSeparatedOnePerCurveAxisSystemElementsRemoved += OnModelAllAxisSystemElementsRemoved;
                            break;
                    }
                    break;
                default:
                    throw new NotSupportedException($"Plot Mode {PlotViewModel.PlotModel.DisplayMode} is not supported !");
            }
        }

        /// <summary>
        /// Must run while the model still reports the modes that were current at registration,
        /// otherwise a different event set is detached and the old handlers remain.
        /// </summary>
        private void UnregisterModelDisplayModeSpecificEvents()
        {
            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    switch (PlotViewModel.PlotModel.YAxisMode)
                    {
                        case YAxisMode.Single:
                            PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded -= OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved -= OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved -= OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.GroupedByPhysicalQuantity:
                            PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded -= OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.OnePerCurve:
                            PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded -= OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved -= OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved -= OnModelAllAxisSystemElementsRemoved;
                            break;
                    }
                    break;
                case PlotDisplayMode.Separated:
                    switch (PlotViewModel.PlotModel.YAxisMode)
                    {
                        case YAxisMode.Single:
                            PlotViewModel.PlotModel.SeparatedSingleAxisSystemElementsAdded -= OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.SeparatedSingleAxisSystemElementsRemoved -= OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllSeparatedSingleAxisSystemElementsRemoved -= OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.GroupedByPhysicalQuantity:
                            PlotViewModel.PlotModel.SeparatedGroupedByPhysicalQuantityAxisSystemElementsAdded -= OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.SeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllSeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnModelAllAxisSystemElementsRemoved;
                            break;
                        case YAxisMode.OnePerCurve:
                            PlotViewModel.PlotModel.SeparatedOnePerCurveAxisSystemElementsAdded -= OnModelAxisSystemElementsAdded;
                            PlotViewModel.PlotModel.SeparatedOnePerCurveAxisSystemElementsRemoved -= OnModelAxisSystemElementsRemoved;
                            PlotViewModel.PlotModel.AllSeparatedOnePerCurveAxisSystemElementsRemoved -= OnModelAllAxisSystemElementsRemoved;
                            break;
                    }
                    break;
                default:
                    throw new NotSupportedException($"Plot Mode {PlotViewModel.PlotModel.DisplayMode} is not supported !");
            }
        }

        /// <summary>
        /// The error manager is optional; without one, chart groups are not refreshed on error
        /// changes.
        /// </summary>
        private void RegisterErrorManagerEvents()
        {
            if (PlotViewModel.PlotModel.ErrorManager == null)
            {
                return;
            }

            PlotViewModel.PlotModel.ErrorManager.PlotErrorsChanged += OnErrorManagerPlotErrorsChanged;
        }

        private void UnregisterErrorManagerEvents()
        {
            if (PlotViewModel.PlotModel.ErrorManager == null)
            {
                return;
            }

            PlotViewModel.PlotModel.ErrorManager.PlotErrorsChanged -= OnErrorManagerPlotErrorsChanged;
        }

        /// <summary>
        /// Only data series carry the legend-visibility flag, so other series are skipped.
        /// </summary>
        private void RegisterSeriesEvents(ISeries series)
        {
            var dataSeries = series as IDataSeries;
            if (dataSeries != null)
            {
                dataSeries.IsDisplayedInLegendChanged += OnSeriesIsDisplayedInLegendChanged;
            }
        }

        private void UnregisterSeriesEvents(ISeries series)
        {
            var dataSeries = series as IDataSeries;
            if (dataSeries != null)
            {
                dataSeries.IsDisplayedInLegendChanged -= OnSeriesIsDisplayedInLegendChanged;
            }
        }

        /// <summary>
        /// Double clicks on the summary bar open the properties dialog through
        /// HandleMouseDoubleClick.
        /// </summary>
        private void InitializeSummaryBar()
        {
            SummaryBar.MouseDoubleClick += OnPlotSummaryBarMouseDoubleClick;
        }
        
        private void NotifyLayoutModified() =>
            LayoutModified?.Invoke(this, EventArgs.Empty);
        
        private void NotifyBeginModification() =>
            BeginModification?.Invoke(this, EventArgs.Empty);
        
        private void NotifyEndModification() =>
            EndModification?.Invoke(this, EventArgs.Empty);
        
        private void NotifyEndUpdateRanks(IDictionary<int, int> modifiedRanks) =>
            EndUpdateRanks?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<IDictionary<int, int>>(modifiedRanks));
        
        private void ClearAndNotifyMousePossibleActionsChanged() => NotifyMousePossibleActionsChanged(MousePossibleAction.None, MousePossibleAction.None);
        
        /// <summary>
        /// Keeps the last pair and raises the event only on a change, so mouse moves that keep the
        /// same actions cause no notification.
        /// </summary>
        private void NotifyMousePossibleActionsChanged(MousePossibleAction mouseActionOnClick,
            MousePossibleAction mouseActionOnClickAndCtrlPressed) {
            if (mouseActionOnClick != _mouseActionOnClick || mouseActionOnClickAndCtrlPressed != _mouseActionOnClickAndCtrlPressed) {
                _mouseActionOnClick = mouseActionOnClick;
                _mouseActionOnClickAndCtrlPressed = mouseActionOnClickAndCtrlPressed;
                MousePossibleActionsChanged?.Invoke(this,
                    new MousePossibleActionEventArgs(mouseActionOnClick, mouseActionOnClickAndCtrlPressed));
            }
        }

        /// <summary>
        /// Translates display state into at most one pause held by this control. Hidden adds a
        /// pause and shown removes it, but only when the state differs from the last one applied.
        /// Example: flag true and IsDisplayed false gives AddPause with the flag now false; a
        /// repeat call does nothing; IsDisplayed true gives RemovePause.
        /// </summary>
        private void UpdateChartRefresh()
        {
            lock (_refreshingLockObject)
            {
                var hasToBeRefreshed = PlotViewModel.IsDisplayed;

                if (hasToBeRefreshed == _hasToBeRefreshed)
                {
                    return;
                }

                _hasToBeRefreshed = hasToBeRefreshed;

                if (_hasToBeRefreshed)
                {
                    PlotViewModel.RemovePause();
                }
                else
                {
                    PlotViewModel.AddPause();
                }
            }
        }
        
        /// <summary>
        /// The menu opens at the current screen position of the mouse, after the BeforeMenuIsOpen
        /// hook.
        /// </summary>
        private void ShowContextMenu()
        {
            BeforeMenuIsOpen();
            PopupMenu.ShowPopup(Control.MousePosition);
        }
        
        /// <summary>
        /// Runs through ExecuteTask, so the view model is disabled and the chart paused while the
        /// model removes all series.
        /// </summary>
        private void RemoveAllSeries() => this.ExecuteTask(PlotViewModel.PlotModel.RemoveAllSeries, _logger, "Remove all series");
        
        private void ToggleLegendVisibility() => LegendVisible = !LegendVisible;
        
        private void ToggleSingleDataCursor() => this.ExecuteTask(() => {
            PlotViewModel.ToggleSingleDataCursor();
        }, _logger, "Toggle of single data cursor");

        private void ToggleDualDataCursor() => this.ExecuteTask(() => {
            PlotViewModel.ToggleDualDataCursor();
        }, _logger, "Toggle of dual data cursor");

        /// <summary>
        /// Only series marked as displayed in the legend are passed to the legend item manager.
        /// </summary>
        private void AddSeriesToLegend(IEnumerable<IDataSeries> seriesList)
        {
            PlotLegendItemManager.Instance.AdaptPlotLegendItems(Legend, seriesList.Where<IDataSeries>(s => s.IsDisplayedInLegend).ToArray<IDataSeries>());
        }

        /// <summary>
        /// Bitwise test, so it is true even with other modifiers held, unlike the equality checks
        /// elsewhere.
        /// </summary>
        private static bool IsControlKeyPressed() => ((ModifierKeys & Keys.Control) == Keys.Control);
        
        private void ApplyGeneralColumnsOrder(PlotLegend plotLegend) {
            if (plotLegend != null) {
                plotLegend.ColorColumnAbsIndex = COLOR_COLUMN_ABS_INDEX;
                plotLegend.CurveNameColumnAbsIndex = CURVE_NAME_COLUMN_ABS_INDEX;
                plotLegend.VisibleColumnAbsIndex = VISIBLE_COLUMN_ABS_INDEX;
                plotLegend.CursorAttachedColumnAbsIndex = CURSOR_COLUMN_ATTACH_INDEX;
                plotLegend.TimestampColumnAbsIndex = TIMESTAMP_COLUMN_ABS_INDEX;
                plotLegend.RotationSpeedColumnAbsIndex = ROTATION_SPEED_COLUMN_ABS_INDEX;
                plotLegend.StateColumnAbsIndex = STATE_COLUMN_ABS_INDEX;
                plotLegend.MainCursorColumnAbsIndex = MAIN_CURSOR_COLUMN_ABS_INDEX;
            }
        }
        
        private void UpdateAndNotifyMousePossibleActionsChanged() => UpdateAndNotifyMousePossibleActionsChanged(GetActiveChart());
        
        /// <summary>
        /// With the pointer outside any chart, both actions stay None. Otherwise the near-cursor
        /// test covers the cursor views of every chart, not only the hovered one.
        /// </summary>
        private void UpdateAndNotifyMousePossibleActionsChanged(ch.AlraBex.Lantaria.Client.Chart.Chart chart) {
            var mouseActionOnClick = MousePossibleAction.None;
            var mouseActionOnClickAndCtrlPressed = MousePossibleAction.None;

            if (chart != null) {
                var isMouseNearCursorInOneChart = Charts
                    .Select(c => c.CursorView)
                    .Any(c => c != null && (c.IsMouseNearPrimaryCursor ||
                                            c.IsInPrimaryMouseTrackingSession ||
                                            c.IsSecondaryMouseTrackingSupported &&
                                            c.IsInSecondaryMouseTrackingSession));

                var isControlKeyPressed = ModifierKeys == Keys.Control;
                // Plain click: Ctrl alone gives ZoomOrSelection, otherwise a nearby or tracking
                // cursor gives Cursor, otherwise a selected panning tool gives ZoomOrSelection,
                // otherwise Panning.
                mouseActionOnClick = isControlKeyPressed
                    ? MousePossibleAction.ZoomOrSelection
                    : isMouseNearCursorInOneChart ? MousePossibleAction.Cursor
                    : PlotViewModel.PanningToolSelected ? MousePossibleAction.ZoomOrSelection
                    : MousePossibleAction.Panning;
                
                // While Ctrl is already held, Ctrl-click matches the plain click; otherwise
                // Ctrl-click means zoom or selection.
                mouseActionOnClickAndCtrlPressed = isControlKeyPressed ? mouseActionOnClick : MousePossibleAction.ZoomOrSelection;
                
                var isZoomUsable = PlotViewModel.CanZoom;
                var isPanningUsable = PlotViewModel.CanPan;

                // Actions the view model forbids become None. Example: no Ctrl, no cursor nearby,
                // panning tool off and CanPan false give None for a plain click, and
                // ZoomOrSelection for Ctrl-click if CanZoom.
                if (!isZoomUsable && mouseActionOnClick == MousePossibleAction.ZoomOrSelection ||
                    !isPanningUsable && mouseActionOnClick == MousePossibleAction.Panning) {
                    mouseActionOnClick = MousePossibleAction.None;
                }

                if (!isZoomUsable && mouseActionOnClickAndCtrlPressed == MousePossibleAction.ZoomOrSelection ||
                    !isPanningUsable && mouseActionOnClickAndCtrlPressed == MousePossibleAction.Panning) {
                    mouseActionOnClickAndCtrlPressed = MousePossibleAction.None;
                }
            }

            NotifyMousePossibleActionsChanged(mouseActionOnClick, mouseActionOnClickAndCtrlPressed);
        }

        /// <summary>
        /// Copies the current elements before ClearLayout empties the layout, then places the same
        /// elements on the new grid.
        /// </summary>
        private void RebuildLayoutForSeparatedMode()
        {
            var chartPageLayoutElements = new List<IChartPageLayoutElement>(ChartPageLayout.Elements);

            ChartPageLayout.ClearLayout();

            SetLayoutForSeparatedMode(chartPageLayoutElements);
        }

        /// <summary>
        /// A legend item can hold several series. A series shared with others is removed from its
        /// item, while an item left with one series is queued and removed in one call. Example:
        /// item {A, B} with both removed: A leaves the item, then B is alone, so the item is
        /// queued. SingleOrDefault throws if a series sits in two items.
        /// </summary>
        private void RemoveSeriesFromLegend(IEnumerable<IDataSeries> seriesList) {
            var plotLegendItemsToRemove = new List<PlotLegendItem>();
            
            foreach (var series in seriesList)
            {
                var plotLegendItem = Legend.PlotLegendItems.SingleOrDefault(i => i.SeriesList.Contains(series));

                if (plotLegendItem != null)
                {
                    if (plotLegendItem.SeriesList.Count() > 1)
                    {
                        plotLegendItem.RemoveSeries(series);
                    }
                    else
                    {
                        plotLegendItemsToRemove.Add(plotLegendItem);
                    }
                }
            }

            if (plotLegendItemsToRemove.Any())
            {
                Legend.RemovePlotLegendItems(plotLegendItemsToRemove);
            }
        }
        
        /// <summary>
        /// Menu handlers log the user action first, then run the work through Execute or
        /// ExecuteTask.
        /// </summary>
        private void OnBarButtonItemPropertiesItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Click on Properties Item", "User Action on Toolbar/Menu", new object[] { Name });

            this.Execute(ShowPlotPropertiesDialog, _logger);
        }

        /// <summary>
        /// Export uses the data manager's data provider and the application's time ranges, with
        /// this plot passed as the source.
        /// </summary>
        private void OnBarButtonItemExportItemClick(object sender, ItemClickEventArgs e) {
            UserActionLogger.Log("Click on Export Item", "User Action on Toolbar/Menu",
                new object[] {Name});
            this.Execute(() => {
                PlotExportHelper.Export(
                    ExportViewModel.Instance,
                    PlotViewModel.PlotDataManager.DataProvider,
                    PlotViewModel.PlotDataManager.PlotApplication.TimeRanges,
                    this
                );
            }, _logger);
        }
        
        /// <summary>
        /// Copies an image of this plot to the clipboard using an image export configuration.
        /// </summary>
        private void OnBarButtonItemCopyImageClick(object sender, ItemClickEventArgs e) {
            UserActionLogger.Log("Click on Copy Image Item", "User Action on Toolbar/Menu",
                new object[] {Name});
            this.Execute(() => {
                PlotViewModel.PlotExporter.ExportToClipboard(this, new Lantaria.Client.DataHandling.Export.ImagePlotExportConfiguration());
            }, _logger);
        }

        private void OnBarButtonItemClearCurvesItemClick(object sender, ItemClickEventArgs e) {
            UserActionLogger.Log("Click on 'Clear Curves'", "User Action on Toolbar/Menu", new object[] { Name });
            RemoveAllSeries();
        }

        private void OnBarButtonItemLegendItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Click on button", "User Action on Toolbar/Menu",
                new object[] { Name, m_barButtonItemLegend.Caption });

            this.Execute(ToggleLegendVisibility, _logger);
        }

        private void OnBarButtonItemFrameZoomItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Set zoom mode on Frame", "User Action on Toolbar/Menu", new object[] { Name });

            // Changes the model's saved zoom mode; UpdatePlotToolbar reads that value for the zoom
            // check states.
            this.Execute(() => PlotViewModel.PlotModel.ZoomMode = ZoomMode.FrameZoom, _logger);
        }

        private void OnBarButtonItemVerticalZoomItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Set zoom mode on Vertical", "User Action on Toolbar/Menu", new object[] { Name });

            this.Execute(() => PlotViewModel.PlotModel.ZoomMode = ZoomMode.VerticalZoom, _logger);
        }

        private void OnBarButtonItemHorizontalZoomItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Set zoom mode on Horizontal", "User Action on Toolbar/Menu", new object[] { Name });

            this.Execute(() => PlotViewModel.PlotModel.ZoomMode = ZoomMode.HorizontalZoom, _logger);
        }

        private void OnBarButtonItemCancelZoomItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Reset zoom on the plot", "User Action on Toolbar/Menu", new object[] { Name });

            // Zoom reset runs as a task, so input is disabled while it runs.
            this.ExecuteTask(PlotViewModel.ResetZoom, _logger, "Resetting zoom");
        }

        private void OnBarButtonItemSynchronizeZoomItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Activate/Deactivate synchronize zoom", "User Action on Toolbar/Menu",
                new object[] { Name, m_barButtonItemSynchronizeZoom.Down });

            this.ExecuteTask(() => { PlotViewModel.InverseSynchronizeZoomValue(); }, _logger,
                "Setting of synchronize zoom");
        }

        /// <summary>
        /// Toggles the panning tool and recomputes the action at once, so the next click uses the
        /// new mode without waiting for a mouse move.
        /// </summary>
        private void OnBarButtonItemPanningItemClick(object sender, ItemClickEventArgs e) {
            UserActionLogger.Log("Activate/Deactivate use of panning tool on the plot", "User Action on Toolbar/Menu",
                new object[] { Name, m_barButtonItemPanning.Down });
            this.Execute(() => {
                PlotViewModel.PanningToolSelected = !PlotViewModel.PanningToolSelected;
                SetPlotAction();
            }, _logger);
        }

        private void OnBarButtonItemSingleDataCursorItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Activate/Deactivate single data cursor on the plot", "User Action on Toolbar/Menu",
                new object[] { Name, m_barButtonItemSingleDataCursor.Down });

            this.Execute(ToggleSingleDataCursor, _logger);
        }

        private void OnBarButtonItemDualDataCursorItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Active/Deactivate dual data cursor on the plot", "User Action on Toolbar/Menu",
                new object[] { Name, m_barButtonItemDualDataCursor.Down });

            this.Execute(ToggleDualDataCursor, _logger);
        }

        /// <summary>
        /// Re-raises the model's begin and end modification to IChartOwner subscribers, with this
        /// plot as the sender.
        /// </summary>
        private void OnModelBeginModification(SeriesDocumentModel sender, EventArgs args) => NotifyBeginModification();
        
        private void OnModelEndModification(SeriesDocumentModel sender, EventArgs args) => NotifyEndModification();
        
        private void OnBarButtonItemSynchronizeCursorItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("Activate/Deactivate synchronize data cursor", "User Action on Toolbar/Menu",
                new object[] { Name, m_barButtonItemSynchronizeCursor.Down });

            this.ExecuteTask(() => { PlotViewModel.PlotModel.SynchronizeCursor = !PlotViewModel.PlotModel.SynchronizeCursor; }, _logger,
                "Set the synchronization of the data cursor");
        }

        /// <summary>
        /// Action, zoom mode and data cursor changes all resync the toolbar toggle states.
        /// </summary>
        private void OnPlotActiveActionChanged(object sender, EventArgs args) => this.Execute(UpdatePlotToolbar, _logger);
        
        private void OnActiveZoomModeChanged(object sender, EventArgs args) => this.Execute(UpdatePlotToolbar, _logger);

        private void OnPlotModelDataCursorChanged(PlotModel plotModel, EventArgs eventArgs) => this.Execute(UpdatePlotToolbar, _logger);
        
        /// <summary>
        /// Title changes take _modelSyncLock, so they never interleave with a layout rebuild.
        /// </summary>
        private void OnPlotModelTitleChanged(object sender, EventArgs e) {
            lock (_modelSyncLock) {
                HandlePlotModelTitleChanged();
            }
        }

        private void OnPlotModelBeforeYAxisModeChanged(object sender, EventArgs e)
        {
            lock (_modelSyncLock)
            {
                HandleBeforeYAxisModeChanged();
            }
        }

        private void OnPlotModelYAxisModeChanged(object sender, EventArgs e)
        {
            lock (_modelSyncLock)
            {
                HandleYAxisModeChanged();
            }
        }

        /// <summary>
        /// Closes the layout batch opened in OnPlotModelBeforeSeriesAdded, then gives the new
        /// series their legend handler and legend items.
        /// </summary>
        private void OnPlotModelSeriesAdded(SeriesDocumentModel seriesDocumentModel, SeriesAddedEventArgs args)
        {
            ChartPageLayout.EndLayoutModifications();
            args.Series.ForEach(RegisterSeriesEvents);
            AddSeriesToLegend(args.Series.OfType<IDataSeries>());
        }

        /// <summary>
        /// Opens a layout batch so that element changes during the addition are applied together;
        /// paired with EndLayoutModifications in OnPlotModelSeriesAdded.
        /// </summary>
        private void OnPlotModelBeforeSeriesAdded(SeriesDocumentModel seriesDocumentModel, SeriesAddedEventArgs args) => ChartPageLayout.BeginLayoutModifications();
        
        private void OnPlotModelSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs args) => ChartPageLayout.EndLayoutModifications();
        
        /// <summary>
        /// Runs while the series are still in the model: it detaches their handlers, opens a layout
        /// batch closed in OnPlotModelSeriesRemoved, and removes them from the legend.
        /// </summary>
        private void OnPlotModelBeforeSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs args)
        {
            args.Series.ForEach(UnregisterSeriesEvents);
            ChartPageLayout.BeginLayoutModifications();
            RemoveSeriesFromLegend(args.Series.OfType<IDataSeries>());
        }

        /// <summary>
        /// Detaches every series of the model and empties the legend in one step instead of
        /// removing items one by one.
        /// </summary>
        private void OnPlotModelBeforeAllSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs args)
        {
            seriesDocumentModel.Series.ForEach(UnregisterSeriesEvents);
            Legend.ClearPlotLegendItems();
        }

        /// <summary>
        /// Bulk data removal pauses the plot and stops legend grid updates; OnModelAllDataRemoved
        /// undoes both, so the two must stay paired.
        /// </summary>
        private void OnModelRemovingAllData(SeriesDocumentModel sender, EventArgs args) {
            PlotViewModel.AddPause();
            Legend.GridUpdateEnabled = false;
        }
        
        private void OnModelAllDataRemoved(SeriesDocumentModel sender, EventArgs args) {
            PlotViewModel.RemovePause();
            Legend.GridUpdateEnabled = true;
        }
        
        private void OnModelBeforeDisplayModeChanged(object sender, EventArgs e)
        {
            lock (_modelSyncLock)
            {
                HandleBeforeDisplayModeChanged();
            }
        }

        private void OnModelDisplayModeChanged(object sender, EventArgs e)
        {
            lock (_modelSyncLock)
            {
                HandleDisplayModeChanged();
            }
        }
        
        /// <summary>
        /// A global time range change refreshes every layout element's header.
        /// </summary>
        private void OnPlotViewModelOnGlobalTimeRangeChanged(object sender, EventArgs args) => UpdateTimeRanges();
        
        private void OnChartPageLayoutModified(object sender, EventArgs eventArgs) => NotifyLayoutModified();
        
        /// <summary>
        /// Double clicks on the panels around the charts open the properties dialog, the same way
        /// the title, summary bar and container do.
        /// </summary>
        private void OnTableLayoutPanelPlotMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Execute(() => HandleMouseDoubleClick(new ChartControlMouseEventArgs(e, new HitTestResult())), _logger);
        }

        private void OnLabelControlTitleMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Execute(() => HandleMouseDoubleClick(new ChartControlMouseEventArgs(e, new HitTestResult())), _logger);
        }

        private void OnPlotSummaryBarMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Execute(() => HandleMouseDoubleClick(new ChartControlMouseEventArgs(e, new HitTestResult())), _logger);
        }

        private void OnPlotContainerMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Execute(() => HandleMouseDoubleClick(new ChartControlMouseEventArgs(e, new HitTestResult())), _logger);
        }

        /// <summary>
        /// Chart-control double clicks keep the real hit test result, so an axis tab can be
        /// preselected.
        /// </summary>
        private void OnChartControlMouseDoubleClick(object sender, ChartControlMouseEventArgs args)
        {
            HandleMouseDoubleClick(args);
        }
        
        /// <summary>
        /// Chart input and action handlers are attached only while the view model is enabled, so
        /// user input is not processed while ExecuteTask is running.
        /// </summary>
        private void OnPlotViewModelEnabledChanged(object sender, EventArgs e) {
            if (PlotViewModel.Enabled) {
                RegisterChartControlEvents();
                RegisterPlotModelActionEvents();
            }
            else {
                UnregisterChartControlEvents();
                UnregisterPlotModelActionEvents();
            }
        }

        /// <summary>
        /// Export and copy-to-clipboard share the view model's export state.
        /// </summary>
        private void OnPlotViewModelExportEnabledChanged(object sender, EventArgs args)
        {
            m_barButtonItemExport.Enabled = PlotViewModel.ExportEnabled;
            m_barButtonItemCopyImage.Enabled = PlotViewModel.ExportEnabled;
        }

        /// <summary>
        /// The legend's rank changes are re-raised as EndUpdateRanks on a monitored task.
        /// </summary>
        private void OnPlotLegendEndUpdateSeriesRanks(object sender, ch.AlraBex.Lantaria.EventArgs<IDictionary<int, int>> args)
        {
            MonitoredTask.ExecuteTask(() => NotifyEndUpdateRanks(args.Data), "Notify end of series rank updates");
        }

        /// <summary>
        /// Clearing all axis system elements tears down the whole layout under _modelSyncLock.
        /// </summary>
        private void OnModelAllAxisSystemElementsRemoved(object sender, EventArgs e)
        {
            lock (_modelSyncLock)
            {
                HandleAllAxisSystemElementsRemoved();
            }
        }

        /// <summary>
        /// Input handlers are detached during the rebuild and reattached only if they were attached
        /// before, so a disabled plot stays detached.
        /// </summary>
        private void OnModelAxisSystemElementsAdded(object sender, AxisSystemElementsAddedEventArgs e)
        {
            var needToRevertUnregisterChartControlEvents = UnregisterChartControlEvents();

            lock (_modelSyncLock)
            {
                HandleAxisSystemElementsAdded(e.Elements);
            }

            if (needToRevertUnregisterChartControlEvents)
            {
                RegisterChartControlEvents();
            }
        }

        /// <summary>
        /// Same detach, rebuild and reattach sequence as for added elements.
        /// </summary>
        private void OnModelAxisSystemElementsRemoved(object sender, AxisSystemElementsRemovedEventArgs e)
        {
            var needToRevertUnregisterChartControlEvents = UnregisterChartControlEvents();

            lock (_modelSyncLock)
            {
                HandleAxisSystemElementsRemoved(e.Elements);
            }

            if (needToRevertUnregisterChartControlEvents)
            {
                RegisterChartControlEvents();
            }
        }

        /// <summary>
        /// Any error change refreshes every chart group; the series in the event arguments is not
        /// used.
        /// </summary>
        private void OnErrorManagerPlotErrorsChanged(object sender, ch.AlraBex.Lantaria.EventArgs<ISeries> eventArgs)
        {
            foreach (var chartGroup in ChartPageLayout.Elements.OfType<IChartGroup>())
            {
                chartGroup.Refresh();
            }
        }

        /// <summary>
        /// Runs synchronously under _listeningEventLock and ignores events after detaching. The
        /// sender is cast to a chart, so the chart control must raise it with a chart as sender.
        /// </summary>
        private void OnChartControlMouseMove(object sender, MouseEventArgs mouseEventArgs) {
            lock (_listeningEventLock) {
                if (!_listening) {
                    return;
                }
                
                var chart = (ch.AlraBex.Lantaria.Client.Chart.Chart) sender;
                HandleChartControlMouseMove(chart, mouseEventArgs);
            }
        }

        private void OnChartControlMouseUp(object sender, MouseEventArgs mouseEventArgs) => HandleMouseUp(mouseEventArgs);
        
        private void OnChartControlMouseDown(object sender, MouseEventArgs mouseEventArgs) => HandleMouseDown(mouseEventArgs);
        
        /// <summary>
        /// Key and mouse-leave handling run as monitored tasks; _listening is checked again inside
        /// the lock because the handlers may have been detached after the task was queued.
        /// </summary>
        private void OnChartControlKeyDown(object sender, KeyEventArgs args) => MonitoredTask.ExecuteTask(() => {
            lock (_listeningEventLock) {
                if (!_listening) {
                    return;
                }

                HandleChartControlKeyDown(args);
            }
        }, "Handle Chart Control Key Down");
        
        private void OnChartControlKeyUp(object sender, KeyEventArgs args) => MonitoredTask.ExecuteTask(() => {
            lock (_listeningEventLock) {
                if (!_listening) {
                    return;
                }

                // The key state is read when the task runs, which may be later than the key event
                // itself.
                var chart = (ch.AlraBex.Lantaria.Client.Chart.Chart) sender;
                HandleChartControlKeyUp(chart, args);
            }
        }, "Handle Chart Control Key Up");
        
        private void OnChartControlMouseLeave(object sender, EventArgs eventArgs) => MonitoredTask.ExecuteTask(() => {
            lock (_listeningEventLock) {
                if (!_listening) {
                    return;
                }

                HandleChartControlMouseLeave();
            }
        }, "Handle Chart Control Mouse Leave");

        /// <summary>
        /// Rows-per-page changes are handled on a task, while column count changes below run
        /// synchronously; both rebuild only in separated mode.
        /// </summary>
        private void OnSeparatedModePropertiesRowsPerPageChanged(object sender, EventArgs e) => MonitoredTask.ExecuteTask(() =>
        {
            lock (_modelSyncLock)
            {
                HandleSeparatedModePropertiesRowsPerPageChanged();
            }
        }, "Handling of number of rows per page modification for the separated mode");

        /// <summary>
        /// Checks the mode before taking the lock; HandleSeparatedModePropertiesColumnCountChanged
        /// checks it again.
        /// </summary>
        private void OnSeparatedModePropertiesColumnCountChanged(object sender, EventArgs e)
        {
            if (PlotViewModel.PlotModel.DisplayMode != PlotDisplayMode.Separated)
            {
                return;
            }

            lock (_modelSyncLock)
            {
                HandleSeparatedModePropertiesColumnCountChanged();
            }
        }

        private void OnOverlaidModePropertiesRowsPerPageChanged(object sender, EventArgs e)
        {
            lock (_modelSyncLock)
            {
                HandleOverlaidModePropertiesRowsPerPageChanged();
            }
        }

        /// <summary>
        /// Only overlaid mode reaches the column count hook; the rows-per-page hook has no mode
        /// check.
        /// </summary>
        private void OnOverlaidModePropertiesColumnCountChanged(object sender, EventArgs e)
        {
            if (PlotViewModel.PlotModel.DisplayMode != PlotDisplayMode.Overlaid)
            {
                return;
            }

            lock (_modelSyncLock)
            {
                HandleOverlaidModePropertiesColumnCountChanged();
            }
        }

        /// <summary>
        /// A shown series with no legend item gets one; a hidden series leaves its shared item or
        /// removes its sole item. A shown series already in an item, or a hidden one with none,
        /// needs no change.
        /// </summary>
        private void OnSeriesIsDisplayedInLegendChanged(IDataSeries series, EventArgs args)
        {
            var plotLegendItem = Legend.PlotLegendItems.SingleOrDefault(i => i.SeriesList.Contains(series));

            if (series.IsDisplayedInLegend)
            {
                if (plotLegendItem == null)
                {
                    PlotLegendItemManager.Instance.AdaptPlotLegendItems(Legend, new[] { series });
                }
            }
            else if (plotLegendItem != null)
            {
                if (plotLegendItem.SeriesList.Count() > 1)
                {
                    plotLegendItem.RemoveSeries(series);
                }
                else
                {
                    Legend.RemovePlotLegendItems(new[] { plotLegendItem });
                }
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param><filterpriority>1</filterpriority>
        protected override void Dispose(bool disposing)
        {
            // The flag is set first so a later OnLoad does nothing. All event subscriptions are
            // detached before the child controls are disposed, so no handler runs against disposed
            // controls.
            _isDisposing = disposing;

            UnregisterChartPageLayoutEvents();
            UnregisterChartControlEvents();
            UnregisterPlotModelActionEvents();
            UnregisterErrorManagerEvents();
            UnregisterPlotModelEvents();

            // Legend and summary bar are disposed explicitly here.
            Legend.Dispose();
            SummaryBar.Dispose();

            // Null-conditional because the layout only exists once OnLoad has run.
            ChartPageLayout?.Dispose();

            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. m_tableLayoutPanelMain stacks the split container over the action bar
        /// container. The split container's upper panel holds the plot table (summary bar in a 20
        /// px row, title in an auto row, charts filling the rest); its lower panel holds the
        /// legend, fixed in size and at least 64 px high. m_popupMenu carries clear, properties,
        /// legend, export and copy; m_popupMenuToolbar also carries the zoom and data cursor items.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Plot));
            this.m_splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_tableLayoutPanelPlot = new System.Windows.Forms.TableLayoutPanel();
            this.m_plotContainer = new System.Windows.Forms.Panel();
            this.m_labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_seriesDocumentSummaryBar = new ch.AlraBex.Lantaria.Client.Plot.SeriesDocumentSummaryBar();
            this.m_plotLegend = new ch.AlraBex.Lantaria.Client.Plot.PlotLegend();
            this.m_popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_barButtonItemClearCurves = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemProperties = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemLegend = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.m_barSubItemZoom = new DevExpress.XtraBars.BarSubItem();
            this.m_barButtonItemFrameZoom = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemVerticalZoom = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemHorizontalZoom = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemCancelZoom = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemSynchronizeZoom = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemPanning = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemSingleDataCursor = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemDualDataCursor = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemSynchronizeCursor = new DevExpress.XtraBars.BarButtonItem();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_actionBarContainer = new System.Windows.Forms.TableLayoutPanel();
            this.m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_barButtonItemCopyImage = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
            this.m_splitContainer.SuspendLayout();
            this.m_tableLayoutPanelPlot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.m_splitContainer.Horizontal = false;
            this.m_splitContainer.Location = new System.Drawing.Point(3, 3);
            this.m_splitContainer.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_tableLayoutPanelPlot);
            this.m_splitContainer.Panel1.Text = "Panel1";
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_plotLegend);
            this.m_splitContainer.Panel2.MinSize = 64;
            this.m_splitContainer.Panel2.Text = "Panel2";
            this.m_splitContainer.Size = new System.Drawing.Size(563, 522);
            this.m_splitContainer.SplitterPosition = 140;
            this.m_splitContainer.TabIndex = 0;
            this.m_splitContainer.Text = "splitContainerControl1";
            // 
            // m_tableLayoutPanelPlot
            // 
            this.m_tableLayoutPanelPlot.ColumnCount = 1;
            this.m_tableLayoutPanelPlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelPlot.Controls.Add(this.m_plotContainer, 0, 2);
            this.m_tableLayoutPanelPlot.Controls.Add(this.m_labelControlTitle, 0, 1);
            this.m_tableLayoutPanelPlot.Controls.Add(this.m_seriesDocumentSummaryBar, 0, 0);
            this.m_tableLayoutPanelPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelPlot.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelPlot.Name = "m_tableLayoutPanelPlot";
            this.m_tableLayoutPanelPlot.RowCount = 3;
            this.m_tableLayoutPanelPlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelPlot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelPlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelPlot.Size = new System.Drawing.Size(563, 377);
            this.m_tableLayoutPanelPlot.TabIndex = 1;
            this.m_tableLayoutPanelPlot.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnTableLayoutPanelPlotMouseDoubleClick);
            // 
            // m_plotContainer
            // 
            this.m_plotContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_plotContainer.Location = new System.Drawing.Point(3, 48);
            this.m_plotContainer.Name = "m_plotContainer";
            this.m_plotContainer.Size = new System.Drawing.Size(557, 326);
            this.m_plotContainer.TabIndex = 0;
            this.m_plotContainer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnPlotContainerMouseDoubleClick);
            // 
            // m_labelControlTitle
            // 
            this.m_labelControlTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_labelControlTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.m_labelControlTitle.Appearance.Options.UseFont = true;
            this.m_labelControlTitle.Location = new System.Drawing.Point(266, 23);
            this.m_labelControlTitle.Name = "m_labelControlTitle";
            this.m_labelControlTitle.Size = new System.Drawing.Size(31, 19);
            this.m_labelControlTitle.TabIndex = 1;
            this.m_labelControlTitle.Text = "Title";
            this.m_labelControlTitle.UseMnemonic = false;
            this.m_labelControlTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnLabelControlTitleMouseDoubleClick);
            // 
            // m_seriesDocumentSummaryBar
            // 
            this.m_seriesDocumentSummaryBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_seriesDocumentSummaryBar.Location = new System.Drawing.Point(0, 0);
            this.m_seriesDocumentSummaryBar.Margin = new System.Windows.Forms.Padding(0);
            this.m_seriesDocumentSummaryBar.Name = "m_seriesDocumentSummaryBar";
            this.m_seriesDocumentSummaryBar.Size = new System.Drawing.Size(563, 20);
            this.m_seriesDocumentSummaryBar.TabIndex = 2;
            // 
            // m_plotLegend
            // 
            this.m_plotLegend.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.m_plotLegend.Appearance.Options.UseBackColor = true;
            this.m_plotLegend.ColorColumnAbsIndex = 0;
            this.m_plotLegend.CursorDiffAmplitudeColumnAbsIndex = 10;
            this.m_plotLegend.CursorDiffAmplitudeColumnWidth = 100;
            this.m_plotLegend.CursorDiffBaseColumnAbsIndex = 11;
            this.m_plotLegend.CursorDiffBaseColumnWidth = 100;
            this.m_plotLegend.CurveNameColumnAbsIndex = 1;
            this.m_plotLegend.DeltaCursorColumnAbsIndex = 9;
            this.m_plotLegend.DeltaCursorColumnWidth = 300;
            this.m_plotLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_plotLegend.GridLayout = resources.GetString("m_plotLegend.GridLayout");
            this.m_plotLegend.GridUpdateEnabled = false;
            this.m_plotLegend.IsSeriesMoveByDragAndDropSupported = false;
            this.m_plotLegend.ItemCountColumnAbsIndex = 13;
            this.m_plotLegend.Location = new System.Drawing.Point(0, 0);
            this.m_plotLegend.MainCursorColumnAbsIndex = 8;
            this.m_plotLegend.MainCursorColumnWidth = 300;
            this.m_plotLegend.Name = "m_plotLegend";
            this.m_plotLegend.NameColumnCaption = "Curve name";
            this.m_plotLegend.Plot = null;
            this.m_plotLegend.ProbeLocationColumnAbsIndex = 7;
            this.m_plotLegend.ProbeLocationColumnWidth = 75;
            this.m_plotLegend.QualityColumnAbsIndex = 4;
            this.m_plotLegend.RankColumnAbsIndex = 12;
            this.m_plotLegend.RotationSpeedColumnAbsIndex = 6;
            this.m_plotLegend.RotationSpeedColumnWidth = 50;
            this.m_plotLegend.Size = new System.Drawing.Size(563, 140);
            this.m_plotLegend.StateColumnAbsIndex = 5;
            this.m_plotLegend.StateColumnWidth = 75;
            this.m_plotLegend.TabIndex = 0;
            this.m_plotLegend.TimestampColumnAbsIndex = 3;
            this.m_plotLegend.VisibleColumnAbsIndex = 2;
            this.m_plotLegend.EndUpdateSeriesRanks += new ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.Plot.PlotLegend, ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IDictionary<int, int>>>(this.OnPlotLegendEndUpdateSeriesRanks);
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCopyImage)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenu";
            // 
            // m_barButtonItemClearCurves
            // 
            this.m_barButtonItemClearCurves.Caption = "Clear plot";
            this.m_barButtonItemClearCurves.Id = 4;
            this.m_barButtonItemClearCurves.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.DeleteHS;
            this.m_barButtonItemClearCurves.Name = "m_barButtonItemClearCurves";
            this.m_barButtonItemClearCurves.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemClearCurvesItemClick);
            // 
            // m_barButtonItemProperties
            // 
            this.m_barButtonItemProperties.Caption = "Properties ...";
            this.m_barButtonItemProperties.Id = 0;
            this.m_barButtonItemProperties.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PropertiesHS;
            this.m_barButtonItemProperties.Name = "m_barButtonItemProperties";
            this.m_barButtonItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemPropertiesItemClick);
            // 
            // m_barButtonItemLegend
            // 
            this.m_barButtonItemLegend.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemLegend.Caption = "Show legend";
            this.m_barButtonItemLegend.Id = 5;
            this.m_barButtonItemLegend.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.LegendHS;
            this.m_barButtonItemLegend.Name = "m_barButtonItemLegend";
            this.m_barButtonItemLegend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemLegendItemClick);
            // 
            // m_barButtonItemExport
            // 
            this.m_barButtonItemExport.Caption = "Export ...";
            this.m_barButtonItemExport.Id = 1;
            this.m_barButtonItemExport.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.Export;
            this.m_barButtonItemExport.Name = "m_barButtonItemExport";
            this.m_barButtonItemExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemExportItemClick);
            // 
            // m_barButtonItemCopyImage
            // 
            this.m_barButtonItemCopyImage.Caption = "Copy Plot Image to Clipboard";
            this.m_barButtonItemCopyImage.Id = 15;
            this.m_barButtonItemCopyImage.Name = "m_barButtonItemCopyImage";
            this.m_barButtonItemCopyImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnBarButtonItemCopyImageClick);
            //
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemProperties,
            this.m_barButtonItemExport,
            this.m_barButtonItemClearCurves,
            this.m_barButtonItemLegend,
            this.barButtonItem1,
            this.m_barSubItemZoom,
            this.m_barButtonItemFrameZoom,
            this.m_barButtonItemVerticalZoom,
            this.m_barButtonItemHorizontalZoom,
            this.m_barButtonItemCancelZoom,
            this.m_barButtonItemSynchronizeZoom,
            this.m_barButtonItemPanning,
            this.m_barButtonItemSingleDataCursor,
            this.m_barButtonItemDualDataCursor,
            this.m_barButtonItemSynchronizeCursor,
            this.m_barButtonItemCopyImage});
            this.m_barManager.MaxItemId = 16;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.m_barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 531);
            this.barDockControlBottom.Manager = this.m_barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.m_barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 531);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(569, 0);
            this.barDockControlRight.Manager = this.m_barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 531);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 6;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // m_barSubItemZoom
            // 
            this.m_barSubItemZoom.Caption = "Zoom ...";
            this.m_barSubItemZoom.Id = 7;
            this.m_barSubItemZoom.Glyph = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.zoom_frame;
            this.m_barSubItemZoom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemFrameZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemVerticalZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemHorizontalZoom)});
            this.m_barSubItemZoom.Name = "m_barSubItemZoom";
            this.m_barSubItemZoom.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // m_barButtonItemFrameZoom
            // 
            this.m_barButtonItemFrameZoom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemFrameZoom.Caption = "Frame zoom";
            this.m_barButtonItemFrameZoom.Id = 8;
            this.m_barButtonItemFrameZoom.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.zoom_frame;
            this.m_barButtonItemFrameZoom.Name = "m_barButtonItemFrameZoom";
            this.m_barButtonItemFrameZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemFrameZoomItemClick);
            // 
            // m_barButtonItemVerticalZoom
            // 
            this.m_barButtonItemVerticalZoom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemVerticalZoom.Caption = "Vertical zoom";
            this.m_barButtonItemVerticalZoom.Id = 9;
            this.m_barButtonItemVerticalZoom.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.zoom_vertical;
            this.m_barButtonItemVerticalZoom.Name = "m_barButtonItemVerticalZoom";
            this.m_barButtonItemVerticalZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemVerticalZoomItemClick);
            // 
            // m_barButtonItemHorizontalZoom
            // 
            this.m_barButtonItemHorizontalZoom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemHorizontalZoom.Caption = "Horizontal zoom";
            this.m_barButtonItemHorizontalZoom.Id = 10;
            this.m_barButtonItemHorizontalZoom.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.zoom_horizontal;
            this.m_barButtonItemHorizontalZoom.Name = "m_barButtonItemHorizontalZoom";
            this.m_barButtonItemHorizontalZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemHorizontalZoomItemClick);
            // 
            // m_barButtonItemCancelZoom
            // 
            this.m_barButtonItemCancelZoom.Caption = "Reset zoom";
            this.m_barButtonItemCancelZoom.Id = 11;
            this.m_barButtonItemCancelZoom.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.zoom_x;
            this.m_barButtonItemCancelZoom.Name = "m_barButtonItemCancelZoom";
            this.m_barButtonItemCancelZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemCancelZoomItemClick);
            // 
            // m_barButtonItemSynchronizeZoom
            // 
            this.m_barButtonItemSynchronizeZoom.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemSynchronizeZoom.Caption = "Synchronize zoom";
            this.m_barButtonItemSynchronizeZoom.Id = 12;
            this.m_barButtonItemSynchronizeZoom.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.sync_zoom;
            this.m_barButtonItemSynchronizeZoom.Name = "m_barButtonItemSynchronizeZoom";
            this.m_barButtonItemSynchronizeZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemSynchronizeZoomItemClick);
            // 
            // m_barButtonItemPanning
            // 
            this.m_barButtonItemPanning.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemPanning.Caption = "Panning";
            this.m_barButtonItemPanning.Id = 13;
            this.m_barButtonItemPanning.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.panning;
            this.m_barButtonItemPanning.Name = "m_barButtonItemPanning";
            this.m_barButtonItemPanning.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemPanningItemClick);
            // 
            // m_barButtonItemSingleDataCursor
            // 
            this.m_barButtonItemSingleDataCursor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemSingleDataCursor.Caption = "Single data cursor";
            this.m_barButtonItemSingleDataCursor.Id = 14;
            this.m_barButtonItemSingleDataCursor.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.SingleDataCursor;
            this.m_barButtonItemSingleDataCursor.Name = "m_barButtonItemSingleDataCursor";
            this.m_barButtonItemSingleDataCursor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemSingleDataCursorItemClick);
            // 
            // m_barButtonItemDualDataCursor
            // 
            this.m_barButtonItemDualDataCursor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemDualDataCursor.Caption = "Dual data cursor";
            this.m_barButtonItemDualDataCursor.Id = 15;
            this.m_barButtonItemDualDataCursor.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.DualDataCursor;
            this.m_barButtonItemDualDataCursor.Name = "m_barButtonItemDualDataCursor";
            this.m_barButtonItemDualDataCursor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemDualDataCursorItemClick);
            // 
            // m_barButtonItemSynchronizeCursor
            // 
            this.m_barButtonItemSynchronizeCursor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_barButtonItemSynchronizeCursor.Caption = "Synchronize data cursor";
            this.m_barButtonItemSynchronizeCursor.Id = 16;
            this.m_barButtonItemSynchronizeCursor.Glyph = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.sync_cursor;
            this.m_barButtonItemSynchronizeCursor.Name = "m_barButtonItemSynchronizeCursor";
            this.m_barButtonItemSynchronizeCursor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemSynchronizeCursorItemClick);
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_splitContainer, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_actionBarContainer, 0, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(569, 531);
            this.m_tableLayoutPanelMain.TabIndex = 6;
            // 
            // m_actionBarContainer
            // 
            this.m_actionBarContainer.AutoSize = true;
            this.m_actionBarContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_actionBarContainer.ColumnCount = 1;
            this.m_actionBarContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_actionBarContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_actionBarContainer.Location = new System.Drawing.Point(3, 528);
            this.m_actionBarContainer.Name = "m_actionBarContainer";
            this.m_actionBarContainer.RowCount = 1;
            this.m_actionBarContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_actionBarContainer.Size = new System.Drawing.Size(563, 1);
            this.m_actionBarContainer.TabIndex = 2;
            // 
            // m_popupMenuToolbar
            // 
            this.m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCancelZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSynchronizeZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemPanning),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSingleDataCursor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDualDataCursor),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSynchronizeCursor)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "m_popupMenuToolbar";
            // 
            // Plot
            // 
            this.AllowDrop = true;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Plot";
            this.Size = new System.Drawing.Size(569, 531);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            this.m_tableLayoutPanelPlot.ResumeLayout(false);
            this.m_tableLayoutPanelPlot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Owns the popup menus and bar manager; Dispose disposes it when called with disposing set
        /// to true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainerControl m_splitContainer;
        private Panel m_plotContainer;
        private BarButtonItem m_barButtonItemProperties;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TableLayoutPanel m_tableLayoutPanelPlot;
        private LabelControl m_labelControlTitle;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private BarButtonItem m_barButtonItemExport;
        private BarButtonItem m_barButtonItemLegend;
        private BarButtonItem barButtonItem1;
        private BarSubItem m_barSubItemZoom;
        private BarButtonItem m_barButtonItemFrameZoom;
        private BarButtonItem m_barButtonItemVerticalZoom;
        private BarButtonItem m_barButtonItemHorizontalZoom;
        private BarButtonItem m_barButtonItemCancelZoom;
        private BarButtonItem m_barButtonItemSynchronizeZoom;
        private BarButtonItem m_barButtonItemPanning;
        private BarButtonItem m_barButtonItemSingleDataCursor;
        private BarButtonItem m_barButtonItemDualDataCursor;
        private BarButtonItem m_barButtonItemSynchronizeCursor;
        private BarButtonItem m_barButtonItemClearCurves;
        private PopupMenu m_popupMenu;
        /// <summary>
        /// Holds the zoom and data cursor items that m_popupMenu lacks; PopupMenu and
        /// PopupMenuItems return m_popupMenu.
        /// </summary>
        private PopupMenu m_popupMenuToolbar;
        private BarManager m_barManager;
        private SeriesDocumentSummaryBar m_seriesDocumentSummaryBar;
        private PlotLegend m_plotLegend;
        /// <summary>
        /// Host for the single ActionBar control; AutoSize with GrowAndShrink lets its row follow
        /// the hosted control's height.
        /// </summary>
        private TableLayoutPanel m_actionBarContainer;
        private BarButtonItem m_barButtonItemCopyImage;
    }
}
