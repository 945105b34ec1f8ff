// Stands in for the OPC UA server toolkit's node manager base and configuration builder (Calrito.Opc.Ua.Server.NodeManager, ApplicationConfigurationBuilderEx).
using System.Threading.Tasks;
using Opc.Ua;
using Opc.Ua.Configuration;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Server
{
	public class NodeManager : CustomNodeManager2
	{
		public NodeManager(IServerInternal server, ApplicationConfiguration configuration, params string[] namespaceUris)
			: base(server, configuration, namespaceUris)
		{
		}
	}
}

namespace Calrito.Opc.Ua.Configuration
{
	public class ApplicationConfigurationBuilderEx
	{
		public ApplicationInstance ApplicationInstance { get; }

		public ApplicationConfiguration ApplicationConfiguration => ApplicationInstance.ApplicationConfiguration;

		public ApplicationConfigurationBuilderEx(ApplicationInstance applicationInstance)
		{
			ApplicationInstance = applicationInstance;
		}
	}
}

namespace Opc.Ua.Configuration
{
	public class ApplicationInstance
	{
		private StandardServer _server;

		public ApplicationType ApplicationType { get; set; }

		public System.Type ConfigurationType { get; set; }

		public ApplicationConfiguration ApplicationConfiguration { get; set; }

		public static void FixupAppConfig(ApplicationConfiguration configuration)
		{
			if (configuration?.ServerConfiguration == null)
			{
				return;
			}
			StringCollection baseAddresses = new StringCollection();
			foreach (string address in configuration.ServerConfiguration.BaseAddresses)
			{
				baseAddresses.Add(address.Replace("localhost", System.Net.Dns.GetHostName().ToLowerInvariant()));
			}
			configuration.ServerConfiguration.BaseAddresses = baseAddresses;
		}

		public Task<bool> CheckApplicationInstanceCertificate(bool silent, ushort minimumKeySize, ushort lifeTimeInMonths)
		{
			return Task.FromResult(true);
		}

		public Task Start(StandardServer server)
		{
			_server = server;
			server.Start(ApplicationConfiguration);
			return Task.CompletedTask;
		}

		public void Stop()
		{
			_server?.Stop();
		}
	}
}
