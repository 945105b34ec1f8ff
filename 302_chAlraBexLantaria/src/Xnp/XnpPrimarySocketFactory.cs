using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class XnpPrimarySocketFactory : IXnpSocketFactory
	{
		public static XnpPrimarySocketFactory Instance { get; } = new XnpPrimarySocketFactory();

		private XnpPrimarySocketFactory()
		{
		}

		public bool IsSupported(SocketType socketType)
		{
			return socketType == SocketType.Stream;
		}

		public bool IsSupported(ProtocolType protocolType)
		{
			return protocolType == ProtocolType.Tcp;
		}

		public IXnpSocket CreateXnpSocket(IXnpMessageFactory xnpMessageFactory)
		{
			return new XnpTcpSocket(xnpMessageFactory);
		}
	}
}
