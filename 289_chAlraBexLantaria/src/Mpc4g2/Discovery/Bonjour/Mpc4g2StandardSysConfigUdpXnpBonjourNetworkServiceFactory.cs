using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	/// <summary>
	/// Implementation of a factory that can build up an <see cref="Mpc4g2StandardSysConfigUdpXnpBonjourNetworkService"/>
	/// </summary>
	internal class Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory : BonjourServiceFactory
	{
		/// <summary>
		/// Gets the factory instance
		/// </summary>
		public static Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Gets the Bonjour service type for which this factory is supported
		/// </summary>
		public override string ServiceType => Ontology.StandAloneSystemConfigurationXnpServiceTypeUuid.ToString();

		/// <summary>
		/// Default constructor is private. The class provides a singleton instance.
		/// </summary>
		private Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory()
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
			// A null service name causes Regex to throw ArgumentNullException.
			if (Regex.IsMatch(serviceName, REGEX_SERIAL_MATCH))
			{
				Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
				if (match.Success)
				{
					// Removes the enclosing brackets from the whole match. "Cfg [X77]" matches
					// "[X77]" of length 5, and Substring(1, 3) gives "X77". Greedy ".+" spans to
					// the last ']', so "[u] v [w]" yields "u] v [w".
					string serialNumber = match.Value.Substring(1, match.Value.Length - 2);
					networkService = new Mpc4g2StandardSysConfigUdpXnpBonjourNetworkService(Domain, serialNumber, endPoints, parameters);
					return true;
				}
			}
			// The out parameter must hold a value on every path; null accompanies the false
			// result.
			networkService = null;
			return false;
		}

		/// <summary>
		/// Because ".+" needs one or more characters, "[]" does not match and no service is built
		/// with an empty serial number.
		/// </summary>
		private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";
		private static Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory _instance = null;
	}
}
