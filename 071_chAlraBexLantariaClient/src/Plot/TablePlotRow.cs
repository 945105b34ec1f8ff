/*
 * Stores per-column cell data for one table plot row: a value, a severity level, a quality and a
 * list of quality error strings, each in its own dictionary keyed by column and guarded by its own
 * recursive reader-writer lock. Getters return a fallback (null, NotApplicable, Good or an empty
 * array) when a column has no entry. The first SetValue for a column subscribes the row to that
 * column's Disposed event, and the handler then unsubscribes and drops the column's value and
 * severity. Only changes to Name raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
/// Describes a row of a <see cref="TablePlot"/>.
/// </summary>
public class TablePlotRow : INotifyPropertyChanged
{
    /// <summary>
    /// Raised only by the Name setter; the per-column setters raise nothing.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// An entry here is what ties the row to the column's Disposed event, since only SetValue
    /// subscribes.
    /// </summary>
    private readonly Dictionary<TablePlotColumn, object> _valueByColumnHandle = new();
    private readonly Dictionary<TablePlotColumn, SeverityLevel> _severityByColumnHandle = new();
    private readonly Dictionary<TablePlotColumn, LantariaQuality> _qualityByColumnHandle = new();
    private readonly Dictionary<TablePlotColumn, IEnumerable<string>> _qualityErrorsByColumnHandle = new();

    /// <summary>
    /// SupportsRecursion lets a thread that already holds this lock enter it again instead of
    /// throwing.
    /// </summary>
    private readonly ReaderWriterLockSlim _valueByColumnLock = new(LockRecursionPolicy.SupportsRecursion);
    private readonly ReaderWriterLockSlim _severityByColumnLock = new(LockRecursionPolicy.SupportsRecursion);
    private readonly ReaderWriterLockSlim _qualityByColumnLock = new(LockRecursionPolicy.SupportsRecursion);
    private readonly ReaderWriterLockSlim _qualityErrorsLock = new(LockRecursionPolicy.SupportsRecursion);

    private string _name;

    /// <summary>
    /// Gets or sets the name of the row.
    /// </summary>
    public string Name
    {
        get => _name;
        set
        {
            // An equal name returns early, so assigning the same name raises no PropertyChanged.
            if (_name == value)
                return;
            _name = value;
            NotifyPropertyChanged(nameof(Name));
        }
    }

    /// <summary>
    /// Gets the identifier of the node that this row represents.
    /// </summary>
    public Guid NodeId { get; }

    /// <summary>
    /// Initializes a new <see cref="TablePlotRow"/>.
    /// </summary>
    public TablePlotRow(Guid nodeId)
    {
        NodeId = nodeId;
    }

    /// <summary>
    /// Gets the value for the specified column.
    /// </summary>
    public object GetValue(TablePlotColumn column)
    {
        _valueByColumnLock.EnterReadLock();

        try
        {
            // A missing column yields null, so callers cannot tell an unset cell from a stored
            // null value.
            return _valueByColumnHandle.TryGetValue(column, out var value) ? value : null;
        }
        finally
        {
            _valueByColumnLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Sets the value for the specified column.
    /// </summary>
    public void SetValue(TablePlotColumn column, object value)
    {
        _valueByColumnLock.EnterWriteLock();

        try
        {
            // Updates return early, so the Disposed subscription below is made only once per
            // column for this row.
            if (_valueByColumnHandle.ContainsKey(column))
            {
                _valueByColumnHandle[column] = value;
                return;
            }

            _valueByColumnHandle.Add(column, value);
            // Subscribing inside the write lock keeps the dictionary entry and the handler
            // attached together.
            column.Disposed += OnColumnDisposed;
        }
        finally
        {
            _valueByColumnLock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Gets the severity for the specified column.
    /// </summary>
    public SeverityLevel GetSeverity(TablePlotColumn column)
    {
        _severityByColumnLock.EnterReadLock();

        try
        {
            // A column with no stored severity reads as NotApplicable.
            return _severityByColumnHandle.TryGetValue(column, out var value) ? value : SeverityLevel.NotApplicable;
        }
        finally
        {
            _severityByColumnLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Sets the severity for the specified column.
    /// </summary>
    public void SetSeverity(TablePlotColumn column, SeverityLevel severityLevel)
    {
        _severityByColumnLock.EnterWriteLock();

        try
        {
            if (_severityByColumnHandle.ContainsKey(column))
            {
                _severityByColumnHandle[column] = severityLevel;
                return;
            }

            _severityByColumnHandle.Add(column, severityLevel);
        }
        finally
        {
            _severityByColumnLock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Gets the quality for the specified column.
    /// </summary>
    public LantariaQuality GetQuality(TablePlotColumn column)
    {
        _qualityByColumnLock.EnterReadLock();

        try
        {
            // A column with no stored quality reads as Good.
            return _qualityByColumnHandle.TryGetValue(column, out var value) ? value : LantariaQuality.Good;
        }
        finally
        {
            _qualityByColumnLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Sets the quality for the specified column.
    /// </summary>
    public void SetQuality(TablePlotColumn column, LantariaQuality quality)
    {
        _qualityByColumnLock.EnterWriteLock();

        try
        {
            if (_qualityByColumnHandle.ContainsKey(column))
            {
                _qualityByColumnHandle[column] = quality;
                return;
            }

            _qualityByColumnHandle.Add(column, quality);
        }
        finally
        {
            _qualityByColumnLock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Gets the quality errors for the specified column.
    /// </summary>
    public IEnumerable<string> GetQualityErrors(TablePlotColumn column)
    {
        _qualityErrorsLock.EnterReadLock();

        try
        {
            // The stored array is copied again, so the caller gets its own array and cannot change
            // the stored one.
            if (_qualityErrorsByColumnHandle.TryGetValue(column, out var value))
                return value.ToArray();
        }
        finally
        {
            _qualityErrorsLock.ExitReadLock();
        }

        // Reached only when the column has no entry; the result is an empty array, never null.
        return [];
    }

    /// <summary>
    /// Sets the quality errors for the specified column.
    /// </summary>
    public void SetQualityErrors(TablePlotColumn column, IEnumerable<string> qualityErrors)
    {
        // The column is checked before the lock is taken, so a null column throws without entering
        // the write lock.
        if (column == null)
            throw new ArgumentNullException(nameof(column));

        _qualityErrorsLock.EnterWriteLock();

        try
        {
            // A null list leaves any existing entry for the column unchanged rather than clearing
            // it.
            if (qualityErrors != null)
            {
                if (_qualityErrorsByColumnHandle.ContainsKey(column))
                {
                    // ToArray copies the input at set time, so later changes to the caller's
                    // sequence are not seen by readers.
                    _qualityErrorsByColumnHandle[column] = qualityErrors.ToArray();
                    return;
                }

                _qualityErrorsByColumnHandle.Add(column, qualityErrors.ToArray());
            }
        }
        finally
        {
            _qualityErrorsLock.ExitWriteLock();
        }
    }

    private void NotifyPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnColumnDisposed(object sender, EventArgs e)
    {
        // The sender is the column that raised Disposed.
        var column = (TablePlotColumn)sender;

        // Unsubscribes the single handler that SetValue attached for this column.
        column.Disposed -= OnColumnDisposed;
        _valueByColumnLock.EnterWriteLock();
        try
        {
            _valueByColumnHandle.Remove(column);
        }
        finally
        {
            _valueByColumnLock.ExitWriteLock();
        }

        // The two locks are taken one after the other, never nested, so the handler holds at most
        // one lock at a time.
        _severityByColumnLock.EnterWriteLock();
        try
        {
            _severityByColumnHandle.Remove(column);
        }
        finally
        {
            _severityByColumnLock.ExitWriteLock();
        }
    }
}
