using System;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Entering the 'Write' lock of a <see cref="ReaderWriterLockSlim"/> without
    /// the risk of it not being released.
    /// </summary>
    public class EnterWriteLockSlimSafe : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EnterWriteLockSlimSafe(ReaderWriterLockSlim readerWriterLockSlim)
        {
            m_readerWriterLockSlim = readerWriterLockSlim;
            m_lockIsHeld = false;

            try
            { }
            finally
            {
                // Blocks until all other readers and writers leave. A thread that already holds
                // the read lock cannot enter here and gets LockRecursionException.
                m_readerWriterLockSlim.EnterWriteLock();
                m_lockIsHeld = true;
            }
        }

        /// <summary>
        /// Releases the lock (if needed)
        /// </summary>
        public void Dispose()
        {
            // Call Dispose once, on the entering thread. ExitWriteLock throws if the lock is not
            // held.
            if (m_lockIsHeld)
            {
                m_readerWriterLockSlim.ExitWriteLock();
            }
        }

        private readonly ReaderWriterLockSlim m_readerWriterLockSlim;
        private readonly bool m_lockIsHeld;
    }
}
