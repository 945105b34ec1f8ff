/*
 * Combines several file locks into one lock that forwards each enter and exit call to its
 * sub-locks. The constructor subscribes to each sub-lock's EnteredWriteLock event and raises the
 * composite's own event with the originating sub-lock as sender. Callers therefore see a write
 * lock being entered per sub-lock. Dispose only removes these subscriptions; it does not dispose
 * the sub-locks themselves.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Purging;

internal class CompositeFilesLock : IFilesLock
{
    private readonly IEnumerable<IFilesLock> m_subFilesLocks;

    public CompositeFilesLock(IEnumerable<IFilesLock> subFilesLocks)
    {
        m_subFilesLocks = subFilesLocks;

        m_subFilesLocks.ForEach(fl => fl.EnteredWriteLock += OnEnteredWriteLock);
    }

    public event EventHandler<IFilesLock, EnteredWriteLockEventArgs> EnteredWriteLock;

    public void EnterReadLock()
    {
        m_subFilesLocks.ForEach(fl => fl.EnterReadLock());
    }

    public void ExitReadLock()
    {
        m_subFilesLocks.ForEach(fl => fl.ExitReadLock());
    }

    public void EnterUpgradeableReadLock()
    {
        m_subFilesLocks.ForEach(fl => fl.EnterUpgradeableReadLock());
    }

    public void ExitUpgradeableReadLock()
    {
        m_subFilesLocks.ForEach(fl => fl.ExitUpgradeableReadLock());
    }

    /// <summary>
    /// The same write lock id and mapping list reach every sub-lock, so each raises
    /// EnteredWriteLock with identical arguments.
    /// </summary>
    public void EnterWriteLock(Guid writeLockId, IEnumerable<IHdFileMapping> usedFileMappings, bool useAllFileMappings)
    {
        m_subFilesLocks.ForEach(fl => fl.EnterWriteLock(writeLockId, usedFileMappings, useAllFileMappings));
    }

    public void ExitWriteLock()
    {
        m_subFilesLocks.ForEach(fl => fl.ExitWriteLock());
    }

    public void Dispose()
    {
        m_subFilesLocks.ForEach(fl => fl.EnteredWriteLock -= OnEnteredWriteLock);
    }

    /// <summary>
    /// Passes the sub-lock, not this composite, as the sender, so handlers can tell which sub-lock
    /// entered its write lock.
    /// </summary>
    private void OnEnteredWriteLock(IFilesLock filesLock, EnteredWriteLockEventArgs args)
    {
        EnteredWriteLock?.Invoke(filesLock, args);
    }
}
