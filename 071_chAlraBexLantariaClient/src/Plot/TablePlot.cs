/*
 * Shows a table plot's measurements in a grid and keeps the grid's columns, cell values and column
 * visibility in step with the view model's table view and model through events. Column-added,
 * column-removed and cell-update events from the table view are moved onto the UI thread with
 * Execute. Cell updates that arrive while IsUpdatingSeries is true are queued under a lock and
 * replayed when it turns false. Each grid column holds its TablePlotColumn in Tag, and most
 * handlers cast Tag back to find the row and column measurement. Selections, menus and keys turn
 * selected cells into identifier lists keyed by data type and pass them to the model, and GetImage
 * stacks the summary bar, title, grid and action bar into one bitmap.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Print;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public partial class TablePlot : BasePlot, IPrintableItem
    {
        #region Classes 

        #region CustomGridView
        /// <summary>
        /// Grid view whose best-fit command goes column by column through each visible
        /// CustomGridColumn's own BestFit, so the extra width for bad-quality columns also applies
        /// when all columns are best-fitted; visible columns of any other type are skipped.
        /// </summary>
        private class CustomGridView : GridView
        {
            public override void BestFitColumns()
            {
                foreach (var customGridColumn in VisibleColumns.OfType<CustomGridColumn>().ToArray())
                    customGridColumn.BestFit();
            }
        }

        #endregion

        #region CustomGridColumn
        /// <summary>
        /// Grid column that holds its grid view, the table view that owns its measurements, and the
        /// plot it belongs to. With these it can size itself from its measurements' quality and
        /// hand actions to the plot's UI-thread Execute.
        /// </summary>
        public class CustomGridColumn : GridColumn
        {
            /// <summary>
            /// One logger shared by every column instance and passed to Execute, so failures in
            /// actions started from a column are logged under this name.
            /// </summary>
            private static readonly Logger _customGridColumnLogger = LoggerProvider.GetLogger("CustomGridColumn");
            private readonly GridView _gridView;
            private readonly ITablePlotView _plotView;
            private readonly TablePlot _tablePlot;

            public CustomGridColumn(GridView gridView, ITablePlotView plotView, TablePlot tablePlot)
            {
                _gridView = gridView;
                _plotView = plotView;
                _tablePlot = tablePlot;
            }

            /// <summary>
            /// Starts from the grid's computed best width and adds 25 pixels when any measurement
            /// of this column has Bad quality. OnGridViewCustomDrawCell draws the QualityBad icon
            /// after the text in such cells. Tag must already hold a TablePlotColumn, or the cast
            /// throws; AddColumn sets Tag before it calls BestFit. Example: a computed width of 80
            /// with one bad measurement gives 105, and with none it stays 80.
            /// </summary>
            public override void BestFit()
            {
                var width = _gridView.CalcColumnBestWidth(this);
                if (_plotView.GetColumnMeasurements((TablePlotColumn)Tag).Any(m => m.Quality == LantariaQuality.Bad))
                    width += 25;
                Width = width;
            }

            /// <summary>
            /// Lets code that holds only the column run work through TablePlot.Execute, with
            /// failures logged under the column logger.
            /// </summary>
            public void ExecuteInMainThread(Action action)
            {
                _tablePlot.Execute(action, _customGridColumnLogger);
            }
        }

        #endregion
        #endregion

        #region Constants
        /// <summary>
        /// Gap in pixels placed between cell text and the quality icon and between the stacked
        /// sections of the exported image; it is also part of _iconSize.
        /// </summary>
        private const int SPACE_BETWEEN_TEXT_AND_ICON = 5;
        #endregion
        #region Fields
        /// <summary>
        /// Width of the QualityBad icon plus the gap, set once in the constructor.
        /// OnGridViewColumnWidthChanged adds it to the best text width to get the smallest width a
        /// column may keep.
        /// </summary>
        private readonly int _iconSize;

        /// <summary>
        /// Mirrors the model's Active flag; it is changed only inside the task started by the
        /// IsDisplayed setter.
        /// </summary>
        private bool _isDisplayed;
        /// <summary>
        /// Hit info recorded on a left mouse press and null for any other button. Mouse-up uses it
        /// to skip column selection when the press began on a column button.
        /// </summary>
        private GridHitInfo _mouseDownGridHitInfoOrigin;
        /// <summary>
        /// Cell updates received while IsUpdatingSeries is true, kept in arrival order. The event
        /// handler enqueues on the thread that raised the event, while draining runs inside
        /// Execute, so both sides take _pendingCellUpdatesLock.
        /// </summary>
        private readonly Queue<CellUpdateNeededEventArgs> _pendingCellUpdates = new Queue<CellUpdateNeededEventArgs>();
        private readonly object _pendingCellUpdatesLock = new object();
        /// <summary>
        /// Copy of the model's AlarmStateDisplayed, refreshed by its change event and read on every
        /// cell draw to decide whether cells are tinted by severity.
        /// </summary>
        private bool _alarmStateDisplayed;
        /// <summary>
        /// Series identifier of the data cell under the pointer, or null. OnGridViewMouseMove
        /// compares against it so that enter and leave events fire only when this value changes.
        /// </summary>
        private ISeriesDataIdentifier _seriesDataIdentifierPointedByMouse;
        /// <summary>
        /// Context-menu items built once in InitializePopupMenuItems and appended again to the
        /// grid's menu each time it is shown.
        /// </summary>
        private DXMenuItem _dxMenuItemClearPlot;
        private DXMenuItem _dxMenuItemPlotProperties;
        private DXMenuItem _dxMenuItemPlotExport;
        private DXMenuItem _dxMenuItemPlotCopyImage;
        private DXMenuItem _dxMenuItemAddToPlot;
        private DXMenuItem _dxMenuItemAddToNewPlot;
        private DXMenuItem _dxMenuItemReplaceInPlot;
        private DXMenuItem _dxMenuItemSetCurrentValuesAsBaseline;
        /// <summary>
        /// Backing field for IsUpdatingSeries; OnTablePlotViewCellUpdateNeeded reads it directly to
        /// choose between queueing and applying an update.
        /// </summary>
        private bool _isUpdatingSeries;
        private static readonly Logger _logger = LoggerProvider.GetLogger("TablePlot");
        /// <summary>
        /// Saved layout waiting to be applied. It is kept until every saved caption exists among
        /// the grid columns, then ApplyGuiState applies it and sets this back to null.
        /// </summary>
        private TablePlotGuiState _tablePlotGuiState;

        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMainLayout;
        private GridControl m_gridControl;
        private CustomGridView m_gridView;
        private TablePlotActionBar m_actionBar;
        private BarManager m_barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        protected BarButtonItem m_barButtonItemProperties;
        protected BarButtonItem m_barButtonItemExport;
        protected BarButtonItem m_barButtonItemCopyImage;
        private PanelControl m_panelControlHeader;
        private LabelControl m_labelControlCommonPath;
        private PopupMenu m_popupMenuToolbar;
        private PopupMenu m_popupMenu;
        private BarButtonItem m_barButtonItemClearTable;
        private BarButtonItem m_barButtonItemDeleteColumns;
        private BarButtonItem m_barButtonItemDeleteRows;
        private ToolTipController m_toolTipController;
        private LabelControl m_labelControlTitle;
        private BarButtonItem m_barButtonItemSetCurrentValueAsBaseline;
        private BarButtonItem m_barButtonItemSynchronizeCursor;
        private TableLayoutPanel m_actionBarContainer;
        #endregion

        #region Events

        /// <summary>
        /// Raised by OnGridViewMouseMove when the pointer reaches a measured cell whose series
        /// identifier differs from the last one seen.
        /// </summary>
        public event EventHandler<TablePlot, SeriesDataIdentifierEventArgs> MouseEnterDataCell;

        /// <summary>
        /// Raised when the pointer moves from one series' cell to another series, or from a
        /// measured cell to any spot without a measurement.
        /// </summary>
        public event EventHandler<TablePlot, System.EventArgs> MouseLeftDataCell;
        #endregion

        #region Properties

        /// <summary>
        /// Null when ViewModel is not a TablePlotViewModel; most members dereference it without
        /// checking.
        /// </summary>
        public TablePlotViewModel TablePlotViewModel => ViewModel as TablePlotViewModel;

        /// <summary>
        /// Maps straight onto the Enabled state of the toolbar's set-baseline button.
        /// </summary>
        public bool SetBaselineEnabled
        {
            get => m_barButtonItemSetCurrentValueAsBaseline.Enabled;
            set => m_barButtonItemSetCurrentValueAsBaseline.Enabled = value;
        }

        /// <summary>
        /// The setter returns before the change takes effect: ExecuteTask runs the update as a
        /// task, and only when the value differs does the task store it and copy it to the model's
        /// Active flag. GetImage therefore polls Active after setting this property.
        /// </summary>
        public bool IsDisplayed
        {
            get => _isDisplayed;
            set
            {
                this.ExecuteTask(() =>
                {
                    if (_isDisplayed != value)
                    {
                        _isDisplayed = value;
                        TablePlotViewModel.TablePlotModel.Active = _isDisplayed;
                    }
                }, _logger, nameof(IsDisplayed));
            }
        }

        /// <summary>
        /// Printable image, built anew by GetImage on each read.
        /// </summary>
        public Image Element => GetImage();

        public IPrintableContainer PrintableContainer { get; set; }

        public SeriesDocumentSummaryBar SummaryBar { get; private set; }

        public IEnumerable<BarItemLink> PopupMenuItems => m_popupMenu.ItemLinks;

        public IEnumerable<BarItemLink> ToolbarMenuItems => m_popupMenuToolbar.ItemLinks;

        /// <summary>
        /// Model series of type IDataSeries, copied to an array in model order; nothing here sorts
        /// them.
        /// </summary>
        public override IEnumerable<IDataSeries> SortedSeries => ViewModel.Model.Series.OfType<IDataSeries>().ToArray();
        #endregion
        #region BaseMethod
        /// <summary>
        /// Stacks the summary bar, the title if visible, the grid image and the action bar into one
        /// white-backed bitmap, with SPACE_BETWEEN_TEXT_AND_ICON between sections. If the plot is
        /// not displayed, it first turns display on, blocks until the model reports Active,
        /// refreshes the summary bar, and then sets display back off. res is assigned only inside
        /// the InvokeIfRequired delegate, so the return value comes from that delegate's run.
        /// </summary>
        public override Image GetImage()
        {
            Bitmap res = null;
            var doReset = false;
            try
            {
                if (!_isDisplayed)
                {
                    IsDisplayed = true;
                    doReset = true;
                    // Blocks, checking every 100 ms, until the task started by the IsDisplayed
                    // setter has set the model's Active flag.
                    while (!TablePlotViewModel.TablePlotModel.Active)
                        Thread.Sleep(TimeSpan.FromMilliseconds(100));

                    SummaryBar.UpdateSummaryBar();
                }
            }
            finally
            {
                // Resets only when this call turned display on, so a plot that was already
                // displayed stays displayed.
                if (doReset)
                    IsDisplayed = false;
            }

            this.InvokeIfRequired(() =>
            {
                var width = Width;
                var summaryBarHeight = SummaryBar.Height;
                // Draws the whole control into a bitmap only summaryBarHeight tall, which keeps
                // the top band; SummaryBar sits in row 0 of the main layout.
                var summaryHeight = new Bitmap(Width, summaryBarHeight);
                DrawToBitmap(summaryHeight, new Rectangle(0, 0, width, summaryBarHeight));

                // Height is summed section by section. Example: summary bar 20, visible title 19,
                // grid image 300 and action bar 69 give 20 + (5 + 19) + (5 + 300) + (5 + 69) =
                // 423.
                var finalHeight = summaryHeight.Height;

                if (m_labelControlTitle.Visible)
                    finalHeight += SPACE_BETWEEN_TEXT_AND_ICON + m_labelControlTitle.Height;

                var tableGridImage = GetGridImage();
                if (tableGridImage != null)
                    finalHeight += SPACE_BETWEEN_TEXT_AND_ICON + tableGridImage.Height;

                var tableActionBarHeight = m_actionBar.Height;
                var actionBar = new Bitmap(width, tableActionBarHeight);
                m_actionBar.DrawToBitmap(actionBar, new Rectangle(0, 0, width, tableActionBarHeight));

                finalHeight += SPACE_BETWEEN_TEXT_AND_ICON + actionBar.Height;
                res = new Bitmap(Width, finalHeight);
                using (var grp = Graphics.FromImage(res))
                {
                    grp.FillRectangle(Brushes.White, new Rectangle(0, 0, width, finalHeight));
                    var destinationHeight = 0;
                    grp.DrawImage(summaryHeight, new Point(0, destinationHeight));
                    // After the summary bar the drawing position always moves down by the gap; the
                    // title and grid each add their own height plus the gap only when they are
                    // present.
                    destinationHeight = summaryHeight.Height + SPACE_BETWEEN_TEXT_AND_ICON;
                    if (m_labelControlTitle.Visible)
                    {
                        var tableTitleBitmap = new Bitmap(width, m_labelControlTitle.Height);
                        m_labelControlTitle.DrawToBitmap(tableTitleBitmap, new Rectangle(0, 0, width, m_labelControlTitle.Height));
                        // The title is placed at the label's own X position, so its horizontal
                        // placement in the control carries over into the image.
                        grp.DrawImage(tableTitleBitmap, new Point(m_labelControlTitle.Location.X, destinationHeight));
                        destinationHeight += m_labelControlTitle.Height + SPACE_BETWEEN_TEXT_AND_ICON;
                    }

                    if (tableGridImage != null)
                    {
                        grp.DrawImage(tableGridImage, new Point(0, destinationHeight));
                        destinationHeight += tableGridImage.Height + SPACE_BETWEEN_TEXT_AND_ICON;
                    }

                    grp.DrawImage(actionBar, new Point(0, destinationHeight));
                }
            });
            return res;
        }
        /// <summary>
        /// Forwards to the control's ExecuteTask extension with the same arguments, so a task may
        /// run against a control other than this plot.
        /// </summary>
        public override Task ExecuteTask(Control control, Action action, [NotNull] Logger logger, string taskDescription, bool disableDuringExecution = false, Cursor executionCursor = null)
        {
            return control.ExecuteTask(action, logger, taskDescription, disableDuringExecution, executionCursor);
        }
        #endregion

        /// <summary>
        /// While true, cell updates are queued rather than applied. Setting it to false drains the
        /// queue once through ProcessPendingCellUpdates. Setting the current value again does
        /// nothing, so it causes no extra drain.
        /// </summary>
        public bool IsUpdatingSeries
        {
            get => _isUpdatingSeries;
            set
            {
                if (_isUpdatingSeries == value)
                    return;

                _isUpdatingSeries = value;
                if (!_isUpdatingSeries)
                    ProcessPendingCellUpdates();
            }
        }

        #region Constructor and Destructor

        /// <summary>
        /// Requires a view model with a PlotDataManager and throws before any control exists
        /// otherwise. Steps run in order: register as the view model's UI invoker, build the
        /// controls, force the bar manager to initialize, hook model events, then set path, title,
        /// action bar and toolbar state. The grid is bound to TablePlotView.Rows and the view's
        /// events are hooked before the header column is added. _iconSize is computed before
        /// AddColumn, because width changes made there can reach OnGridViewColumnWidthChanged,
        /// which reads it.
        /// </summary>
        public TablePlot(TablePlotViewModel tablePlotViewModel)
            : base(tablePlotViewModel)
        {
            if (tablePlotViewModel.PlotDataManager == null)
            {
                throw new ArgumentNullException(nameof(tablePlotViewModel.PlotDataManager));
            }

            tablePlotViewModel.UiThreadInvoker = this;

            InitializeComponent();

            // Forces the bar manager to initialize so the links of both popup menus exist before
            // ToolbarMenuItems or PopupMenuItems are read.
            m_popupMenuToolbar.Manager.ForceInitialize();

            RegisterTablePlotViewModelEvents();

            SetCommonPath();
            SetTitle();

            m_actionBar.Initialize(this, TablePlotViewModel.TablePlotActionBarViewModel);
            _alarmStateDisplayed = TablePlotViewModel.TablePlotModel.AlarmStateDisplayed;
            UpdatePlotToolbar();

            // Binding to Rows makes the grid's data-source row index equal to an index into
            // TablePlotView.Rows, which the handlers rely on.
            m_gridControl.DataSource = TablePlotViewModel.TablePlotView.Rows;
            TablePlotViewModel.TablePlotView.ColumnAdded += OnTablePlotViewColumnAdded;
            TablePlotViewModel.TablePlotView.ColumnRemoved += OnTablePlotViewColumnRemoved;
            TablePlotViewModel.TablePlotView.CellUpdateNeeded += OnTablePlotViewCellUpdateNeeded;
            TablePlotViewModel.TablePlotRowAdded += TablePlotViewModelOnTablePlotRowAdded;

            var iconSample = Resources.QualityBad;
            // Example: an icon 16 pixels wide gives _iconSize = 21.
            _iconSize = iconSample.Width + SPACE_BETWEEN_TEXT_AND_ICON;

            // The header column is added directly; every later column arrives through
            // OnTablePlotViewColumnAdded.
            AddColumn(TablePlotViewModel.TablePlotView.HeaderColumn);

            InitializePopupMenuItems();

            RegisterTimestampTimeZoneReferenceManagerEvents();

            // Creates the control's handle right away, so marshalling through Execute and
            // InvokeIfRequired has a handle before the plot is shown.
            CreateControl();
        }

        /// <summary>
        /// The items are built once and reused on every popup. Only clear, properties and export
        /// get icons; their click handlers are the OnGridViewMenuItem methods below.
        /// </summary>
        private void InitializePopupMenuItems()
        {
            _dxMenuItemClearPlot = new DXMenuItem(Resources.TablePlot_MenuItemClearPlot, OnGridViewMenuItemClearPlotClick, Resources.DeleteTable);
            _dxMenuItemPlotProperties = new DXMenuItem(Resources.TablePlot_MenuItemPlotProperties, OnGridViewMenuItemPlotPropertiesClick, Resources.PropertiesHS);
            _dxMenuItemPlotExport = new DXMenuItem(Resources.TablePlot_MenuItemPlotExport, OnGridViewMenuItemPlotExportClick, Resources.Export);
            _dxMenuItemPlotCopyImage = new DXMenuItem(Resources.TablePlot_MenuItemPlotCopyImage, OnGridViewMenuItemPlotCopyImageClick);
            _dxMenuItemAddToPlot = new DXMenuItem(Resources.TablePlot_MenuItemAddToPlot, OnGridViewMenuItemAddToPlotClick);
            _dxMenuItemAddToNewPlot = new DXMenuItem(Resources.TablePlot_MenuItemAddToNewPlot, OnGridViewMenuItemAddToNewPlotClick);
            _dxMenuItemReplaceInPlot = new DXMenuItem(Resources.TablePlot_MenuItemReplaceInPlot, OnGridViewMenuItemReplaceInPlotClick);
            _dxMenuItemSetCurrentValuesAsBaseline = new DXMenuItem(Resources.TablePlot_MenuItemSetCurrentValuesAsBaseline, OnGridViewMenuItemSetCurrentValuesAsBaselineClick);
        }

        #endregion

        #region Methods

        #region Public and Internal Methods

        /// <summary>
        /// Clears the find filter and applies the same text again, so rows added since the last
        /// filtering are checked against the current search text. Called on the UI thread when a
        /// row is added.
        /// </summary>
        public void RefreshFindPanelFilter()
        {
            var filterText = m_gridView.FindFilterText;
            m_gridView.ApplyFindFilter("");
            m_gridView.ApplyFindFilter(filterText);
        }

        /// <summary>
        /// Splits the model's common path on the hierarchical separator, drops the last segment,
        /// and shows the rest; the model's CommonPath itself is unchanged. Example with separator
        /// "/": "A/B/C" shows "A/B", and "A//B/" shows "A" because empty segments are removed
        /// first. An empty path shows empty text, since taking a negative count yields nothing.
        /// </summary>
        public void RemoveOneLevelToCommonPath()
        {
            var splitCommonPath = TablePlotViewModel.TablePlotModel.CommonPath.Split(new string[] { TablePlotViewModel.HierarchicalNameManager.Separator }, StringSplitOptions.RemoveEmptyEntries);
            splitCommonPath = splitCommonPath.Take(splitCommonPath.Length - 1).ToArray();
            Execute(() => m_labelControlCommonPath.Text = string.Join(TablePlotViewModel.HierarchicalNameManager.Separator, splitCommonPath), _logger);
        }

        /// <summary>
        /// Shows the model's full common path, marshalled through Execute.
        /// </summary>
        public void SetCommonPath()
        {
            Execute(() => m_labelControlCommonPath.Text = TablePlotViewModel.TablePlotModel.CommonPath, _logger);
        }

        /// <summary>
        /// Records every grid column, hidden ones included, by caption with its visibility, width,
        /// visible index, sort index and sort order stored as an int. ApplyGuiState later matches
        /// these entries by caption.
        /// </summary>
        public TablePlotGuiState GetGuiState()
        {
            return new TablePlotGuiState(m_gridView.Columns.Select(c => new TablePlotColumnGuiInfo(c.Caption, c.Visible, c.Width, c.VisibleIndex, c.SortIndex, (int)c.SortOrder)));
        }

        /// <summary>
        /// A null state throws. Otherwise the state is stored and applied at once if all its
        /// captions exist; if not, it stays pending and is retried when columns are added or
        /// captions change.
        /// </summary>
        public void SetGuiState(TablePlotGuiState tablePlotGuiState)
        {
            _tablePlotGuiState = tablePlotGuiState ?? throw new ArgumentNullException(nameof(tablePlotGuiState));
            ApplyGuiState();
        }

        /// <summary>
        /// Returns one entry per visible column in display order, or null when there is no grid
        /// view. The MeasurementInformation column gets its plain caption text. Any other column
        /// gets a TablePlotHeaderInfo built from a dimension of the column's data type; because the
        /// break leaves only the inner loop, the entry comes from the last measurement that has
        /// such a dimension, or stays null if none does.
        /// </summary>
        public object[] GetTableColumnsHeader()
        {
            object[] headers = null;
            if (m_gridView != null)
            {
                headers = new object[m_gridView.VisibleColumns.Count];
                var cpt = 0;
                foreach (var column in m_gridView.VisibleColumns)
                {
                    // A null column still takes a slot in the result, so indexes stay aligned with
                    // VisibleColumns.
                    if (column == null)
                    {
                        cpt++;
                        continue;
                    }

                    if (!column.Visible)
                        continue;

                    var columnTag = column.Tag;
                    if (columnTag is TablePlotColumn tablePlotColumn)
                    {
                        if (tablePlotColumn.DataType == MeasurementDataType.MeasurementInformation)
                        {
                            headers[cpt] = column.GetTextCaption();
                        }
                        else
                        {
                            var measurements = TablePlotViewModel.TablePlotView.GetColumnMeasurements(tablePlotColumn);
                            TablePlotHeaderInfo tablePlotHeaderInfo = null;
                            foreach (var measurement in measurements)
                            {
                                foreach (var measureDimension in measurement.PlotMeasurementDimensions.Where(dimension => dimension.MeasurementDataType == tablePlotColumn.DataType))
                                {
                                    tablePlotHeaderInfo = new TablePlotHeaderInfo(measurement, measureDimension);
                                    break;
                                }
                            }
                            headers[cpt] = tablePlotHeaderInfo;
                        }
                    }
                    cpt++;
                }
            }

            return headers;
        }

        /// <summary>
        /// Returns a RowCount by visible-column-count matrix, or null when there is no grid view.
        /// It is filled only when the grid has no grouping; a grouped grid returns an all-null
        /// matrix of that size. A row that is not a TablePlotRow leaves its cells null, although
        /// the column counter still advances.
        /// </summary>
        public object[,] GetTableCells()
        {
            object[,] cells = null;
            if (m_gridView != null)
            {
                cells = new object[m_gridView.RowCount, m_gridView.VisibleColumns.Count];
                if (m_gridView.GroupCount == 0)
                {
                    for (var cptRow = 0; cptRow < m_gridView.RowCount; cptRow++)
                    {
                        var cptColumn = 0;
                        foreach (var column in m_gridView.VisibleColumns)
                        {
                            if (column == null)
                            {
                                cptColumn++;
                                continue;
                            }

                            if (!column.Visible)
                                continue;

                            if (m_gridView.GetRow(cptRow) is TablePlotRow plotRow)
                            {
                                var columnTag = column.Tag;

                                if (columnTag is TablePlotColumn tablePlotColumn)
                                {
                                    if (tablePlotColumn.DataType == MeasurementDataType.MeasurementInformation)
                                    {
                                        // The MeasurementInformation column holds the row name
                                        // rather than a value.
                                        cells[cptRow, cptColumn] = plotRow.Name;
                                    }
                                    else
                                    {
                                        TablePlotViewModel.TablePlotView.TryGetMeasurement(plotRow, tablePlotColumn, out var measurementIdentifier);
                                        if (measurementIdentifier != null &&
                                            measurementIdentifier.TryGetValueInfos(tablePlotColumn.DataType, out var value, out var valueInfo))
                                        {
                                            // A value within the full display range becomes text
                                            // with a trailing space, and NaN becomes the
                                            // not-available text; any other value is handed on as
                                            // a TablePlotCellInfo so the caller can format it.
                                            if (valueInfo != null && valueInfo.IsInFullDisplayRange)
                                            {
                                                if (!float.IsNaN(value))
                                                {
                                                    // The decimal count comes from the fixed range 0 to
                                                    // 100, not from the measurement, so every in-range
                                                    // value is formatted the same way.
                                                    var decimalCount = CalculationHelper.CalculateDecimalCount(0, 100);
                                                    cells[cptRow, cptColumn] = ValueTextHelper.GetText(value, decimalCount) + " ";
                                                }
                                                else
                                                {
                                                    cells[cptRow, cptColumn] = Resources.PlotLegend_NotAvailable;
                                                }
                                            }
                                            else
                                            {
                                                // Uses the measurement's first dimension of the
                                                // column's data type; FirstOrDefault leaves it null
                                                // if none matches.
                                                var measurementDimension = measurementIdentifier.PlotMeasurementDimensions.FirstOrDefault(pmd => pmd.MeasurementDataType == tablePlotColumn.DataType);
                                                cells[cptRow, cptColumn] = new TablePlotCellInfo(measurementIdentifier, measurementDimension);
                                            }
                                        }
                                    }
                                }
                            }
                            cptColumn++;
                        }
                    }
                }
            }
            return cells;
        }

        #endregion
        #endregion
        /// <summary>
        /// Clears the pending queue under the lock so a later drain finds nothing. It then disposes
        /// the header panel and summary bar, detaches from the table view's events before disposing
        /// the view, and unhooks model and time-zone events. Caption handlers are removed from
        /// every column's TablePlotColumn, which requires each grid column's Tag to hold one. The
        /// components container is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (_pendingCellUpdatesLock)
            {
                _pendingCellUpdates.Clear(); //free memory
            }

            m_panelControlHeader.Dispose();
            SummaryBar.Dispose();

            TablePlotViewModel.TablePlotView.ColumnAdded -= OnTablePlotViewColumnAdded;
            TablePlotViewModel.TablePlotView.ColumnRemoved -= OnTablePlotViewColumnRemoved;
            TablePlotViewModel.TablePlotView.CellUpdateNeeded -= OnTablePlotViewCellUpdateNeeded;
            TablePlotViewModel.TablePlotView.Dispose();
            UnregisterTablePlotViewModelEvents();

            // The time-zone manager is a static singleton, so without this unhook its event would
            // keep a reference to this control after disposal.
            UnregisterTimestampTimeZoneReferenceManagerEvents();

            foreach (var column in m_gridView.Columns.Select(col => (TablePlotColumn)col.Tag))
                column.CaptionModified -= OnColumnCaptionModified;

            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        #region Private Methods

        /// <summary>
        /// Runs only when every saved caption matches an existing grid column; otherwise the state
        /// stays pending. Entries are applied in ascending saved VisibleIndex order, so hidden
        /// entries (-1) come first and each visible column is placed after those before it. With
        /// duplicate captions, the first matching column receives the settings. On success the
        /// state is cleared, so later column additions do not apply it again.
        /// </summary>
        private void ApplyGuiState()
        {
            var gridColumns = m_gridView.Columns;

            if (_tablePlotGuiState != null && _tablePlotGuiState.ColumnGuiInfos.All(cgi => gridColumns.Select(c => c.Caption).Contains(cgi.Caption)))
            {
                var gridGuiInfos = _tablePlotGuiState.ColumnGuiInfos.OrderBy(c => c.VisibleIndex).ToArray();
                for (var i = 0; i < gridGuiInfos.Length; i++)
                {
                    var gridGuiInfo = gridGuiInfos[i];
                    var gridColumn = gridColumns.FirstOrDefault(c => c.Caption == gridGuiInfo.Caption);
                    if (gridColumn != null)
                    {
                        gridColumn.Width = gridGuiInfo.Width;
                        gridColumn.VisibleIndex = gridGuiInfo.VisibleIndex;
                        gridColumn.Visible = gridGuiInfo.Visible;
                        gridColumn.SortIndex = gridGuiInfo.SortIndex;
                        gridColumn.SortOrder = (ColumnSortOrder)gridGuiInfo.SortOrder;
                    }
                }
                _tablePlotGuiState = null;
            }
        }

        /// <summary>
        /// Reflects the model's SynchronizeCursor on the check-style toolbar button.
        /// </summary>
        private void UpdatePlotToolbar()
        {
            m_barButtonItemSynchronizeCursor.Down = TablePlotViewModel.TablePlotModel.SynchronizeCursor;
        }

        /// <summary>
        /// The toolbar baseline button shares the context-menu baseline handler.
        /// </summary>
        private void OnBarButtonItemSetCurrentValueAsBaselineItemClick(object sender, ItemClickEventArgs e)
        {
            OnGridViewMenuItemSetCurrentValuesAsBaselineClick(sender, e);
        }

        /// <summary>
        /// Trims the model title and hides the label when the result is empty, so a null, empty or
        /// whitespace-only title takes no space in the layout or in GetImage. Example: "  Main  "
        /// shows "Main".
        /// </summary>
        private void SetTitle()
        {
            this.InvokeIfRequired(() =>
            {
                var newTitle = string.IsNullOrEmpty(TablePlotViewModel.TablePlotModel.Title) ? string.Empty : TablePlotViewModel.TablePlotModel.Title.Trim();
                m_labelControlTitle.Text = newTitle;
                m_labelControlTitle.Visible = !newTitle.Equals(string.Empty);
            });
        }

        /// <summary>
        /// The subscriptions are made on the view model but only when it has a TablePlotModel.
        /// Unregistering checks the same condition, so the two stay paired.
        /// </summary>
        private void RegisterTablePlotViewModelEvents()
        {
            if (TablePlotViewModel.TablePlotModel != null)
            {
                TablePlotViewModel.MeasurementPathsChanged += OnTablePlotModelMeasurementPathsChanged;
                TablePlotViewModel.AlarmStateDisplayedChanged += OnTableTablePlotModelAlarmStateDisplayedChanged;
                TablePlotViewModel.AmplitudeVisibleChanged += OnTableTablePlotModelAmplitudeVisibleChanged;
                TablePlotViewModel.FrequencyVisibleChanged += OnTableTablePlotModelFrequencyVisibleChanged;
                TablePlotViewModel.PhaseVisibleChanged += OnTableTablePlotModelPhaseVisibleChanged;
                TablePlotViewModel.TitleChanged += OnTableTablePlotModelTitleChanged;
            }
        }

        private void UnregisterTablePlotViewModelEvents()
        {
            if (TablePlotViewModel.TablePlotModel != null)
            {
                TablePlotViewModel.MeasurementPathsChanged -= OnTablePlotModelMeasurementPathsChanged;
                TablePlotViewModel.AlarmStateDisplayedChanged -= OnTableTablePlotModelAlarmStateDisplayedChanged;
                TablePlotViewModel.AmplitudeVisibleChanged -= OnTableTablePlotModelAmplitudeVisibleChanged;
                TablePlotViewModel.FrequencyVisibleChanged -= OnTableTablePlotModelFrequencyVisibleChanged;
                TablePlotViewModel.PhaseVisibleChanged -= OnTableTablePlotModelPhaseVisibleChanged;
                TablePlotViewModel.TitleChanged -= OnTableTablePlotModelTitleChanged;
            }
        }

        private void HandleTablePlotModelTitleChanged()
        {
            SetTitle();
        }

        private void HandleMouseDoubleClick()
        {
            UserActionLogger.Log("ShowPropsHandlerPropertiesDialog", "TablePlot.HandleMouseDoubleClick");
            DisplayTablePlotProperties();
        }

        /// <summary>
        /// Uses the focused cell, not the pointer: if a focused data cell has a measurement, the
        /// dialog opens on the tab for that column's physical quantity. First throws when the
        /// measurement has no dimension of the column's data type. Focus is cleared before the
        /// dialog opens, and a null quantity opens the default tab.
        /// </summary>
        private void DisplayPlotPropertiesAccordingToMousePosition()
        {
            PhysicalQuantityInfo physicalQuantityInfo = null;
            var focusedColumn = m_gridView.FocusedColumn;
            var focusedRowHandle = m_gridView.FocusedRowHandle;
            if (focusedColumn != null && focusedRowHandle >= 0)
            {
                var column = (TablePlotColumn)focusedColumn.Tag;
                var row = TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(focusedRowHandle)];
                if (TablePlotViewModel.TablePlotView.TryGetMeasurement(row, column, out var measure))
                {
                    physicalQuantityInfo = measure.PlotMeasurementDimensions.First(d => d.MeasurementDataType == column.DataType).PhysicalQuantityInfo;
                }
            }
            m_gridView.FocusedColumn = null;
            m_gridView.FocusedRowHandle = -1;
            DisplayTablePlotProperties(physicalQuantityInfo?.PhysicalQuantity);
        }

        private void HandleMouseClick()
        {
        }

        /// <summary>
        /// Creates a CustomGridColumn and links both ways, ColumnObject and Tag, before anything
        /// reads Tag, since the caption update, SortColumn and BestFit depend on it. The width is
        /// the best fit with a floor of 120 pixels; fixed columns are then set to 200 and pinned
        /// left regardless. Columns without a field name become unbound strings filled by
        /// OnGridViewCustomUnboundColumnData. Pending GUI state is retried, and the caption handler
        /// is hooked last. Example: a best fit of 90 becomes 120, and 150 stays 150.
        /// </summary>
        private void AddColumn(TablePlotColumn column)
        {
            var gridColumn = new CustomGridColumn(m_gridView, TablePlotViewModel.TablePlotView, this);
            m_gridView.Columns.Add(gridColumn);

            column.ColumnObject = gridColumn;
            gridColumn.Tag = column;
            column.UpdateDisplayUnitAndRectifierInCaption(column.DisplayUnitAndRectifierInCaption, null, null);
            gridColumn.Name = column.Name;
            gridColumn.Visible = column.Visible;

            SortColumn(column);

            gridColumn.OptionsColumn.AllowShowHide = column.AllowHide;
            gridColumn.BestFit();

            if (gridColumn.Width < 120)
                gridColumn.Width = 120;

            if (column.HasFieldName)
            {
                gridColumn.FieldName = column.FieldName;
            }
            else
            {
                gridColumn.UnboundType = UnboundColumnType.String;
            }
            if (column.IsFixed)
            {
                gridColumn.Width = 200;
                gridColumn.Fixed = FixedStyle.Left;
            }

            ApplyGuiState();

            column.CaptionModified += OnColumnCaptionModified;
        }
        /// <summary>
        /// Keeps visible data columns in ordinal caption order. The header column and hidden
        /// columns (VisibleIndex -1) are left alone. The column is first moved to the end, then
        /// placed at the index of the first other visible data column whose caption sorts after its
        /// own; if none does, it stays last. ColumnPositionChanged is unhooked during these moves
        /// so they do not trigger visibility syncing, and the finally block rehooks it even on the
        /// early return. Example: with "A" and "C" shown, a new "B" takes C's index.
        /// </summary>
        private void SortColumn(TablePlotColumn column)
        {
            if (Equals(TablePlotViewModel.TablePlotView.HeaderColumn, column))
                return;

            m_gridView.ColumnPositionChanged -= OnGridViewColumnPositionChanged;

            try
            {
                if (column.ColumnObject.VisibleIndex == -1)
                    return;

                column.ColumnObject.VisibleIndex = m_gridView.Columns.Count;
                var newVisibleIndex = m_gridView.Columns.Where(c => TablePlotViewModel.TablePlotView.HeaderColumn != (TablePlotColumn)c.Tag)
                    .Where(c => c.VisibleIndex != -1)
                    .Except(new[] { column.ColumnObject })
                    .OrderBy(c => c.VisibleIndex)
                    .FirstOrDefault(c => string.Compare(column.Caption, c.Caption, StringComparison.Ordinal) < 0)
                    ?.VisibleIndex;

                if (newVisibleIndex != null)
                    column.ColumnObject.VisibleIndex = (int)newVisibleIndex;
            }
            finally
            {
                m_gridView.ColumnPositionChanged += OnGridViewColumnPositionChanged;
            }
        }

        /// <summary>
        /// Shows the properties dialog modally and disposes it after it closes; a non-null quantity
        /// selects its tab first.
        /// </summary>
        private void DisplayTablePlotProperties(PhysicalQuantity physicalQuantity = null)
        {
            using (var plotPropertiesDialog = new TablePlotPropertiesDialog(this))
            {
                if (physicalQuantity != null)
                    plotPropertiesDialog.SetTabActive(physicalQuantity);

                plotPropertiesDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Converts each list to a sequence and asks the model to send the selected identifiers
        /// with the given request type.
        /// </summary>
        private void AddDataToExternalDocumentsAccordingToSelection(AddDataToExternalDocumentRequestType requestType)
        {
            var selectedIdentifiersByDataType = GetSelectedIdentifiersByDataType();
            TablePlotViewModel.TablePlotModel.NotifyAddDataToExternalDocumentRequest(selectedIdentifiersByDataType.ToDictionary(i => i.Key, i => i.Value.AsEnumerable()), requestType);
        }

        /// <summary>
        /// Groups the series identifiers behind the selected cells by the series' data type. A key
        /// is added for every selected measured cell, even when its identifier is not a
        /// DataEntitySeriesDataIdentifier, so a key can map to an empty list; callers use Keys to
        /// decide which requests to offer. Duplicate ids are kept once. Cells without a measurement
        /// add nothing, and First throws if a measurement lacks a dimension of the column's type.
        /// </summary>
        private Dictionary<DataType, List<Guid>> GetSelectedIdentifiersByDataType()
        {
            var selectedCells = m_gridView.GetSelectedCells();
            var selectedIdentifiersByDataType = new Dictionary<DataType, List<Guid>>();

            foreach (var cell in selectedCells)
            {
                var column = (TablePlotColumn)cell.Column.Tag;
                var row = TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(cell.RowHandle)];
                if (TablePlotViewModel.TablePlotView.TryGetMeasurement(row, column, out var measurementIdentifier))
                {
                    var series = measurementIdentifier.PlotMeasurementDimensions.First(d => d.MeasurementDataType == column.DataType).SeriesDimension.Series;
                    if (!selectedIdentifiersByDataType.TryGetValue(series.DataType, out var identifiersInSameDataType))
                    {
                        identifiersInSameDataType = new List<Guid>();
                        selectedIdentifiersByDataType.Add(series.DataType, identifiersInSameDataType);
                    }
                    if (series.DataIdentifier is DataEntitySeriesDataIdentifier entityIdentifier && !identifiersInSameDataType.Contains(entityIdentifier.Id))
                        identifiersInSameDataType.Add(entityIdentifier.Id);
                }
            }

            return selectedIdentifiersByDataType;
        }

        /// <summary>
        /// Draws the common-path text, when it is not empty, above a snapshot of the grid whose
        /// height is the header height plus the summed height of all RowCount rows plus the gap. If
        /// that total is zero or less, the grid control's own height is used. Example: header 35
        /// and three 20-pixel rows give a 100-pixel grid bitmap; a 13-pixel path label makes the
        /// result 5 + 13 + 5 + 100 = 123 tall, with the grid drawn at y = 18.
        /// </summary>
        private Image GetGridImage()
        {
            var planWidth = Width;
            var actionTopHeight = 0;
            if (!string.IsNullOrEmpty(m_labelControlCommonPath.Text))
            {
                actionTopHeight += SPACE_BETWEEN_TEXT_AND_ICON + m_labelControlCommonPath.Height;
            }
            var gridHeight = m_gridView.ColumnPanelRowHeight;
            gridHeight += GetRowsHeight() + SPACE_BETWEEN_TEXT_AND_ICON;
            if (gridHeight <= 0)
                gridHeight = m_gridControl.Height;
            var gridBitmap = new Bitmap(m_gridControl.Width, gridHeight);
            m_gridControl.DrawToBitmap(gridBitmap, new Rectangle(0, 0, m_gridControl.Bounds.Width, gridHeight));
            actionTopHeight += SPACE_BETWEEN_TEXT_AND_ICON + gridBitmap.Height;
            var returnBitmap = new Bitmap(Width, actionTopHeight);
            using (var grp = Graphics.FromImage(returnBitmap))
            {
                grp.FillRectangle(new SolidBrush(m_panelControlHeader.BackColor), new Rectangle(0, 0, planWidth, actionTopHeight));
                var destinationHeight = 0;
                if (!string.IsNullOrEmpty(m_labelControlCommonPath.Text))
                {
                    grp.DrawString(m_labelControlCommonPath.Text, m_labelControlCommonPath.Font,
                        new SolidBrush(m_labelControlCommonPath.ForeColor), new Point(m_labelControlCommonPath.Location.X, destinationHeight));
                    destinationHeight += m_labelControlCommonPath.Height + SPACE_BETWEEN_TEXT_AND_ICON;
                }
                grp.DrawImage(gridBitmap, new Point(0, destinationHeight));
            }
            return returnBitmap;
        }
        /// <summary>
        /// Adds CalcRowHeight for each row handle from 0 to RowCount - 1, with word wrap switched
        /// on in the paint appearance so wrapped text counts toward height. The inner loop only
        /// checks that some visible column is non-null, then stops after one measurement per row.
        /// Returns 0 when the view info is not a GridViewInfo or no column is visible.
        /// </summary>
        private int GetRowsHeight()
        {
            var totalHeight = 0;
            if (m_gridView.GetViewInfo() is GridViewInfo viewInfo)
            {
                viewInfo.PaintAppearance.Row.TextOptions.WordWrap = WordWrap.Wrap;
                var ginfo = new GraphicsInfo();
                ginfo.AddGraphics(null);
                for (var rowHandle = 0; rowHandle < m_gridView.RowCount; rowHandle++)
                {
                    for (var index = 0; index < m_gridView.VisibleColumns.Count; index++)
                    {
                        if (m_gridView.VisibleColumns[index] != null)
                        {
                            using (var graphics = CreateGraphics())
                            {
                                totalHeight += viewInfo.CalcRowHeight(graphics, rowHandle, 0, 0);
                            }
                            break;
                        }
                    }
                }
            }
            return totalHeight;
        }

        /// <summary>
        /// Finds the row's index in the view's Rows, turns it into a grid row handle, and writes
        /// the value into the column's ColumnObject. Any exception is logged and not rethrown, so
        /// one failing update does not stop a queue drain.
        /// </summary>
        private void UpdateCell(CellUpdateNeededEventArgs args)
        {
            try
            {
                var rowIndex = TablePlotViewModel.TablePlotView.Rows.IndexOf(args.Row);
                var rowHandle = m_gridView.GetRowHandle(rowIndex);
                m_gridView.SetRowCellValue(rowHandle, args.Column.ColumnObject, args.Value);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to update cell.");
            }
        }

        /// <summary>
        /// Drains the whole queue on the UI thread in arrival order while holding the lock, so
        /// enqueues made meanwhile wait until the drain ends.
        /// </summary>
        private void ProcessPendingCellUpdates()
        {
            Execute(() =>
            {
                lock (_pendingCellUpdatesLock)
                {
                    if (_pendingCellUpdates.Any())
                    {
                        while (_pendingCellUpdates.Count > 0)
                            UpdateCell(_pendingCellUpdates.Dequeue());
                    }
                }
            }, _logger);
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
        /// A time-zone change is reported to the view model as a change of the global time range.
        /// </summary>
        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, System.EventArgs eventArgs)
        {
            TablePlotViewModel.NotifyGlobalTimeRangeChanged();
        }
        #endregion

        #region Event Handlers

        #region BarManager
        private void OnBarButtonItemPropertiesItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("ShowPropsHandlerPropertiesDialog", "BarButtonItemProperties.Click");
            DisplayTablePlotProperties();
        }

        /// <summary>
        /// Export uses the plot application's time ranges and the data manager's provider; failures
        /// are logged through Execute. The context-menu export runs the same call.
        /// </summary>
        private void OnBarButtonItemExportItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("ShowPropsHandlerExportDlg", "BarButtonItemExport.Click");
            Execute(() =>
            {
                PlotExportHelper.Export(ExportViewModel.Instance, TablePlotViewModel.PlotDataManager.DataProvider, TablePlotViewModel.PlotDataManager.PlotApplication.TimeRanges, this);
            }, _logger);
        }

        private void OnBarButtonItemCopyImageItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("ShowPropsHandlerCopyImageDlg", "BarButtonItemCopyImage.Click");
            Execute(() =>
            {
                TablePlotViewModel.PlotExporter.ExportToClipboard(this, new ImagePlotExportConfiguration());
            }, _logger);
        }

        /// <summary>
        /// Clears through RemoveAllMeasurements in a task that carries a description; the
        /// context-menu clear calls RemoveAllSeries instead.
        /// </summary>
        private void OnBarButtonItemClearTableItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("ShowPropsHandlerClearTableMenu", "BarButtonItemClearTable.Click");
            ExecuteTask(this, () =>
            {
                TablePlotViewModel.TablePlotModel.RemoveAllMeasurements();
            }, _logger, Resources.TablePlot_ClearPlotTaskDescription);
        }

        /// <summary>
        /// Takes the distinct columns of the selected cells, logs their captions without markup,
        /// and collects their measurements before the task starts, so the task works only from this
        /// list and not from the grid selection. Measurements shared by several columns are removed
        /// once because of Distinct.
        /// </summary>
        private void OnBarButtonItemDeleteColumnsItemClick(object sender, ItemClickEventArgs e)
        {
            var columns = m_gridView.GetSelectedCells().Select(c => (TablePlotColumn)c.Column.Tag).Distinct().ToArray();
            UserActionLogger.Log("DeleteColumnsActionPerformed", "BarButtonItemDeleteColumns.Click", string.Join(", ", columns.Select(col => FormatTablePlotColumnCaption(col.Caption))));

            List<SingleDataPlotMeasurements> measurements = new List<SingleDataPlotMeasurements>();
            foreach (var col in columns)
                measurements.AddRange(TablePlotViewModel.TablePlotView.GetColumnMeasurements(col));

            ExecuteTask(this, () =>
            {
                TablePlotViewModel.TablePlotModel.RemoveMeasurements(measurements.Distinct());
            }, _logger, Resources.TablePlot_MenuItemDeleteColumn);
        }

        /// <summary>
        /// Orders selected row handles from highest to lowest, logs the row names, and collects
        /// each row's measurements. No task starts when nothing was collected.
        /// </summary>
        private void OnBarButtonItemDeleteRowsItemClick(object sender, ItemClickEventArgs e)
        {
            var rowHandles = m_gridView.GetSelectedRows().OrderByDescending(i => i).ToArray();
            UserActionLogger.Log("DeleteRowsActionPerformed", "BarButtonItemDeleteRows.Click", string.Join(", ", rowHandles.Select(rh => TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(rh)].Name)));
            List<SingleDataPlotMeasurements> measurements = new List<SingleDataPlotMeasurements>();
            foreach (int rowHandle in rowHandles)
                measurements.AddRange(TablePlotViewModel.TablePlotView.GetRowMeasurements(TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(rowHandle)]));
            if (measurements.Any())
            {
                ExecuteTask(this, () =>
                {
                    TablePlotViewModel.TablePlotModel.RemoveMeasurements(measurements);
                }, _logger, Resources.TablePlot_MenuItemDeleteRow);
            }
        }

        /// <summary>
        /// Logs the button's Down state, then flips the model's SynchronizeCursor inside a task.
        /// </summary>
        private void OnBarButtonItemSynchronizeCursorItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("ChangePlotIsCursorSynchron", "BarButtonItemSynchronizeCursor.Click", Name, m_barButtonItemSynchronizeCursor.Down);
            this.ExecuteTask(() =>
            {
                TablePlotViewModel.TablePlotModel.SynchronizeCursor = !TablePlotViewModel.TablePlotModel.SynchronizeCursor;
            }, _logger, nameof(OnBarButtonItemSynchronizeCursorItemClick));
        }
        /// <summary>
        /// Resizes the container to the action bar's size plus its margins. The work is posted with
        /// BeginInvoke, which needs a window handle, so nothing happens before the container's
        /// handle exists.
        /// </summary>
        private void OnActionBarSizeChanged(object sender, System.EventArgs e)
        {
            if (m_actionBarContainer.IsHandleCreated)
            {
                m_actionBarContainer.BeginInvoke(new System.Action(() =>
                {
                    var width = m_actionBar.Width + m_actionBarContainer.Margin.Top + m_actionBarContainer.Margin.Bottom;
                    var height = m_actionBar.Height + m_actionBarContainer.Margin.Left + m_actionBarContainer.Margin.Right;
                    m_actionBarContainer.Size = new Size(width, height);
                }));
            }
        }
        #endregion

        #region ToolTipController
        /// <summary>
        /// Shows a tooltip for a row cell whose data-source index lies within Rows. The text holds
        /// the measurement name if it is not empty and, when the cell's quality is Bad, its
        /// distinct quality errors one per line. No tooltip is set when both parts are empty.
        /// </summary>
        private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs args)
        {
            var hitInfo = m_gridView.CalcHitInfo(args.ControlMousePosition);
            if (hitInfo.InRowCell)
            {
                var dataSourceIndex = m_gridView.GetDataSourceRowIndex(hitInfo.RowHandle);
                if (dataSourceIndex >= 0 && dataSourceIndex < TablePlotViewModel.TablePlotView.Rows.Count)
                {
                    var row = TablePlotViewModel.TablePlotView.Rows[dataSourceIndex];
                    var column = (TablePlotColumn)hitInfo.Column.Tag;

                    var toolTipContentBuilder = new List<string>();

                    if (TablePlotViewModel.TablePlotView.TryGetMeasurement(row, column, out var measurment))
                    {
                        var name = measurment.Name;
                        if (name != string.Empty)
                            toolTipContentBuilder.Add(name);
                    }
                    if (row.GetQuality(column) == LantariaQuality.Bad)
                    {
                        toolTipContentBuilder.Add(string.Join(Environment.NewLine, row.GetQualityErrors(column).Distinct()));
                    }

                    if (toolTipContentBuilder.Any())
                    {
                        var content = string.Join("\n", toolTipContentBuilder);
                        var info = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"), content);
                        args.Info = info;
                    }
                }
            }
        }
        #endregion

        #region ColumnProperties
        /// <summary>
        /// ApplyGuiState matches by caption and SortColumn orders by caption, so both rerun when a
        /// caption changes.
        /// </summary>
        private void OnColumnCaptionModified(TablePlotColumn column, System.EventArgs args)
        {
            SortColumn(column);
            ApplyGuiState();
        }
        #endregion

        #region GridViewEvent
        /// <summary>
        /// Paints data cells itself; the header column keeps the grid's default drawing. A measured
        /// cell with no data shows empty text, and a cell whose baseline is missing while baseline
        /// mode is on and supported shows the not-applicable text; both return early with the
        /// default drawing. Otherwise it may tint the cell by severity, paints the background,
        /// draws the text in italics when the data is invalid, adds the QualityBad icon after the
        /// text for bad quality, and sets Handled so the grid draws nothing more.
        /// </summary>
        private void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs args)
        {
            if (args.Column != TablePlotViewModel.TablePlotView.HeaderColumn.ColumnObject)
            {

                using (var foreBrush = new SolidBrush(args.Appearance.GetForeColor()))
                using (var borderPen = new Pen(args.Appearance.BorderColor))
                {
                    var dataSourceIndex = m_gridView.GetDataSourceRowIndex(args.RowHandle);
                    if (dataSourceIndex >= 0 && dataSourceIndex < TablePlotViewModel.TablePlotView.Rows.Count)
                    {
                        var row = TablePlotViewModel.TablePlotView.Rows[dataSourceIndex];
                        var column = (TablePlotColumn)args.Column.Tag;
                        var cell = (GridCellInfo)args.Cell;
                        if (TablePlotViewModel.TablePlotView.TryGetMeasurement(row, column, out var measurement))
                        {
                            if (!measurement.HasData)
                            {
                                args.DisplayText = string.Empty;
                                return;
                            }
                            if (TablePlotViewModel.TablePlotModel.BaselineMode != BaselineMode.Off && TablePlotViewModel.TablePlotModel.SupportsBaseline && !measurement.HasBaselineDefined)
                            {
                                args.DisplayText = Resources.TablePlot_NotApplicableValue;
                                return;
                            }

                            if (_alarmStateDisplayed)
                            {
                                var severityLevel = row.GetSeverity(column);
                                var backColor = severityLevel.GetLightColor();
                                // A selected cell gets the severity colour darkened by 0.8 so the
                                // selection still shows over the tint.
                                cell.Appearance.BackColor = m_gridView.IsCellSelected(args.RowHandle, args.Column) ? backColor.GetDarkerColor(0.8f) : backColor;
                            }

                            // The background rectangle is one pixel larger on every side, so it
                            // also covers the cell's edge lines.
                            var rect = new Rectangle(args.Bounds.X - 1, args.Bounds.Y - 1, args.Bounds.Width + 2,
                                args.Bounds.Height + 2);
                            args.Appearance.DrawBackground(args.Graphics, args.Cache, rect, true);

                            // The italic font is created on each draw and disposed after use; the
                            // appearance font is left as is.
                            var fontToUse = measurement.IsValidData ? args.Appearance.Font : new Font(args.Appearance.Font, FontStyle.Italic);
                            var stringSize = args.Graphics.MeasureString(Convert.ToString(args.DisplayText), fontToUse);
                            var verticalRowPosition = args.Bounds.Y;
                            var neededSpace = stringSize.Width;
                            if (row.GetQuality(column) == LantariaQuality.Bad)
                            {
                                var iconBitmap = Resources.QualityBad;
                                neededSpace += SPACE_BETWEEN_TEXT_AND_ICON + iconBitmap.Width;
                            }
                            float horizontalPositionSource;
                            if (args.Appearance.HAlignment == HorzAlignment.Center)
                            {
                                // For centred cells, text plus icon are centred in the cell and
                                // clamped to the left edge when wider than the cell. The first
                                // test compares the needed width against the cell's right edge, X
                                // + Width. Example: X = 100, width 80, needed 50 gives 100 + 15 =
                                // 115; needed 120 gives 80, which is clamped to 100.
                                horizontalPositionSource = neededSpace > args.Bounds.X + args.Bounds.Width ? args.Bounds.X : (args.Bounds.Width - neededSpace) / 2 + args.Bounds.X;
                                if (horizontalPositionSource < args.Bounds.X)
                                {
                                    horizontalPositionSource = args.Bounds.X;
                                }
                            }
                            else
                            {
                                horizontalPositionSource = args.Bounds.X;
                            }

                            if (row.GetQuality(column) == LantariaQuality.Bad)
                            {
                                var iconBitmap = Resources.QualityBad;
                                var height = iconBitmap.Height;
                                var width = iconBitmap.Width;
                                // The icon starts right after the text plus the gap and is centred
                                // vertically. Example: a 20-pixel row with a 16-pixel icon places
                                // it 2 pixels below the cell top.
                                var horizontalPosition = SPACE_BETWEEN_TEXT_AND_ICON + (int)stringSize.Width;
                                var verticalPosition = (args.Bounds.Height - height) / 2;
                                horizontalPosition += (int)horizontalPositionSource;
                                verticalPosition += verticalRowPosition;
                                args.Graphics.DrawImage(iconBitmap, horizontalPosition, verticalPosition, width, height);
                            }
                            args.Graphics.DrawString(args.DisplayText, fontToUse, foreBrush, horizontalPositionSource, verticalRowPosition);
                            if (fontToUse != args.Appearance.Font)
                                fontToUse.Dispose();
                            args.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On Enter, asks the model which request types the selected data types allow. If "new
        /// document" is the only one, it is used; otherwise Ctrl+Enter adds data and plain Enter
        /// replaces all data. Enter is marked handled even when the model allows no request.
        /// </summary>
        private void OnGridViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                var controlKeyPressed = (Control.ModifierKeys & Keys.Control) != Keys.None;
                if (TablePlotViewModel.TablePlotModel.TryNotifyAddingDataToExternalDocumentRequest(GetSelectedIdentifiersByDataType().Keys, out var addingDataToExternalDocumentRequestTypes))
                {
                    var addDataToExternalDocumentRequestType = addingDataToExternalDocumentRequestTypes.Count() == 1 && addingDataToExternalDocumentRequestTypes.First() == AddDataToExternalDocumentRequestType.AddDataToNewDocument
                        ? AddDataToExternalDocumentRequestType.AddDataToNewDocument
                        : controlKeyPressed ? AddDataToExternalDocumentRequestType.AddNewData : AddDataToExternalDocumentRequestType.ReplaceAllData;
                    AddDataToExternalDocumentsAccordingToSelection(addDataToExternalDocumentRequestType);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Centres a column only when its TablePlotColumn asks for it; other columns keep the
        /// grid's default alignment.
        /// </summary>
        private void OnGridViewCellDefaultAlignment(object sender, RowCellAlignmentEventArgs e)
        {
            if (((TablePlotColumn)e.Column.Tag).AlignCenter)
            {
                e.HorzAlignment = HorzAlignment.Center;
            }
        }

        /// <summary>
        /// Fills unbound columns from the row's GetValue. ListSourceRowIndex indexes Rows directly,
        /// which works because Rows is the grid's data source.
        /// </summary>
        private void OnGridViewCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData && e.Column != null)
            {
                e.Value = TablePlotViewModel.TablePlotView.Rows[e.ListSourceRowIndex].GetValue((TablePlotColumn)e.Column.Tag);
            }
        }

        /// <summary>
        /// On a measured cell, checks the clicked series' data type with the model and then sends
        /// the request for the whole current selection, choosing the type as the Enter key does. A
        /// row cell without a measurement, or a click on a column header, button or edge, opens the
        /// properties dialog instead.
        /// </summary>
        private void OnGridViewDoubleClick(object sender, System.EventArgs e)
        {
            var hitInfo = m_gridView.CalcHitInfo(((MouseEventArgs)e).Location);
            if (hitInfo.InRowCell)
            {
                var column = (TablePlotColumn)hitInfo.Column.Tag;
                var row = TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(hitInfo.RowHandle)];
                if (TablePlotViewModel.TablePlotView.TryGetMeasurement(row, column, out var measurementIdentifier))
                {
                    var series = measurementIdentifier.PlotMeasurementDimensions.First(d => d.MeasurementDataType == column.DataType).SeriesDimension.Series;
                    var controlKeyPressed = (Control.ModifierKeys & Keys.Control) != Keys.None;
                    if (TablePlotViewModel.TablePlotModel.TryNotifyAddingDataToExternalDocumentRequest(new[] { series.DataType }, out var requestTypes))
                    {
                        var addDataToExternalDocumentRequestType = requestTypes.Count() == 1 && requestTypes.First() == AddDataToExternalDocumentRequestType.AddDataToNewDocument
                            ? AddDataToExternalDocumentRequestType.AddDataToNewDocument
                            : controlKeyPressed ? AddDataToExternalDocumentRequestType.AddNewData : AddDataToExternalDocumentRequestType.ReplaceAllData;
                        AddDataToExternalDocumentsAccordingToSelection(addDataToExternalDocumentRequestType);
                    }
                }
                else
                {
                    UserActionLogger.Log("ShowPropsHandlerPropertiesDialog", "GridView.DoubleClick");
                    DisplayTablePlotProperties();
                }
            }
            else if (hitInfo.HitTest == GridHitTest.Column || hitInfo.HitTest == GridHitTest.ColumnButton || hitInfo.HitTest == GridHitTest.ColumnEdge)
            {
                UserActionLogger.Log("ShowPropsHandlerPropertiesDialog", "GridView.DoubleClick");
                DisplayTablePlotProperties();
            }
        }

        /// <summary>
        /// Records hit info for left presses only. A left press clears the selection unless the
        /// modifier state is exactly Shift or exactly Control; Shift and Control together still
        /// clear it.
        /// </summary>
        private void OnGridViewMouseDown(object sender, MouseEventArgs e)
        {
            _mouseDownGridHitInfoOrigin = e.Button == MouseButtons.Left ? m_gridView.CalcHitInfo(e.Location) : null;
            if (e.Button == MouseButtons.Left && (ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control))
                m_gridView.ClearSelection();
        }

        /// <summary>
        /// Releasing the left button over the header of a selectable column selects all of its
        /// cells, unless the press began on a column button.
        /// </summary>
        private void OnGridViewMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _mouseDownGridHitInfoOrigin != null)
            {
                var hit = m_gridView.CalcHitInfo(e.Location);
                if (hit.InColumnPanel && hit.InColumn && _mouseDownGridHitInfoOrigin.HitTest != GridHitTest.ColumnButton && ((TablePlotColumn)hit.Column.Tag).IsSelectable)
                {
                    SelectColumn(hit.Column);
                }
            }
        }

        /// <summary>
        /// Unhooks itself while working, because SelectCell and SelectRow raise SelectionChanged
        /// again; the finally block rehooks it. Every series of the model is deselected first. Then
        /// each selected measured cell marks all of its measurement's series as selected and widens
        /// the grid selection to every column of that measurement in the same row. A selected cell
        /// of the header column selects its whole row.
        /// </summary>
        private void OnGridViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_gridView.SelectionChanged -= OnGridViewSelectionChanged;
            try
            {
                TablePlotViewModel.TablePlotModel.Measurements.SelectMany(m => m.PlotMeasurementDimensions).ForEach(d => d.SeriesDimension.Series.Selected = false);
                var selectedCells = m_gridView.GetSelectedCells();
                UserActionLogger.Log("GridView_SelectionChanged", "GridView.SelectionChanged", string.Join(", ", GetSelectedCells()));
                foreach (var cell in selectedCells)
                {
                    var column = (TablePlotColumn)cell.Column.Tag;
                    var row = TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(cell.RowHandle)];
                    if (TablePlotViewModel.TablePlotView.TryGetMeasurement(row, column, out var measurementIdentifier))
                    {
                        foreach (var col in TablePlotViewModel.TablePlotView.GetMeasurementColumns(measurementIdentifier))
                        {
                            measurementIdentifier.PlotMeasurementDimensions.ForEach(d => d.SeriesDimension.Series.Selected = true);
                            m_gridView.SelectCell(cell.RowHandle, col.ColumnObject);
                        }
                    }
                    else if (TablePlotViewModel.TablePlotView.HeaderColumn == column)
                    {
                        m_gridView.SelectRow(cell.RowHandle);
                    }
                }
            }
            finally
            {
                m_gridView.SelectionChanged += OnGridViewSelectionChanged;
            }
        }

        /// <summary>
        /// Tracks the series under the pointer. Moving from one series to another raises leave,
        /// then enter. Entering from nothing raises enter only, because Equals with null is false.
        /// Staying on the same series raises nothing. Any position without a measured cell raises
        /// leave once and clears the tracked identifier.
        /// </summary>
        private void OnGridViewMouseMove(object sender, MouseEventArgs e)
        {
            var hitInfo = m_gridView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
            {
                var column = (TablePlotColumn)hitInfo.Column.Tag;

                var row = TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(hitInfo.RowHandle)];
                if (TablePlotViewModel.TablePlotView.TryGetMeasurement(row, column, out var measurementIdentifier))
                {
                    var series = measurementIdentifier.PlotMeasurementDimensions.First(d => d.MeasurementDataType == column.DataType).SeriesDimension.Series;
                    if (_seriesDataIdentifierPointedByMouse != null && !_seriesDataIdentifierPointedByMouse.Equals(series.DataIdentifier))
                    {
                        MouseLeftDataCell?.Invoke(this, System.EventArgs.Empty);
                    }
                    if (!Equals(_seriesDataIdentifierPointedByMouse, series.DataIdentifier))
                    {
                        _seriesDataIdentifierPointedByMouse = series.DataIdentifier;
                        MouseEnterDataCell?.Invoke(this, new SeriesDataIdentifierEventArgs(_seriesDataIdentifierPointedByMouse, series.DataType));
                    }
                    return;
                }
            }
            if (_seriesDataIdentifierPointedByMouse != null)
            {
                _seriesDataIdentifierPointedByMouse = null;
                MouseLeftDataCell?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Selects the cell of every row in the column, using row indexes 0 to RowCount - 1 as row
        /// handles.
        /// </summary>
        private void SelectColumn(GridColumn column)
        {
            for (var i = 0; i < column.View.RowCount; i++)
            {
                m_gridView.SelectCell(i, column);
            }
        }

        /// <summary>
        /// Acts only when the grid column's visibility differs from its TablePlotColumn, which
        /// happens when a column is shown or hidden in the grid. The new visibility is copied back,
        /// a shown column is re-sorted, and the model's three per-type visibility states are
        /// recomputed from all data columns.
        /// </summary>
        private void OnGridViewColumnPositionChanged(object sender, System.EventArgs e)
        {
            if (sender is GridColumn tableColumn)
            {
                var tablePlotColumn = (TablePlotColumn)tableColumn.Tag;
                if (tablePlotColumn.Visible != tableColumn.Visible)
                {
                    tablePlotColumn.Visible = tableColumn.Visible;
                    if (tablePlotColumn.Visible)
                        SortColumn(tablePlotColumn);

                    if (TablePlotViewModel.TablePlotModel != null)
                    {
                        TablePlotViewModel.TablePlotModel.PhaseVisible = GetDataTypeVisibleState(MeasurementDataType.Phase);
                        TablePlotViewModel.TablePlotModel.FrequencyVisible = GetDataTypeVisibleState(MeasurementDataType.Frequency);
                        TablePlotViewModel.TablePlotModel.AmplitudeVisible = GetDataTypeVisibleState(MeasurementDataType.Amplitude);
                    }
                }
            }
        }

        /// <summary>
        /// All columns of the type visible gives Visible, some gives PartiallyVisible, and none
        /// gives NotVisible. With no columns of the type, the model's current state is returned for
        /// amplitude, phase and frequency, and Visible for any other type. Example: three phase
        /// columns with one hidden gives PartiallyVisible.
        /// </summary>
        private VisibleState GetDataTypeVisibleState(MeasurementDataType columnDataType)
        {
            var dataColumns = TablePlotViewModel.TablePlotView.DataColumns.Where(c => c.DataType == columnDataType).ToArray();
            if (dataColumns.Any())
            {
                if (dataColumns.All(c => c.Visible))
                    return VisibleState.Visible;
                if (dataColumns.Any(c => c.Visible))
                    return VisibleState.PartiallyVisible;
                return VisibleState.NotVisible;
            }
            switch (columnDataType)
            {
                case MeasurementDataType.Amplitude:
                    return TablePlotViewModel.TablePlotModel.AmplitudeVisible;
                case MeasurementDataType.Phase:
                    return TablePlotViewModel.TablePlotModel.PhaseVisible;
                case MeasurementDataType.Frequency:
                    return TablePlotViewModel.TablePlotModel.FrequencyVisible;
                default:
                    return VisibleState.Visible;
            }
        }
        /// <summary>
        /// Column-header menus keep only the sort, best-fit, clear-sorting and find-panel entries,
        /// show "remove column" with the hide caption, and hide everything else. A grid menu is
        /// created when none was supplied. When the selection yields any data type, the three
        /// external-document items are added, each enabled only if the model allows its request
        /// type. Clear, properties, export, copy image and set-baseline are always appended.
        /// </summary>
        private void OnGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            UserActionLogger.Log("TablePlotHandlerMenu", "GridView.PopupMenuShowing");

            if (e.MenuType == GridMenuType.Column)
            {
                foreach (DXMenuItem item in e.Menu.Items)
                {
                    if (item.Tag is GridStringId gridStringId)
                    {
                        switch (gridStringId)
                        {
                            case GridStringId.MenuColumnSortAscending:
                            case GridStringId.MenuColumnSortDescending:
                            case GridStringId.MenuColumnBestFit:
                            case GridStringId.MenuColumnBestFitAllColumns:
                            case GridStringId.MenuColumnClearSorting:
                            case GridStringId.MenuColumnFindFilterShow:
                                break;
                            case GridStringId.MenuColumnRemoveColumn:
                                item.Caption = Resources.TablePlot_HideColumn;
                                break;
                            default:
                                item.Visible = false;
                                break;
                        }
                    }
                }
            }

            if (e.Menu == null)
            {
                e.Menu = new GridViewMenu(m_gridView);
            }
            var selectedIdentifiersByDataType = GetSelectedIdentifiersByDataType().Keys;
            if (selectedIdentifiersByDataType.Any())
            {
                TablePlotViewModel.TablePlotModel.TryNotifyAddingDataToExternalDocumentRequest(selectedIdentifiersByDataType, out var addingDataToExternalDocumentRequestTypes);
                _dxMenuItemAddToPlot.Enabled = addingDataToExternalDocumentRequestTypes.Contains(AddDataToExternalDocumentRequestType.AddNewData);
                e.Menu.Items.Add(_dxMenuItemAddToPlot);
                _dxMenuItemAddToNewPlot.Enabled = addingDataToExternalDocumentRequestTypes.Contains(AddDataToExternalDocumentRequestType.AddDataToNewDocument);
                e.Menu.Items.Add(_dxMenuItemAddToNewPlot);
                _dxMenuItemReplaceInPlot.Enabled = addingDataToExternalDocumentRequestTypes.Contains(AddDataToExternalDocumentRequestType.ReplaceAllData);
                e.Menu.Items.Add(_dxMenuItemReplaceInPlot);
            }
            // The properties item starts a group only when items were already in the menu before
            // Clear was appended.
            _dxMenuItemPlotProperties.BeginGroup = e.Menu.Items.Count > 0;
            e.Menu.Items.Add(_dxMenuItemClearPlot);
            e.Menu.Items.Add(_dxMenuItemPlotProperties);
            _dxMenuItemPlotExport.BeginGroup = true;
            e.Menu.Items.Add(_dxMenuItemPlotExport);
            e.Menu.Items.Add(_dxMenuItemPlotCopyImage);
            _dxMenuItemSetCurrentValuesAsBaseline.BeginGroup = true;
            e.Menu.Items.Add(_dxMenuItemSetCurrentValuesAsBaseline);
            // Set-baseline is offered only when baseline is supported, the mode is not Overlaid,
            // and at least one visible series has data.
            _dxMenuItemSetCurrentValuesAsBaseline.Enabled = TablePlotViewModel.TablePlotModel.SupportsBaseline && TablePlotViewModel.TablePlotModel.BaselineMode != BaselineMode.Overlaid &&
                                                            TablePlotViewModel.TablePlotModel.DataSeries.Any(s => s.Visible && s.HasData);
        }
        /// <summary>
        /// Sorting from the header menu replaces any existing sort with a single-column sort.
        /// BeginSort and EndSort group the clear and the new order into one re-sort, and Handled
        /// stops the grid from applying its own sort as well.
        /// </summary>
        private void OnGridViewGridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            if (e.DXMenuItem.Tag is GridStringId gridStringId && (gridStringId == GridStringId.MenuColumnSortAscending || gridStringId == GridStringId.MenuColumnSortDescending))
            {
                m_gridView.BeginSort();
                try
                {
                    m_gridView.ClearSorting();
                    e.Column.SortOrder = gridStringId == GridStringId.MenuColumnSortAscending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending;
                }
                finally
                {
                    m_gridView.EndSort();
                }
                e.Handled = true;
            }
        }
        #endregion
        #region Popup menu

        /// <summary>
        /// Runs RemoveAllSeries as a task, and only when the view model has a model.
        /// </summary>
        private void OnGridViewMenuItemClearPlotClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("OnGridViewMenuItemClearPlotClick", "");
            if (TablePlotViewModel.TablePlotModel != null)
                this.ExecuteTask(TablePlotViewModel.TablePlotModel.RemoveAllSeries, _logger, Resources.TablePlot_ClearPlotTaskDescription);
        }

        /// <summary>
        /// Opens the dialog on the focused cell's quantity tab, if there is one.
        /// </summary>
        private void OnGridViewMenuItemPlotPropertiesClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("ShowPropsHandlerPropertiesDialog", "OnGridViewMenuItemPlotPropertiesClick");
            DisplayPlotPropertiesAccordingToMousePosition();
        }

        private void OnGridViewMenuItemPlotExportClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("ShowPropsHandlerExportDlg", "OnGridViewMenuItemPlotExportClick");
            Execute(() =>
            {
                PlotExportHelper.Export(ExportViewModel.Instance, TablePlotViewModel.PlotDataManager.DataProvider, TablePlotViewModel.PlotDataManager.PlotApplication.TimeRanges, this);
            }, _logger);
        }

        private void OnGridViewMenuItemPlotCopyImageClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("ShowPropsHandlerCopyImageDlg", "OnGridViewMenuItemPlotCopyImageClick");
            Execute(() =>
            {
                TablePlotViewModel.PlotExporter.ExportToClipboard(this, new ImagePlotExportConfiguration());
            }, _logger);
        }

        /// <summary>
        /// The three add-to-document items log the selected cells and send the same selection with
        /// their fixed request type; their Enabled state was set when the menu opened.
        /// </summary>
        private void OnGridViewMenuItemAddToPlotClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("OnGridViewMenuItemAddToPlotClick", "GridViewMenuItemAddToPlot.Click", string.Join(", ", GetSelectedCells()));
            AddDataToExternalDocumentsAccordingToSelection(AddDataToExternalDocumentRequestType.AddNewData);
        }

        private void OnGridViewMenuItemAddToNewPlotClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("OnGridViewMenuItemAddToNewPlotClick", "GridViewMenuItemAddToNewPlot.Click", string.Join(", ", GetSelectedCells()));
            AddDataToExternalDocumentsAccordingToSelection(AddDataToExternalDocumentRequestType.AddDataToNewDocument);
        }

        private void OnGridViewMenuItemReplaceInPlotClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("OnGridViewMenuItemReplaceInPlotClick", "GridViewMenuItemReplaceInPlot.Click", string.Join(", ", GetSelectedCells()));
            AddDataToExternalDocumentsAccordingToSelection(AddDataToExternalDocumentRequestType.ReplaceAllData);
        }

        /// <summary>
        /// Calls SetBaseline on every model measurement in a task that carries a description.
        /// </summary>
        private void OnGridViewMenuItemSetCurrentValuesAsBaselineClick(object sender, System.EventArgs eventArgs)
        {
            UserActionLogger.Log("OnGridViewMenuItemSetCurrentValuesAsBaselineClick", "");
            this.ExecuteTask(() =>
            {
                TablePlotViewModel.TablePlotModel.Measurements.ForEach(s => s.SetBaseline());
            }, _logger, Resources.TablePlot_MenuItemSetCurrentValuesAsBaselineTaskDescription);
        }

        /// <summary>
        /// Builds "TablePlot[row_caption]" strings for the user-action log, one per selected cell,
        /// with captions stripped of markup.
        /// </summary>
        private IEnumerable<string> GetSelectedCells()
        {
            return m_gridView.GetSelectedCells().Select(cell => $"TablePlot[{TablePlotViewModel.TablePlotView.Rows[m_gridView.GetDataSourceRowIndex(cell.RowHandle)].Name}_{FormatTablePlotColumnCaption(((TablePlotColumn)cell.Column.Tag).Caption)}]");
        }

        /// <summary>
        /// Replaces each superscript element with its inner text and each degree entity with a
        /// space. The lazy match keeps separate superscripts apart. Examples:
        /// "m&lt;sup&gt;2&lt;/sup&gt;" becomes "m2", and "90&amp;deg;C" becomes "90 C".
        /// </summary>
        private static string FormatTablePlotColumnCaption(string caption)
        {
            return Regex.Replace(caption, "<sup>(?<superscript>.+?)</sup>", match => match.Groups["superscript"].Value)
                        .Replace("&deg;", " ");
        }

        #endregion
        #region TablePlotViewModel
        /// <summary>
        /// The cached flag is updated first so the refresh that follows repaints with the new
        /// tinting.
        /// </summary>
        private void OnTableTablePlotModelAlarmStateDisplayedChanged(TablePlotModel sender, System.EventArgs args)
        {
            _alarmStateDisplayed = TablePlotViewModel.TablePlotModel.AlarmStateDisplayed;
            Execute(() =>
            {
                m_gridView.RefreshData();
            }, _logger);
        }
        //TablePlotModel.EventHandler
        private void OnTableTablePlotModelTitleChanged(object sender, System.EventArgs e)
        {
            HandleTablePlotModelTitleChanged();
        }

        /// <summary>
        /// Visible shows every amplitude column and NotVisible hides them all; PartiallyVisible
        /// leaves each column as it is. The phase and frequency handlers below apply the same rule
        /// to their own columns.
        /// </summary>
        private void OnTableTablePlotModelAmplitudeVisibleChanged(TablePlotModel sender, System.EventArgs args)
        {
            Execute(() =>
            {
                if (TablePlotViewModel.TablePlotModel.AmplitudeVisible == VisibleState.Visible)
                {
                    TablePlotViewModel.TablePlotView.DataColumns.Where(c => c.DataType == MeasurementDataType.Amplitude).Select(c => c.ColumnObject).ForEach(c => c.Visible = true);
                }
                else if (TablePlotViewModel.TablePlotModel.AmplitudeVisible == VisibleState.NotVisible)
                {
                    TablePlotViewModel.TablePlotView.DataColumns.Where(c => c.DataType == MeasurementDataType.Amplitude).Select(c => c.ColumnObject).ForEach(c => c.Visible = false);
                }
            }, _logger);
        }

        private void OnTableTablePlotModelPhaseVisibleChanged(TablePlotModel sender, System.EventArgs args)
        {
            Execute(() =>
            {
                if (TablePlotViewModel.TablePlotModel.PhaseVisible == VisibleState.Visible)
                {
                    TablePlotViewModel.TablePlotView.DataColumns.Where(c => c.DataType == MeasurementDataType.Phase).Select(c => c.ColumnObject).ForEach(c => c.Visible = true);
                }
                else if (TablePlotViewModel.TablePlotModel.PhaseVisible == VisibleState.NotVisible)
                {
                    TablePlotViewModel.TablePlotView.DataColumns.Where(c => c.DataType == MeasurementDataType.Phase).Select(c => c.ColumnObject).ForEach(c => c.Visible = false);
                }
            }, _logger);
        }

        private void OnTableTablePlotModelFrequencyVisibleChanged(TablePlotModel sender, System.EventArgs args)
        {
            Execute(() =>
            {
                if (TablePlotViewModel.TablePlotModel.FrequencyVisible == VisibleState.Visible)
                {
                    TablePlotViewModel.TablePlotView.DataColumns.Where(c => c.DataType == MeasurementDataType.Frequency).Select(c => c.ColumnObject).ForEach(c => c.Visible = true);
                }
                else if (TablePlotViewModel.TablePlotModel.FrequencyVisible == VisibleState.NotVisible)
                {
                    TablePlotViewModel.TablePlotView.DataColumns.Where(c => c.DataType == MeasurementDataType.Frequency).Select(c => c.ColumnObject).ForEach(c => c.Visible = false);

                }
            }, _logger);
        }

        /// <summary>
        /// The common path is always refreshed. A true flag rebuilds all columns and rows; false
        /// only renames the rows.
        /// </summary>
        private void OnTablePlotModelMeasurementPathsChanged(TablePlotModel sender, ch.AlraBex.Lantaria.EventArgs<bool> args)
        {
            SetCommonPath();
            if (args.Data)
            {
                TablePlotViewModel.TablePlotView.ResetColumnsAndRows();
            }
            else
                TablePlotViewModel.TablePlotView.ResetRowNames();
        }
        #endregion

        #region TablePlotView

        /// <summary>
        /// While series are updating, the update is queued under the lock on the calling thread;
        /// otherwise it is applied on the UI thread right away.
        /// </summary>
        private void OnTablePlotViewCellUpdateNeeded(ITablePlotOrganisation tablePlotOrganization, CellUpdateNeededEventArgs args)
        {
            if (_isUpdatingSeries)
            {
                lock (_pendingCellUpdatesLock)
                {
                    _pendingCellUpdates.Enqueue(args);
                }
            }
            else
            {
                Execute(() => UpdateCell(args), _logger);
            }
        }

        /// <summary>
        /// Removes the grid column and its caption handler on the UI thread, pairing with the hook
        /// made in AddColumn.
        /// </summary>
        private void OnTablePlotViewColumnRemoved(ITablePlotOrganisation tablePlotOrganization, ch.AlraBex.Lantaria.EventArgs<TablePlotColumn> args)
        {
            Execute(() =>
            {
                m_gridView.Columns.Remove(args.Data.ColumnObject);
                args.Data.CaptionModified -= OnColumnCaptionModified;
            }, _logger);
        }

        /// <summary>
        /// Sets a new amplitude, phase or frequency column's visibility from the model before its
        /// grid column exists, treating PartiallyVisible as visible; other column types keep their
        /// own value. The grid column is then built on the UI thread.
        /// </summary>
        private void OnTablePlotViewColumnAdded(ITablePlotOrganisation tablePlotOrganization, ch.AlraBex.Lantaria.EventArgs<TablePlotColumn> args)
        {
            if (args.Data.DataType == MeasurementDataType.Amplitude)
            {
                args.Data.Visible = TablePlotViewModel.TablePlotModel.AmplitudeVisible == VisibleState.Visible
                                  || TablePlotViewModel.TablePlotModel.AmplitudeVisible == VisibleState.PartiallyVisible;
            }
            else if (args.Data.DataType == MeasurementDataType.Phase)
            {
                args.Data.Visible = TablePlotViewModel.TablePlotModel.PhaseVisible == VisibleState.Visible
                                  || TablePlotViewModel.TablePlotModel.PhaseVisible == VisibleState.PartiallyVisible;
            }
            else if (args.Data.DataType == MeasurementDataType.Frequency)
            {
                args.Data.Visible = TablePlotViewModel.TablePlotModel.FrequencyVisible == VisibleState.Visible
                                  || TablePlotViewModel.TablePlotModel.FrequencyVisible == VisibleState.PartiallyVisible;
            }

            Execute(() => AddColumn(args.Data), _logger);
        }
        #endregion
        #region SummaryBar
        private void OnTableLayoutPanelPlotMouseClick(object sender, MouseEventArgs e)
        {
            UserActionLogger.Log("TablePlotHandlerClickSelPlot", "TableLayoutPanelPlot.MouseClick");
            Execute(HandleMouseClick, _logger);
        }

        private void OnTableLayoutPanelPlotMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Execute(HandleMouseDoubleClick, _logger);
        }

        private void OnSeriesDocumentSummaryBarMouseClick(object sender, MouseEventArgs e)
        {
            UserActionLogger.Log("LayPanelHandlerClickSelPlot", "PlotSummaryBar.MouseClick");
            Execute(HandleMouseClick, _logger);
        }

        /// <summary>
        /// Reapplies the current search text so a newly added row is filtered like the others.
        /// </summary>
        private void TablePlotViewModelOnTablePlotRowAdded(object sender, System.EventArgs eventArgs)
        {
            Execute(RefreshFindPanelFilter, _logger);
        }

        private void OnSeriesDocumentSummaryBarMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Execute(HandleMouseDoubleClick, _logger);
        }
        #endregion
        #region UI Events
        /// <summary>
        /// If a column is narrowed below its best text width plus _iconSize, BestFit sets its width
        /// again. Example: a best width of 90 and an _iconSize of 21 make 111 the minimum, so a
        /// width of 100 triggers BestFit.
        /// </summary>
        private void OnGridViewColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            var minWidth = m_gridView.CalcColumnBestWidth(e.Column) + _iconSize;
            if (e.Column.Width < minWidth)
                e.Column.BestFit();
        }

        #endregion
        #endregion

        #region Designer

        /// <summary>
        /// Builds the controls and wires their events. The main table holds the summary bar in row
        /// 0, the title in row 1, the common-path header in row 2, the grid in row 3 (which takes
        /// the remaining height) and the action-bar container in row 4. The grid view is read-only
        /// with multi-cell selection, no grouping or filtering, HTML headers and manual column
        /// sizing. The toolbar menu and the popup menu share the same bar button items, all
        /// registered with one bar manager.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            m_tableLayoutPanelMainLayout = new TableLayoutPanel();
            m_labelControlTitle = new LabelControl();
            m_panelControlHeader = new PanelControl();
            m_labelControlCommonPath = new LabelControl();
            m_actionBarContainer = new TableLayoutPanel();
            m_actionBar = new TablePlotActionBar();
            SummaryBar = new SeriesDocumentSummaryBar();
            m_gridControl = new GridControl();
            m_gridView = new CustomGridView();
            m_toolTipController = new ToolTipController(components);
            m_barManager = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            m_barButtonItemProperties = new BarButtonItem();
            m_barButtonItemExport = new BarButtonItem();
            m_barButtonItemCopyImage = new BarButtonItem();
            m_barButtonItemClearTable = new BarButtonItem();
            m_barButtonItemDeleteColumns = new BarButtonItem();
            m_barButtonItemDeleteRows = new BarButtonItem();
            m_barButtonItemSetCurrentValueAsBaseline = new BarButtonItem();
            m_barButtonItemSynchronizeCursor = new BarButtonItem();
            m_popupMenuToolbar = new PopupMenu(components);
            m_popupMenu = new PopupMenu(components);
            m_tableLayoutPanelMainLayout.SuspendLayout();
            ((ISupportInitialize)m_panelControlHeader).BeginInit();
            m_panelControlHeader.SuspendLayout();
            m_actionBarContainer.SuspendLayout();
            ((ISupportInitialize)m_gridControl).BeginInit();
            ((ISupportInitialize)m_gridView).BeginInit();
            ((ISupportInitialize)m_barManager).BeginInit();
            ((ISupportInitialize)m_popupMenuToolbar).BeginInit();
            ((ISupportInitialize)m_popupMenu).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMainLayout
            // 
            m_tableLayoutPanelMainLayout.ColumnCount = 1;
            m_tableLayoutPanelMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMainLayout.Controls.Add(m_labelControlTitle, 0, 1);
            m_tableLayoutPanelMainLayout.Controls.Add(m_panelControlHeader, 0, 2);
            m_tableLayoutPanelMainLayout.Controls.Add(m_actionBarContainer, 0, 4);
            m_tableLayoutPanelMainLayout.Controls.Add(SummaryBar, 0, 0);
            m_tableLayoutPanelMainLayout.Controls.Add(m_gridControl, 0, 3);
            m_tableLayoutPanelMainLayout.Dock = DockStyle.Fill;
            m_tableLayoutPanelMainLayout.Location = new Point(0, 0);
            m_tableLayoutPanelMainLayout.Name = "m_tableLayoutPanelMainLayout";
            m_tableLayoutPanelMainLayout.RowCount = 5;
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMainLayout.Size = new Size(443, 391);
            m_tableLayoutPanelMainLayout.TabIndex = 0;
            m_tableLayoutPanelMainLayout.MouseClick += OnTableLayoutPanelPlotMouseClick;
            m_tableLayoutPanelMainLayout.MouseDoubleClick += OnTableLayoutPanelPlotMouseDoubleClick;
            // 
            // m_labelControlTitle
            // 
            m_labelControlTitle.Anchor = AnchorStyles.None;
            m_labelControlTitle.Appearance.Font = new Font("Tahoma", 12F);
            m_labelControlTitle.Location = new Point(206, 3);
            m_labelControlTitle.Name = "m_labelControlTitle";
            m_labelControlTitle.Size = new Size(31, 19);
            m_labelControlTitle.TabIndex = 7;
            m_labelControlTitle.Text = "Title";
            m_labelControlTitle.UseMnemonic = false;
            // 
            // m_panelControlHeader
            // 
            m_panelControlHeader.Appearance.BackColor = SystemColors.Control;
            m_panelControlHeader.Appearance.Options.UseBackColor = true;
            m_panelControlHeader.Controls.Add(m_labelControlCommonPath);
            m_panelControlHeader.Dock = DockStyle.Fill;
            m_panelControlHeader.Location = new Point(3, 25);
            m_panelControlHeader.Margin = new Padding(3, 0, 3, 0);
            m_panelControlHeader.Name = "m_panelControlHeader";
            m_panelControlHeader.Size = new Size(437, 20);
            m_panelControlHeader.TabIndex = 6;
            // 
            // m_labelControlCommonPath
            // 
            m_labelControlCommonPath.Anchor = AnchorStyles.Left;
            m_labelControlCommonPath.Location = new Point(3, 4);
            m_labelControlCommonPath.Name = "m_labelControlCommonPath";
            m_labelControlCommonPath.Size = new Size(80, 13);
            m_labelControlCommonPath.TabIndex = 1;
            m_labelControlCommonPath.Text = "Common Path";
            // 
            // m_actionBarContainer
            // 
            m_actionBarContainer.AutoSize = false;
            m_actionBarContainer.AutoSizeMode = AutoSizeMode.GrowOnly;
            m_actionBarContainer.ColumnCount = 1;
            m_actionBarContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_actionBarContainer.Controls.Add(m_actionBar, 0, 0);
            m_actionBarContainer.Dock = DockStyle.Fill;
            m_actionBarContainer.Location = new Point(3, 311);
            m_actionBarContainer.Name = "m_actionBarContainer";
            m_actionBarContainer.RowCount = 1;
            m_actionBarContainer.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            m_actionBarContainer.Size = new Size(437, 77);
            m_actionBarContainer.TabIndex = 2;
            // 
            // m_actionBar
            // 
            m_actionBar.AutoSize = false;
            m_actionBar.Dock = DockStyle.Top;
            m_actionBar.Location = new Point(3, 4);
            m_actionBar.Margin = new Padding(3, 4, 3, 4);
            m_actionBar.Name = "m_actionBar";
            m_actionBar.Size = new Size(431, 69);
            m_actionBar.TabIndex = 4;
            m_actionBar.SizeChanged += OnActionBarSizeChanged;
            // 
            // SummaryBar
            // 
            SummaryBar.Dock = DockStyle.Fill;
            SummaryBar.Location = new Point(3, 3);
            SummaryBar.Name = "SummaryBar";
            SummaryBar.Size = new Size(437, 20);
            SummaryBar.TabIndex = 3;
            SummaryBar.MouseClick += OnSeriesDocumentSummaryBarMouseClick;
            SummaryBar.MouseDoubleClick += OnSeriesDocumentSummaryBarMouseDoubleClick;
            // 
            // m_gridControl
            // 
            m_gridControl.Dock = DockStyle.Fill;
            m_gridControl.Location = new Point(3, 45);
            m_gridControl.MainView = m_gridView;
            m_gridControl.Margin = new Padding(3, 0, 3, 0);
            m_gridControl.Name = "m_gridControl";
            m_gridControl.Size = new Size(437, 263);
            m_gridControl.TabIndex = 5;
            m_gridControl.ToolTipController = m_toolTipController;
            m_gridControl.ViewCollection.AddRange(new BaseView[] { m_gridView });
            // 
            // m_gridView
            // 
            m_gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            m_gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            m_gridView.Appearance.HeaderPanel.TextOptions.Trimming = Trimming.Character;
            m_gridView.Appearance.HeaderPanel.TextOptions.VAlignment = VertAlignment.Top;
            m_gridView.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;
            m_gridView.ColumnPanelRowHeight = 35;
            m_gridView.GridControl = m_gridControl;
            m_gridView.Name = "m_gridView";
            m_gridView.OptionsBehavior.AutoPopulateColumns = false;
            m_gridView.OptionsBehavior.Editable = false;
            m_gridView.OptionsCustomization.AllowFilter = false;
            m_gridView.OptionsCustomization.AllowGroup = false;
            m_gridView.OptionsSelection.MultiSelect = true;
            m_gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            m_gridView.OptionsView.AllowHtmlDrawHeaders = true;
            m_gridView.OptionsView.ColumnAutoWidth = false;
            m_gridView.OptionsView.ShowGroupPanel = false;
            m_gridView.OptionsView.ShowIndicator = false;
            m_gridView.CustomDrawCell += OnGridViewCustomDrawCell;
            m_gridView.ColumnWidthChanged += OnGridViewColumnWidthChanged;
            m_gridView.GridMenuItemClick += OnGridViewGridMenuItemClick;
            m_gridView.PopupMenuShowing += OnGridViewPopupMenuShowing;
            m_gridView.SelectionChanged += OnGridViewSelectionChanged;
            m_gridView.ColumnPositionChanged += OnGridViewColumnPositionChanged;
            m_gridView.RowCellDefaultAlignment += OnGridViewCellDefaultAlignment;
            m_gridView.CustomUnboundColumnData += OnGridViewCustomUnboundColumnData;
            m_gridView.KeyDown += OnGridViewKeyDown;
            m_gridView.MouseDown += OnGridViewMouseDown;
            m_gridView.MouseUp += OnGridViewMouseUp;
            m_gridView.MouseMove += OnGridViewMouseMove;
            m_gridView.DoubleClick += OnGridViewDoubleClick;
            // 
            // m_toolTipController
            // 
            m_toolTipController.AllowHtmlText = true;
            m_toolTipController.GetActiveObjectInfo += OnToolTipControllerGetActiveObjectInfo;
            // 
            // m_barManager
            // 
            m_barManager.DockControls.Add(barDockControlTop);
            m_barManager.DockControls.Add(barDockControlBottom);
            m_barManager.DockControls.Add(barDockControlLeft);
            m_barManager.DockControls.Add(barDockControlRight);
            m_barManager.Form = this;
            m_barManager.Items.AddRange(new BarItem[]
            {
                m_barButtonItemProperties,
                m_barButtonItemExport,
                m_barButtonItemCopyImage,
                m_barButtonItemClearTable,
                m_barButtonItemDeleteColumns,
                m_barButtonItemDeleteRows,
                m_barButtonItemSetCurrentValueAsBaseline,
                m_barButtonItemSynchronizeCursor
            });
            m_barManager.MaxItemId = 20;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(443, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 391);
            barDockControlBottom.Size = new Size(443, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 391);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(443, 0);
            barDockControlRight.Size = new Size(0, 391);
            // 
            // m_barButtonItemProperties
            // 
            m_barButtonItemProperties.Caption = "Properties...";
            m_barButtonItemProperties.Glyph = Resources.PropertiesHS;
            m_barButtonItemProperties.Id = 0;
            m_barButtonItemProperties.Name = "m_barButtonItemProperties";
            m_barButtonItemProperties.ItemClick += OnBarButtonItemPropertiesItemClick;
            // 
            // m_barButtonItemExport
            // 
            m_barButtonItemExport.Caption = "Export...";
            m_barButtonItemExport.Glyph = Resources.Export;
            m_barButtonItemExport.Id = 1;
            m_barButtonItemExport.Name = "m_barButtonItemExport";
            m_barButtonItemExport.ItemClick += OnBarButtonItemExportItemClick;
            // 
            // m_barButtonItemCopyImage
            // 
            m_barButtonItemCopyImage.Caption = "Copy Image";
            m_barButtonItemCopyImage.Name = "m_barButtonItemCopyImage";
            m_barButtonItemCopyImage.ItemClick += OnBarButtonItemCopyImageItemClick;
            // 
            // m_barButtonItemClearTable
            // 
            m_barButtonItemClearTable.Caption = "Clear Table";
            m_barButtonItemClearTable.Glyph = Resources.DeleteTable;
            m_barButtonItemClearTable.Id = 16;
            m_barButtonItemClearTable.Name = "m_barButtonItemClearTable";
            m_barButtonItemClearTable.ItemClick += OnBarButtonItemClearTableItemClick;
            // 
            // m_barButtonItemDeleteColumns
            // 
            m_barButtonItemDeleteColumns.Caption = "Delete Columns";
            m_barButtonItemDeleteColumns.Glyph = Resources.DeleteColumns;
            m_barButtonItemDeleteColumns.Id = 17;
            m_barButtonItemDeleteColumns.Name = "m_barButtonItemDeleteColumns";
            m_barButtonItemDeleteColumns.ItemClick += OnBarButtonItemDeleteColumnsItemClick;
            // 
            // m_barButtonItemDeleteRows
            // 
            m_barButtonItemDeleteRows.Caption = "Delete Rows";
            m_barButtonItemDeleteRows.Glyph = Resources.DeleteRows;
            m_barButtonItemDeleteRows.Id = 18;
            m_barButtonItemDeleteRows.Name = "m_barButtonItemDeleteRows";
            m_barButtonItemDeleteRows.ItemClick += OnBarButtonItemDeleteRowsItemClick;
            // 
            // m_barButtonItemSetCurrentValueAsBaseline
            // 
            m_barButtonItemSetCurrentValueAsBaseline.Caption = "Set Current Values as Baseline";
            m_barButtonItemSetCurrentValueAsBaseline.Id = 19;
            m_barButtonItemSetCurrentValueAsBaseline.Name = "m_barButtonItemSetCurrentValueAsBaseline";
            m_barButtonItemSetCurrentValueAsBaseline.ItemClick += OnBarButtonItemSetCurrentValueAsBaselineItemClick;
            // 
            // m_barButtonItemSynchronizeCursor
            // 
            m_barButtonItemSynchronizeCursor.ButtonStyle = BarButtonStyle.Check;
            m_barButtonItemSynchronizeCursor.Caption = "Synchronize Cursor";
            m_barButtonItemSynchronizeCursor.Glyph = Resources.sync_cursor;
            m_barButtonItemSynchronizeCursor.Id = 20;
            m_barButtonItemSynchronizeCursor.Name = "m_barButtonItemSynchronizeCursor";
            m_barButtonItemSynchronizeCursor.ItemClick += OnBarButtonItemSynchronizeCursorItemClick;
            // 
            // m_popupMenuToolbar
            // 
            m_popupMenuToolbar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(m_barButtonItemClearTable),
                new LinkPersistInfo(m_barButtonItemDeleteColumns),
                new LinkPersistInfo(m_barButtonItemDeleteRows),
                new LinkPersistInfo(m_barButtonItemProperties),
                new LinkPersistInfo(m_barButtonItemSynchronizeCursor)
            });
            m_popupMenuToolbar.Manager = m_barManager;
            m_popupMenuToolbar.Name = "m_popupMenuToolbar";
            // 
            // m_popupMenu
            // 
            m_popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(m_barButtonItemClearTable),
                new LinkPersistInfo(m_barButtonItemProperties),
                new LinkPersistInfo(m_barButtonItemExport, true),
                new LinkPersistInfo(m_barButtonItemCopyImage),
                new LinkPersistInfo(m_barButtonItemSetCurrentValueAsBaseline)
            });
            m_popupMenu.Manager = m_barManager;
            m_popupMenu.Name = "m_popupMenu";
            // 
            // TablePlot
            // 
            AllowDrop = true;
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMainLayout);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "TablePlot";
            Size = new Size(443, 391);
            m_tableLayoutPanelMainLayout.ResumeLayout(false);
            m_tableLayoutPanelMainLayout.PerformLayout();
            ((ISupportInitialize)m_panelControlHeader).EndInit();
            m_panelControlHeader.ResumeLayout(false);
            m_panelControlHeader.PerformLayout();
            m_actionBarContainer.ResumeLayout(false);
            ((ISupportInitialize)m_gridControl).EndInit();
            ((ISupportInitialize)m_gridView).EndInit();
            ((ISupportInitialize)m_barManager).EndInit();
            ((ISupportInitialize)m_popupMenuToolbar).EndInit();
            ((ISupportInitialize)m_popupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
