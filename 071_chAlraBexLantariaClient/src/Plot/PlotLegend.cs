/*
 * Shows a plot's legend as a grid in which each row is a PlotLegendItem from an internal binding
 * list that keeps itself sorted by Rank. Items are added, removed and cleared on the UI thread
 * under a writer lock; grid drawing, tooltips, selection and item event handlers read the list
 * under the matching reader lock. When an item changes, its row handle goes into a shared set, and
 * RefreshLegend later empties that set and repaints those rows. When drag-and-drop is switched on,
 * a dropped row is moved by MoveRow, which rewrites Rank and VisibleRank and raises
 * EndUpdateSeriesRanks with a map from old rank to new rank. Setting Plot hooks the plot model's
 * events, which keep the cursor columns and the header path up to date, and Plot must be set
 * before any items are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Localization.Clients;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.Data;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using LantariaCommon;
using ColumnView = DevExpress.XtraGrid.Views.Base.ColumnView;
using TextRenderer = System.Windows.Forms.TextRenderer;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    ///     User control for plot legend
    /// </summary>
    public partial class PlotLegend : XtraUserControl
    {
        #region fields

        /// <summary>
        /// Fore colour for cells that are not in the name column and whose item has no data cursor
        /// attached; OnGridViewMainRowCellStyle uses black in every other case.
        /// </summary>
        private static readonly Color _defaultLegendItemForeColor = Color.FromArgb(95, 95, 95);
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Guards only the Plot setter, so that unhooking the old plot and hooking the new one
        /// happen as a single step.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Guards _items. Add, Remove and Clear take the writer lock, and every other path that
        /// reads the list takes the reader lock and keeps it only for the lookup.
        /// </summary>
        private readonly ReaderWriterLock _itemsReaderWriterLock = new ReaderWriterLock();
        private readonly object _rowHandleToUpdateLock = new object();
        /// <summary>
        /// Handles of rows whose item raised PropertyChanged, filled from any thread and emptied by
        /// RefreshLegend, both under _rowHandleToUpdateLock. Being a set, repeated changes to one
        /// row queue only one repaint.
        /// </summary>
        private readonly HashSet<int> _rowHandleToUpdate = new HashSet<int>();
        private readonly XPaint _paint = new XPaint();
        /// <summary>
        /// Maps each cell font seen in RowCellStyle to a Regular-style copy made once and reused.
        /// The copies are created here and disposed in Dispose; the keys are appearance fonts and
        /// are left alone.
        /// </summary>
        private readonly Dictionary<Font, Font> _regularFonts = new Dictionary<Font, Font>();

        private Plot _plot;
        private readonly PlotLegendItemBindingList _items;
        private bool _isSeriesMoveByDragAndDropSupported;
        /// <summary>
        /// Set on a left-button press on a row while drag-and-drop is enabled. Non-null means a
        /// drag may start, and MouseMove clears it once DoDragDrop returns.
        /// </summary>
        private GridHitInfo _mouseDownHitInfo;
        /// <summary>
        /// True while MoveRow reapplies the Rank sort, so that OnGridViewMainEndSorting does not
        /// renumber ranks on top of the move.
        /// </summary>
        private bool _isMovingRow;
        /// <summary>
        /// Row handle whose top edge gets the drop line, or DataRowCount for a line under the last
        /// row; -1 means no line is drawn.
        /// </summary>
        private int _dropTargetRowHandle = -1;
        private readonly Pen _dragAndDropLineColor = new Pen(SystemColors.Highlight);

        #endregion

        #region constructors

        public PlotLegend()
        {
            // Must run first: it creates the grid, the columns and the colour editor that the next
            // lines use.
            InitializeComponent();
            // OnRepositoryItemColorPickEditOnEditValueChanged later reports each picked colour
            // back to CustomColorsManager.
            CustomColorsManager.RegisterForRecentColors(_repositoryItemColorPickEdit);
            _items = new PlotLegendItemBindingList();
            _gridControlLegend.DataSource = _items;
            // Replaces the designer width of 67 with the pixel width of the Quality caption in the
            // header font.
            _gridColumnQuality.Width = TextRenderer.MeasureText(_gridColumnQuality.Caption, _gridColumnQuality.AppearanceHeader.Font).Width;
        }

        #endregion

        #region events

        /// <summary>
        /// The dictionary maps a row's previous rank to its new rank. It is raised by MoveRow and
        /// by RefreshRanks when notification is on, and only when the map is not empty.
        /// </summary>
        public event ch.AlraBex.Lantaria.EventHandler<PlotLegend, ch.AlraBex.Lantaria.EventArgs<IDictionary<int, int>>> EndUpdateSeriesRanks;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the index of the row which is in the focus indicating a drop target.
        /// </summary>
        private int DropTargetRowHandle
        {
            get => _dropTargetRowHandle;
            set
            {
                _dropTargetRowHandle = value;
                // Invalidating makes OnGridControlLegendPaint draw the drop line at the new
                // position, or draw none when the value is -1.
                _gridViewMain.Invalidate();
            }
        }

        /// <summary>
        /// Gets all <see cref="PlotLegendItem"> contained in the grid.
        /// </summary>
        public IEnumerable<PlotLegendItem> PlotLegendItems
        {
            get
            {
                _itemsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
                try
                {
                    // ToArray copies the list under the reader lock, so callers can enumerate the
                    // result while items are added or removed.
                    return _items.ToArray();
                }
                finally
                {
                    _itemsReaderWriterLock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// Gets or sets the plot linked to the legend.
        /// </summary>
        public Plot Plot
        {
            get => _plot;
            set
            {
                lock (_lock)
                {
                    if (_plot != null)
                    {
                        // Unhooks the outgoing plot first, so that its events stop reaching this
                        // legend once it is replaced.
                        UnregisterPlotEvents();
                    }

                    _plot = value;

                    if (_plot != null)
                    {
                        RegisterPlotEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the grid layout.
        /// </summary>
        public string GridLayout
        {
            get
            {
                using (var stream = new MemoryStream())
                {
                    _gridControlLegend.MainView.SaveLayoutToStream(stream);
                    stream.Position = 0;
                    // SaveLayoutToStream leaves the position at the end, so the stream is rewound
                    // before the layout is read back as text.
                    return new StreamReader(stream).ReadToEnd();
                }
            }

            set
            {
                // A null or empty layout leaves the current layout unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    using (var stream = new MemoryStream())
                    using (var writer = new StreamWriter(stream))
                    {
                        writer.Write(value);
                        // Flush pushes the writer's buffered text into the stream, and the rewind
                        // lets RestoreLayoutFromStream read it from the start.
                        writer.Flush();
                        stream.Position = 0;

                        if (_gridControlLegend.MainView == null)
                        {
                            // Gives RestoreLayoutFromStream a view to restore into when the grid
                            // has none.
                            _gridControlLegend.MainView = new GridView(_gridControlLegend);
                        }

                        _gridControlLegend.MainView.RestoreLayoutFromStream(stream);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the list of series sorted in the order in which they appear in the legend.
        /// </summary>
        public IEnumerable<IDataSeries> SortedSeries
        {
            get
            {
                var series = new List<IDataSeries>();
                // Walks data rows by row handle, which is display order after sorting, and appends
                // each item's SeriesList in turn; rows that are not PlotLegendItem are skipped.
                for (int i = 0; i < _gridViewMain.DataRowCount; i++)
                {
                    if (_gridViewMain.GetRow(i) is PlotLegendItem row)
                    {
                        series.AddRange(row.SeriesList);
                    }
                }

                // Returns a read-only wrapper over a fresh list, so each call reflects the current
                // row order.
                return series.AsReadOnly();
            }
        }

        public GridColumn AttachCursorColumn => _gridColumnAttachCursor;
        public GridColumn MainCursorColumn => _gridColumnMainCursor;

        public GridColumn DeltaCursorColumn => _gridColumnDeltaCursor;

        /// <summary>
        /// These width properties read and write the column's Width directly, on whatever thread
        /// calls them.
        /// </summary>
        public int MainCursorColumnWidth
        {
            get => _gridColumnMainCursor.Width;
            set => _gridColumnMainCursor.Width = value;
        }

        public int DeltaCursorColumnWidth
        {
            get => _gridColumnDeltaCursor.Width;
            set => _gridColumnDeltaCursor.Width = value;
        }

        public int RotationSpeedColumnWidth
        {
            get => _gridColumnRotationSpeed.Width;
            set => _gridColumnRotationSpeed.Width = value;
        }

        public int StateColumnWidth
        {
            get => _gridColumnState.Width;
            set => _gridColumnState.Width = value;
        }

        public int CursorDiffBaseColumnWidth
        {
            get => _gridColumnCursorDiffBase.Width;
            set => _gridColumnCursorDiffBase.Width = value;
        }

        public int CursorDiffAmplitudeColumnWidth
        {
            get => _gridColumnCursorDiffAmplitude.Width;
            set => _gridColumnCursorDiffAmplitude.Width = value;
        }

        public int ProbeLocationColumnWidth
        {
            get => _gridColumnProbeLocation.Width;
            set => _gridColumnProbeLocation.Width = value;
        }

        public string NameColumnCaption
        {
            get => _gridColumnName.Caption;
            // Only this caption setter is marshalled to the UI thread.
            set => this.InvokeIfRequired(() => { _gridColumnName.Caption = value; });
        }

        public bool GridUpdateEnabled
        {
            // The binding list passes a new value on to every item it holds at that moment.
            get => _items.UpdateEnabled;
            set => _items.UpdateEnabled = value;
        }

        public bool IsSeriesMoveByDragAndDropSupported
        {
            get => _isSeriesMoveByDragAndDropSupported;
            set
            {
                // Returns early when the value is unchanged, so the drag-and-drop handlers are
                // never attached twice or detached when not attached.
                if (value == _isSeriesMoveByDragAndDropSupported)
                {
                    return;
                }

                _isSeriesMoveByDragAndDropSupported = value;
                if (IsSeriesMoveByDragAndDropSupported)
                {
                    RegisterDragAndDropEvents();
                }
                else
                {
                    UnregisterDragAndDropEvents();
                }
            }
        }

        /// <summary>
        /// The AbsIndex properties reorder columns inside the Columns collection; GetVisibleIndex
        /// and OrderColumns derive visible positions from that absolute order.
        /// </summary>
        public int ColorColumnAbsIndex { get => _gridColumnColor.AbsoluteIndex; set => _gridColumnColor.AbsoluteIndex = value; }
        public int CurveNameColumnAbsIndex { get => _gridColumnName.AbsoluteIndex; set => _gridColumnName.AbsoluteIndex = value; }
        public int VisibleColumnAbsIndex { get => _gridColumnVisible.AbsoluteIndex; set => _gridColumnVisible.AbsoluteIndex = value; }

        public int CursorAttachedColumnAbsIndex { get => _gridColumnAttachCursor.AbsoluteIndex; set => _gridColumnAttachCursor.AbsoluteIndex = value; }

        public int TimestampColumnAbsIndex { get => _gridColumnTimestamp.AbsoluteIndex; set => _gridColumnTimestamp.AbsoluteIndex = value; }

        public int QualityColumnAbsIndex { get => _gridColumnQuality.AbsoluteIndex; set => _gridColumnQuality.AbsoluteIndex = value; }
        public int StateColumnAbsIndex { get => _gridColumnState.AbsoluteIndex; set => _gridColumnState.AbsoluteIndex = value; }

        public int RotationSpeedColumnAbsIndex { get => _gridColumnRotationSpeed.AbsoluteIndex; set => _gridColumnRotationSpeed.AbsoluteIndex = value; }
        public int ProbeLocationColumnAbsIndex { get => _gridColumnProbeLocation.AbsoluteIndex; set => _gridColumnProbeLocation.AbsoluteIndex = value; }
        public int MainCursorColumnAbsIndex { get => _gridColumnMainCursor.AbsoluteIndex; set => _gridColumnMainCursor.AbsoluteIndex = value; }
        public int DeltaCursorColumnAbsIndex { get => _gridColumnDeltaCursor.AbsoluteIndex; set => _gridColumnDeltaCursor.AbsoluteIndex = value; }
        public int CursorDiffAmplitudeColumnAbsIndex { get => _gridColumnCursorDiffAmplitude.AbsoluteIndex; set => _gridColumnCursorDiffAmplitude.AbsoluteIndex = value; }
        public int CursorDiffBaseColumnAbsIndex { get => _gridColumnCursorDiffBase.AbsoluteIndex; set => _gridColumnCursorDiffBase.AbsoluteIndex = value; }
        /// <summary>
        /// These three return and set the column's absolute index, like the AbsIndex properties
        /// above, not an amplitude value.
        /// </summary>
        public int MinAmplitudeBetweenCursors { get => _gridMinimumAmplitudeBetweenCursors.AbsoluteIndex; set => _gridMinimumAmplitudeBetweenCursors.AbsoluteIndex = value; }
        public int MaxAmplitudeBetweenCursors { get => _gridMaximumAmplitudeBetweenCursors.AbsoluteIndex; set => _gridMaximumAmplitudeBetweenCursors.AbsoluteIndex = value; }
        public int AverageAmplitudeBetweenCursors { get => _gridAverageAmplitudeBetweenCursors.AbsoluteIndex; set => _gridAverageAmplitudeBetweenCursors.AbsoluteIndex = value; }

        public int RankColumnAbsIndex { get => _gridColumnRank.AbsoluteIndex; set => _gridColumnRank.AbsoluteIndex = value; }

        public int ItemCountColumnAbsIndex { get => _gridColumnItemCount.AbsoluteIndex; set => _gridColumnItemCount.AbsoluteIndex = value; }

        /// <summary>
        /// Read-only twin of CursorAttachedColumnAbsIndex; the tooltip handler compares against it
        /// to recognise the attach-cursor column.
        /// </summary>
        public int AttachCursorColumnAbsIndex => _gridColumnAttachCursor.AbsoluteIndex;

        #endregion

        #region methods

        /// <summary>
        /// Refreshes the legend with values of plot.
        /// </summary>
        public void RefreshLegend()
        {
            try
            {
                // Returns unless there is a plot whose model is Active. Queued row handles are not
                // drained in that case, so they are repainted on a later call.
                if (Plot?.PlotViewModel.PlotModel.Active != true)
                {
                    return;
                }

                int[] rowsToUpdate;
                lock (_rowHandleToUpdateLock)
                {
                    // The set is copied and emptied in one locked step; changes queued after this
                    // point wait for the next call.
                    rowsToUpdate = _rowHandleToUpdate.Distinct().ToArray();
                    _rowHandleToUpdate.Clear();
                }

                if (rowsToUpdate.Any())
                {
                    // Values are recomputed for every item, not only the queued ones, and on the
                    // calling thread; only the queued rows are repainted afterwards.
                    foreach (var plotLegendItem in PlotLegendItems)
                    {
                        plotLegendItem.RefreshValues();
                    }

                    this.InvokeIfRequired(() =>
                    {
                        foreach (var handle in rowsToUpdate)
                        {
                            // Runs on the UI thread through InvokeIfRequired, since grid rows have
                            // to be refreshed there.
                            _gridViewMain.RefreshRow(handle);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so a refresh that fails does not reach the
                // caller.
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Adds specified <see cref="PlotLegendItem"/>'s to the grid.
        /// </summary>
        /// <param name="plotLegendItems">The items.</param>
        public void AddPlotLegendItems(IEnumerable<PlotLegendItem> plotLegendItems)
        {
            // The whole add runs on the UI thread, because it adds grid columns and changes the
            // grid's data source.
            this.InvokeIfRequired(() =>
            {
                _itemsReaderWriterLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    foreach (var plotLegendItem in plotLegendItems)
                    {
                        // Dynamic column infos are compared against those of items already in the
                        // list, and this query is evaluated again for each new item, so infos of
                        // items added earlier in the same batch count too. Example: if the list
                        // already supplies column X and a new item declares X and Y, only Y gets a
                        // column.
                        var currentColumnInfos = _items.SelectMany(i => i.GetDynamicColumnsInfo());
                        var newColumnInfos = plotLegendItem.GetDynamicColumnsInfo().Where(columnInfo => !currentColumnInfos.Contains(columnInfo));
                        foreach (var info in newColumnInfos)
                        {
                            // The new column is unbound; OnGridViewMainCustomUnboundColumnData
                            // fills its cells by asking each item for the value under the column's
                            // Name.
                            AddColumn(info.Caption, info.Name, info.Type, info.Visible, out _, info.Width);
                        }

                        // Add raises ListChanged, and the binding list then sorts itself by Rank.
                        _items.Add(plotLegendItem);
                        // Subscriptions made here are undone in RemovePlotLegendItem before the
                        // item leaves the list.
                        RegisterPlotLegendItemEvents(plotLegendItem);
                    }
                }
                finally
                {
                    _itemsReaderWriterLock.ReleaseWriterLock();
                }

                // Both calls dereference _plot, so Plot must be set before items are added. They
                // run after the writer lock is released.
                UpdateCursorColumns();
                UpdateCommonName();
                // Clears all view sorting, including the designer's Rank sort, so rows appear in
                // binding-list order, which the list itself keeps sorted by Rank.
                _gridViewMain.ClearSorting();

                // New items compute their values only after their columns exist and the lock is
                // released.
                plotLegendItems.ForEach(i => { i.RefreshValues(); });
            });
        }

        /// <summary>
        /// Removes specified <see cref="PlotLegendItem"/>'s from the grid.
        /// </summary>
        /// <param name="plotLegendItems">The items.</param>
        public void RemovePlotLegendItems(IEnumerable<PlotLegendItem> plotLegendItems)
        {
            this.InvokeIfRequired(() =>
            {
                _itemsReaderWriterLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    foreach (var plotLegendItem in plotLegendItems)
                    {
                        // RemovePlotLegendItem also drops dynamic columns that no remaining item
                        // declares and disposes the item. Ranks are not renumbered on this path.
                        RemovePlotLegendItem(plotLegendItem);
                    }
                }
                finally
                {
                    _itemsReaderWriterLock.ReleaseWriterLock();
                }
            });
        }

        /// <summary>
        /// Clears all <see cref="PlotLegendItem"/>'s from the grid.
        /// </summary>
        public void ClearPlotLegendItems()
        {
            this.InvokeIfRequired(() =>
            {
                _itemsReaderWriterLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    // Works on a copy because RemovePlotLegendItem changes _items during the loop.
                    foreach (var item in _items.ToArray())
                    {
                        RemovePlotLegendItem(item);
                    }

                    // If the grid has no rows left, RefreshRanks returns an empty map at once and
                    // raises nothing.
                    RefreshRanks();
                }
                finally
                {
                    _itemsReaderWriterLock.ReleaseWriterLock();
                }
            });
        }

        /// <summary>
        /// Adds a new column
        /// </summary>
        /// <param name="caption">Column caption</param>
        /// <param name="columnName">Column name</param>
        /// <param name="columnDataType">Type of the column</param>
        /// <param name="visible">Indicate if the column is visible or not</param>
        /// <param name="addedGridColumn">The grid column that has been added</param>
        public void AddColumn(
            string caption,
            string columnName,
            UnboundColumnType columnDataType,
            bool visible,
            out GridColumn addedGridColumn,
            int? width = null)
        {
            // Columns.Add creates the column and appends it at the end of the absolute order.
            var gridColumn = _gridViewMain.Columns.Add();

            gridColumn.Caption = caption;
            gridColumn.Name = columnName;
            // Dynamic columns are display-only: they can't be edited or focused.
            gridColumn.OptionsColumn.AllowEdit = false;
            gridColumn.OptionsColumn.AllowFocus = false;
            gridColumn.Visible = visible;
            gridColumn.UnboundType = columnDataType;

            gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;

            // Without a width, the grid's default width for a new column is kept.
            if (width != null)
            {
                gridColumn.Width = (int)width;
            }

            addedGridColumn = gridColumn;
        }

        /// <summary>
        /// Removes the column.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        public void RemoveColumn(string columnName) { RemoveColumn(GetColumn(columnName)); }

        /// <summary>
        /// Removes the column.
        /// </summary>
        /// <param name="column">the column.</param>
        public void RemoveColumn(GridColumn column)
        {
            if (column != null)
            {
                _gridViewMain.Columns.Remove(column);
            }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <returns>The image representing this PlotLegend</returns>
        public Image GetImage(int width)
        {
            // Export grid to Image
            var gridControlReport = new GridControlReport(_gridControlLegend)
            {
                Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0),
                PaperKind = DXPaperKind.Custom,
                Dpi = 100,
                PageWidth = (int)(width / 0.96),
            };

            // The report built above has zero margins and custom paper at 100 dpi, and its page
            // width is the pixel width divided by 0.96; a width of 960 gives 1000.
            var gridControlLegendImage = gridControlReport;
            var commonPathImage = new Bitmap(width, m_labelControlCommonPath.Height);
            // The header label is rendered into a bitmap of the requested width and the label's
            // own height.
            m_labelControlCommonPath.DrawToBitmap(commonPathImage, new Rectangle(0, 0, width, m_labelControlCommonPath.Height));

            if (_gridColumnVisible != null)
            {
                // The visible-flag column is widened to its MaxWidth while exporting and set to
                // its MinWidth afterwards.
                _gridColumnVisible.Width = _gridColumnVisible.MaxWidth;
            }

            Image legendImage;
            using (Stream streamImage = new MemoryStream())
            {
                gridControlLegendImage.ExportToImage(streamImage, new ImageExportOptions(ImageFormat.MemoryBmp));
                // Image.FromStream needs its stream for as long as the image is used, so a Bitmap
                // copy is taken inside the using block before the stream is disposed.
                using (Image streamedImage = Image.FromStream(streamImage))
                {
                    legendImage = new Bitmap(streamedImage);
                }
            }

            if (_gridColumnVisible != null)
            {
                _gridColumnVisible.Width = _gridColumnVisible.MinWidth;
            }

            // Stacks the header, a 3-pixel gap and the grid image; a 35-pixel header and a
            // 200-pixel grid give a height of 238.
            int totalHeight = commonPathImage.Height + 3 + legendImage.Height;

            // Concatenate images to build one image
            var image = new Bitmap(width, totalHeight);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                // Filling with the header panel's colour also fills the 3-pixel gap.
                graphics.FillRectangle(new SolidBrush(m_panelControlHeader.BackColor), new Rectangle(0, 0, width, totalHeight));

                int xPosition = 0;
                graphics.DrawImage(commonPathImage, new Point(xPosition, xPosition));
                // Despite its name, xPosition holds the vertical offset: the header goes at (0,0)
                // and the grid just below the gap.
                xPosition = commonPathImage.Height + 3;
                graphics.DrawImage(legendImage, new Point(0, xPosition));
            }

            // The caller receives a new bitmap and is responsible for disposing it.
            return image;
        }

        /// <summary>
        /// Gets the column from its name.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>
        /// The column
        /// </returns>
        public GridColumn GetColumn(string columnName)
        {
            // A null or empty name returns null without searching the columns.
            if (string.IsNullOrEmpty(columnName))
            {
                return null;
            }

            // Gives null when there is no view or no column with that Name.
            return _gridViewMain?.Columns.ColumnByName(columnName);
        }

        public void SetVisibleIndex(GridColumn gridColumn)
        {
            // Hidden columns are left as they are; visible ones are placed right after their
            // nearest visible predecessor in absolute order.
            if (gridColumn != null && gridColumn.Visible)
            {
                gridColumn.VisibleIndex = GetVisibleIndex(gridColumn);
            }
        }

        /// <summary>
        /// Closes the customization form of the grid.
        /// </summary>
        public void CloseCustomizationForm() { _gridViewMain?.CustomizationForm?.Close(); }
        #endregion

        #region overrides

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:DevExpress.XtraEditors.XtraUserControl" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Cleanup is wrapped so that a failure is logged and base.Dispose still runs. Items
            // are cleared and disposed whatever the disposing flag is.
            try
            {
                ClearPlotLegendItems();
                if (_plot != null)
                {
                    UnregisterPlotEvents();
                }

                // Removing handlers that were never added does nothing, so this is fine even if
                // drag-and-drop was never enabled.
                UnregisterDragAndDropEvents();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Error sur la méthode PlotLegend.Dispose()");
            }

            if (disposing)
            {
                components?.Dispose();
                // Only the Regular copies are disposed, since they are the fonts this control
                // created.
                foreach (Font regularFont in _regularFonts.Values)
                {
                    regularFont.Dispose();
                }

                _regularFonts.Clear();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region private and protected methods

        /// <summary>
        /// Sets the background color of the cell for the specified alarm level.
        /// </summary>
        /// <param name="appearanceObject">The appearance object.</param>
        /// <param name="severityLevel">The alarm level.</param>
        /// <param name="isRowSelected">True if the containing row is selected.</param>
        private static void SetLegendItemBackgroundColor(AppearanceObject appearanceObject, SeverityLevel severityLevel, bool isRowSelected)
        {
            if (appearanceObject != null)
            {
                // Uses the severity's light colour, darkened with factor 0.8 on selected rows so
                // that the severity colour stays distinct from the plain selection.
                Color color = severityLevel.GetLightColor();
                // Darken the color if the row is selected
                appearanceObject.BackColor = isRowSelected ? color.GetDarkerColor(0.8f) : color;
            }
        }

        /// <summary>
        /// Sets the background color of the cell for the specified alarm level.
        /// </summary>
        /// <param name="appearanceObject">The appearance object.</param>
        /// <param name="gridColumn">The grid column.</param>
        /// <param name="rowHandle">The row handle.</param>
        private void SetCellBackgroundColor(AppearanceObject appearanceObject, GridColumn gridColumn, int rowHandle)
        {
            // Colouring applies only when the view model allows severity, the model implements
            // IAlarmLimitsPlotModel and shows its limits, and the view info is a GridViewInfo.
            if (_plot.PlotViewModel.AllowSeverityLevel &&
                _plot.PlotViewModel.PlotModel is IAlarmLimitsPlotModel plotModel &&
                plotModel.ShowAlarmLimits &&
                _gridViewMain.GetViewInfo() is GridViewInfo gridViewInfo && 
                appearanceObject != null)
            {
                PlotLegendItem legendItem = null;
                // The row handle is mapped to a data source index; an index out of range, such as
                // -1 for a non-data row, leaves the item null and the cell untouched.
                int sourceRowIndex = _gridViewMain.GetDataSourceRowIndex(rowHandle);
                if (_items.Count > sourceRowIndex && sourceRowIndex >= 0)
                {
                    legendItem = _items[sourceRowIndex];
                }

                if (legendItem != null)
                {
                    GridColumn mainColumn = legendItem.MainSeverityLevelColumn;
                    GridColumn minorColumn = legendItem.MinorSeverityLevelColumn;
                    // Check if the row is selected
                    bool isRowSelected = _gridViewMain.IsRowSelected(rowHandle);

                    // Only the item's main and minor severity columns are coloured, and only while
                    // the item is visible; other cells keep the appearance set in RowCellStyle.
                    if (mainColumn != null &&
                        gridColumn == mainColumn &&
                        legendItem.Visible)
                    {
                        SetLegendItemBackgroundColor(appearanceObject, legendItem.MainSeverityLevel, isRowSelected);
                    }

                    if (minorColumn != null &&
                        gridColumn == minorColumn &&
                        legendItem.Visible)
                    {
                        SetLegendItemBackgroundColor(appearanceObject, legendItem.MinorSeverityLevel, isRowSelected);
                    }
                }
            }
        }

        /// <summary>
        /// Scans absolute indexes backwards from the column to the first visible one and returns
        /// its VisibleIndex plus one. With no visible predecessor it returns 0, and for null it
        /// returns -1. Example: Color (visible index 0), then a hidden Name, then the target: the
        /// scan skips Name and returns 1.
        /// </summary>
        private int GetVisibleIndex(GridColumn gridColumn)
        {
            int visibleIndex = -1;
            if (gridColumn != null)
            {
                visibleIndex = 0;
                for (int i = gridColumn.AbsoluteIndex - 1; i >= 0; i--)
                {
                    GridColumn cmpColumn = _gridViewMain.Columns[i];
                    if (cmpColumn.Visible)
                    {
                        visibleIndex = cmpColumn.VisibleIndex + 1;
                        break;
                    }
                }
            }

            return visibleIndex;
        }

        private void MoveRow(int sourceRowIndex, int targetRowIndex)
        {
            // Row handles are used as ranks here, so the rows must be sorted by Rank with ranks
            // numbered 0..n-1, as RefreshRanks leaves them.
            _isMovingRow = true;

            if (sourceRowIndex == targetRowIndex || sourceRowIndex == targetRowIndex + 1)
            {
                return; // The item is already at this position
            }

            PlotLegendItem movedPlotLegendItem = (PlotLegendItem)_gridViewMain.GetRow(sourceRowIndex);

            // The moved item always lands just below the target row. Moving down from 1 to target
            // 3 gives rank 3; moving up from 4 to target 1 gives rank 2.
            int moveLegendItemNewRank = sourceRowIndex < targetRowIndex ? targetRowIndex : targetRowIndex + 1;
            // One more than the largest visible rank among items ranked before the new slot. With
            // five visible items whose visible ranks equal their ranks, a move down from 1 to 3
            // gives 3.
            int moveLegendItemNewVisibleRank = _items.Where(i => i.Rank < moveLegendItemNewRank).Select(i => i.VisibleRank).Max() + 1;

            // Refresh legend series ranks
            int refreshStartIndex = Math.Min(sourceRowIndex, targetRowIndex) + 1;
            // Ranks restart at the source's rank when moving down, which pulls the rows in between
            // up by one, and at target plus two when moving up, which pushes them down. Down 1→3
            // starts at 1; up 4→1 starts at 3.
            int firstRank = sourceRowIndex < targetRowIndex ? refreshStartIndex - 1 : refreshStartIndex + 1;
            IEnumerable<int> ranks = _items.Where(i => i.Rank < firstRank).Select(i => i.VisibleRank);
            // Visible ranks continue after the highest visible rank before firstRank, or start at
            // 0 when no item ranks before it.
            int firstVisibleRank = ranks.Any() ? ranks.Max() + 1 : 0;

            // skipRank keeps the new slot free for the moved item; a drop on the last row needs no
            // gap.
            int skipRank = targetRowIndex == _items.Count - 1 ? int.MinValue : moveLegendItemNewRank;
            // Visible rank for the first row below the old source position, used when moving up to
            // restore those rows.
            int visibleRankAfterSource = _items.Where(i => i.Rank <= sourceRowIndex).Select(i => i.VisibleRank).Max() + 1;
            // Trace for A..E ranked 0..4 moving B from 1 to 3: rows C, D, E get ranks 1, 2, then 3
            // is skipped so E keeps 4, which gives the map {2→1, 3→2}. Moving E from 4 to 1: C, D,
            // E get 3, 4, 5, which gives {2→3, 3→4, 4→5}.
            IDictionary<int, int> modifiedRanks = RefreshRanks(false, refreshStartIndex, firstRank, firstVisibleRank, skipRank);
            if (sourceRowIndex > targetRowIndex)
            {
                // Moving up, rows below the moved item's old position are set back to their
                // previous ranks, and their entries drop out of the map.
                foreach (int restoredRank in RefreshRanks(false, sourceRowIndex + 1, sourceRowIndex + 1, visibleRankAfterSource).Values)
                {
                    // The returned values equal the original ranks of those rows, which are the
                    // keys of their entries. With a sixth row F at rank 5 and a move up from 4, F
                    // first becomes 6 and is then restored to 5, so key 5 is dropped.
                    modifiedRanks.Remove(restoredRank);
                }
            }

            // Set move legend item ranks
            movedPlotLegendItem.Rank = moveLegendItemNewRank;
            movedPlotLegendItem.VisibleRank = moveLegendItemNewVisibleRank;
            if (modifiedRanks.ContainsKey(sourceRowIndex))
            {
                // The source's own entry, if RefreshRanks recorded one, is overwritten. In the
                // move-up trace {4→5} becomes {4→2}, giving A,B,E,C,D ranked 0..4.
                modifiedRanks[sourceRowIndex] = moveLegendItemNewRank;
            }
            else
            {
                modifiedRanks.Add(sourceRowIndex, moveLegendItemNewRank);
            }

            _gridViewMain.SortInfo.ClearSorting();
            // The Rank sort is reapplied while _isMovingRow is still true, so
            // OnGridViewMainEndSorting skips renumbering.
            _gridViewMain.SortInfo.Add(_gridColumnRank, ColumnSortOrder.Ascending);

            _isMovingRow = false;

            if (modifiedRanks.Any())
            {
                NotifyEndUpdateSeriesRanks(modifiedRanks);
            }
        }

        /// <summary>
        /// Walks grid rows in display order from refreshStartIndex, giving consecutive ranks from
        /// firstRank. Visible rows get consecutive visible ranks from firstVisibleRank and hidden
        /// rows get -1. When the counter reaches skipRank, both counters step past it, leaving a
        /// gap. Example with defaults and rows visible, hidden, visible: ranks 0, 1, 2 and visible
        /// ranks 0, -1, 1.
        /// </summary>
        private IDictionary<int, int> RefreshRanks(bool notifyUpdateSeriesRanks = true, int refreshStartIndex = 0, int firstRank = 0, int firstVisibleRank = 0, int skipRank = int.MinValue)
        {
            if (_gridViewMain.RowCount == 0)
            {
                return new Dictionary<int, int>();
            }

            IDictionary<int, int> modifiedRanks = new Dictionary<int, int>(); // (previous rank, new rank)
            int rank = firstRank;
            int visibleRank = firstVisibleRank;
            for (int rowHandle = refreshStartIndex; rowHandle < _gridViewMain.RowCount; rowHandle++)
            {
                if (skipRank != int.MinValue && rank == skipRank)
                {
                    rank++;
                    visibleRank++;
                }

                PlotLegendItem legendItem = (PlotLegendItem)_gridViewMain.GetRow(rowHandle);
                int oldRank = legendItem.Rank;
                legendItem.Rank = rank++;
                legendItem.VisibleRank = legendItem.Visible ? visibleRank++ : -1;

                if (oldRank != legendItem.Rank)
                {
                    // Only rows whose rank actually changes are recorded, keyed by their old rank.
                    modifiedRanks.Add(oldRank, legendItem.Rank);
                }
            }

            // Callers such as MoveRow pass false, so that they can adjust the map before raising
            // the event themselves.
            if (notifyUpdateSeriesRanks && modifiedRanks.Any())
            {
                NotifyEndUpdateSeriesRanks(modifiedRanks);
            }

            return modifiedRanks;
        }

        /// <summary>
        /// Removes the plot legend item and events from grid.
        /// </summary>
        /// <param name="plotLegendItem">The plot legend item.</param>
        private void RemovePlotLegendItem(PlotLegendItem plotLegendItem)
        {
            // Unhooks before removing, so no later item event can queue a row handle or refresh a
            // row for an item that is gone.
            UnregisterPlotLegendItemEvents(plotLegendItem);
            _items.Remove(plotLegendItem);

            // The mirror image of the add path: remaining infos are gathered after the removal, so
            // only columns that this item alone declared are removed.
            var remainingDynamicColumnInfos = _items.SelectMany(i => i.GetDynamicColumnsInfo());
            var removedDynamicColumnInfos = plotLegendItem.GetDynamicColumnsInfo().Where(columnInfo => !remainingDynamicColumnInfos.Contains(columnInfo));
            foreach (var info in removedDynamicColumnInfos)
            {
                RemoveColumn(info.Name);
            }

            // The legend disposes items as it removes them, so a removed item must not be used
            // again.
            plotLegendItem.Dispose();
            _gridControlLegend.AllowDrop = false;
        }

        /// <summary>
        /// Updates the common name.
        /// </summary>
        private void UpdateCommonName()
        {
            // The header shows the Legend text alone when the common path is empty, and otherwise
            // Legend, the separator and the path. It dereferences _plot, which therefore has to be
            // set.
            this.InvokeIfRequired(() => m_labelControlCommonPath.Text = string.IsNullOrEmpty(_plot.PlotViewModel.HierarchicalNameManager.CommonPath)
                ? Resources.Legend
                : Resources.Legend + Resources.LegendSeparator + _plot.PlotViewModel.HierarchicalNameManager.CommonPath);
        }

        /// <summary>
        /// Updates the cursor columns.
        /// </summary>
        private void UpdateCursorColumns()
        {
            PlotModel plotModel = _plot.PlotViewModel.PlotModel;
            DataCursor.DataCursor dataCursor = plotModel.DataCursor;
            bool dataCursorModelDefined = dataCursor != null;
            // The delta columns depend on the model's DataCursor object being a DualDataCursor,
            // while the main and attach columns below depend on the model's own DataCursorType.
            bool dataCursorDeltaAvailable = dataCursorModelDefined && dataCursor.DataCursorType.Equals(DataCursorType.DualDataCursor);

            // The main cursor and attach-cursor columns are shown for every cursor type except
            // NoDataCursor.
            MainCursorColumn.Visible = !Equals(plotModel.DataCursorType, DataCursorType.NoDataCursor);
            AttachCursorColumn.Visible = !Equals(plotModel.DataCursorType, DataCursorType.NoDataCursor);
            SetVisibleIndex(MainCursorColumn);

            // For models other than spectrum, waveform and orbit, rotation speed is shown exactly
            // when a DataCursor exists.
            bool shouldBeVisible = plotModel is not (SpectrumPlotModel or WaveformPlotModel or OrbitPlotModel);
            if (shouldBeVisible)
            {
                _gridColumnRotationSpeed.Visible = dataCursorModelDefined;
                SetVisibleIndex(_gridColumnRotationSpeed);
            }

            // Any cursor type other than NoDataCursor then forces rotation speed on. For a
            // spectrum, waveform or orbit model with NoDataCursor neither branch runs, so the
            // column keeps its previous visibility.
            if (!Equals(plotModel.DataCursorType, DataCursorType.NoDataCursor))
            {
                _gridColumnRotationSpeed.Visible = true;
                SetVisibleIndex(_gridColumnRotationSpeed);
            }

            // AllowShowHide follows visibility, so users cannot show the delta and difference
            // columns unless a dual cursor is available.
            DeltaCursorColumn.Visible = dataCursorDeltaAvailable;
            SetVisibleIndex(DeltaCursorColumn);
            DeltaCursorColumn.OptionsColumn.AllowShowHide = dataCursorDeltaAvailable;

            _gridColumnCursorDiffAmplitude.Visible = dataCursorDeltaAvailable;
            SetVisibleIndex(_gridColumnCursorDiffAmplitude);
            _gridColumnCursorDiffAmplitude.OptionsColumn.AllowShowHide = dataCursorDeltaAvailable;
            _gridColumnCursorDiffBase.Visible = dataCursorDeltaAvailable;
            SetVisibleIndex(_gridColumnCursorDiffBase);
            _gridColumnCursorDiffBase.OptionsColumn.AllowShowHide = dataCursorDeltaAvailable;
            // Captions depend on the model: amplitude and phase for Circular2D, amplitude and
            // angle for orbit, and Y and X differences for every other model.
            if (plotModel is Circular2DPlotModel)
            {
                _gridColumnCursorDiffAmplitude.Caption = Resources.LegendColumnCaptionAmplDiff;
                _gridColumnCursorDiffBase.Caption = Resources.LegendColumnCaptionPhaseDiff;
            }
            else if (plotModel is OrbitPlotModel)
            {
                _gridColumnCursorDiffAmplitude.Caption = Resources.LegendColumnCaptionAmplDiff;
                _gridColumnCursorDiffBase.Caption = Resources.LegendColumnCaptionAngleDiff;
            }
            else
            {
                _gridColumnCursorDiffAmplitude.Caption = Resources.LegendColumnCaptionYDiff;
                _gridColumnCursorDiffBase.Caption = Resources.LegendColumnCaptionXDiff;
            }

            _gridMinimumAmplitudeBetweenCursors.Visible = dataCursorDeltaAvailable;
            SetVisibleIndex(_gridMinimumAmplitudeBetweenCursors);
            _gridMaximumAmplitudeBetweenCursors.Visible = dataCursorDeltaAvailable;
            SetVisibleIndex(_gridMaximumAmplitudeBetweenCursors);
            _gridAverageAmplitudeBetweenCursors.Visible = dataCursorDeltaAvailable;
            SetVisibleIndex(_gridAverageAmplitudeBetweenCursors);
        }

        #region ordering
        /// <summary>
        /// Columns are visited in ascending absolute order, so each one is placed after a
        /// predecessor that has already been placed. The batch update lets the grid redraw once.
        /// </summary>
        public void OrderColumns()
        {
            _gridControlLegend.BeginUpdate();
            for (var i = 0; i < _gridViewMain.Columns.Count; i++)
            {
                var column = _gridViewMain.Columns[i];
                if (column != null && column.Visible)
                {
                    column.VisibleIndex = GetVisibleIndex(column);
                }
            }
            _gridControlLegend.EndUpdate();
        }

        #endregion

        #region register/unregister handlers

        private void RegisterPlotEvents()
        {
            var plotModel = _plot.PlotViewModel.PlotModel;
            plotModel.DataCursorTypeChanged += OnModelDataCursorTypeChanged;
            // The errors handler is attached only if an ErrorManager exists when the plot is set.
            if (plotModel.ErrorManager != null)
            {
                plotModel.ErrorManager.PlotErrorsChanged += OnPlotModelErrorManagerPlotErrorsChanged;
            }

            // Path changes update the header text and make every item raise PropertyChanged.
            _plot.PlotViewModel.HierarchicalNameManager.PathsChanged += OnHierarchicalNameManagerPathsChanged;
        }

        private void UnregisterPlotEvents()
        {
            var plotModel = _plot.PlotViewModel.PlotModel;
            plotModel.DataCursorTypeChanged -= OnModelDataCursorTypeChanged;
            if (plotModel.ErrorManager != null)
            {
                plotModel.ErrorManager.PlotErrorsChanged -= OnPlotModelErrorManagerPlotErrorsChanged;
            }

            _plot.PlotViewModel.HierarchicalNameManager.PathsChanged -= OnHierarchicalNameManagerPathsChanged;
        }

        private void RegisterPlotLegendItemEvents(PlotLegendItem plotLegendItem)
        {
            // These three subscriptions must stay in step with UnregisterPlotLegendItemEvents.
            plotLegendItem.PropertyChanged += OnPlotLegendItemItemPropertyChanged;
            plotLegendItem.SelectedStateChanged += OnPlotLegendItemSelectedStateChanged;
            plotLegendItem.DataCursorAttachedChanged += OnPlotLegendItemDataCursorAttachedChanged;
        }

        private void UnregisterPlotLegendItemEvents(PlotLegendItem plotLegendItem)
        {
            plotLegendItem.PropertyChanged -= OnPlotLegendItemItemPropertyChanged;
            plotLegendItem.SelectedStateChanged -= OnPlotLegendItemSelectedStateChanged;
            plotLegendItem.DataCursorAttachedChanged -= OnPlotLegendItemDataCursorAttachedChanged;
        }

        /// <summary>
        /// These handlers are attached only while IsSeriesMoveByDragAndDropSupported is true.
        /// MouseDown is always attached and checks the flag itself, and EndSorting renumbers ranks
        /// only while this is active.
        /// </summary>
        private void RegisterDragAndDropEvents()
        {
            _gridViewMain.MouseMove += OnGridViewMainMouseMove;
            _gridControlLegend.DragDrop += OnGridControlLegendDragDrop;
            _gridControlLegend.DragOver += OnGridControlLegendDragOver;
            _gridControlLegend.DragLeave += OnGridControlLegendDragLeave;
            _gridControlLegend.Paint += OnGridControlLegendPaint;
            _gridViewMain.EndSorting += OnGridViewMainEndSorting;
        }

        private void UnregisterDragAndDropEvents()
        {
            _gridViewMain.MouseMove -= OnGridViewMainMouseMove;
            _gridControlLegend.DragDrop -= OnGridControlLegendDragDrop;
            _gridControlLegend.DragOver -= OnGridControlLegendDragOver;
            _gridControlLegend.DragLeave -= OnGridControlLegendDragLeave;
            _gridControlLegend.Paint -= OnGridControlLegendPaint;
            _gridViewMain.EndSorting -= OnGridViewMainEndSorting;
        }
        #endregion

        #region gui handlers

        #region event handlers
        /// <summary>
        /// Column visibility must change on the UI thread, so the update is marshalled there.
        /// </summary>
        private void OnModelDataCursorTypeChanged(PlotModel sender, EventArgs args) { this.InvokeIfRequired(UpdateCursorColumns); }

        /// <summary>
        /// Called when style is set on each displayed cell (called for each displayed cell).
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RowCellStyleEventArgs" /> instance containing the event data.</param>
        private void OnGridViewMainRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (_gridViewMain.GetRow(e.RowHandle) is PlotLegendItem legendItem)
            {
                // The name column always uses black text, as does every cell of an item with an
                // attached data cursor; other cells use the grey default.
                e.Appearance.ForeColor = e.Column.Equals(_gridColumnName) || legendItem.DataCursorAttached
                    ? Color.Black
                    : _defaultLegendItemForeColor;

                Font cellFont = e.Appearance.GetFont();
                // Each distinct appearance font is converted once and then reused from the cache,
                // instead of creating a Font on every cell paint.
                if (!_regularFonts.TryGetValue(cellFont, out Font regularFont))
                {
                    regularFont = new Font(cellFont, FontStyle.Regular);
                    _regularFonts.Add(cellFont, regularFont);
                }

                e.Appearance.Font = regularFont;
                // Severity colouring runs last, so it can override the background of the severity
                // columns.
                SetCellBackgroundColor(e.Appearance, e.Column, e.RowHandle);
            }
        }

        /// <summary>
        /// Called before editor item is displayed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void OnGridViewMainShowingEditor(object sender, CancelEventArgs e)
        {
            // Items with errors cannot have their visible flag edited;
            // OnGridViewMainCustomDrawCell draws that checkbox as disabled.
            if (_gridViewMain.GetRow(_gridViewMain.FocusedRowHandle) is PlotLegendItem curItem &&
                _gridViewMain.FocusedColumn == _gridColumnVisible &&
                curItem.HasError)
            {
                e.Cancel = true;
            }
        }

        private void OnGridViewMainCustomDrawCell(object sender, RowCellCustomDrawEventArgs args)
        {
            PlotLegendItem curItem = null;

            try
            {
                _itemsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
                // The lock is held only for the lookup; drawing happens after it has been
                // released.
                int sourceRowIndex = _gridViewMain.GetDataSourceRowIndex(args.RowHandle);
                if (_items.Count > sourceRowIndex && sourceRowIndex >= 0)
                {
                    curItem = _items[sourceRowIndex];
                }
            }
            finally
            {
                _itemsReaderWriterLock.ReleaseReaderLock();
            }

            if (curItem != null)
            {
                GridCellInfo gridCellInfo = (GridCellInfo)args.Cell;
                GridColumn gridColumn = args.Column;
                if (gridColumn == _gridColumnVisible)
                {
                    if (curItem.HasError)
                    {
                        if (_gridViewMain.GetViewInfo() is GridViewInfo viewInfo && gridCellInfo != null)
                        {
                            using (var gridEditorContainerHelper = new GridEditorContainerHelper(_gridControlLegend))
                            {
                                if (gridCellInfo.ViewInfo is CheckEditViewInfo checkEditViewInfo)
                                {
                                    // The editor's view info is set to Disabled and drawn with the
                                    // disabled appearance; Handled then stops the grid from
                                    // drawing the cell again.
                                    checkEditViewInfo.CheckInfo.State = ObjectState.Disabled;
                                    gridEditorContainerHelper.DrawCellEdit(new GridViewDrawArgs(args.Cache, viewInfo, args.Bounds),
                                                                           gridColumn.RealColumnEdit,
                                                                           checkEditViewInfo,
                                                                           checkEditViewInfo.AppearanceDisabled,
                                                                           gridCellInfo.CellValueRect.Location);
                                    args.Handled = true;
                                }
                            }
                        }
                    }
                }
                else if (gridColumn == _gridColumnState)
                {
                    MultiColorDrawStringParams drawParams = new MultiColorDrawStringParams(args.Appearance);
                    drawParams.Appearance.Assign(args.Appearance);
                    // The background is filled first, because Handled stops the default drawing
                    // that would otherwise paint it.
                    args.Appearance.FillRectangle(args.Cache, args.Bounds);

                    drawParams.Bounds = args.Bounds;
                    // The item supplies both the text and the character ranges, each with its own
                    // format, for MultiColorDrawString.
                    curItem.GetStateTextAndFormat(args.Appearance, out string text, out List<CharacterRangeWithFormat> ranges);
                    drawParams.Ranges = ranges.ToArray();
                    drawParams.Text = text;

                    _paint.MultiColorDrawString(args.Cache, drawParams);
                    args.Handled = true;
                }
            }
        }

        private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridHitInfo hitInfo = _gridViewMain.CalcHitInfo(e.ControlMousePosition);

            // Only row cells get tooltips; headers and empty space yield none.
            if (hitInfo.InRowCell)
            {
                PlotLegendItem curItem;
                try
                {
                    _itemsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
                    curItem = _items[_gridViewMain.GetDataSourceRowIndex(hitInfo.RowHandle)];
                }
                finally
                {
                    _itemsReaderWriterLock.ReleaseReaderLock();
                }

                StringBuilder sb = new StringBuilder();
                // Errors take priority over the column-specific tooltips in every column of that
                // row.
                if (curItem.HasError)
                {
                    sb.Append(string.Join(Environment.NewLine, curItem.Errors));
                }
                else if (hitInfo.Column.AbsoluteIndex == QualityColumnAbsIndex)
                {
                    // Quality errors are joined one per line, without a trailing newline.
                    foreach (string error in curItem.QualityErrors)
                    {
                        if (sb.Length > 0)
                        {
                            sb.AppendLine();
                        }

                        sb.Append(error);
                    }
                }
                else if ((hitInfo.Column.AbsoluteIndex == ItemCountColumnAbsIndex) && !string.IsNullOrEmpty(curItem.ItemCountInformation))
                {
                    sb.AppendLine(curItem.ItemCountInformation);
                }
                else if (hitInfo.Column.AbsoluteIndex == AttachCursorColumnAbsIndex)
                {
                    sb.Append(Resources.LegendAttachCursorTooltip);
                }

                // With no text nothing is set, so no tooltip appears for that cell.
                if (sb.Length > 0)
                {
                    ToolTipControlInfo controlInfo = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, MethodInfo.GetCurrentMethod()),
                                                                            sb.ToString());
                    e.Info = controlInfo;
                }
            }
        }

        private void OnMainViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _itemsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
            // The handler is detached while it sets Selected on items, whose SelectedStateChanged
            // handler selects grid rows, and it is reattached in finally.
            _gridViewMain.SelectionChanged -= OnMainViewSelectionChanged;
            try
            {
                IEnumerable<PlotLegendItem> selectedItemsFromGrid = _gridViewMain.GetSelectedRows().Select(handle => _gridViewMain.GetRow(handle)).OfType<PlotLegendItem>();
                // Items not selected in the grid are set to unselected and selected ones to
                // selected, so the items mirror the grid's selection.
                _items.Except(selectedItemsFromGrid).ForEach(i => { i.Selected = false; });
                selectedItemsFromGrid.ForEach(i => { i.Selected = true; });

                UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                     MethodInfo.GetCurrentMethod().Name,
                                     string.Join(",", selectedItemsFromGrid.Select(i => i.Name)));
            }
            finally
            {
                _gridViewMain.SelectionChanged += OnMainViewSelectionChanged;
                _itemsReaderWriterLock.ReleaseReaderLock();
            }
        }

        #region PlotLegendItem handlers
        private void OnPlotLegendItemItemPropertyChanged(PlotLegendItem plotLegendItem, EventArgs e)
        {
            int rowHandle = -1;
            // The row handle is looked up on the UI thread and then queued; RefreshLegend repaints
            // it later.
            this.InvokeIfRequired(() => { rowHandle = _gridViewMain.GetRowHandle(_items.IndexOf(plotLegendItem)); });
            lock (_rowHandleToUpdateLock)
            {
                _rowHandleToUpdate.Add(rowHandle);
            }
        }

        private void OnPlotLegendItemSelectedStateChanged(PlotLegendItem plotLegendItem, EventArgs e)
        {
            int rowHandle;
            _itemsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                int index = _items.IndexOf(plotLegendItem);
                rowHandle = _gridViewMain.GetRowHandle(index);
            }
            finally
            {
                _itemsReaderWriterLock.ReleaseReaderLock();
            }

            // Mirrors the item's Selected flag onto its grid row, calling Select or Unselect only
            // when the row's state differs.
            if (plotLegendItem.Selected)
            {
                if (!_gridViewMain.IsRowSelected(rowHandle))
                {
                    // The gridrow should be selected
                    _gridViewMain.SelectRow(rowHandle);
                }
            }
            else if (_gridViewMain.IsRowSelected(rowHandle))
            {
                _gridViewMain.UnselectRow(rowHandle);
            }
        }

        private void OnPlotLegendItemDataCursorAttachedChanged(PlotLegendItem plotLegendItem, EventArgs args)
        {
            int index;
            _itemsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                index = _items.IndexOf(plotLegendItem);
            }
            finally
            {
                _itemsReaderWriterLock.ReleaseReaderLock();
            }

            // If the item is no longer in the list, nothing is refreshed.
            if (index != -1)
            {
                this.InvokeIfRequired(() => _gridViewMain.RefreshRow(_gridViewMain.GetRowHandle(index)));
            }
        }
        #endregion

        private void OnHierarchicalNameManagerPathsChanged(object sender, bool commonPathChanged)
        {
            // The commonPathChanged flag is ignored; the header is recomputed on every path
            // change.
            UpdateCommonName();
            PlotLegendItem[] items;
            _itemsReaderWriterLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                items = _items.ToArray();
            }
            finally
            {
                _itemsReaderWriterLock.ReleaseReaderLock();
            }

            // Items are notified from a snapshot after the reader lock has been released, so their
            // handlers do not run under it.
            foreach (var item in items)
            {
                item.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// PostEditor writes the checkbox value to the item as soon as it changes, rather than when
        /// the editor closes.
        /// </summary>
        private void OnVisibleCheckedChanged(object sender, EventArgs e) { _gridViewMain.PostEditor(); }

        private void OnAttachCursorCheckedChanged(object sender, EventArgs e) { _gridViewMain.PostEditor(); }

        /// <summary>
        /// Besides posting the value, the picked colour is reported to CustomColorsManager.
        /// </summary>
        private void OnRepositoryItemColorPickEditOnEditValueChanged(object sender, EventArgs e)
        {
            _gridViewMain.PostEditor();
            if (sender is ColorPickEdit colorEdit)
            {
                CustomColorsManager.NotifyNewRecentColor(colorEdit.Color);
            }
        }

        private void OnGridViewMainMouseDown(object sender, MouseEventArgs e)
        {
            // With Ctrl held, a click adds or removes the row from the selection instead of
            // replacing the selection.
            bool keepSelectionState = (ModifierKeys & Keys.Control) == Keys.Control;
            GridHitInfo hitInfo = _gridViewMain.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
            {
                //handle for DragAndDrop
                if (IsSeriesMoveByDragAndDropSupported &&
                    ModifierKeys == Keys.None && e.Button == MouseButtons.Left &&
                    hitInfo.InRow && hitInfo.RowHandle != GridControl.InvalidRowHandle)
                {
                    // A drag becomes possible only with drag-and-drop enabled, no modifier keys,
                    // the left button and a valid row.
                    _mouseDownHitInfo = hitInfo;
                    _gridControlLegend.AllowDrop = true;
                }

                //Special handling for checkbox
                if (hitInfo.Column.RealColumnEdit.GetType() != typeof(RepositoryItemCheckEdit))
                {
                    // Cells whose editor is not a plain checkbox are left to the grid's default
                    // click handling.
                    return;
                }

                _gridViewMain.FocusedRowHandle = hitInfo.RowHandle;
                _gridViewMain.FocusedColumn = hitInfo.Column;
                // Focusing the cell and opening its editor makes ActiveEditor available, which the
                // glyph bounds are read from.
                _gridViewMain.ShowEditor();

                // Everything below is handled here: Handled is set afterwards, so the grid does
                // not process the click again.
                if (_gridViewMain.ActiveEditor is CheckEdit checkEdit)
                {
                    Rectangle imageBounds = ((CheckEditViewInfo)checkEdit.GetViewInfo()).CheckInfo.GlyphRect;
                    GridCellInfo gridCell = ((GridViewInfo)_gridViewMain.GetViewInfo()).GetGridCellInfo(hitInfo);

                    // The glyph bounds are relative to the cell, so they are offset by the cell's
                    // position. A cell at (200,40) with a glyph at (15,4) sized 16×16 gives the
                    // rectangle (215,44,16,16).
                    Rectangle cellRectangle = new Rectangle(gridCell.Bounds.X + imageBounds.X, gridCell.Bounds.Y + imageBounds.Y, imageBounds.Width, imageBounds.Height);
                    PlotLegendItem curItem = _items[_gridViewMain.GetDataSourceRowIndex(hitInfo.RowHandle)];
                    if (cellRectangle.Contains(e.Location))
                    {
                        // toggle checkbox since its not already done by the default edit control.
                        if (gridCell.Column.FieldName != Resources.DataGridLegendColumnStateCheckboxIdentifier || checkEdit.Checked == false)
                        {
                            // In the column whose FieldName matches the state-checkbox identifier,
                            // a click only switches the box on and never off; other checkbox
                            // columns toggle both ways.
                            checkEdit.Checked = !checkEdit.Checked;
                            UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                                 MethodInfo.GetCurrentMethod().Name,
                                                 curItem.Name,
                                                 gridCell.Column.FieldName,
                                                 checkEdit.Checked);
                        }

                        _gridViewMain.CloseEditor();
                    }
                    else
                    {
                        // A click beside the glyph acts as row selection. On a selected row, Ctrl
                        // unselects it and a plain click keeps it while unselecting the rest. On
                        // an unselected row it is selected, and the others are cleared unless Ctrl
                        // is held.
                        _gridViewMain.CloseEditor();
                        if (_gridViewMain.IsRowSelected(hitInfo.RowHandle))
                        {
                            if (keepSelectionState)
                            {
                                UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                                     MethodInfo.GetCurrentMethod().Name,
                                                     curItem.Name);
                                _gridViewMain.UnselectRow(hitInfo.RowHandle);
                            }
                            else
                            {
                                string selectedItemNames = string.Join(", ",
                                                                       _gridViewMain.GetSelectedRows()
                                                                                    .Where(h => h != hitInfo.RowHandle)
                                                                                    .Select(h => _items[_gridViewMain.GetDataSourceRowIndex(h)])
                                                                                    .Where(pi => pi != null)
                                                                                    .Select(pi => pi.Name));

                                UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                                     MethodInfo.GetCurrentMethod().Name,
                                                     selectedItemNames);

                                foreach (int rowHandle in _gridViewMain.GetSelectedRows().Where(rowHandle => rowHandle != hitInfo.RowHandle))
                                {
                                    _gridViewMain.UnselectRow(rowHandle);
                                }
                            }
                        }
                        else
                        {
                            UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                                 MethodInfo.GetCurrentMethod().Name,
                                                 curItem.Name);
                            if (!keepSelectionState)
                            {
                                _gridViewMain.ClearSelection();
                            }

                            _gridViewMain.SelectRow(hitInfo.RowHandle);
                        }
                    }

                    ((DXMouseEventArgs)e).Handled = true;
                }
            }
            else
            {
                // A click outside any row cell, such as on a header or empty area, clears the
                // selection.
                UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                _gridViewMain.ClearSelection();
            }
        }

        /// <summary>
        /// Releasing the mouse turns dropping off, so a press that never became a drag does not
        /// leave the grid accepting drops.
        /// </summary>
        private void OnGridViewMainMouseUp(object sender, MouseEventArgs e) { _gridControlLegend.AllowDrop = false; }

        private void OnGridViewMainMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || _mouseDownHitInfo == null)
            {
                return;
            }

            Size dragSize = SystemInformation.DragSize;
            // The drag starts only once the pointer leaves a DragSize box centred on the press
            // point. A 4×4 size around (100,50) covers x 98–101 and y 48–51.
            Rectangle dragRect = new Rectangle(new System.Drawing.Point(_mouseDownHitInfo.HitPoint.X - dragSize.Width / 2, _mouseDownHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

            if (dragRect.Contains(new System.Drawing.Point(e.X, e.Y)))
            {
                return;
            }

            // DoDragDrop returns only when the drag ends; the hit info is then cleared so that
            // further moves do not start a new drag.
            _gridViewMain.GridControl.DoDragDrop(_mouseDownHitInfo, DragDropEffects.All);
            _mouseDownHitInfo = null;
        }

        private void OnGridViewMainPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only column header menus are filtered. Items tagged with a GridStringId are shown
            // for the listed commands and hidden otherwise; untagged items keep their visibility.
            if (e.MenuType == GridMenuType.Column)
            {
                UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                     nameof(PopupMenuShowingEventArgs));

                foreach (DXMenuItem item in e.Menu.Items)
                {
                    if (item.Tag is GridStringId gridStringId)
                    {
                        switch (gridStringId)
                        {
                            case GridStringId.MenuColumnSortAscending:
                            case GridStringId.MenuColumnSortDescending:
                            case GridStringId.MenuColumnUnGroup:
                            case GridStringId.MenuColumnFilter:
                            case GridStringId.MenuColumnBestFitAllColumns:
                            case GridStringId.MenuColumnGroupBox:
                            case GridStringId.MenuColumnClearSorting:
                                item.Visible = true;
                                break;
                            default:
                                item.Visible = false;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when [custom unbound column data].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CustomColumnDataEventArgs" /> instance containing the event data.</param>
        private void OnGridViewMainCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads are served; edits to unbound columns are ignored.
            if (e.IsGetData)
            {
                if (e.Row is PlotLegendItem legendItem)
                {
                    try
                    {
                        e.Value = legendItem.GetValueForColumn(e.Column.Name);
                    }
                    catch (Exception ex)
                    {
                        // A failing item is logged and its cell keeps the default value.
                        _logger.Error(ex, "Error in PlotLegend.OnGridViewMainCustomUnboundColumnData");
                    }
                }
                else
                {
                    _logger.Warning("Row in grid is of the wrong type. Expected PlotLegendItem but row is : {type}", e.Row?.GetType().ToString() ?? "null");
                }
            }
        }

        /// <summary>
        /// Called when [custom row cell edit]. The edit is disabled for items which don't have a valid state or that has at least a series with errors.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CustomRowCellEditEventArgs" /> instance containing the event data.</param>
        private void OnGridViewMainCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == Resources.CLDataGridLegendColumnStateCheckboxIdentifier)
            {
                PlotLegendItem legendItem = _gridViewMain.GetRow(e.RowHandle) as PlotLegendItem;
                if (legendItem != null && !legendItem.AllowEditVisibleState)
                {
                    // Replacing the editor with a plain RepositoryItem removes the checkbox for
                    // this one cell, so that item's visibility can't be changed there; other rows
                    // keep the checkbox.
                    e.RepositoryItem = new RepositoryItem();
                }
            }

            if (e.Column == _gridColumnColor)
            {
                PlotLegendItem legendItem = _gridViewMain.GetRow(e.RowHandle) as PlotLegendItem;
                if (legendItem != null && !legendItem.IsColorChangeSupported)
                {
                    // Likewise, items that don't support colour changes get no colour picker in
                    // their colour cell.
                    e.RepositoryItem = new RepositoryItem();
                }
            }
        }

        private void OnGridViewMainShowCustomizationForm(object sender, EventArgs e)
        {
            if (_gridViewMain?.CustomizationForm != null)
            {
                UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                     MethodInfo.GetCurrentMethod().Name);
                if (_gridViewMain.CustomizationForm.ActiveListBox is ColumnCustomizationListBox columnCustomizationListBox)
                {
                    // The double-click handler places the chosen column by absolute order.
                    columnCustomizationListBox.DoubleClick += OnActiveListBoxDoubleClick;
                }
            }
        }

        private void OnGridControlLegendDragDrop(object sender, DragEventArgs e)
        {
            GridHitInfo sourceHitInfo = (GridHitInfo)e.Data.GetData(typeof(GridHitInfo));
            // The drop point comes in screen coordinates and is converted to the grid's client
            // coordinates before hit testing.
            GridHitInfo targetHitInfo = _gridViewMain.CalcHitInfo(_gridControlLegend.PointToClient(new System.Drawing.Point(e.X, e.Y)));

            // MoveRow receives the row handle under the pointer and puts the item just below it,
            // matching the line drawn in DragOver.
            MoveRow(sourceHitInfo.RowHandle, targetHitInfo.RowHandle);
            DropTargetRowHandle = -1;
            _gridControlLegend.AllowDrop = false;
        }

        private void OnGridControlLegendDragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(GridHitInfo)))
            {
                return;
            }

            if (!(e.Data.GetData(typeof(GridHitInfo)) is GridHitInfo sourceHitInfo))
            {
                return;
            }

            GridHitInfo targetHitInfo = _gridViewMain.CalcHitInfo(_gridControlLegend.PointToClient(new System.Drawing.Point(e.X, e.Y)));

            // Dropping on the dragged row itself or on the row just above it would leave the order
            // unchanged, so these targets, and any point outside a row, are refused, as MoveRow
            // also does.
            if (targetHitInfo.InRow && targetHitInfo.RowHandle != sourceHitInfo.RowHandle && targetHitInfo.RowHandle + 1 != sourceHitInfo.RowHandle &&
                targetHitInfo.RowHandle != GridControl.InvalidRowHandle)
            {
                e.Effect = DragDropEffects.Move;
                // The line goes under the target row: dragging row 0 over row 2 sets 3, which
                // draws at row 3's top edge. Over a row's bottom line it becomes DataRowCount,
                // which is drawn under the last row.
                DropTargetRowHandle = targetHitInfo.HitTest == GridHitTest.RowBottomLine ? _gridViewMain.DataRowCount : targetHitInfo.RowHandle + 1;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                DropTargetRowHandle = -1;
            }
        }

        private void OnGridControlLegendDragLeave(object sender, EventArgs e)
        {
            // Leaving the grid removes the line and turns dropping off.
            DropTargetRowHandle = -1;
            _gridControlLegend.AllowDrop = false;
        }

        private void OnGridControlLegendPaint(object sender, PaintEventArgs e)
        {
            if (DropTargetRowHandle < 0)
            {
                return;
            }

            // DataRowCount has no row of its own, so the line is drawn at the last row's bottom;
            // any other target gets a line one pixel above its top.
            bool drawLineBelow = DropTargetRowHandle == _gridViewMain.DataRowCount;

            GridRowInfo row = ((GridViewInfo)_gridViewMain.GetViewInfo()).GetGridRowInfo(drawLineBelow ? DropTargetRowHandle - 1 : DropTargetRowHandle);
            // Nothing is drawn when the view has no row info for that handle.
            if (row == null)
            {
                return;
            }

            Point start;
            Point end;

            if (drawLineBelow)
            {
                start = new Point(row.Bounds.Left, row.Bounds.Bottom - 1);
                end = new Point(row.Bounds.Right, row.Bounds.Bottom - 1);
            }
            else
            {
                start = new Point(row.Bounds.Left, row.Bounds.Top - 1);
                end = new Point(row.Bounds.Right, row.Bounds.Top - 1);
            }

            e.Graphics.DrawLine(_dragAndDropLineColor, start, end);
        }

        private void OnGridViewMainEndSorting(object sender, EventArgs e)
        {
            // Any other sort, such as a header click, renumbers ranks in the new display order and
            // raises EndUpdateSeriesRanks.
            if (!_isMovingRow)
            {
                RefreshRanks();
            }
        }

        private void OnActiveListBoxDoubleClick(object sender, EventArgs e)
        {
            if ((sender as ColumnCustomizationListBox)?.CustomizationForm?.PressedItem is GridColumn column)
            {
                UserActionLogger.Log(MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                     MethodInfo.GetCurrentMethod().Name,
                                     column.Caption);

                // Both changes happen in one batch: the column is given the visible position that
                // its absolute order implies, and then the column found at that visible index gets
                // -1, which hides it.
                _gridControlLegend.BeginUpdate();
                column.VisibleIndex = GetVisibleIndex(column);
                _gridViewMain.GetVisibleColumn(column.VisibleIndex).VisibleIndex = -1;
                _gridControlLegend.EndUpdate();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// With no subscribers nothing happens; receivers get the same dictionary instance that the
        /// caller built.
        /// </summary>
        private void NotifyEndUpdateSeriesRanks(IDictionary<int, int> modifiedRanks) { EndUpdateSeriesRanks?.Invoke(this, new EventArgs<IDictionary<int, int>>(modifiedRanks)); }

        private void m_tableLayoutPanelMain_Paint(object sender, PaintEventArgs e) { }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The container owns the image collection and the tooltip controller, and Dispose disposes
        /// it.
        /// </summary>
        private IContainer components;
        private GridControl _gridControlLegend;
        private GridView _gridViewMain;
        private GridColumn _gridColumnName;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private LabelControl m_labelControlCommonPath;
        private GridColumn _gridColumnColor;
        private PanelControl m_panelControlHeader;
        private GridColumn _gridColumnVisible;
        private RepositoryItemCheckEdit _repositoryItemCheckEditVisible;
        private GridColumn _gridColumnQuality;
        private RepositoryItemPictureEdit _repositoryItemPictureEditQuality;
        private GridColumn _gridColumnMainCursor;
        private GridColumn _gridColumnDeltaCursor;
        private GridColumn _gridColumnCursorDiffAmplitude;
        private GridColumn _gridColumnCursorDiffBase;
        private GridColumn _gridMinimumAmplitudeBetweenCursors;
        private GridColumn _gridMaximumAmplitudeBetweenCursors;
        private GridColumn _gridAverageAmplitudeBetweenCursors;
        private ImageCollection m_imageCollection;
        private GridColumn _gridColumnTimestamp;
        private GridColumn _gridColumnRank;
        private ToolTipController _toolTipController;
        private GridColumn _gridColumnRotationSpeed;
        private GridColumn _gridColumnProbeLocation;
        private GridColumn _gridColumnState;
        private GridColumn _gridColumnItemCount;
        private RepositoryItemColorPickEdit _repositoryItemColorPickEdit;
        private GridColumn _gridColumnAttachCursor;
        private RepositoryItemCheckEdit _repositoryItemCheckEditAttachCursor;

        /// <summary>
        /// Columns start sorted by Rank ascending, with multi-select on. Rank, Quality and
        /// ItemCount are not made visible here, and the user cannot show or hide Rank. The cell,
        /// edit, menu, selection and mouse handlers attached here stay attached for the control's
        /// whole lifetime.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(PlotLegend));
            _gridControlLegend = new GridControl();
            _gridViewMain = new GridView();
            _gridColumnColor = new GridColumn();
            _repositoryItemColorPickEdit = new RepositoryItemColorPickEdit();
            _gridColumnName = new GridColumn();
            _gridColumnVisible = new GridColumn();
            _repositoryItemCheckEditVisible = new RepositoryItemCheckEdit();
            _gridColumnAttachCursor = new GridColumn();
            _repositoryItemCheckEditAttachCursor = new RepositoryItemCheckEdit();
            _gridColumnTimestamp = new GridColumn();
            _gridColumnQuality = new GridColumn();
            _repositoryItemPictureEditQuality = new RepositoryItemPictureEdit();
            _gridColumnState = new GridColumn();
            _gridColumnRotationSpeed = new GridColumn();
            _gridColumnProbeLocation = new GridColumn();
            _gridColumnMainCursor = new GridColumn();
            _gridColumnDeltaCursor = new GridColumn();
            _gridColumnCursorDiffAmplitude = new GridColumn();
            _gridColumnCursorDiffBase = new GridColumn();
            _gridMinimumAmplitudeBetweenCursors = new GridColumn();
            _gridMaximumAmplitudeBetweenCursors = new GridColumn();
            _gridAverageAmplitudeBetweenCursors = new GridColumn();
            _gridColumnRank = new GridColumn();
            _gridColumnItemCount = new GridColumn();
            m_imageCollection = new ImageCollection(components);
            _toolTipController = new ToolTipController(components);
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_panelControlHeader = new PanelControl();
            m_labelControlCommonPath = new LabelControl();
            ((ISupportInitialize)_gridControlLegend).BeginInit();
            ((ISupportInitialize)_gridViewMain).BeginInit();
            ((ISupportInitialize)_repositoryItemColorPickEdit).BeginInit();
            ((ISupportInitialize)_repositoryItemCheckEditVisible).BeginInit();
            ((ISupportInitialize)_repositoryItemCheckEditAttachCursor).BeginInit();
            ((ISupportInitialize)_repositoryItemPictureEditQuality).BeginInit();
            ((ISupportInitialize)m_imageCollection).BeginInit();
            m_tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)m_panelControlHeader).BeginInit();
            m_panelControlHeader.SuspendLayout();
            SuspendLayout();
            // 
            // _gridControlLegend
            // 
            _gridControlLegend.Dock = DockStyle.Fill;
            _gridControlLegend.EmbeddedNavigator.Margin = new Padding(5);
            _gridControlLegend.Location = new Point(0, 35);
            _gridControlLegend.MainView = _gridViewMain;
            _gridControlLegend.Margin = new Padding(0);
            _gridControlLegend.Name = "";
            _gridControlLegend.RepositoryItems.AddRange(new RepositoryItem[] { _repositoryItemCheckEditVisible, _repositoryItemPictureEditQuality, _repositoryItemColorPickEdit, _repositoryItemCheckEditAttachCursor });
            _gridControlLegend.ShowOnlyPredefinedDetails = true;
            _gridControlLegend.Size = new Size(1597, 285);
            _gridControlLegend.TabIndex = 0;
            _gridControlLegend.ToolTipController = _toolTipController;
            _gridControlLegend.ViewCollection.AddRange(new BaseView[] { _gridViewMain });
            // 
            // _gridViewMain
            // 
            _gridViewMain.Columns.AddRange(new GridColumn[] { _gridColumnColor, _gridColumnName, _gridColumnVisible, _gridColumnAttachCursor, _gridColumnTimestamp, _gridColumnQuality, _gridColumnState, _gridColumnRotationSpeed, _gridColumnProbeLocation, _gridColumnMainCursor, _gridColumnDeltaCursor, _gridColumnCursorDiffAmplitude, _gridColumnCursorDiffBase, _gridMinimumAmplitudeBetweenCursors, _gridMaximumAmplitudeBetweenCursors, _gridAverageAmplitudeBetweenCursors, _gridColumnRank, _gridColumnItemCount });
            _gridViewMain.DetailHeight = 619;
            _gridViewMain.FocusRectStyle = DrawFocusRectStyle.None;
            _gridViewMain.GridControl = _gridControlLegend;
            _gridViewMain.Images = m_imageCollection;
            _gridViewMain.Name = "";
            _gridViewMain.OptionsBehavior.AutoPopulateColumns = false;
            _gridViewMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            _gridViewMain.OptionsSelection.MultiSelect = true;
            _gridViewMain.OptionsView.ColumnAutoWidth = false;
            _gridViewMain.OptionsView.ShowGroupPanel = false;
            _gridViewMain.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            _gridViewMain.OptionsView.ShowIndicator = false;
            _gridViewMain.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            _gridViewMain.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(_gridColumnRank, ColumnSortOrder.Ascending) });
            _gridViewMain.CustomDrawCell += OnGridViewMainCustomDrawCell;
            _gridViewMain.RowCellStyle += OnGridViewMainRowCellStyle;
            _gridViewMain.CustomRowCellEdit += OnGridViewMainCustomRowCellEdit;
            _gridViewMain.PopupMenuShowing += OnGridViewMainPopupMenuShowing;
            _gridViewMain.ShowCustomizationForm += OnGridViewMainShowCustomizationForm;
            _gridViewMain.SelectionChanged += OnMainViewSelectionChanged;
            _gridViewMain.ShowingEditor += OnGridViewMainShowingEditor;
            _gridViewMain.CustomUnboundColumnData += OnGridViewMainCustomUnboundColumnData;
            _gridViewMain.MouseDown += OnGridViewMainMouseDown;
            _gridViewMain.MouseUp += OnGridViewMainMouseUp;
            // 
            // _gridColumnColor
            // 
            _gridColumnColor.ColumnEdit = _repositoryItemColorPickEdit;
            _gridColumnColor.FieldName = "";
            _gridColumnColor.MinWidth = 33;
            _gridColumnColor.Name = "";
            _gridColumnColor.OptionsColumn.FixedWidth = true;
            _gridColumnColor.OptionsColumn.ShowCaption = false;
            _gridColumnColor.Visible = true;
            _gridColumnColor.VisibleIndex = 0;
            _gridColumnColor.Width = 50;
            // 
            // _repositoryItemColorPickEdit
            // 
            _repositoryItemColorPickEdit.AutoHeight = false;
            _repositoryItemColorPickEdit.AutomaticColor = Color.Black;
            _repositoryItemColorPickEdit.ColorAlignment = HorzAlignment.Center;
            _repositoryItemColorPickEdit.ColorDialogOptions.AllowTransparency = false;
            _repositoryItemColorPickEdit.ColorDialogOptions.ShowTabs = DevExpress.XtraEditors.ShowTabs.RGBModel;
            _repositoryItemColorPickEdit.Name = "";
            _repositoryItemColorPickEdit.ShowSystemColors = false;
            _repositoryItemColorPickEdit.ShowWebColors = false;
            _repositoryItemColorPickEdit.EditValueChanged += OnRepositoryItemColorPickEditOnEditValueChanged;
            // 
            // _gridColumnName
            // 
            _gridColumnName.Caption = "";
            _gridColumnName.FieldName = "";
            _gridColumnName.MinWidth = 33;
            _gridColumnName.Name = "";
            _gridColumnName.OptionsColumn.AllowFocus = false;
            _gridColumnName.SortMode = ColumnSortMode.Value;
            _gridColumnName.Visible = true;
            _gridColumnName.VisibleIndex = 1;
            _gridColumnName.Width = 333;
            // 
            // _gridColumnVisible
            // 
            _gridColumnVisible.ColumnEdit = _repositoryItemCheckEditVisible;
            _gridColumnVisible.FieldName = "";
            _gridColumnVisible.ImageOptions.Alignment = StringAlignment.Center;
            _gridColumnVisible.ImageOptions.ImageIndex = 0;
            _gridColumnVisible.MaxWidth = 75;
            _gridColumnVisible.MinWidth = 50;
            _gridColumnVisible.Name = "";
            _gridColumnVisible.OptionsColumn.FixedWidth = true;
            _gridColumnVisible.Visible = true;
            _gridColumnVisible.VisibleIndex = 3;
            _gridColumnVisible.Width = 50;
            // 
            // _repositoryItemCheckEditVisible
            // 
            _repositoryItemCheckEditVisible.AllowFocused = false;
            _repositoryItemCheckEditVisible.AutoHeight = false;
            _repositoryItemCheckEditVisible.Name = "";
            _repositoryItemCheckEditVisible.CheckedChanged += OnVisibleCheckedChanged;
            // 
            // _gridColumnAttachCursor
            // 
            _gridColumnAttachCursor.AppearanceCell.Options.UseTextOptions = true;
            _gridColumnAttachCursor.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            _gridColumnAttachCursor.ColumnEdit = _repositoryItemCheckEditAttachCursor;
            _gridColumnAttachCursor.FieldName = "";
            _gridColumnAttachCursor.ImageOptions.Alignment = StringAlignment.Center;
            _gridColumnAttachCursor.ImageOptions.Image = Resources.SingleDataCursor;
            _gridColumnAttachCursor.MaxWidth = 75;
            _gridColumnAttachCursor.MinWidth = 50;
            _gridColumnAttachCursor.Name = "";
            _gridColumnAttachCursor.OptionsColumn.FixedWidth = true;
            _gridColumnAttachCursor.ToolTip = Resources.LegendAttachCursorTooltip;
            _gridColumnAttachCursor.Visible = true;
            _gridColumnAttachCursor.VisibleIndex = 2;
            _gridColumnAttachCursor.Width = 50;
            // 
            // _repositoryItemCheckEditAttachCursor
            // 
            _repositoryItemCheckEditAttachCursor.AllowFocused = false;
            _repositoryItemCheckEditAttachCursor.AutoHeight = false;
            _repositoryItemCheckEditAttachCursor.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgCheckBox1;
            _repositoryItemCheckEditAttachCursor.Name = "";
            // 
            // _gridColumnTimestamp
            // 
            _gridColumnTimestamp.Caption = "";
            _gridColumnTimestamp.FieldName = "";
            _gridColumnTimestamp.MinWidth = 33;
            _gridColumnTimestamp.Name = "";
            _gridColumnTimestamp.OptionsColumn.AllowFocus = false;
            _gridColumnTimestamp.OptionsColumn.ReadOnly = true;
            _gridColumnTimestamp.Visible = true;
            _gridColumnTimestamp.VisibleIndex = 4;
            _gridColumnTimestamp.Width = 333;
            // 
            // _gridColumnQuality
            // 
            _gridColumnQuality.Caption = "";
            _gridColumnQuality.ColumnEdit = _repositoryItemPictureEditQuality;
            _gridColumnQuality.FieldName = "";
            _gridColumnQuality.MinWidth = 33;
            _gridColumnQuality.Name = "";
            _gridColumnQuality.OptionsColumn.FixedWidth = true;
            _gridColumnQuality.Width = 67;
            // 
            // _repositoryItemPictureEditQuality
            // 
            _repositoryItemPictureEditQuality.Name = "";
            // 
            // _gridColumnState
            // 
            _gridColumnState.Caption = "";
            _gridColumnState.FieldName = "";
            _gridColumnState.MinWidth = 33;
            _gridColumnState.Name = "";
            _gridColumnState.OptionsColumn.AllowFocus = false;
            _gridColumnState.OptionsColumn.ReadOnly = true;
            _gridColumnState.Visible = true;
            _gridColumnState.VisibleIndex = 6;
            _gridColumnState.Width = 125;
            // 
            // _gridColumnRotationSpeed
            // 
            _gridColumnRotationSpeed.Caption = "";
            _gridColumnRotationSpeed.FieldName = "";
            _gridColumnRotationSpeed.MinWidth = 33;
            _gridColumnRotationSpeed.Name = "";
            _gridColumnRotationSpeed.OptionsColumn.AllowFocus = false;
            _gridColumnRotationSpeed.Visible = true;
            _gridColumnRotationSpeed.VisibleIndex = 5;
            _gridColumnRotationSpeed.Width = 83;
            // 
            // _gridColumnProbeLocation
            // 
            _gridColumnProbeLocation.Caption = "";
            _gridColumnProbeLocation.FieldName = "";
            _gridColumnProbeLocation.MinWidth = 33;
            _gridColumnProbeLocation.Name = "";
            _gridColumnProbeLocation.OptionsColumn.AllowFocus = false;
            _gridColumnProbeLocation.Visible = true;
            _gridColumnProbeLocation.VisibleIndex = 11;
            _gridColumnProbeLocation.Width = 125;
            // 
            // _gridColumnMainCursor
            // 
            _gridColumnMainCursor.Caption = "";
            _gridColumnMainCursor.FieldName = "";
            _gridColumnMainCursor.MinWidth = 33;
            _gridColumnMainCursor.Name = "";
            _gridColumnMainCursor.OptionsColumn.AllowFocus = false;
            _gridColumnMainCursor.Visible = true;
            _gridColumnMainCursor.VisibleIndex = 7;
            _gridColumnMainCursor.Width = 500;
            // 
            // _gridColumnDeltaCursor
            // 
            _gridColumnDeltaCursor.Caption = "";
            _gridColumnDeltaCursor.FieldName = "";
            _gridColumnDeltaCursor.MinWidth = 33;
            _gridColumnDeltaCursor.Name = "";
            _gridColumnDeltaCursor.OptionsColumn.AllowFocus = false;
            _gridColumnDeltaCursor.Visible = true;
            _gridColumnDeltaCursor.VisibleIndex = 8;
            _gridColumnDeltaCursor.Width = 500;
            // 
            // _gridColumnCursorDiffAmplitude
            // 
            _gridColumnCursorDiffAmplitude.Caption = "";
            _gridColumnCursorDiffAmplitude.FieldName = "";
            _gridColumnCursorDiffAmplitude.MinWidth = 33;
            _gridColumnCursorDiffAmplitude.Name = "";
            _gridColumnCursorDiffAmplitude.OptionsColumn.AllowFocus = false;
            _gridColumnCursorDiffAmplitude.Visible = true;
            _gridColumnCursorDiffAmplitude.VisibleIndex = 9;
            _gridColumnCursorDiffAmplitude.Width = 167;
            // 
            // _gridColumnCursorDiffBase
            // 
            _gridColumnCursorDiffBase.Caption = "";
            _gridColumnCursorDiffBase.FieldName = "";
            _gridColumnCursorDiffBase.MinWidth = 33;
            _gridColumnCursorDiffBase.Name = "";
            _gridColumnCursorDiffBase.OptionsColumn.AllowEdit = false;
            _gridColumnCursorDiffBase.Visible = true;
            _gridColumnCursorDiffBase.VisibleIndex = 10;
            _gridColumnCursorDiffBase.Width = 167;
            // 
            // _gridMinimumAmplitudeBetweenCursors
            // 
            _gridMinimumAmplitudeBetweenCursors.Caption = "";
            _gridMinimumAmplitudeBetweenCursors.FieldName = "";
            _gridMinimumAmplitudeBetweenCursors.MinWidth = 33;
            _gridMinimumAmplitudeBetweenCursors.Name = "";
            _gridMinimumAmplitudeBetweenCursors.OptionsColumn.AllowEdit = false;
            _gridMinimumAmplitudeBetweenCursors.Visible = true;
            _gridMinimumAmplitudeBetweenCursors.VisibleIndex = 12;
            _gridMinimumAmplitudeBetweenCursors.Width = 167;
            // 
            // _gridMaximumAmplitudeBetweenCursors
            // 
            _gridMaximumAmplitudeBetweenCursors.Caption = "";
            _gridMaximumAmplitudeBetweenCursors.FieldName = "";
            _gridMaximumAmplitudeBetweenCursors.MinWidth = 33;
            _gridMaximumAmplitudeBetweenCursors.Name = "";
            _gridMaximumAmplitudeBetweenCursors.OptionsColumn.AllowEdit = false;
            _gridMaximumAmplitudeBetweenCursors.Visible = true;
            _gridMaximumAmplitudeBetweenCursors.VisibleIndex = 13;
            _gridMaximumAmplitudeBetweenCursors.Width = 167;
            // 
            // _gridAverageAmplitudeBetweenCursors
            // 
            _gridAverageAmplitudeBetweenCursors.Caption = "";
            _gridAverageAmplitudeBetweenCursors.FieldName = "";
            _gridAverageAmplitudeBetweenCursors.MinWidth = 33;
            _gridAverageAmplitudeBetweenCursors.Name = "";
            _gridAverageAmplitudeBetweenCursors.OptionsColumn.AllowEdit = false;
            _gridAverageAmplitudeBetweenCursors.Visible = true;
            _gridAverageAmplitudeBetweenCursors.VisibleIndex = 14;
            _gridAverageAmplitudeBetweenCursors.Width = 167;
            // 
            // _gridColumnRank
            // 
            _gridColumnRank.FieldName = "";
            _gridColumnRank.MinWidth = 33;
            _gridColumnRank.Name = "";
            _gridColumnRank.OptionsColumn.AllowShowHide = false;
            _gridColumnRank.SortMode = ColumnSortMode.Value;
            _gridColumnRank.Width = 125;
            // 
            // _gridColumnItemCount
            // 
            _gridColumnItemCount.Caption = "";
            _gridColumnItemCount.FieldName = "";
            _gridColumnItemCount.MinWidth = 33;
            _gridColumnItemCount.Name = "";
            _gridColumnItemCount.OptionsColumn.AllowFocus = false;
            _gridColumnItemCount.Width = 167;
            // 
            // m_imageCollection
            // 
            m_imageCollection.ImageSize = new Size(21, 12);
            m_imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject("");
            // 
            // _toolTipController
            // 
            _toolTipController.AllowHtmlText = true;
            _toolTipController.GetActiveObjectInfo += OnToolTipControllerGetActiveObjectInfo;
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(_gridControlLegend, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_panelControlHeader, 0, 0);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.Margin = new Padding(5);
            m_tableLayoutPanelMain.Name = "";
            m_tableLayoutPanelMain.RowCount = 2;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            m_tableLayoutPanelMain.Size = new Size(1597, 320);
            m_tableLayoutPanelMain.TabIndex = 1;
            m_tableLayoutPanelMain.Paint += m_tableLayoutPanelMain_Paint;
            // 
            // m_panelControlHeader
            // 
            m_panelControlHeader.Appearance.BackColor = SystemColors.Control;
            m_panelControlHeader.Appearance.Options.UseBackColor = true;
            m_panelControlHeader.Controls.Add(m_labelControlCommonPath);
            m_panelControlHeader.Dock = DockStyle.Fill;
            m_panelControlHeader.Location = new Point(0, 0);
            m_panelControlHeader.Margin = new Padding(0);
            m_panelControlHeader.Name = "";
            m_panelControlHeader.Size = new Size(1597, 35);
            m_panelControlHeader.TabIndex = 2;
            // 
            // m_labelControlCommonPath
            // 
            m_labelControlCommonPath.Dock = DockStyle.Fill;
            m_labelControlCommonPath.Location = new Point(3, 3);
            m_labelControlCommonPath.Margin = new Padding(5);
            m_labelControlCommonPath.Name = "";
            m_labelControlCommonPath.Size = new Size(144, 23);
            m_labelControlCommonPath.TabIndex = 1;
            m_labelControlCommonPath.Text = "";
            m_labelControlCommonPath.UseMnemonic = false;
            // 
            // PlotLegend
            // 
            AutoScaleDimensions = new SizeF(10F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            Margin = new Padding(5);
            Name = "";
            Size = new Size(1597, 320);
            ((ISupportInitialize)_gridControlLegend).EndInit();
            ((ISupportInitialize)_gridViewMain).EndInit();
            ((ISupportInitialize)_repositoryItemColorPickEdit).EndInit();
            ((ISupportInitialize)_repositoryItemCheckEditVisible).EndInit();
            ((ISupportInitialize)_repositoryItemCheckEditAttachCursor).EndInit();
            ((ISupportInitialize)_repositoryItemPictureEditQuality).EndInit();
            ((ISupportInitialize)m_imageCollection).EndInit();
            m_tableLayoutPanelMain.ResumeLayout(false);
            ((ISupportInitialize)m_panelControlHeader).EndInit();
            m_panelControlHeader.ResumeLayout(false);
            m_panelControlHeader.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// After every change notification, sorts its inner list by Rank, and passes UpdateEnabled
        /// on to the items.
        /// </summary>
        private class PlotLegendItemBindingList : BindingList<PlotLegendItem>
        {
            private bool _updateEnabled;

            public bool UpdateEnabled
            {
                get => _updateEnabled;
                set
                {
                    _updateEnabled = value;
                    // Items is the underlying list, so the flag reaches every item currently held.
                    Items.ForEach(i =>
                    {
                        i.UpdateEnabled = value;
                    });
                }
            }

            protected override void OnListChanged(ListChangedEventArgs e)
            {
                // The sort runs after the listeners have been notified and raises no event of its
                // own. Adding a rank-0 item to items ranked 1 and 2 reports index 2, and the list
                // then becomes 0, 1, 2.
                base.OnListChanged(e);
                ApplySort();
            }

            protected override void OnAddingNew(AddingNewEventArgs e)
            {
                base.OnAddingNew(e);
                // AddingNew is raised only through AddNew; items inserted with Add, as
                // AddPlotLegendItems does, are not given the flag here.
                if (e.NewObject is PlotLegendItem item)
                {
                    item.UpdateEnabled = _updateEnabled;
                }
            }

            /// <summary>
            /// List.Sort is not stable, so items with equal ranks may change places.
            /// </summary>
            private void ApplySort()
            {
                ((List<PlotLegendItem>)Items).Sort((plotLegendItem1, plotLegendItem2) => plotLegendItem1.Rank.CompareTo(plotLegendItem2.Rank));
            }
        }
    }
}
