using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	/// <summary>
	/// Implementation of a factory that can build up an <see cref="SilSysConfigUdpXnpBonjourNetworkService"/>
	/// </summary>
	internal class Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory : BonjourServiceFactory
	{
		/// <summary>
		/// Gets the factory instance
		/// </summary>
		public static Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Gets the Bonjour service type for which this factory is supported
		/// </summary>
		public override string ServiceType => Ontology.SilSystemConfigurationXnpServiceTypeUuid.ToString();

		/// <summary>
		/// Default constructor is private. The class provides a singleton instance.
		/// </summary>
		private Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory()
		{
		}

		/// <summary>
		/// Returns whether this factory is able to create a service such as given. If this is the case the new object
		/// is returned as well.
		/// </summary>
		/// <param name="serviceName">The service name to match with this factory.</param>
		/// <param name="endPoints">The endpoints to use for constructing the service.</param>
		/// <param name="hostName"> The name of the host.</param>
		/// <param name="parameters">The parameters to use for constructing the service.</param>
		/// <param name="interfaceIndex">The interface index on which the service could be created.</param>
		/// <param name="networkService">The created service when matching, otherwise null.</param>
		/// <returns><b>True</b>when the service name parameters are fit for the factory and possible to create.</returns>
		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
		{
			// A null service name raises ArgumentNullException from Regex instead of returning
			// false.
			if (Regex.IsMatch(serviceName, REGEX_SERIAL_MATCH))
			{
				Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
				if (match.Success)
				{
					// The outer brackets are cut off the whole match. "Dev [S100]" matches
					// "[S100]" of length 6, and Substring(1, 4) gives "S100". The greedy ".+"
					// stops at the last ']', so "[x] y [z]" gives "x] y [z".
					string serialNumber = match.Value.Substring(1, match.Value.Length - 2);
					networkService = new SilSysConfigUdpXnpBonjourNetworkService(Domain, serialNumber, endPoints, parameters);
					return true;
				}
			}
			// Every path must assign the out parameter; here it is null with a false result.
			networkService = null;
			return false;
		}

		/// <summary>
		/// ".+" demands one or more characters, so "[]" fails to match and the serial number cannot
		/// be empty.
		/// </summary>
		private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";
		private static Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory _instance = null;
	}
}
