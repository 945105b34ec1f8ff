// Stands in for the OPC DA client library: lists the OPC DA servers registered on a host.
using OPC.Common;

namespace OPCDA.NET
{
	public class OpcServerBrowser
	{
		public Host Host { get; }

		public OpcServerBrowser()
			: this(new Host())
		{
		}

		public OpcServerBrowser(Host host)
		{
			Host = host;
		}

		public void GetServerList(out string[] serverNames)
		{
			serverNames = OpcServer.GetRegisteredServers();
		}
	}
}
