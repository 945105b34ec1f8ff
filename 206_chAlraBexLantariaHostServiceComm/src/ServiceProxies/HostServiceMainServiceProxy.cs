/*
 * Client proxy for the host service's main interface. Each member forwards to the remote service
 * through a helper of the ServiceProxy base class, named by nameof, and returns its reply as is.
 */
using System.Threading;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.HostService.Communication.Client.ServiceProxies
{
    public class HostServiceMainServiceProxy : ServiceProxy<IHostServiceMainService>, IHostServiceMainService
    {
        public HostServiceMainServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) : base(serviceConnection, cancellationToken)
        {
        }

        public void Hello()
        {
            // Unlike the other members, Hello goes through ExecuteHelloMethodSafely, and its
            // lambda uses ?. so a null service instance makes the call a no-op.
            ExecuteHelloMethodSafely(nameof(IMainService.Hello), (s) => { s?.Hello(); });
        }

        public GetInformalVersionReply GetInformalVersion()
        {
            // The reply from the remote call is returned unchanged by ExecuteRemoteMethodSafely.
            return ExecuteRemoteMethodSafely(nameof(IHostServiceMainService.GetInformalVersion), (s) => { return s.GetInformalVersion(); });
        }

        public GetInterfaceVersionReply GetInterfaceVersion()
        {
            return ExecuteRemoteMethodSafely(nameof(IHostServiceMainService.GetInterfaceVersion), (s) => { return s.GetInterfaceVersion(); });
        }
    }
}
