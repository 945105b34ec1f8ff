/*
 * Wraps a single ReaderWriterLockSlim as a files lock and announces each acquired write lock
 * through the EnteredWriteLock event. The event carries the write lock id and the file mappings
 * affected. Callers pair each Enter call with the matching Exit call. Dispose releases the
 * underlying lock, after which it must not be used.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Purging;

internal class FilesLock : IFilesLock
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FilesLock));

    private readonly ReaderWriterLockSlim m_sharedLock;

    public event EventHandler<IFilesLock, EnteredWriteLockEventArgs> EnteredWriteLock;

    public FilesLock()
    {
        // Recursion support lets the thread holding a lock enter it again, for example a read lock
        // while it already holds the upgradeable read lock.
        m_sharedLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    }

    public void EnterReadLock()
    {
        m_sharedLock.EnterReadLock();
    }

    public void ExitReadLock()
    {
        m_sharedLock.ExitReadLock();
    }

    public void EnterUpgradeableReadLock()
    {
        m_sharedLock.EnterUpgradeableReadLock();
    }

    public void ExitUpgradeableReadLock()
    {
        m_sharedLock.ExitUpgradeableReadLock();
    }

    /// <summary>
    /// The event is raised only after the write lock is held, so handlers run inside the exclusive
    /// section.
    /// </summary>
    public void EnterWriteLock(Guid writeLockId, IEnumerable<IHdFileMapping> usedFileMappings, bool useAllFileMappings)
    {
        m_sharedLock.EnterWriteLock();

        try
        {
            EnteredWriteLock?.Invoke(this, new EnteredWriteLockEventArgs(writeLockId, usedFileMappings, useAllFileMappings));
        }
        catch (Exception ex)
        {
            // A failing handler is logged and swallowed, so the caller still holds the write lock
            // and must still call ExitWriteLock.
            _logger.Error(ex, "EnterWriteLock: Could not start operation", Array.Empty<object>());
        }
    }

    public void ExitWriteLock()
    {
        m_sharedLock.ExitWriteLock();
    }

    public void Dispose()
    {
        m_sharedLock.Dispose();
    }
}
