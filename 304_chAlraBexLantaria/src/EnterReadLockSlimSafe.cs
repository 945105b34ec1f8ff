using System;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Entering the 'Read' lock of a <see cref="ReaderWriterLockSlim"/> without
    /// the risk of it not being released.
    /// </summary>
    public class EnterReadLockSlimSafe : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EnterReadLockSlimSafe(ReaderWriterLockSlim readerWriterLockSlim)
        {
            m_readerWriterLockSlim = readerWriterLockSlim;
            m_lockIsHeld = false;

            // Entering in finally keeps the lock and m_lockIsHeld in step, because a thread abort
            // cannot interrupt a finally block.
            try
            { }
            finally
            {
                m_readerWriterLockSlim.EnterReadLock();
                m_lockIsHeld = true;
            }
        }

        /// <summary>
        /// Releases the lock (if needed)
        /// </summary>
        public void Dispose()
        {
            // Call Dispose once, on the thread that entered. A second call exits a read lock that
            // is no longer held and throws.
            if (m_lockIsHeld)
            {
                m_readerWriterLockSlim.ExitReadLock();
            }
        }

        private readonly ReaderWriterLockSlim m_readerWriterLockSlim;
        private readonly bool m_lockIsHeld;
    }
}
