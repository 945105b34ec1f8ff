/*
 * Keeps a table plot's bookkeeping: which measurements feed each column, which row each
 * measurement fills and which updater writes its values, all guarded by one recursive
 * reader-writer lock. Derived organisations call GetTablePlotColumn to obtain columns, then
 * AddMeasurementBase to join a measurement to a row found or created by node id, and
 * RemoveMeasurementBase or Clear to undo that. Changes to the bound row list and row renames go
 * through UiThreadInvoker, which must be set before those paths run. Updater cell requests are
 * re-raised as CellUpdateNeeded. Unit, rectifier and display range changes on a measurement's
 * dimensions recompute the caption of the affected column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
// ReSharper disable JoinDeclarationAndInitializer

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Subclasses supply the add, remove and reset policy, applicability, priority and row
    /// captions, while this base class keeps the three maps consistent with each other and with the
    /// bound row list.
    /// </summary>
    public abstract class TablePlotOrganisation : ITablePlotOrganisation
    {
        #region Static Fields

        /// <summary>
        /// Shared by all instances and handed to each ExecuteInvoke call.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(string.Empty);

        #endregion

        #region Fields

        /// <summary>
        /// Recursion is allowed because the lock is taken again while already held:
        /// AddMeasurementBase holds the upgradeable lock when GetTablePlotRow takes a read lock,
        /// and several methods take the write lock from inside an upgradeable read.
        /// </summary>
        private readonly ReaderWriterLockSlim _tablesLock =
            new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// A column is a key from GetTablePlotColumn onward, even while its list is empty.
        /// AddMeasurementBase indexes this map without checking, so it relies on that.
        /// </summary>
        private readonly Dictionary<TablePlotColumn, List<SingleDataPlotMeasurements>> _tablePlotMeasurementsByColumn =
            new Dictionary<TablePlotColumn, List<SingleDataPlotMeasurements>>();

        /// <summary>
        /// Several measurements map to the same row when they share a node id. A row leaves the
        /// bound list only once no entry points to it.
        /// </summary>
        private readonly Dictionary<SingleDataPlotMeasurements, TablePlotRow> _tablePlotRowsByTablePlotMeasurements =
            new ();

        /// <summary>
        /// Supplied by the owner and changed here only through the UI thread invoker.
        /// </summary>
        private readonly BindingList<TablePlotRow> _tablePlotRows;

        /// <summary>
        /// Its keys are the set of measurements currently held, and each updater writes one
        /// measurement's values into its row.
        /// </summary>
        private readonly
            Dictionary<SingleDataPlotMeasurements, TablePlotMeasurementsValuesUpdater>
            _valuesUpdatersByTablePlotMeasurements =
                new Dictionary<SingleDataPlotMeasurements, TablePlotMeasurementsValuesUpdater>();

        private string _headerColumnCaption;
        /// <summary>
        /// Used for every add, remove and rename of rows, and no path here checks it for null.
        /// </summary>
        private ISynchronizeInvoke _uiThreadInvoker;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores both arguments as given; the invoker is set separately through UiThreadInvoker.
        /// </summary>
        protected TablePlotOrganisation(TablePlotViewModel tablePlotViewModel, BindingList<TablePlotRow> tablePlotRows)
        {
            TablePlotViewModel = tablePlotViewModel;
            _tablePlotRows = tablePlotRows;
        }

        #endregion

        #region Public Properties

        public ISynchronizeInvoke UiThreadInvoker
        {
            get => _uiThreadInvoker;
            set => _uiThreadInvoker = value;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Copied under the read lock so callers get a snapshot that stays valid while the tables
        /// change.
        /// </summary>
        protected IEnumerable<SingleDataPlotMeasurements> Measurements
        {
            get
            {
                _tablesLock.EnterReadLock();
                try
                {
                    return _valuesUpdatersByTablePlotMeasurements.Keys.ToArray();
                }
                finally
                {
                    _tablesLock.ExitReadLock();
                }
            }
        }

        #endregion

        #region Public Methods

        public abstract void AddMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements);

        public abstract void RemoveMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements);

        public abstract void RemoveAllMeasurements();

        public abstract void ResetColumnsAndRows();

        public abstract bool IsApplicable(SingleDataPlotMeasurements measurements);

        public abstract int GetOrganisationPriority();

        /// <summary>
        /// A column that is not in the tables gives an empty array rather than an exception.
        /// </summary>
        public IEnumerable<SingleDataPlotMeasurements> GetColumnMeasurements(TablePlotColumn column)
        {
            _tablesLock.EnterReadLock();
            try
            {
                if (_tablePlotMeasurementsByColumn.TryGetValue(column, out var measurements))
                {
                    // A copy is returned so that callers can enumerate it after the read lock is
                    // released.
                    return measurements.ToArray();
                }

                return Array.Empty<SingleDataPlotMeasurements>();
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Scans every measurement-to-row entry and keeps those whose row is == the given one, so
        /// the cost grows with the number of measurements. An unknown row gives an empty array.
        /// </summary>
        public IEnumerable<SingleDataPlotMeasurements> GetRowMeasurements(TablePlotRow row)
        {
            _tablesLock.EnterReadLock();
            try
            {
                return _tablePlotRowsByTablePlotMeasurements.Where(p => p.Value == row).Select(p => p.Key)
                    .ToArray();
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Indexes the updater map directly, so a measurement that was never added, or was already
        /// removed, throws KeyNotFoundException.
        /// </summary>
        public IEnumerable<TablePlotColumn> GetMeasurementColumns(SingleDataPlotMeasurements measurement)
        {
            _tablesLock.EnterReadLock();
            try
            {
                return _valuesUpdatersByTablePlotMeasurements[measurement].Columns.ToArray();
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }
        }

        /// <summary>
        /// finds measurement that contributed to fill in relevant cell or returns false if not found
        /// </summary>
        public bool TryGetMeasurement(TablePlotRow row, TablePlotColumn column,
            out SingleDataPlotMeasurements measurement)
        {
            _tablesLock.EnterReadLock();
            try
            {
                // The column's list is copied before the search. A measurement qualifies only if
                // it also has a row entry equal to the given row, and the first such one in column
                // order wins.
                if (_tablePlotMeasurementsByColumn.TryGetValue(column, out var measurements))
                {
                    measurement = measurements.ToArray()
                        .FirstOrDefault(m => _tablePlotRowsByTablePlotMeasurements.ContainsKey(m)
                                             && _tablePlotRowsByTablePlotMeasurements[m] == row);
                    return measurement != null;
                }
                else
                {
                    measurement = null;
                    return false;
                }
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Recomputes each measurement's caption and writes it to that measurement's row inside a
        /// UI call, while the read lock is held. When measurements share a row, each writes the
        /// name in turn, so the row ends with the caption of whichever comes last in dictionary
        /// order.
        /// </summary>
        public void ResetRowNames()
        {
            _tablesLock.EnterReadLock();
            try
            {
                foreach (var tablePlotRowsByTablePlotMeasurement in _tablePlotRowsByTablePlotMeasurements)
                {
                    var rowCaption = GetRowCaption(tablePlotRowsByTablePlotMeasurement.Key, out var nodeId);
                    _uiThreadInvoker.ExecuteInvoke(() =>
                        {
                            tablePlotRowsByTablePlotMeasurement.Value.Name = rowCaption;
                        },
                        _logger);
                }
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// The nodeId returned here decides which row a measurement joins: measurements with equal
        /// ids share one row.
        /// </summary>
        protected abstract string GetRowCaption(SingleDataPlotMeasurements measurements, out Guid nodeId);

        #endregion

        #region Other Methods

        /// <summary>
        /// Empties all three maps under the write lock, then does the teardown outside it. It
        /// disposes the updaters and detaches from them, announces and disposes each column, and
        /// removes the rows from the bound list on the UI thread. Measurement event handlers are
        /// detached under the write lock.
        /// </summary>
        protected void Clear()
        {
            IEnumerable<TablePlotRow> tablePlotRowsToRemove;
            IEnumerable<TablePlotColumn> tablePlotColumns;
            IEnumerable<TablePlotMeasurementsValuesUpdater> tablePlotMeasurementsValuesUpdaters;
            _tablesLock.EnterWriteLock();
            try
            {
                // These are copied into arrays because the maps are cleared below and the teardown
                // after the lock still needs them.
                tablePlotRowsToRemove =
                    _tablePlotRowsByTablePlotMeasurements.Select(kvp => kvp.Value).ToArray();
                tablePlotMeasurementsValuesUpdaters =
                    _valuesUpdatersByTablePlotMeasurements.Select(kvp => kvp.Value).ToArray();
                tablePlotColumns = _tablePlotMeasurementsByColumn.Keys.ToArray();
                // Handlers are detached while the keys are still available, since the keys are
                // gone once the maps are cleared.
                foreach (var measurements in _valuesUpdatersByTablePlotMeasurements.Keys)
                {
                    UnregisterMeasurementEvents(measurements);
                }

                _tablePlotMeasurementsByColumn.Clear();
                _valuesUpdatersByTablePlotMeasurements.Clear();
                _tablePlotRowsByTablePlotMeasurements.Clear();
            }
            finally
            {
                _tablesLock.ExitWriteLock();
            }

            tablePlotMeasurementsValuesUpdaters.ForEach(u =>
            {
                u.Dispose();
                u.RowCellUpdateNeeded -= OnRowUpdaterRowCellUpdateNeeded;
            });
            tablePlotColumns.ForEach(c =>
            {
                NotifyColumnRemoved(c);
                c.Dispose();
            });
            // Each row gets its own UI call. A row shared by several measurements appears once per
            // measurement in the array, and removing an item that is already gone leaves the list
            // unchanged.
            tablePlotRowsToRemove.ForEach(tpr =>
            {
                _uiThreadInvoker.ExecuteInvoke(() =>
                    {
                        _tablePlotRows.Remove(tpr);
                    },
                    _logger);
            });
        }

        /// <summary>
        /// Every given column must already be a key in the column map, which GetTablePlotColumn
        /// ensures; an unknown column throws KeyNotFoundException. A measurement that is already
        /// held makes the updater map's Add throw ArgumentException, and by then the column lists
        /// already hold it once more.
        /// </summary>
        protected void AddMeasurementBase(SingleDataPlotMeasurements measurements,
            IEnumerable<TablePlotColumn> columns)
        {
            TablePlotMeasurementsValuesUpdater updater;
            //upgradeable read lock the tables to check if the measurement already exists
            _tablesLock.EnterUpgradeableReadLock();
            try
            {
                // The row is looked up or created by node id before the write lock is taken. A new
                // row is added to the bound list through the UI invoker while the upgradeable lock
                // is still held.
                var rowCaption = GetRowCaption(measurements, out var nodeId);
                var row = GetTablePlotRow(nodeId, rowCaption);
                _tablesLock.EnterWriteLock();
                try
                {
                    columns.ForEach(c =>
                    {
                        _tablePlotMeasurementsByColumn[c].Add(measurements);
                    });
                    // The updater gets the same row and columns, and its cell requests are
                    // forwarded through OnRowUpdaterRowCellUpdateNeeded.
                    updater = new TablePlotMeasurementsValuesUpdater(row,
                        measurements, columns);
                    updater.RowCellUpdateNeeded += OnRowUpdaterRowCellUpdateNeeded;
                    _valuesUpdatersByTablePlotMeasurements.Add(measurements, updater);

                    _tablePlotRowsByTablePlotMeasurements.Add(measurements, row);

                    // Each of these three events recomputes the caption of the column matching the
                    // changed dimension. UnregisterMeasurementEvents detaches the same three.
                    measurements.PlotMeasurementDimensionRectifierChanged +=
                        OnMeasurementPlotMeasurementDimensionRectifierChanged;
                    measurements.PlotMeasurementDimensionUnitChanged +=
                        OnMeasurementPlotMeasurementDimensionUnitChanged;
                    measurements.PlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged +=
                        OnMeasurementPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
                }
                finally
                {
                    _tablesLock.ExitWriteLock();
                }
            }
            finally
            {
                _tablesLock.ExitUpgradeableReadLock();
            }

            // This runs outside the lock because caption updates take the read lock only for the
            // column map and raise UI-facing changes.
            columns.ForEach(UpdateDisplayUnitAndRectifierInColumnCaption);
            // Fills the row's cells once, after the column captions have been set.
            updater.UpdateAllRowValues();
        }

        /// <summary>
        /// Handles each measurement in turn, taking the upgradeable lock per measurement and the
        /// write lock only around each map change. Every measurement must be held, or the updater
        /// or row indexer throws KeyNotFoundException after its events were already detached. Rows
        /// are gathered over the whole batch and removed at the end.
        /// </summary>
        protected void RemoveMeasurementBase(IEnumerable<SingleDataPlotMeasurements> measurementsList)
        {
            var rowsToRemove = new List<TablePlotRow>();
            foreach (var measurements in measurementsList)
            {
                var tablePlotColumnsToUpdateCaption = new List<TablePlotColumn>();
                var tablePlotColumnsToRemove = new List<TablePlotColumn>();
                //upgradeable read lock the tables to check if the measurement exists
                _tablesLock.EnterUpgradeableReadLock();
                try
                {
                    UnregisterMeasurementEvents(measurements);

                    // The updater is disposed and its handler detached before its map entry goes,
                    // all still inside the upgradeable lock.
                    var valuesUpdater = _valuesUpdatersByTablePlotMeasurements[measurements];
                    valuesUpdater.Dispose();
                    valuesUpdater.RowCellUpdateNeeded -= OnRowUpdaterRowCellUpdateNeeded;

                    _tablesLock.EnterWriteLock();
                    try
                    {
                        _valuesUpdatersByTablePlotMeasurements.Remove(measurements);
                    }
                    finally
                    {
                        _tablesLock.ExitWriteLock();
                    }

                    var row = _tablePlotRowsByTablePlotMeasurements[measurements];
                    _tablesLock.EnterWriteLock();
                    try
                    {
                        _tablePlotRowsByTablePlotMeasurements.Remove(measurements);
                    }
                    finally
                    {
                        _tablesLock.ExitWriteLock();
                    }

                    // Checked after this measurement's entry is removed. With two measurements on
                    // one node id, removing the first keeps the row because the second still maps
                    // to it, and removing the second then queues the row.
                    if (!_tablePlotRowsByTablePlotMeasurements.Values.Contains(row))
                    {
                        rowsToRemove.Add(row);
                    }

                    // Iterates a snapshot because entries are removed from the map inside the
                    // loop.
                    foreach (var kvp in _tablePlotMeasurementsByColumn.ToArray())
                    {
                        var removed = false;
                        _tablesLock.EnterWriteLock();
                        try
                        {
                            if (kvp.Value.Remove(measurements))
                            {
                                removed = true;
                            }
                        }
                        finally
                        {
                            _tablesLock.ExitWriteLock();
                        }

                        // Every column left with an empty list is dropped, not only those that
                        // just lost this measurement. A column created by GetTablePlotColumn but
                        // never given a measurement also goes here.
                        if (!kvp.Value.Any())
                        {
                            _tablesLock.EnterWriteLock();
                            try
                            {
                                _tablePlotMeasurementsByColumn.Remove(kvp.Key);
                            }
                            finally
                            {
                                _tablesLock.ExitWriteLock();
                            }

                            tablePlotColumnsToRemove.Add(kvp.Key);
                        }
                        else if (removed)
                        {
                            // Columns that lost this measurement but still have others get their
                            // caption recomputed from the remaining dimensions.
                            tablePlotColumnsToUpdateCaption.Add(kvp.Key);
                        }
                    }
                }
                finally
                {
                    _tablesLock.ExitUpgradeableReadLock();
                }

                // Column listeners and caption recomputes run after this measurement's lock is
                // released.
                tablePlotColumnsToRemove.ForEach(c =>
                {
                    NotifyColumnRemoved(c);
                    c.Dispose();
                });
                tablePlotColumnsToUpdateCaption.ForEach(UpdateDisplayUnitAndRectifierInColumnCaption);
            }

            // A single UI call removes all rows of the batch that no measurement uses any more.
            _uiThreadInvoker.ExecuteInvoke(() =>
                {
                    rowsToRemove.ForEach(r => { _tablePlotRows.Remove(r); });
                },
                _logger);
        }

        /// <summary>
        /// Detaches exactly the three handlers that AddMeasurementBase attaches.
        /// </summary>
        private void UnregisterMeasurementEvents(SingleDataPlotMeasurements measurements)
        {
            measurements.PlotMeasurementDimensionRectifierChanged -=
                OnMeasurementPlotMeasurementDimensionRectifierChanged;
            measurements.PlotMeasurementDimensionUnitChanged -=
                OnMeasurementPlotMeasurementDimensionUnitChanged;
            measurements.PlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged -=
                OnMeasurementPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        /// <summary>
        /// Matching is by caption only. A second call with the same caption but another data type
        /// returns the first column, still with its original type. ColumnAdded is raised only for a
        /// new column, and only after the locks are released.
        /// </summary>
        protected TablePlotColumn GetTablePlotColumn(string columnCaption, MeasurementDataType columnDataType)
        {
            TablePlotColumn column;
            var columnAdded = false;
            //upgradeable read lock the tables to check if the measurement exists
            _tablesLock.EnterUpgradeableReadLock();
            try
            {
                column = _tablePlotMeasurementsByColumn.Keys.FirstOrDefault(c => c.Caption == columnCaption);
                if (column == null)
                {
                    column = new TablePlotColumn(columnCaption, columnDataType)
                    {
                        IsSelectable = true,
                        AllowHide = true,
                        AlignCenter = true
                    };
                    _tablesLock.EnterWriteLock();
                    try
                    {
                        _tablePlotMeasurementsByColumn.Add(column, new List<SingleDataPlotMeasurements>());
                    }
                    finally
                    {
                        _tablesLock.ExitWriteLock();
                    }

                    columnAdded = true;
                }
            }
            finally
            {
                _tablesLock.ExitUpgradeableReadLock();
            }

            if (columnAdded)
            {
                NotifyColumnAdded(column);
            }

            return column;
        }

        /// <summary>
        /// Asks every updater to refill its row while the read lock is held, so no updater can be
        /// added or removed during the pass.
        /// </summary>
        protected void UpdateAllCells()
        {
            _tablesLock.EnterReadLock();
            try
            {
                _valuesUpdatersByTablePlotMeasurements.Values.ForEach(u =>
                {
                    u.UpdateAllRowValues();
                });
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Reuses the row of any held measurement with the same node id. Otherwise it creates a
        /// named row and adds it to the bound list through the UI invoker, raising RowAdded right
        /// after the add. The new row is not put in any map here, so later lookups find it only
        /// after AddMeasurementBase stores it.
        /// </summary>
        private TablePlotRow GetTablePlotRow(Guid nodeId, string rowCaption)
        {
            _tablesLock.EnterReadLock();
            
            try
            {
                var row = _tablePlotRowsByTablePlotMeasurements.Select(kvp => kvp.Value).FirstOrDefault(l => l.NodeId == nodeId);
                if (row == null)
                {
                    row = new TablePlotRow(nodeId) {Name = rowCaption};
                    _uiThreadInvoker.ExecuteInvoke(() =>
                        {
                            _tablePlotRows.Add(row);
                            NotifyRowAdded(row);
                        },
                        _logger);
                }

                return row;
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }
        }

        #endregion

        /// <summary>
        /// Raised only from the HeaderColumnCaption setter.
        /// </summary>
        public event EventHandler<ITablePlotOrganisation, EventArgs> HeaderColumnCaptionChanged;

        /// <summary>
        /// ColumnAdded fires from GetTablePlotColumn for a new caption. ColumnRemoved fires from
        /// Clear and RemoveMeasurementBase just before the column is disposed.
        /// </summary>
        public event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnAdded;
        public event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnRemoved;

        /// <summary>
        /// Setting the same string again raises no event, and only subclasses can set it.
        /// </summary>
        public string HeaderColumnCaption
        {
            get => _headerColumnCaption;
            protected set
            {
                if (_headerColumnCaption == value)
                {
                    return;
                }

                _headerColumnCaption = value;
                NotifyHeaderColumnCaptionChanged();
            }
        }

        /// <summary>
        /// RowAdded fires inside the UI invoker call that adds a new row to the bound list.
        /// </summary>
        public event EventHandler<ITablePlotOrganisation, CellUpdateNeededEventArgs> CellUpdateNeeded;
        public event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotRow>> RowAdded;

        /// <summary>
        /// Casts the view model's model, so a model of another type throws InvalidCastException.
        /// </summary>
        protected TablePlotModel TablePlotModel => (TablePlotModel) TablePlotViewModel.Model;

        public TablePlotViewModel TablePlotViewModel { get; set; }

        /// <summary>
        /// Snapshot of all column keys, including columns whose measurement list is empty.
        /// </summary>
        public IEnumerable<TablePlotColumn> DataColumns
        {
            get
            {
                _tablesLock.EnterReadLock();
                try
                {
                    return _tablePlotMeasurementsByColumn.Keys.ToArray();
                }
                finally
                {
                    _tablesLock.ExitReadLock();
                }
            }
        }

        #region Notifications

        private void NotifyCellUpdateNeeded(CellUpdateNeededEventArgs args)
        {
            CellUpdateNeeded?.Invoke(this, args);
        }

        private void NotifyColumnAdded(TablePlotColumn column)
        {
            ColumnAdded?.Invoke(this, new EventArgs<TablePlotColumn>(column));
        }

        private void NotifyColumnRemoved(TablePlotColumn column)
        {
            ColumnRemoved?.Invoke(this, new EventArgs<TablePlotColumn>(column));
        }

        private void NotifyRowAdded(TablePlotRow row)
        {
            RowAdded?.Invoke(this, new EventArgs<TablePlotRow>(row));
        }

        private void NotifyHeaderColumnCaptionChanged()
        {
            HeaderColumnCaptionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Re-raises an updater's cell request with this organisation as the sender; the updater
        /// itself is not passed on.
        /// </summary>
        private void OnRowUpdaterRowCellUpdateNeeded(TablePlotMeasurementsValuesUpdater sender,
            CellUpdateNeededEventArgs args)
        {
            NotifyCellUpdateNeeded(args);
        }

        /// <summary>
        /// All three dimension handlers lead to the same caption recompute for the dimension's
        /// single matching column.
        /// </summary>
        private void OnMeasurementPlotMeasurementDimensionRectifierChanged(
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            UpdateDisplayUnitAndRectifierInColumnCaption(singleDataPlotMeasurementDimension);
        }

        private void OnMeasurementPlotMeasurementDimensionUnitChanged(
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            UpdateDisplayUnitAndRectifierInColumnCaption(singleDataPlotMeasurementDimension);
        }

        private void OnMeasurementPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            UpdateDisplayUnitAndRectifierInColumnCaption(singleDataPlotMeasurementDimension);
        }

        /// <summary>
        /// Finds the one column whose data type matches the dimension and which holds a measurement
        /// owning it. Single throws if no column or more than one column matches. This runs from
        /// measurement events and takes the tables read lock for the lookup.
        /// </summary>
        private void UpdateDisplayUnitAndRectifierInColumnCaption(
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension)
        {
            TablePlotColumn column;
            _tablesLock.EnterReadLock();
            try
            {
                column = _tablePlotMeasurementsByColumn.Single(kvp =>
                    kvp.Key.DataType == singleDataPlotMeasurementDimension.MeasurementDataType &&
                    kvp.Value.Any(m =>
                        m.PlotMeasurementDimensions.Contains(singleDataPlotMeasurementDimension))).Key;
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }

            // The recompute runs after the read lock is released and takes the lock again for its
            // own lookup.
            UpdateDisplayUnitAndRectifierInColumnCaption(column);
        }

        /// <summary>
        /// Shows a unit and rectifier in the caption only when no dimension in the column is in
        /// full display range and all of them share exactly one rectifier and one unit that is
        /// neither null nor degree; in every other case they are cleared. Example: two volt
        /// measurements with the same rectifier show volts, while volts and millivolts give two
        /// distinct units and clear the caption. A column with no measurements has zero distinct
        /// values, so it is cleared as well.
        /// </summary>
        private void UpdateDisplayUnitAndRectifierInColumnCaption(TablePlotColumn tablePlotColumn)
        {
            IEnumerable<SingleDataPlotMeasurementDimension> dataDimensions;
            _tablesLock.EnterReadLock();
            try
            {
                // Each measurement must have exactly one dimension of the column's data type, or
                // Single throws.
                dataDimensions = _tablePlotMeasurementsByColumn[tablePlotColumn].Select(
                    m => m.PlotMeasurementDimensions.Single(d =>
                        d.MeasurementDataType == tablePlotColumn.DataType)).ToArray();
            }
            finally
            {
                _tablesLock.ExitReadLock();
            }

            bool captionUpdated = false;
            if (!dataDimensions.Any(d => d.PhysicalQuantityInfo.IsInFullDisplayRange))
            {
                // Distinct uses each value's own equality, so equal units held as different
                // instances count as one.
                var distinctRectifiers = dataDimensions.Select(d => d.Rectifier).Distinct();
                var distinctUnits = dataDimensions.Select(d => d.Unit).Distinct();
                if (distinctRectifiers.Count() == 1 && distinctUnits.Count() == 1)
                {
                    var unit = distinctUnits.Single();
                    if (unit != null && !unit.Equals(SystemUnitsProvider.Units.Degree))
                    {
                        tablePlotColumn.UpdateDisplayUnitAndRectifierInCaption(true,
                            distinctRectifiers.Single(), unit);
                        captionUpdated = true;
                    }
                }
            }

            if (!captionUpdated)
            {
                tablePlotColumn.UpdateDisplayUnitAndRectifierInCaption(false, null, null);
            }
        }

        #endregion
    }
}
