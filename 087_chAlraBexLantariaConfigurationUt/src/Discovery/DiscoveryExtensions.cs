/*
 * Builds a broadcast endpoint that reuses the port of a node service's first endpoint.
 */
using System.Linq;
using System.Net;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	public static class DiscoveryExtensions
	{
		public static IPEndPoint GetBroadcastEndPoint(this INetworkNodeService service)
		{
			IPEndPoint firstEndpoint = service.EndPoints.FirstOrDefault();
			// An empty endpoint list yields port 0.
			var port = firstEndpoint?.Port ?? 0;

			return new IPEndPoint(IPAddress.Broadcast, port);
		}
	}
}
