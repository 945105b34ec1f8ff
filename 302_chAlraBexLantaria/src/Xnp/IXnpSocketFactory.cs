/*
 * Reports which socket and protocol types it supports and creates Xnp sockets that use a given
 * message factory.
 */
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface IXnpSocketFactory
    {
        bool IsSupported(SocketType socketType);

        bool IsSupported(ProtocolType protocolType);

        IXnpSocket CreateXnpSocket(IXnpMessageFactory xnpMessageFactory);
    }
}
