/*
 * Holds one process-wide worker, created on first access with the argument 1000, on which
 * ServiceConnection builds every gRPC channel.
 */
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Communication.Client
{
    internal class ChannelWorker
    {
        private static SingleThreadWorker _singleThreadWorker;

        internal static SingleThreadWorker SingleThreadWorker => _singleThreadWorker ??= new SingleThreadWorker(nameof(SingleThreadWorker), 1000);
    }
}
