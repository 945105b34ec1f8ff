using System;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Try entering the 'Read' lock of a <see cref="ReaderWriterLockSlim"/> without
    /// the risk of it not being released.
    /// </summary>
    public class TryEnterReadLockSlimSafe : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TryEnterReadLockSlimSafe(ReaderWriterLockSlim readerWriterLockSlim, int millisecondsTimeout, out bool lockIsHeld)
        {
            m_readerWriterLockSlim = readerWriterLockSlim;
            m_lockIsHeld = false;

            try
            {
            }
            finally
            {
                // False after the timeout; -1 waits without limit and 0 tries once. Callers must
                // check lockIsHeld before touching shared state. When it is false, disposing
                // releases nothing.
                lockIsHeld = m_readerWriterLockSlim.TryEnterReadLock(millisecondsTimeout);
                m_lockIsHeld = lockIsHeld;
            }
        }

        /// <summary>
        /// Releases the lock (if needed)
        /// </summary>
        public void Dispose()
        {
            if (m_lockIsHeld)
            {
                m_readerWriterLockSlim.ExitReadLock();
            }
        }

        private readonly ReaderWriterLockSlim m_readerWriterLockSlim;
        private readonly bool m_lockIsHeld;
    }
}
