using System;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Entering the 'Upgradeable Read' lock of a <see cref="ReaderWriterLockSlim"/> without
    /// the risk of it not being released.
    /// </summary>
    public partial class TryEnterUpgradeableReadLockSlimSafe : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TryEnterUpgradeableReadLockSlimSafe(ReaderWriterLockSlim readerWriterLockSlim, int millisecondsTimeout, out bool lockIsHeld)
        {
            m_readerWriterLockSlim = readerWriterLockSlim;
            m_lockIsHeld = false;

            try
            { }
            finally
            {
                // Only one thread at a time may hold upgradeable mode, alongside plain readers.
                // The holder may enter the write lock to upgrade, but must exit it before this
                // Dispose, which leaves only upgradeable mode.
                lockIsHeld = m_readerWriterLockSlim.TryEnterUpgradeableReadLock(millisecondsTimeout);
                m_lockIsHeld = lockIsHeld;
            }
        }

        /// <summary>
        /// Releases the lock (if needed)
        /// </summary>
        public void Dispose()
        {
            if(m_lockIsHeld)
            {
                m_readerWriterLockSlim.ExitUpgradeableReadLock();
            }
        }

        private readonly ReaderWriterLockSlim m_readerWriterLockSlim;
        private readonly bool m_lockIsHeld;
    }
}
