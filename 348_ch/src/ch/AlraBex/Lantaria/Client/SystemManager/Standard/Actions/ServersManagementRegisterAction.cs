/*
 * Registers a server with the host service behind a HostNode, or checks a configuration file, by
 * forwarding to that host's server management provider. Set ServerConfiguration and AutoStartup
 * before calling Execute; both methods throw InvalidOperationException if the provider was null
 * when the action was built.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using System;
using System.ServiceProcess;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	internal class ServersManagementRegisterAction
	{
		private readonly IServerManagementProvider m_serverManagementProvider;

		public string ServerConfiguration { get; set; }

		public bool AutoStartup { get; set; }

		public ServersManagementRegisterAction(HostNode node)
		{
			// The provider is read once here and reused by both methods.
			m_serverManagementProvider = node.HostServiceClient.ServerManagementProvider;
		}

		public ServerDescription Execute()
		{
			if (m_serverManagementProvider is null)
			{
				throw new InvalidOperationException();
			}

			// AutoStartup true maps to ServiceStartMode.Automatic, false to Manual.
			return m_serverManagementProvider.RegisterServer(
				ServerConfiguration,
				AutoStartup ? ServiceStartMode.Automatic : ServiceStartMode.Manual);
		}

		public bool IsValidConfiguration(string configurationFilepath)
		{
			if (m_serverManagementProvider is null)
			{
				throw new InvalidOperationException();
			}

			return m_serverManagementProvider.IsValidConfiguration(configurationFilepath);
		}
	}
}
