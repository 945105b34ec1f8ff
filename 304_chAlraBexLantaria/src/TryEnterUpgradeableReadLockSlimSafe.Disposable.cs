using System.Threading;
namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Disposable scope for an upgradeable read lock that may time out; the out flag tells the
    /// caller whether the guarded code may run.
    /// </summary>
    public partial class TryEnterUpgradeableReadLockSlimSafe : System.IDisposable
    {
    }
}
