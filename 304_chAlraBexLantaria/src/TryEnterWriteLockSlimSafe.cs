/*
 * Tries to take a write lock within a timeout for use in a using block, reports through the out
 * parameter whether the lock was taken, and releases it in Dispose only if it was.
 */
using System.Threading;
namespace ch.AlraBex.Lantaria {
  public class TryEnterWriteLockSlimSafe : System.IDisposable {
    readonly System.Threading.ReaderWriterLockSlim m_readerWriterLockSlim;
    readonly bool m_lockIsHeld;
    public TryEnterWriteLockSlimSafe(System.Threading.ReaderWriterLockSlim readerWriterLockSlim, int millisecondsTimeout, out bool lockIsHeld) {
      m_readerWriterLockSlim = readerWriterLockSlim;
      m_lockIsHeld = false;
      // Taking the lock inside finally keeps a thread abort from landing between acquiring it and
      // recording m_lockIsHeld, which Dispose relies on.
      try {}
      finally {
        lockIsHeld = m_readerWriterLockSlim.TryEnterWriteLock(millisecondsTimeout);
        m_lockIsHeld = lockIsHeld;
      }
    }
    public void Dispose() {
      if (m_lockIsHeld) {
        m_readerWriterLockSlim.ExitWriteLock();
      }
    }
  }
}
