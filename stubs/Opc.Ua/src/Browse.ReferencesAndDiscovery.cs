// Stand-in for the OPC UA client: a session browses the hierarchical references of a node through its server's browse service, and the discovery client lists the servers registered at an endpoint or on this machine
using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Client
{
	public partial class ClientSession
	{
		public ReferenceDescriptionCollection Browse(NodeId nodeId)
		{
			StandardServer server = CheckConnected();
			BrowseDescriptionCollection nodesToBrowse = new BrowseDescriptionCollection
			{
				new BrowseDescription
				{
					NodeId = nodeId,
					BrowseDirection = BrowseDirection.Forward,
					ReferenceTypeId = ReferenceTypeIds.HierarchicalReferences,
					IncludeSubtypes = true
				}
			};
			server.Browse(CreateRequestHeader(), null, 0, nodesToBrowse, out BrowseResultCollection results, out DiagnosticInfoCollection _);
			if (results == null || results.Count == 0)
			{
				return new ReferenceDescriptionCollection();
			}
			if (StatusCode.IsBad(results[0].StatusCode))
			{
				throw new ServiceResultException(results[0].StatusCode.Code, "Browse failed.");
			}
			return results[0].References;
		}
	}

	public static class DiscoveryClient
	{
		public static IList<ApplicationDescription> FindServers(string discoveryUrl)
		{
			StandardServer server = ServerRegistry.Find(discoveryUrl);
			return server == null ? new List<ApplicationDescription>() : new List<ApplicationDescription> { ServerRegistry.Describe(server) };
		}

		public static IList<KeyValuePair<string, ApplicationDescription>> FindServersOnNetwork()
		{
			return ServerRegistry.All().Select(p => new KeyValuePair<string, ApplicationDescription>(p.Key, ServerRegistry.Describe(p.Value))).ToList();
		}
	}
}

namespace Opc.Ua.Server
{
	public static partial class ServerRegistry
	{
		internal static IList<KeyValuePair<string, StandardServer>> All()
		{
			lock (_servers)
			{
				return _servers.Where(p => p.Value.IsRunning).ToList();
			}
		}

		internal static ApplicationDescription Describe(StandardServer server)
		{
			ApplicationConfiguration configuration = server.Configuration;
			return new ApplicationDescription
			{
				ApplicationName = new LocalizedText(configuration?.ApplicationName),
				ApplicationUri = configuration?.ApplicationUri,
				ProductUri = configuration?.ProductUri,
				ApplicationType = configuration?.ApplicationType ?? ApplicationType.Server
			};
		}
	}
}
