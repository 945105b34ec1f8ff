using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Xnp
{
	public static class XnpSocketsProvider
	{
		private static readonly List<IXnpSocketFactory> _socketFactories = new List<IXnpSocketFactory>();

		public static void RegisterXnpSocketFactory(IXnpSocketFactory socketFactory)
		{
			if (socketFactory == null)
			{
				throw new ArgumentNullException(nameof(socketFactory));
			}
			lock (_socketFactories)
			{
				if (!_socketFactories.Contains(socketFactory))
				{
					_socketFactories.Add(socketFactory);
				}
			}
		}

		public static bool TryGetXnpSocket(ProtocolType protocolType, IXnpMessageFactory xnpMessageFactory, out IXnpSocket xnpSocket)
		{
			IXnpSocketFactory socketFactory;
			lock (_socketFactories)
			{
				socketFactory = _socketFactories.FirstOrDefault(f => f.IsSupported(protocolType));
			}
			xnpSocket = socketFactory?.CreateXnpSocket(xnpMessageFactory);
			return xnpSocket != null;
		}

		public static bool TryGetXnpSocket(SocketType socketType, IXnpMessageFactory xnpMessageFactory, out IXnpSocket xnpSocket)
		{
			IXnpSocketFactory socketFactory;
			lock (_socketFactories)
			{
				socketFactory = _socketFactories.FirstOrDefault(f => f.IsSupported(socketType));
			}
			xnpSocket = socketFactory?.CreateXnpSocket(xnpMessageFactory);
			return xnpSocket != null;
		}
	}
}
