/*
 * The SIL sysconfig service is advertised as "_xnp-sysconfig._udp". It is built through the SIL
 * base with the SIL name regex.
 */
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.Discover;
using System.Net;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	internal class SilSysConfigUdpXnpBonjourNetworkService : Mpc4g2SilXnpBonjourService
	{
		#region Constants
		internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
		/// <summary>
		/// This is the same SIL pattern as the other SIL services. Only ServiceType differs.
		/// </summary>
		internal const string REGEX_SERVICE_NAME = @"^VM MPC4G2 SIL \[(.+)\]$";
		#endregion

		#region Properties

		public override string ServiceType
		{ get { return SERVICE_TYPE; } }
		#endregion

		#region Constructor

		public SilSysConfigUdpXnpBonjourNetworkService(string domain, string serialNumber, 
			IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
			: base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
		{
		}
		#endregion
	}
}
