/*
 * Provides lock objects that do no locking, for callers that need an IFilesLocker but no
 * synchronization. The shared locker returns a fresh NoopFileLock from every CreateLock call and
 * ignores the identifiers. Those locks accept every enter and exit call without blocking or
 * keeping state.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal sealed class NoopFilesLocker<A> : IFilesLocker<A>, IDisposable
    {
        /// <summary>
        /// Created on first access through Instance. Because each closed generic type has its own
        /// static field, there is one instance per type argument A.
        /// </summary>
        private static NoopFilesLocker<A> m_instance;

        public static NoopFilesLocker<A> Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new NoopFilesLocker<A>();
                }
                return m_instance;
            }
        }

        private NoopFilesLocker()
        {
            
        }

        public IFilesLock CreateLock(A identifier)
        {
            return new NoopFileLock();
        }

        public IFilesLock CreateLock(IEnumerable<A> identifiers)
        {
            return new NoopFileLock();
        }

        public void Dispose()
        {
            
        }
    }

    internal sealed class NoopFileLock : IFilesLock
    {
        public event EventHandler<IFilesLock, EnteredWriteLockEventArgs> EnteredWriteLock;

        public void EnterReadLock()
        {
            
        }

        public void ExitReadLock()
        {
            
        }

        public void EnterUpgradeableReadLock()
        {
            
        }

        public void ExitUpgradeableReadLock()
        {
            
        }

        /// <summary>
        /// The only member here that has an effect: it raises EnteredWriteLock with the given id
        /// and mappings, so subscribers are notified even though no lock is taken.
        /// </summary>
        public void EnterWriteLock(Guid writeLockId, IEnumerable<IHdFileMapping> usedFileMappings, bool useAllFileMappings)
        {
            EnteredWriteLock?.Invoke(this, new EnteredWriteLockEventArgs(writeLockId, usedFileMappings, useAllFileMappings));
        }

        public void ExitWriteLock()
        {
            
        }

        public void Dispose()
        {
            
        }
    }
}
