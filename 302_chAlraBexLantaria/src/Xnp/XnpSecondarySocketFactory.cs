using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class XnpSecondarySocketFactory : IXnpSocketFactory
	{
		public static XnpSecondarySocketFactory Instance { get; } = new XnpSecondarySocketFactory();

		private XnpSecondarySocketFactory()
		{
		}

		public bool IsSupported(SocketType socketType)
		{
			return socketType == SocketType.Dgram;
		}

		public bool IsSupported(ProtocolType protocolType)
		{
			return protocolType == ProtocolType.Udp;
		}

		public IXnpSocket CreateXnpSocket(IXnpMessageFactory xnpMessageFactory)
		{
			return new XnpUdpSocket(xnpMessageFactory);
		}
	}
}
