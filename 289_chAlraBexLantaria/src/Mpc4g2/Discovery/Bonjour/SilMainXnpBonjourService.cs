/*
 * The SIL main service is advertised as "_xnp-main._tcp" and implements IMainNetworkService. It
 * shares its service type with the standard main service, so only the name regex separates the
 * two.
 */
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.Discover;
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	internal class SilMainXnpBonjourService : Mpc4g2SilXnpBonjourService, IMainNetworkService
	{
		#region Constants
		internal const string SERVICE_TYPE = "_xnp-main._tcp";
		internal const string REGEX_SERVICE_NAME = @"^VM MPC4G2 SIL \[(.+)\]$";
		#endregion

		#region Properties

		public override string ServiceType
		{ get { return SERVICE_TYPE; } }

		/// <summary>
		/// This is a constant true, so every SIL main service reports compatibility with software
		/// generation 2.
		/// </summary>
		public bool IsCompatibleWithSoftwareGeneration2
		{
			get { return true; }
		}
		#endregion

		#region Constructor

		public SilMainXnpBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
			: base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
		{
		}
		#endregion
	}
}
