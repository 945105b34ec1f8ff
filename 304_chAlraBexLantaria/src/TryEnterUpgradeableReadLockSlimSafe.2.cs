using System.Threading;
namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Disposable scope for an upgradeable read lock that may time out; the out flag tells the
    /// caller whether the guarded code may run.
    /// </summary>
    public class TryEnterUpgradeableReadLockSlimSafe : System.IDisposable
    {
        readonly ReaderWriterLockSlim m_readerWriterLockSlim;

        readonly bool m_lockIsHeld;

        public TryEnterUpgradeableReadLockSlimSafe(ReaderWriterLockSlim readerWriterLockSlim, int millisecondsTimeout, out bool lockIsHeld)
        {
            m_readerWriterLockSlim = readerWriterLockSlim;
            m_lockIsHeld = false;
            // The empty try with the work in finally keeps acquisition and the held flag from
            // being split by an asynchronous abort.
            try
            {
            }
            finally
            {
                lockIsHeld = m_readerWriterLockSlim.TryEnterUpgradeableReadLock(millisecondsTimeout);
                m_lockIsHeld = lockIsHeld;
            }
        }

        public void Dispose()
        {
            // Exiting a lock that was never entered would throw, so a failed attempt is a no-op
            // here.
            if (m_lockIsHeld)
            {
                m_readerWriterLockSlim.ExitUpgradeableReadLock();
            }
        }
    }
}
