/*
 * Holds a process-wide registry of state values, keyed by id. A reader-writer lock guards it, so
 * many threads can read at once while each add takes exclusive access. Entries can be added and
 * looked up, but never removed. Duplicate ids are refused.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using System;
using System.Collections.Generic;
using System.Threading;

public static class LantariaStateValueManager
{
    #region Static Fields and Constants

    private static readonly Dictionary<Guid, ILantariaStateValue> m_stateValues = new Dictionary<Guid, ILantariaStateValue>();

    /// <summary>
    /// The recursion policy lets a thread that already holds the lock enter it again.
    /// </summary>
    private static readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    #endregion

    #region Static Methods

    /// <summary>
    /// A null stateValue throws NullReferenceException on reading Id; the finally block still
    /// releases the lock.
    /// </summary>
    internal static void Add(ILantariaStateValue stateValue)
    {
        m_lock.EnterWriteLock();
        try
        {
            // The duplicate check and the insert run under a single write lock, so another thread
            // cannot register the same id in between. A duplicate throws instead of replacing the
            // existing entry.
            if (m_stateValues.ContainsKey(stateValue.Id))
            {
                throw new InvalidOperationException($"State value with id {stateValue.Id} already registered");
            }
            m_stateValues.Add(stateValue.Id, stateValue);
        }
        finally
        {
            m_lock.ExitWriteLock();
        }
    }

    public static ILantariaStateValue Get(Guid id)
    {
        ILantariaStateValue stateValue;

        m_lock.EnterReadLock();
        try
        {
            // An unknown id yields null rather than an exception.
            return !m_stateValues.TryGetValue(id, out stateValue) ? null : stateValue;
        }
        finally
        {
            m_lock.ExitReadLock();
        }

    }

    #endregion

}
