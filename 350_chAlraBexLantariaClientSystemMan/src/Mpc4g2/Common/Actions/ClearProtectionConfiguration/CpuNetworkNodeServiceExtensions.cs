/*
 * Gives a CPU network node service a helper that returns a connected XNP socket. It picks the
 * first endpoint that responds and a message factory that matches the service's XNP version.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2;
using ch.AlraBex.Lantaria.Xnp;
using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ClearProtectionConfiguration
{
    internal static class CpuNetworkNodeServiceExtensions
    {
        public static XnpTcpSocket GetConnectedSocket(this CpuNetworkNodeService service)
        {
            var ipEndPoint = service.EndPoints.GetFirstRespondingEndPoint();
            // No responding endpoint raises a localized "can't be connected" error.
            if (ipEndPoint == null)
                throw new ApplicationException(Localization.Clients.Configurators.Cpu.ErrorMsg_CardCantBeConnected);

            var socket = new XnpTcpSocket(GetMessageFactory(service));
            socket.Connect(ipEndPoint);
            return socket;
        }

        private static IXnpMessageFactory GetMessageFactory(CpuNetworkNodeService service)
        {
            // Only XNP version 2 is supported. Any other version throws NotSupportedException
            // before a socket is created.
            switch (service.XnpVersion)
            {
                case 2:
                    return CpuMessageFactory.ResponseFactory;

                default:
                    throw new NotSupportedException();
            }
        }
    }
}
