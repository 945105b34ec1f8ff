using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
	public abstract class TelvodexCardXnpBonjourService : BonjourService
	{

		private const string SERVICE_NAME_FORMAT = @"VM TELVODEX [{0}]";

		protected  TelvodexCardXnpBonjourService(string serviceName, string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
			:base (new TelvodexCardNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
		{
		}

		public static string CreateServiceName(TelvodexCardNetworkNodeIdentifier identifier)
		{
			return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
		}

	}
}
