using System.Collections.Generic;
using System.Net;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.CustomBonjour
{
	public class CustomBonjourServerServiceFactory : BonjourServiceFactory
	{
		internal const string SERVICE_TYPE = "_lantaria-server._tcp";

		private static CustomBonjourServerServiceFactory _instance = null;

		public static CustomBonjourServerServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new CustomBonjourServerServiceFactory();
				}
				return _instance;
			}
		}

		public override string ServiceType => SERVICE_TYPE;

		private CustomBonjourServerServiceFactory()
		{
		}

		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService service)
		{
			if (!CustomBonjourServerServiceNodeIdentifier.TryParse(serviceName, out var identifier))
			{
				service = null;
				return false;
			}
			service = new BonjourService(identifier, ServiceType, Domain, endPoints, hostName, parameters ?? new Dictionary<string, string>());
			return true;
		}
	}
}
