/*
 * The standard auxiliary service is advertised as "_xnp-auxiliary._tcp". It passes its name regex
 * to the standard base, which ties the service to a node identifier built from the serial number.
 */
using System.Collections.Generic;
using System.Net;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
    internal class Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkService
		: Mpc4g2StandardXnpBonjourService
	{
		#region Constants
		internal const string SERVICE_TYPE = "_xnp-auxiliary._tcp";
		/// <summary>
		/// The pattern requires the name to be exactly "VM MPC4G2 [...]". It captures the bracketed
		/// text, so SIL names do not match it.
		/// </summary>
		internal const string REGEX_SERVICE_NAME = @"^VM MPC4G2 \[(.+)\]$";
		#endregion

		#region Properties

		public override string ServiceType
			{ get { return SERVICE_TYPE; } }
		#endregion

		#region Constructor
		public Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkService(string domain, string serialNumber, 
									IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
		: base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
		{
		}
		#endregion
	}
}
