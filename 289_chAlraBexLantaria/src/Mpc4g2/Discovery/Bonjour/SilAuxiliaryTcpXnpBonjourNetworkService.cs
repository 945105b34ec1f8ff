/*
 * The SIL auxiliary service is advertised as "_xnp-auxiliary._tcp". It passes the SIL name regex
 * to the SIL base, which builds the node identifier from the serial number.
 */
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.Discover;
using System.Net;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	internal class SilAuxiliaryTcpXnpBonjourNetworkService : Mpc4g2SilXnpBonjourService
	{
		#region Constants
		internal const string SERVICE_TYPE = "_xnp-auxiliary._tcp";
		/// <summary>
		/// The literal " SIL " keeps standard names such as "VM MPC4G2 [123]" from matching.
		/// </summary>
		internal const string REGEX_SERVICE_NAME = @"^VM MPC4G2 SIL \[(.+)\]$";
		#endregion

		#region Properties

		public override string ServiceType
		{ get { return SERVICE_TYPE; } }
		#endregion

		#region Constructor

		public SilAuxiliaryTcpXnpBonjourNetworkService(string domain, 
													string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) 
			: base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
		{
		}
		#endregion
	}
}
