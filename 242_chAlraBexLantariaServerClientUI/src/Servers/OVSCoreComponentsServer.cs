using System;

namespace ch.AlraBex.Lantaria.Servers
{
	public sealed class OVSCoreComponentsServer
	{
		public static OVSCoreComponentsServer Instance { get; } = new OVSCoreComponentsServer();

		public string MachineName => Environment.MachineName;

		private OVSCoreComponentsServer()
		{
		}
	}
}
