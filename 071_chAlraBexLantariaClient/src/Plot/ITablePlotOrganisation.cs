/*
 * Defines how a table plot arranges measurements into rows and columns, and reports changes
 * through events. Every event passes the organisation itself as sender, so a handler knows which
 * organisation raised it. An organisation is matched to measurements through IsApplicable and
 * ranked through GetOrganisationPriority.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface ITablePlotOrganisation
    {
        event EventHandler<ITablePlotOrganisation, EventArgs> HeaderColumnCaptionChanged;
        event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnAdded;
        event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnRemoved;
        event EventHandler<ITablePlotOrganisation, CellUpdateNeededEventArgs> CellUpdateNeeded;
        event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotRow>> RowAdded;

        /// <summary>
        /// Settable so the owner can supply the synchronising object used to reach the UI thread.
        /// </summary>
        ISynchronizeInvoke UiThreadInvoker { get; set; }
        TablePlotViewModel TablePlotViewModel { get; set; }
        IEnumerable<TablePlotColumn> DataColumns { get; }
        string HeaderColumnCaption { get; }

        void AddMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements);

        void RemoveMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements);

        void RemoveAllMeasurements();

        void ResetColumnsAndRows();

        void ResetRowNames();

        IEnumerable<SingleDataPlotMeasurements> GetColumnMeasurements(TablePlotColumn column);

        IEnumerable<SingleDataPlotMeasurements> GetRowMeasurements(TablePlotRow row);

        /// <summary>
        /// Try pattern: returns false when no measurement sits at that row and column.
        /// </summary>
        bool TryGetMeasurement(
            TablePlotRow row,
            TablePlotColumn column,
            out SingleDataPlotMeasurements measurements);

        /// <summary>
        /// A single measurement may map to several columns, hence the sequence.
        /// </summary>
        IEnumerable<TablePlotColumn> GetMeasurementColumns(SingleDataPlotMeasurements measurements);

        bool IsApplicable(SingleDataPlotMeasurements measurements);

        int GetOrganisationPriority();
    }
}
