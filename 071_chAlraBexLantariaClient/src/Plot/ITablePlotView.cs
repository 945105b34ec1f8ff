/*
 * Describes a disposable table plot view that keeps a bindable row list, a header column and data
 * columns. Its measurement methods match those of an organisation one for one. Its column and cell
 * events keep the organisation as sender, so handlers see which organisation caused the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface ITablePlotView : IDisposable
    {
        event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnAdded;
        event EventHandler<ITablePlotOrganisation, EventArgs<TablePlotColumn>> ColumnRemoved;
        event EventHandler<ITablePlotOrganisation, CellUpdateNeededEventArgs> CellUpdateNeeded;
        /// <summary>
        /// Plain EventHandler, so unlike the organisation's RowAdded it carries no row.
        /// </summary>
        event System.EventHandler TablePlotRowAdded;

        ISynchronizeInvoke UiThreadInvoker { get; set; }
        /// <summary>
        /// Same list type that the organisation factory takes, so the view can pass its rows on.
        /// </summary>
        BindingList<TablePlotRow> Rows { get; }
        TablePlotColumn HeaderColumn { get; }
        IEnumerable<TablePlotColumn> DataColumns { get; }

        void AddMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements);

        void RemoveMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements);

        void RemoveAllMeasurements();

        void ResetColumnsAndRows();

        void ResetRowNames();

        IEnumerable<SingleDataPlotMeasurements> GetColumnMeasurements(TablePlotColumn column);

        IEnumerable<SingleDataPlotMeasurements> GetRowMeasurements(TablePlotRow row);

        bool TryGetMeasurement(
            TablePlotRow row,
            TablePlotColumn column,
            out SingleDataPlotMeasurements measurements);

        IEnumerable<TablePlotColumn> GetMeasurementColumns(SingleDataPlotMeasurements measurements);
    }
}
