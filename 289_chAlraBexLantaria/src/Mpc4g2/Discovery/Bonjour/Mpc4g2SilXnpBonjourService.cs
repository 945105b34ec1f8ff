/*
 * Base for the SIL service variants. It builds a Mpc4g2SilNetworkNodeIdentifier from the serial
 * number and hands it, with the subclass's name regex, domain, endpoints and parameters, to
 * BonjourService.
 */
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.Discover;
using System.Net;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	internal abstract class Mpc4g2SilXnpBonjourService : BonjourService
	{
		#region Fields

		private const string SERVICE_NAME_FORMAT = "VM MPC4G2 SIL [{0}]";
		#endregion

		#region Constructor

		protected Mpc4g2SilXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, 
			Dictionary<string, string> parameters)
			: base(new Mpc4g2SilNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
		{
		}

		#endregion

		#region Methods

		public static string CreateServiceName(Mpc4g2SilNetworkNodeIdentifier identifier)
		{
			// A serial of "123" gives "VM MPC4G2 SIL [123]", which the subclasses'
			// REGEX_SERVICE_NAME matches, capturing "123".
			return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
		}
		#endregion
	}
}
