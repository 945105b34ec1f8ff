/*
 * Spreads plot measurements over a set of table organisations that share one row list, and
 * presents them to the form as a single table. AddMeasurement picks one organisation per
 * measurement and remembers that choice in a locked map. RemoveMeasurement and
 * GetMeasurementColumns use that map to reach the same organisation later. Column, cell and row
 * events raised by the organisations are passed on through this view's own events. The header
 * caption is rebuilt from all organisations whenever the UI invoker is set or an organisation
 * reports a caption change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Plot;

using EventArgs = System.EventArgs;
using EventHandler = System.EventHandler;

// Disabled CollectionNeverUpdated.Global and AutoPropertyCanBeMadeGetOnly.Local because those properties are set
// through data binding.
// ReSharper disable CollectionNeverUpdated.Global
// ReSharper disable AutoPropertyCanBeMadeGetOnly.Local

namespace ch.AlraBex.Lantaria.Client.Winform.Plot
{
    internal class TablePlotView : ITablePlotView, System.IDisposable
    {
        #region Construction

        /// <summary>
        /// The organisations are created and subscribed to once here, so the set of organisations
        /// stays fixed for the view's lifetime.
        /// </summary>
        public TablePlotView(TablePlotViewModel tablePlotViewModel)
        {
            // The header column starts with a caption read from resources; UpdateHeaderColumn
            // later replaces it with the bracketed organisation captions.
            HeaderColumn = new TablePlotColumn(string.Empty, global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ResourceManager.GetString(nameof(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ID_Parameter)), MeasurementDataType.MeasurementInformation)
            {
                IsFixed = true
            };

            // Rows is already built by its property initializer at this point, so every
            // organisation receives the same BindingList that the view exposes.
            m_tablePlotOrganisations = TablePlotOrganisationManager.Instance.CreateOrganisations(
                tablePlotViewModel,
                Rows);

            RegisterOrganisationsEvents();
        }

        /// <summary>
        /// Removes the handlers attached in the constructor, so the organisations no longer call
        /// back into this view.
        /// </summary>
        public void Dispose()
        {
            UnregisterOrganisationsEvents();
        }

        #endregion

        #region Public Properties

        public event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnAdded;
        public event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnRemoved;
        public event EventHandler<ITablePlotOrganisation, CellUpdateNeededEventArgs> CellUpdateNeeded;
        public event System.EventHandler TablePlotRowAdded;

        #endregion

        #region Implementation of ITablePlotView

        public ISynchronizeInvoke UiThreadInvoker
        {
            get => m_uiThreadInvoker;
            // Each organisation gets the same invoker. The header is then recomputed, and that
            // step needs the invoker that was just stored.
            set
            {
                m_uiThreadInvoker = value;

                foreach (var organisation in m_tablePlotOrganisations)
                {
                    organisation.UiThreadInvoker = value;
                }

                UpdateHeaderColumn();
            }
        }

        public TablePlotColumn HeaderColumn { get; set; }
        public BindingList<TablePlotRow> Rows { get; } = new BindingList<TablePlotRow>();
        /// <summary>
        /// Built lazily, so the result reflects the organisations' columns at the time it is
        /// enumerated, in organisation order.
        /// </summary>
        public IEnumerable<TablePlotColumn> DataColumns => m_tablePlotOrganisations.SelectMany(o => o.DataColumns);

        public void AddMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            var organisationMeasurementDictionary = new Dictionary<ITablePlotOrganisation, List<SingleDataPlotMeasurements>>();

            foreach (var singleDataPlotMeasurements in measurements)
            {
                // Picks the applicable organisation with the highest priority; for example, with
                // priorities 1 and 3 the one with 3 wins. On a tie the one that comes first in
                // enumeration order wins, because OrderByDescending keeps the original order of
                // equal keys.
                ITablePlotOrganisation organisation = m_tablePlotOrganisations
                    .Where(o => o.IsApplicable(singleDataPlotMeasurements))
                    .OrderByDescending(o => o.GetOrganisationPriority())
                    .FirstOrDefault();

                if (organisation == null)
                {
                    _logger.Error("Cannot find any factory that can handle the measurement.");
                    // Measurements that no organisation accepts are logged and skipped, and never
                    // enter the lookup map.
                    continue;
                }

                // Groups the measurements by their chosen organisation, so each organisation
                // receives one batch call rather than one call per measurement.
                if (!organisationMeasurementDictionary.TryGetValue(organisation, out var organisationMeasurementsList))
                {
                    organisationMeasurementsList = new List<SingleDataPlotMeasurements>();
                    organisationMeasurementDictionary.Add(organisation, organisationMeasurementsList);
                }

                organisationMeasurementsList.Add(singleDataPlotMeasurements);

                lock (m_measurementOrganisationDictionary)
                {
                    // Dictionary.Add throws ArgumentException if this measurement is already
                    // mapped, so passing the same measurement twice, or adding it again without
                    // removing it first, fails.
                    m_measurementOrganisationDictionary.Add(singleDataPlotMeasurements, organisation);
                }
            }

            // Organisations are only called after every measurement has been mapped, and this
            // happens outside the lock.
            foreach (var pair in organisationMeasurementDictionary)
            {
                pair.Key.AddMeasurement(pair.Value);
            }
        }

        public void RemoveMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            var organisationMeasurementDictionary = new Dictionary<ITablePlotOrganisation, List<SingleDataPlotMeasurements>>();

            lock (m_measurementOrganisationDictionary)
            {
                foreach (var singleDataPlotMeasurements in measurements)
                {
                    // Measurements that were never added, or were already removed, are skipped
                    // silently.
                    if (m_measurementOrganisationDictionary.TryGetValue(
                        singleDataPlotMeasurements,
                        out var organisation))
                    {
                        if (!organisationMeasurementDictionary.TryGetValue(
                            organisation,
                            out var organisationMeasurementsList))
                        {
                            organisationMeasurementsList = new List<SingleDataPlotMeasurements>();
                            organisationMeasurementDictionary.Add(organisation, organisationMeasurementsList);
                        }

                        organisationMeasurementsList.Add(singleDataPlotMeasurements);

                        // The mapping is dropped while still under the lock, so a second
                        // RemoveMeasurement call for the same measurement finds nothing.
                        m_measurementOrganisationDictionary.Remove(singleDataPlotMeasurements);
                    }
                }
            }

            // Dispatch happens after the lock is released, so the organisations' own work does not
            // hold the map lock.
            foreach (var pair in organisationMeasurementDictionary)
            {
                pair.Key.RemoveMeasurement(pair.Value);
            }
        }

        public void RemoveAllMeasurements()
        {
            // Organisations are emptied first and the map is cleared afterwards under its lock.
            m_tablePlotOrganisations.ForEach(o => o.RemoveAllMeasurements());

            lock (m_measurementOrganisationDictionary)
            {
                m_measurementOrganisationDictionary.Clear();
            }
        }

        public void ResetColumnsAndRows()
        {
            m_tablePlotOrganisations.ForEach(t => t.ResetColumnsAndRows());
        }

        public void ResetRowNames()
        {
            m_tablePlotOrganisations.ForEach(t => t.ResetRowNames());
        }

        public IEnumerable<SingleDataPlotMeasurements> GetColumnMeasurements(TablePlotColumn column)
        {
            return m_tablePlotOrganisations.SelectMany(o => o.GetColumnMeasurements(column));
        }

        public IEnumerable<SingleDataPlotMeasurements> GetRowMeasurements(TablePlotRow row)
        {
            return m_tablePlotOrganisations.SelectMany(o => o.GetRowMeasurements(row));
        }

        public bool TryGetMeasurement(TablePlotRow row, TablePlotColumn column, out SingleDataPlotMeasurements measurement)
        {
            SingleDataPlotMeasurements measurementTmp = null;
            // Any stops at the first organisation that reports a match, so measurementTmp holds
            // the value from that successful call.
            if (m_tablePlotOrganisations.Any(o => o.TryGetMeasurement(row, column, out measurementTmp)))
            {
                measurement = measurementTmp;
                return true;
            }

            measurement = null;
            return false;
        }

        public IEnumerable<TablePlotColumn> GetMeasurementColumns(SingleDataPlotMeasurements measurement)
        {
            lock (m_measurementOrganisationDictionary)
            {
                // The indexer throws KeyNotFoundException for a measurement that was never added
                // or was already removed.
                return m_measurementOrganisationDictionary[measurement].GetMeasurementColumns(measurement);
            }
        }

        #endregion

        #region Private Methods

        private void UpdateHeaderColumn()
        {
            // Joins the distinct non-null captions in the order they first appear. For example,
            // captions "A", null, "A", "B" give "A, B", and the header becomes "[A, B]"; if no
            // organisation has a caption, it becomes "[]".
            string headerColumnCaption = string.Join(
                ", ",
                m_tablePlotOrganisations
                    .Where(o => o.HeaderColumnCaption != null)
                    .GroupBy(o => o.HeaderColumnCaption)
                    .Select(g => g.Key));

            // The caption is assigned inside a delegate handed to ExecuteInvoke on
            // m_uiThreadInvoker, together with the logger. This requires UiThreadInvoker to be set
            // before an organisation raises HeaderColumnCaptionChanged.
            m_uiThreadInvoker.ExecuteInvoke(
                () => { HeaderColumn.Caption = $"[{headerColumnCaption}]"; },
                _logger);
        }

        #endregion

        #region Organisations Events Handling

        /// <summary>
        /// The same five handlers must be kept in step with UnregisterOrganisationsEvents, or
        /// Dispose leaves subscriptions behind.
        /// </summary>
        private void RegisterOrganisationsEvents()
        {
            foreach (var organisation in m_tablePlotOrganisations)
            {
                organisation.HeaderColumnCaptionChanged += OnOrganisationHeaderColumnCaptionChanged;
                organisation.ColumnAdded += OnOrganisationColumnAdded;
                organisation.ColumnRemoved += OnOrganisationColumnRemoved;
                organisation.CellUpdateNeeded += OnOrganisationCellUpdateNeeded;
                organisation.RowAdded += OnOrganisationRowAdded;
            }
        }

        private void UnregisterOrganisationsEvents()
        {
            foreach (var organisation in m_tablePlotOrganisations)
            {
                organisation.HeaderColumnCaptionChanged -= OnOrganisationHeaderColumnCaptionChanged;
                organisation.ColumnAdded -= OnOrganisationColumnAdded;
                organisation.ColumnRemoved -= OnOrganisationColumnRemoved;
                organisation.CellUpdateNeeded -= OnOrganisationCellUpdateNeeded;
                organisation.RowAdded -= OnOrganisationRowAdded;
            }
        }

        private void OnOrganisationHeaderColumnCaptionChanged(ITablePlotOrganisation sender, System.EventArgs args)
        {
            UpdateHeaderColumn();
        }

        private void OnOrganisationColumnAdded(
            ITablePlotOrganisation sender,
            EventArgs<TablePlotColumn> args)
        {
            NotifyColumnAdded(sender, args.Data);
        }

        private void OnOrganisationColumnRemoved(
            ITablePlotOrganisation sender,
            EventArgs<TablePlotColumn> args)
        {
            NotifyColumnRemoved(sender, args.Data);
        }

        private void OnOrganisationCellUpdateNeeded(
            ITablePlotOrganisation sender,
            CellUpdateNeededEventArgs args)
        {
            NotifyCellUpdateNeeded(sender, args);
        }

        private void OnOrganisationRowAdded(
            ITablePlotOrganisation sender,
            EventArgs<TablePlotRow> args)
        {
            // The added row is not passed on: subscribers receive this view as the sender and null
            // as the arguments.
            TablePlotRowAdded?.Invoke(this, null);
        }

        private void NotifyColumnAdded(ITablePlotOrganisation sender, TablePlotColumn column)
        {
            // The originating organisation, not this view, is passed as the sender, so subscribers
            // can tell which organisation owns the column.
            ColumnAdded?.Invoke(sender, new EventArgs<TablePlotColumn>(column));
        }

        private void NotifyColumnRemoved(ITablePlotOrganisation sender, TablePlotColumn column)
        {
            ColumnRemoved?.Invoke(sender, new EventArgs<TablePlotColumn>(column));
        }

        private void NotifyCellUpdateNeeded(ITablePlotOrganisation sender, CellUpdateNeededEventArgs args)
        {
            CellUpdateNeeded?.Invoke(sender, args);
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Set only in the constructor, from CreateOrganisations. It is enumerated again on each
        /// call, so it is expected to produce the same organisations every time.
        /// </summary>
        private readonly IEnumerable<ITablePlotOrganisation> m_tablePlotOrganisations;

        /// <summary>
        /// Maps each added measurement to the organisation that took it. It is locked on itself
        /// wherever it is read or changed.
        /// </summary>
        private readonly Dictionary<SingleDataPlotMeasurements, ITablePlotOrganisation>
            m_measurementOrganisationDictionary = new Dictionary<SingleDataPlotMeasurements, ITablePlotOrganisation>();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(TablePlotView));
        private ISynchronizeInvoke m_uiThreadInvoker;

        #endregion
    }
}
