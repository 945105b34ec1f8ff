using System.Collections.Generic;
using System.Net;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.CustomBonjour
{
	public class CustomBonjourHostServiceFactory : BonjourServiceFactory
	{
		internal const string SERVICE_TYPE = "_lantaria-host._tcp";

		private static CustomBonjourHostServiceFactory _instance = null;

		public static CustomBonjourHostServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new CustomBonjourHostServiceFactory();
				}
				return _instance;
			}
		}

		public override string ServiceType => SERVICE_TYPE;

		private CustomBonjourHostServiceFactory()
		{
		}

		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService service)
		{
			if (string.IsNullOrEmpty(serviceName))
			{
				service = null;
				return false;
			}
			service = new BonjourService(new CustomBonjourHostServiceNodeIdentifier(serviceName), ServiceType, Domain, endPoints, hostName, parameters ?? new Dictionary<string, string>());
			return true;
		}
	}
}
